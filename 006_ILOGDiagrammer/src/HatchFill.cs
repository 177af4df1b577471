using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace ILOG.Diagrammer 
{
	/// <summary>
	/// HatchFill is a type of <see cref="Fill"/> that paints with a 
    /// <see cref="HatchStyle">pattern</see> using
	/// two colors.
	/// </summary>
	[Serializable]   
	[TypeConverter(typeof(HatchFillConverter))]
	public sealed class HatchFill : Fill, ISerializable
	{
		/// <summary>
		/// Creates a new object with default values (50% pattern, white foreground, black background).
		/// </summary>
		public HatchFill() 
            : this (HatchStyle.Percent50, Color.White, Color.Black, 1) {}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="hatchStyle">the pattern</param>
		/// <param name="foreColor">foreground color</param>
		/// <param name="backColor">background color</param>
		public HatchFill(HatchStyle hatchStyle, Color foreColor, Color backColor) 
			: this (hatchStyle, foreColor, backColor, 1) {}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="hatchStyle">the pattern</param>
		/// <param name="foreColor">foreground color</param>
		/// <param name="backColor">background color</param>
		/// <param name="opacity">the opacity</param>
		public HatchFill(
			HatchStyle hatchStyle, Color foreColor,  
			Color backColor, float opacity)
		    : base (opacity) 
		{
			// Colours are kept as given; opacity is applied only when a brush is built.
			_foreColor = foreColor;
			_backColor = backColor;
			_hatchStyle = hatchStyle;
		}

		/// <summary>
		/// Returns or sets the background color.
		/// </summary>
		[Localizable(true)]
		[LocalizedDescription("HatchFill_BackColorDescription")]
		[LocalizedCategory("Colors")]
		public Color BackColor 
		{
			get 
			{ 
				return _backColor; 
			}
			set 
			{ 
				CheckMutable();
				// Setters on a frozen fill throw before comparing, and an unchanged value raises
				// no events; Changing always precedes the assignment and Changed follows it.
				if (_backColor != value)
				{
					StyleChangeEventArgs ea = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(ea);
					_backColor = value;
					OnChanged(ea);
				}
			}
		}

		/// <summary>
		/// Returns or sets the foreground color.
		/// </summary>
		[Localizable(true)]
		[LocalizedDescription("HatchFill_ForeColorDescription")]
		[LocalizedCategory("Colors")]
		public Color ForeColor 
		{
			get 
			{ 
				return _foreColor; 
			}
			set 
			{ 
				CheckMutable();
				if (_foreColor != value)
				{
					StyleChangeEventArgs ea = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(ea);
					_foreColor = value;
					OnChanged(ea);
				}
			}
		}
		
		/// <summary>
		/// Returns or sets the pattern.
		/// </summary>
		/// <value>the pattern</value>
		/// <returns>the pattern</returns>
		/// <remarks>
		/// The <see cref="System.Drawing.Drawing2D.HatchStyle">HatchStyle</see> 
		/// enumeration contains many hatch styles.
		/// </remarks>
		[Localizable(true)]
		[LocalizedDescription("HatchFill_HatchStyleDescription")]
		[LocalizedCategory("Style")]
		public HatchStyle HatchStyle 
		{
			get 
			{ 
				return _hatchStyle; 
			}
			set 
			{ 
				CheckMutable();
				if (_hatchStyle != value)
				{
					StyleChangeEventArgs ea = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(ea);
					_hatchStyle = value;
					OnChanged(ea);
				}
			}
		}
		
		public override int GetHashCode()
		{
			// Combines the colours, pattern and base opacity hash, matching the fields Equals
			// compares.
			return _foreColor.GetHashCode() 
				^ _backColor.GetHashCode()
				^ _hatchStyle.GetHashCode() 
				^ base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			bool b = base.Equals(obj);
			// base.Equals already checked the exact type and opacity, so the is test only guards
			// the cast.
			if (b && obj is HatchFill)
			{
				HatchFill fill = (HatchFill)obj;
				return fill._foreColor == _foreColor 
					&& fill._backColor == _backColor
					&& fill._hatchStyle == _hatchStyle;
			}
			return false;
		}

		/// <summary>
		/// Neither bbox nor path is used, since the hatch pattern does not depend on the target.
		/// The caller owns the returned brush and must dispose it.
		/// </summary>
		public override Brush GetBrush(Rectangle2D bbox, GraphicsPath path)
		{
			// Both colours get the fill opacity on top of their own alpha.
			Color color1 = GetTransparentColor(_foreColor);
			Color color2 = GetTransparentColor(_backColor);
			return new HatchBrush(_hatchStyle, color1, color2);
		}
		
		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString()
		{
			return "(HatchFill)";
		}

        #region ISerializable Members

        /// <summary>
        /// Reads the keys that GetObjectData writes; base fields are restored first by the base
        /// constructor.
        /// </summary>
        private HatchFill(SerializationInfo info, StreamingContext context) : base(info, context)	
        {
            _hatchStyle = (HatchStyle)info.GetValue("hatchStyle", typeof(HatchStyle));
            _foreColor = (Color)info.GetValue("foreColor", typeof(Color));
            _backColor = (Color)info.GetValue("backColor", typeof(Color));
        }
	
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("hatchStyle", HatchStyle);
			info.AddValue("foreColor", ForeColor);
            info.AddValue("backColor", BackColor);
        }

        
        #endregion

        private HatchStyle _hatchStyle;
        private Color _foreColor;
        private Color _backColor;
	}
}
