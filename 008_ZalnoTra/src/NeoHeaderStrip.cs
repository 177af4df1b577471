using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Colour schemes of a header strip: Energetic140 (the default) is a dark title band for white text,
    /// Small a light band for toolbars and footers, Error a red band for warnings.
    /// </summary>
    public enum AreaHeaderStyle
    {
        Energetic140,
        Small,
        Error
    }

    /// <summary>
    /// Tool strip used as the header or footer of an area: its background is drawn as a gradient band
    /// in the colours of its HeaderStyle.
    /// </summary>
    public class NeoHeaderStrip : ToolStrip
    {
        private AreaHeaderStyle _headerStyle = AreaHeaderStyle.Energetic140;

        public NeoHeaderStrip()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Renderer = new HeaderRenderer(this);
        }

        public AreaHeaderStyle HeaderStyle
        {
            get { return this._headerStyle; }
            set { this._headerStyle = value; this.Invalidate(); }
        }

        private class HeaderRenderer : ToolStripProfessionalRenderer
        {
            private readonly NeoHeaderStrip _strip;

            public HeaderRenderer(NeoHeaderStrip strip) { this._strip = strip; this.RoundedEdges = false; }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                Color top, bottom;
                switch (this._strip.HeaderStyle)
                {
                    case AreaHeaderStyle.Small: top = Color.FromArgb(227, 239, 255); bottom = Color.FromArgb(175, 210, 255); break;
                    case AreaHeaderStyle.Error: top = Color.FromArgb(255, 120, 120); bottom = Color.FromArgb(190, 30, 30); break;
                    default: top = Color.FromArgb(89, 135, 214); bottom = Color.FromArgb(0, 45, 150); break;
                }
                Rectangle r = e.AffectedBounds;
                if (r.Width <= 0 || r.Height <= 0) return;
                using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, r);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) { }
        }
    }
}
