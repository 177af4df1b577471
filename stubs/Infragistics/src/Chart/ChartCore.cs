// Stand-in for the Infragistics chart's scene graph, axes and events (commercial, not served): only the
// types and members this project's code uses, written from its callers. UltraChart raises FillSceneGraph
// after it has plotted the data, then draws the primitives the handler added on top.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
    public interface IChartLayer { }
}

namespace Infragistics.UltraChart.Core
{
    /// <summary>An axis that maps a data value (or category index) to a pixel position.</summary>
    public interface IAdvanceAxis
    {
        double Map(double value);
    }

    public interface IChartCore
    {
        IChartLayer GetChartLayer();
    }

    public class SceneGraph : List<Primitive> { }
}

namespace Infragistics.UltraChart.Core.Primitives
{
    public abstract class Primitive
    {
        protected Primitive() { PE = new PaintElement(); }
        public PaintElement PE { get; private set; }
        public IChartLayer Layer { get; set; }
        internal abstract void Draw(System.Drawing.Graphics g);
    }

    public class Box : Primitive
    {
        private readonly Rectangle _rect;
        public Box(Rectangle rect) { _rect = rect; }
        public ChartType Chart { get; set; }
        internal override void Draw(System.Drawing.Graphics g)
        {
            if (PE.Fill.A > 0)
                using (Brush brush = new SolidBrush(Color.FromArgb(PE.FillOpacity * PE.Fill.A / 255, PE.Fill))) g.FillRectangle(brush, _rect);
            if (PE.Stroke.A > 0 && PE.StrokeWidth > 0)
                using (Pen pen = new Pen(PE.Stroke, PE.StrokeWidth)) g.DrawRectangle(pen, _rect);
        }
    }

    public class Text : Primitive
    {
        private string _text = "";
        public Rectangle bounds { get; set; }
        public void SetTextString(string text) { _text = text ?? ""; }
        internal override void Draw(System.Drawing.Graphics g)
        {
            using (Brush brush = new SolidBrush(PE.Fill.IsEmpty ? Color.Black : PE.Fill))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                g.DrawString(_text, SystemFonts.DefaultFont, brush, bounds, format);
        }
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    using Infragistics.UltraChart.Core;

    public class FillSceneGraphEventArgs : EventArgs
    {
        internal FillSceneGraphEventArgs(Hashtable grid, SceneGraph sceneGraph, IChartCore chartCore) { Grid = grid; SceneGraph = sceneGraph; ChartCore = chartCore; }
        /// <summary>The axes by name ("X", "Y"), each an IAdvanceAxis.</summary>
        public Hashtable Grid { get; private set; }
        public SceneGraph SceneGraph { get; private set; }
        public IChartCore ChartCore { get; private set; }
    }
    public delegate void FillSceneGraphEventHandler(object sender, FillSceneGraphEventArgs e);

    public class ChartDataEventArgs : EventArgs
    {
        internal ChartDataEventArgs(int row) { DataRow = row; }
        /// <summary>Index of the clicked item's row in the bound table.</summary>
        public int DataRow { get; private set; }
    }
    public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);
}
