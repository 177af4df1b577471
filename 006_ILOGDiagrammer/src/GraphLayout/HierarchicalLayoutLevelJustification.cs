/*
 * Level justification for hierarchical layout; Left is 0 and so the default, Unspecified is -1.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum HierarchicalLayoutLevelJustification
    {
        Top=2,
        Bottom=3,
        Left=0,
        Right=1,
        Center=4,
        Unspecified=-1
    }
}
