/*
 * Selects a blend kind: Linear is 0 and the default, SigmaBell is 1.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum BlendType
    {
        Linear,
        SigmaBell
    }
}
