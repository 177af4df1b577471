/*
 * Single docking choice, not flags, so sides cannot combine; None is 0 and Fill is 5.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;

    /// <summary>
    /// Names its design-time UITypeEditor by string, as AnchorStyle does.
    /// </summary>
    [Serializable, Editor("ILOG.Diagrammer.Design.DockStyleEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
    public enum DockStyle
    {
        None=0,
        Left=3,
        Right=4,
        Top=1,
        Bottom=2,
        Fill=5
    }
}
