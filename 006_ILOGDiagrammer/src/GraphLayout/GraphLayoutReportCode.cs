/*
 * Layout status codes with explicit values 0 to 11, not in declaration order.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum GraphLayoutReportCode
    {
        InitialCode=0,
        EmptyGraph=1,
        NotNeeded=4,
        LayoutDone=5,
        StoppedAndValid=6,
        StoppedAndInvalid=7,
        LayoutStarted=8,
        LayoutFinished=9,
        ExceptionDuringLayout=10,
        /// <summary>
        /// Declared late but valued 2 and 3, filling the gap between EmptyGraph and NotNeeded.
        /// </summary>
        Converged=2,
        NotConverged=3,
        StoppedIncomplete=11
    }
}
