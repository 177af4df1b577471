/*
 * Marks a painting event as running before or after another one, and compares by that flag alone,
 * so two instances with the same Before value are equal.
 */
using System;

namespace ILOG.Diagrammer
{
	internal sealed class PaintingEventPriorityAttribute : Attribute
	{
		private bool _before;

		internal PaintingEventPriorityAttribute(bool before)
		{
			this._before = before;
		}

		/// <summary>
		/// Gets a boolean value indicating whether the event with
		/// the attribute must be called before or after the one.
		/// </summary>
		internal bool Before
		{
			get 
			{
				return _before ; 
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
			{
				return true;
			}

			PaintingEventPriorityAttribute other = obj as PaintingEventPriorityAttribute;
			return other != null && other._before == _before ;
		}

		public override int GetHashCode()
		{
			// Returns 0 or 1 from _before only, matching Equals.
			return !_before ? 0 : 1;
		}
	}
}
