/*
 * Holds one GenericColor, black by default, and raises ColorChanged with null event args each time
 * the Color setter gets a value not equal to the current one.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace ILOG.Diagrammer
{
	/// <exclude/>
	internal class ColorSelectionModel : System.ComponentModel.MarshalByValueComponent
	{
		GenericColor _color;

		public event System.EventHandler ColorChanged;
		public ColorSelectionModel () : this (GenericColor.FromColor (System.Drawing.Color.Black))
		{
		}
		public ColorSelectionModel (GenericColor color)
		{
			_color = color;
		}

		public GenericColor Color
		{
			get
			{
				return _color;
			}
			set
			{
				if (!_color.Equals (value))
				{
					_color = value;
					OnColorChanged ();
				}
			}
		}
		public void OnColorChanged ()
		{
			// With no subscribers the event field is null, so this check avoids a
			// NullReferenceException.
			if (ColorChanged != null)
				ColorChanged (this, null);			
		}
	}
}
