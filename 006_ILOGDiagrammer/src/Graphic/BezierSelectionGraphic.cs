/*
 * Adapts the point-editing selection to Bezier curves: the inherited point handles still move
 * points, but points cannot be added or removed, so midpoint "add" handles stay hidden and
 * Ctrl-click removal does nothing. Painting adds two straight guide lines between handle
 * positions, and handles 3 and 4 get their own control-point texts.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Selection appearance for Bezier curves.
    /// </summary>
    public class BezierSelectionGraphic : PolyPointsSelectionGraphic {
		///<exclude/>
		public BezierSelectionGraphic(GraphicObject obj) 
			: base(obj)
		{ }
		
		///<exclude/>					
		protected override bool IsTypeSupported(Type type) {
			return typeof(BezierCurve).IsAssignableFrom(type);
		}

		///<exclude/>					
		protected override bool CanAddSelectedObjectPoints {
			// Turning this off also hides every midpoint handle and blocks Ctrl-drag insertion in
			// the base class.
			get { return false; }
		}

		///<exclude/>					
		protected override bool CanRemoveSelectedObjectPoints {
			get { return false; }
		}

		internal BezierCurve BezierCurve {
			get { return EditedObject as BezierCurve; }
		}
		
		///<exclude/>
		protected override void PaintCore(DrawingContext context) {
			Rectangle2D rect = GeometryBounds; 	

			// Lines are drawn only when the handle list holds exactly six points, joining entries
			// 2–3 and 4–5; base.PaintCore runs afterwards, so its drawing lies on top.
			using (System.Drawing.Pen p = new System.Drawing.Pen (ForeColor)) {
				p.DashStyle = DashStyle;
				List<Point2D> pts = GetHandlePoints();
				if (pts.Count == 6) { 
					context.Graphics.DrawLine(p, (PointF)pts[2], (PointF)pts[3]);
					context.Graphics.DrawLine(p, (PointF)pts[4], (PointF)pts[5]);
				}
			}
			base.PaintCore (context);
		}

		///<exclude/>
		protected override string GetHandleDescription(int index, HandleDescriptionType type) {
			// Every other index, including the remaining point handles, keeps the inherited
			// descriptions.
			if (index == 3 || index == 4) {
				switch (type) {
				case HandleDescriptionType.ToolTip: return Resources.BezierSelectionGraphic_MoveControlPointHandleToolTip;							
				case HandleDescriptionType.Transaction: return Resources.BezierSelectionGraphic_MoveControlPointHandleDescription;
				default : return Resources.BezierSelectionGraphic_MoveControlPointHandleStatusBarText;
				}
			}
			return base.GetHandleDescription(index, type);				
		}
    }
}
