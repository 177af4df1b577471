/*
 * Previews arrow sizes in a drop-down list, where the base editor lists ArrowSizeConverter.Values
 * and calls DrawValue for each entry and for the property grid swatch. DrawValue reuses one
 * private link, putting a clone of the template editor's current arrow at its start or end, as the
 * constructor flag chooses, at half the listed size.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Windows.Forms
{
    internal class ArrowSizeEditor : AbstractDropDownEditor
    {
        /// <summary>
        /// Supplies the arrow whose Value is drawn; a value that is not a LinkArrow leaves the link
        /// without arrows.
        /// </summary>
        private GenericValueEditor      _template;
        private Link                    _link;
        private bool                    _start;

        public ArrowSizeEditor(  bool start,
                                 GenericValueEditor template)
        {
            _template = template;
            _start = start;
            _link = new Link();
            // The stroke is replaced by its clone before CustomEndCap is cleared, so the cap
            // change is made on the clone.
            _link.Stroke = _link.Stroke.Clone() as Stroke;
            _link.Stroke.CustomEndCap = null;
        }

        public override object[] GetValues()
        {
            return ArrowSizeConverter.Values;
        }

        public override void DrawValue(object value, Graphics g, Rectangle bounds, bool selected)
        {
            Size2D size = (value != null) ? (Size2D)value : Size2D.Empty;
            // Each entry is previewed at half size, e.g. a 10 by 8 value is drawn as 5 by 4.
            size.Width /= 2;
            size.Height /= 2;
            LinkArrow arrow = _template.Value as LinkArrow;
            if (arrow != null)
            {
                // Cloning keeps the Size assignment below off the template's own arrow.
                arrow = (LinkArrow) arrow.Clone();
            }
            if (_start)
            {
                _link.StartArrow = arrow;
                if (arrow != null)
                {
                    _link.StartArrow.Size = size;
                }
                _link.EndArrow = null;
            }
            else
            {
                _link.StartArrow = null;
                _link.EndArrow = arrow;
                if (arrow != null)
                {
                    _link.EndArrow.Size = size;
                }
            }
            SmoothingMode sm = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;
            try
            {
                using (DrawingContext dc = new DrawingContext(g))
                {
                    dc.PushClip(bounds);

                    // The endpoints sit 3 pixels inside the left and right edges, on the vertical
                    // midline.
                    _link.StartPoint = 
                        new Point2D(bounds.X + 3, bounds.Y + bounds.Height / 2);
                    _link.EndPoint =
                        new Point2D(bounds.X + bounds.Width - 3,
                                    bounds.Y + bounds.Height / 2);
                    _link.Paint(dc);
                }
            }
            finally
            {
                g.SmoothingMode = sm;
            }
        }
    }
}
