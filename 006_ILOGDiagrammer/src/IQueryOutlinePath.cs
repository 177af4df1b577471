/*
 * Returns the object's outline as a GraphicsPath for a given Transform.
 */
namespace ILOG.Diagrammer
{
    using System.Drawing.Drawing2D;

    public interface IQueryOutlinePath
    {
        GraphicsPath GetOutlinePath(Transform t);
    }
}
