/*
 * Object exposing a settable Fill.
 */
namespace ILOG.Diagrammer
{
    public interface IFillProvider
    {
        Fill Fill { get; set; }
    }
}
