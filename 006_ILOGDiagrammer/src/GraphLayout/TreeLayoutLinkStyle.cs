/*
 * Tree link styles; Default is -1, so the zero default is NoReshape.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum TreeLayoutLinkStyle
    {
        NoReshape=0,
        Straight=1,
        Orthogonal=2,
        Mixed=99,
        Default=-1
    }
}
