/*
 * Three-state setting: No (0, the default), Yes or Inherit.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum VisualStyles
    {
        No,
        Yes,
        Inherit
    }
}
