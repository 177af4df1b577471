/*
 * Callback that performs auto layout, given an untyped layout object and an ArrayList of objects.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System.Collections;

    public interface IAutoLayoutHandler
    {
        void PerformAutoLayout(object layout, ArrayList objects);
    }
}
