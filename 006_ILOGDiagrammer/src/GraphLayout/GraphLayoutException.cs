namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    /// <summary>
    /// Thrown when a layout cannot be run or fails while it runs.
    /// </summary>
    [Serializable]
    public class GraphLayoutException : Exception
    {
        public GraphLayoutException(string message)
            : base(message)
        {
        }
    }
}
