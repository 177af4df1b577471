/*
 * Object exposing a settable Stroke.
 */
namespace ILOG.Diagrammer
{
    public interface IStrokeProvider
    {
        Stroke Stroke { get; set; }
    }
}
