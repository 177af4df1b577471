/*
 * Side flags that combine; Top|Left gives 5, and None is 0.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;

    /// <summary>
    /// The property grid loads the UITypeEditor named here by string.
    /// </summary>
    [Serializable, Editor("ILOG.Diagrammer.Design.AnchorStyleEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), Flags]
    public enum AnchorStyle
    {
        None   = 0,
        Bottom = 2,
        Left   = 4,
        Right  = 8,
        Top    = 1
    }
}
