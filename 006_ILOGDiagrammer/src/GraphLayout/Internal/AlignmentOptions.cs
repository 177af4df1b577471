/*
 * Internal alignments whose values equal the same-named members of the public layout alignment
 * enums, so casts line up.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum AlignmentOptions
    {
        Unspecified=-1,
        Center=0,
        Left=1,
        Right=2,
        Top=3,
        Bottom=4,
        BorderCenter=5,
        East=6,
        West=7,
        North=8,
        South=9,
        TipOver=10,
        TipOverBothSides=11,
        MixedStyle=99,
        /// <summary>
        /// Alias of MixedStyle; both are 99.
        /// </summary>
        Mixed=99
    }
}
