// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the status bar and its panels on a StatusStrip.
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel Label;
        internal UltraStatusPanel(string key) { Label = new ToolStripStatusLabel { Name = key, Tag = this }; }
        public string Key { get { return Label.Name; } }
        public string Text { get { return Label.Text; } set { Label.Text = value; } }
        public bool Visible { get { return Label.Available; } set { Label.Available = value; } }
        public int Width { get { return Label.Width; } set { Label.AutoSize = false; Label.Width = value; } }
    }

    public class UltraStatusPanelsCollection : IEnumerable
    {
        private readonly StatusStrip strip;
        internal UltraStatusPanelsCollection(StatusStrip strip) { this.strip = strip; }
        public int Count { get { return strip.Items.Count; } }
        public UltraStatusPanel this[int index] { get { return (UltraStatusPanel)strip.Items[index].Tag; } }
        /// <summary>The panel of a key; created on first use.</summary>
        public UltraStatusPanel this[string key] { get { int i = strip.Items.IndexOfKey(key); return i >= 0 ? (UltraStatusPanel)strip.Items[i].Tag : Add(key); } }
        public UltraStatusPanel Add(string key) { UltraStatusPanel p = new UltraStatusPanel(key); strip.Items.Add(p.Label); return p; }
        public IEnumerator GetEnumerator() { return strip.Items.Cast<ToolStripItem>().Select(i => i.Tag).ToList().GetEnumerator(); }
    }

    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar() { Panels = new UltraStatusPanelsCollection(this); }
        public UltraStatusPanelsCollection Panels { get; private set; }
    }
}
