using System;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// A SelectionGraphic that wraps Control objects.
	/// </summary>
	public class ControlSelectionGraphic : ReshapeSelectionGraphic
	{
		/// <summary>
		/// Initializes an instance.
		/// </summary>
		/// <param name="obj">The control to select.</param>
		public ControlSelectionGraphic(GraphicObject obj)
			: base(obj)
		{
		}

		private Control Control
		{
			get { return EditedObject as Control; }
		}

		protected override bool IsTypeSupported(Type type)
		{
			return typeof(Control).IsAssignableFrom(type);
		}

		protected override bool CanRotateSelectedObject
		{
			get { return false; }
		}

		/// <summary>
		/// In the default resize mode, the control's minimum and maximum sizes bound the resize;
		/// zero components mean no bound.
		/// </summary>
		protected override Size2D GetMinimumSize()
		{
			return Control.MinimumSize;
		}

		protected override Size2D GetMaximumSize()
		{
			return Control.MaximumSize;
		}
	}
}
