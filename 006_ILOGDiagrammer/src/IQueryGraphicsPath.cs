/*
 * Returns the object's GDI+ GraphicsPath for a given Transform.
 */
namespace ILOG.Diagrammer
{
    using System.Drawing.Drawing2D;

    public interface IQueryGraphicsPath
    {
        GraphicsPath GetGraphicsPath(Transform t);
    }
}
