// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: tool tips over a plain ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string text, ToolTipImage image, string title, DefaultableBoolean enabled) { ToolTipText = text; ToolTipTitle = title; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
    }
    public enum ToolTipImage { Default, None, Error, Info, Warning }

    public class UltraToolTipManager : Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
        private Control shown;
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { if (container != null) container.Add(this); }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public Control ContainingControl { get; set; }
        public UltraToolTipInfo GetUltraToolTip(Control control) { UltraToolTipInfo i; return infos.TryGetValue(control, out i) ? i : null; }
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            infos[control] = info;
            tip.SetToolTip(control, info == null ? null : info.ToolTipText);
        }
        public void ShowToolTip(Control control) { ShowToolTip(control, new Point(0, control.Height)); }
        public void ShowToolTip(Control control, bool locationInScreen) { ShowToolTip(control); }
        public void ShowToolTip(Control control, bool locationInScreen, Point location) { ShowToolTip(control, locationInScreen ? control.PointToClient(location) : location); }
        public void ShowToolTip(Control control, Point location)
        {
            UltraToolTipInfo i = GetUltraToolTip(control);
            if (i == null || string.IsNullOrEmpty(i.ToolTipText)) return;
            shown = control;
            tip.ToolTipTitle = i.ToolTipTitle ?? "";
            tip.Show(i.ToolTipText, control, location, tip.AutoPopDelay > 0 ? tip.AutoPopDelay : 5000);
        }
        public void ShowToolTip(Control control, Point location, bool b) { ShowToolTip(control, location); }
        public void HideToolTip() { if (shown != null && !shown.IsDisposed) tip.Hide(shown); shown = null; }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
