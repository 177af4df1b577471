// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the progress bar on a plain ProgressBar.
using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial }

    public class UltraProgressBar : ProgressBar
    {
        public Appearance FillAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public int SegmentWidth { get; set; }
        public bool TextVisible { get; set; }
        public Infragistics.Win.DefaultableBoolean UseOsThemes { get; set; }
        public new ProgressBarStyle Style { get { return base.Style == System.Windows.Forms.ProgressBarStyle.Continuous ? ProgressBarStyle.Continuous : ProgressBarStyle.Segmented; } set { base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; } }
        public void IncrementValue(int amount) { Value = Math.Max(Minimum, Math.Min(Maximum, Value + amount)); }
    }
}
