// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: group boxes, label, desktop alert.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, RectangularDoubleSolid, RectangularSoft, Rounded, RoundedSolid, RoundedSolidWithShadow, HeaderSolid, HeaderDoubleSolid, HeaderLine, UltraFlat, Etched }
    public enum GroupBoxViewStyle { Default, Office2000, XP, Office2003, Office2007, VisualStudio2005 }
    public enum DesktopAlertStyle { Default, Office2007, WindowsLive }
    public enum ScreenPosition { Default, BottomRight, BottomLeft, TopRight, TopLeft, Manual }


    public class GroupBoxContentPadding
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public Appearance ContentAreaAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle HeaderBorderStyle { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        public GroupBoxContentPadding ContentPadding { get; } = new GroupBoxContentPadding();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
        public UltraExpandableGroupBoxPanel() { Dock = DockStyle.Fill; }
    }

    /// <summary>A group box that collapses to its header; clicking the header toggles it.</summary>
    public class UltraExpandableGroupBox : GroupBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private bool expanded = true;
        private Size expandedSize;
        private Appearance appearance = new Appearance();
        public event EventHandler ExpandedStateChanged;
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance ContentAreaAppearance { get; set; } = new Appearance();
        public GroupBoxBorderStyle BorderStyle { get; set; }
        private int CollapsedHeight { get { return Font.Height + 6; } }
        public Size ExpandedSize { get { return expanded ? Size : (expandedSize.IsEmpty ? Size : expandedSize); } set { expandedSize = value; if (expanded) Size = value; } }
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (!value) expandedSize = Size;
                expanded = value;
                foreach (Control c in Controls) c.Visible = value;
                Size = value ? expandedSize : new Size(Width, CollapsedHeight);
                if (ExpandedStateChanged != null) ExpandedStateChanged(this, EventArgs.Empty);
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CollapsedHeight) Expanded = !Expanded;
        }
    }

    public class UltraLabel : Label
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public UIElementBorderStyle BorderStyleOuter { get { return BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; } set { BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
    }

    public class UltraDesktopAlertShowWindowInfo
    {
        public UltraDesktopAlertShowWindowInfo() { }
        public UltraDesktopAlertShowWindowInfo(string caption, string text) { Caption = caption; Text = text; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public Point ScreenLocation { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
    }

    /// <summary>Shows a small borderless window with a caption and text, closing itself after the delay.</summary>
    public class UltraDesktopAlert : Component
    {
        public UltraDesktopAlert() { }
        public UltraDesktopAlert(IContainer container) { if (container != null) container.Add(this); }
        public Appearance Appearance { get; } = new Appearance();
        public Appearance CaptionAppearance { get; } = new Appearance();
        public DefaultableBoolean AllowMove { get; set; }
        public DefaultableBoolean AutoClose { get; set; }
        public int AutoCloseDelay { get; set; } = 5000;
        public DesktopAlertStyle Style { get; set; }
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public DefaultableBoolean TreatTextAsLink { get; set; }

        public void Show(UltraDesktopAlertShowWindowInfo info)
        {
            Form f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, Size = new Size(300, 110), Text = info.Caption ?? "" };
            Label l = new Label { Dock = DockStyle.Fill, Text = info.Text ?? "", Padding = new Padding(6) };
            Appearance.ApplyTo(l);
            f.Controls.Add(l);
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            f.Location = info.ScreenPosition == ScreenPosition.Manual ? info.ScreenLocation : new Point(wa.Right - f.Width - 8, wa.Bottom - f.Height - 8);
            if (AutoClose != DefaultableBoolean.False)
            {
                Timer t = new Timer { Interval = Math.Max(500, AutoCloseDelay) };
                t.Tick += (s, e) => { t.Dispose(); f.Close(); };
                t.Start();
            }
            f.Show();
        }
    }
}
