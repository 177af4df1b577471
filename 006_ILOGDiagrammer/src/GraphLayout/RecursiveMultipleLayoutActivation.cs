/*
 * Activation state; Mixed is 0 and so the default, Active 1, Inactive 2.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum RecursiveMultipleLayoutActivation
    {
        Active=1,
        Inactive=2,
        Mixed=0
    }
}
