// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: grid-bag constraints and the panel that lays them out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
    public enum FillType { None, Horizontal, Vertical, Both }
    public enum AnchorType { Center, North, NorthEast, East, SouthEast, South, SouthWest, West, NorthWest, Top, Bottom, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight, TopLeftCorner, TopRightCorner, BottomLeftCorner, BottomRightCorner }

    public class Insets
    {
        public Insets() { }
        public Insets(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class GridBagConstraint
    {
        public Insets Insets { get; set; } = new Insets();
        public FillType Fill { get; set; }
        public int OriginX { get; set; } = -1;
        public int OriginY { get; set; } = -1;
        public int SpanX { get; set; } = 1;
        public int SpanY { get; set; } = 1;
        public float WeightX { get; set; }
        public float WeightY { get; set; }
        public AnchorType Anchor { get; set; }
    }
}

namespace Infragistics.Win.Misc
{
    using Infragistics.Win.Layout;

    /// <summary>A panel that places its controls in a grid by their constraints: cells fit the controls' preferred sizes,
    /// and the room left over goes to the columns and rows whose controls fill.</summary>
    public class UltraGridBagLayoutPanel : Panel, ISupportInitialize
    {
        private readonly Dictionary<Control, GridBagConstraint> constraints = new Dictionary<Control, GridBagConstraint>();
        private readonly Dictionary<Control, Size> preferred = new Dictionary<Control, Size>();
        // The bounds last given to each control: one that sized itself otherwise (a single-line box, an auto-sized check box) keeps its own size, as under Windows, instead of being laid out again without end.
        private readonly Dictionary<Control, Rectangle> given = new Dictionary<Control, Rectangle>();
        public bool ExpandToFitHeight { get; set; }
        public bool ExpandToFitWidth { get; set; }
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }
        public void SetGridBagConstraint(Control control, GridBagConstraint constraint) { constraints[control] = constraint; PerformLayout(); }
        public GridBagConstraint GetGridBagConstraint(Control control) { GridBagConstraint c; return constraints.TryGetValue(control, out c) ? c : null; }
        public void SetPreferredSize(Control control, Size size) { preferred[control] = size; }

        /// <summary>The preferred sizes are designer sizes: scale them with the form's auto-scaling, as the children are.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            foreach (Control c in preferred.Keys.ToList()) preferred[c] = new Size((int)Math.Round(preferred[c].Width * factor.Width), (int)Math.Round(preferred[c].Height * factor.Height));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var items = new List<Tuple<Control, GridBagConstraint, Size>>();
            int nextX = 0;
            foreach (Control c in Controls)
            {
                if (!c.Visible && IsHandleCreated) continue;
                GridBagConstraint g;
                if (!constraints.TryGetValue(c, out g)) continue;
                Size p;
                if (!preferred.TryGetValue(c, out p)) p = c.Size;
                // A preferred size is a hint: one larger than the panel is held to the panel.
                p = new Size(Math.Min(p.Width, DisplayRectangle.Width), Math.Min(p.Height, DisplayRectangle.Height));
                items.Add(Tuple.Create(c, g, p));
            }
            if (items.Count == 0) return;
            Func<GridBagConstraint, int> ox = g => g.OriginX < 0 ? nextX++ : g.OriginX, oy = g => Math.Max(0, g.OriginY);
            var placed = items.Select(t => new { C = t.Item1, G = t.Item2, P = t.Item3, X = ox(t.Item2), Y = oy(t.Item2), SX = Math.Max(1, t.Item2.SpanX), SY = Math.Max(1, t.Item2.SpanY) }).ToList();
            int cols = placed.Max(p => p.X + p.SX), rows = placed.Max(p => p.Y + p.SY);
            int[] w = new int[cols], h = new int[rows];
            bool[] growX = new bool[cols], growY = new bool[rows];
            foreach (var p in placed)
            {
                int pw = p.P.Width + p.G.Insets.Left + p.G.Insets.Right, ph = p.P.Height + p.G.Insets.Top + p.G.Insets.Bottom;
                if (p.SX == 1) w[p.X] = Math.Max(w[p.X], pw);
                if (p.SY == 1) h[p.Y] = Math.Max(h[p.Y], ph);
                bool fx = p.G.Fill == FillType.Both || p.G.Fill == FillType.Horizontal || p.G.WeightX > 0, fy = p.G.Fill == FillType.Both || p.G.Fill == FillType.Vertical || p.G.WeightY > 0;
                for (int i = 0; i < p.SX; i++) growX[p.X + i] |= fx;
                for (int i = 0; i < p.SY; i++) growY[p.Y + i] |= fy;
            }
            Rectangle area = DisplayRectangle;
            Spread(w, growX, area.Width);
            Spread(h, growY, area.Height);
            foreach (var p in placed)
            {
                int x = area.X + w.Take(p.X).Sum(), y = area.Y + h.Take(p.Y).Sum();
                int cw = w.Skip(p.X).Take(p.SX).Sum() - p.G.Insets.Left - p.G.Insets.Right, ch = h.Skip(p.Y).Take(p.SY).Sum() - p.G.Insets.Top - p.G.Insets.Bottom;
                x += p.G.Insets.Left; y += p.G.Insets.Top;
                int width = p.G.Fill == FillType.Both || p.G.Fill == FillType.Horizontal ? cw : Math.Min(cw, p.P.Width);
                int height = p.G.Fill == FillType.Both || p.G.Fill == FillType.Vertical ? ch : Math.Min(ch, p.P.Height);
                string a = p.G.Anchor.ToString();
                int dx = a.Contains("East") || a.Contains("Right") ? cw - width : a.Contains("West") || a.Contains("Left") ? 0 : (cw - width) / 2;
                int dy = a.Contains("South") || a.Contains("Bottom") ? ch - height : a.Contains("North") || a.Contains("Top") ? 0 : (ch - height) / 2;
                Rectangle r = new Rectangle(x + dx, y + dy, Math.Max(0, width), Math.Max(0, height)), last;
                if (given.TryGetValue(p.C, out last) && last == r) continue;
                given[p.C] = r;
                p.C.SetBounds(r.X, r.Y, r.Width, r.Height);
            }
        }

        private static void Spread(int[] sizes, bool[] grow, int total)
        {
            int extra = total - sizes.Sum();
            int n = grow.Count(g => g);
            if (extra <= 0) return;
            if (n == 0) { sizes[sizes.Length - 1] += 0; return; }
            for (int i = 0; i < sizes.Length; i++) if (grow[i]) sizes[i] += extra / n;
        }
    }
}
