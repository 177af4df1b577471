/*
 * Kind of selection change; Reset is 0 and the default.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum SelectionAction
    {
        Reset,
        Add,
        Remove,
        Primary
    }
}
