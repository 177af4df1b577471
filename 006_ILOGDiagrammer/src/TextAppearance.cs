using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
	/// <summary>
	/// A TextAppearance describes the characteristics of a 
	/// <see cref="ILOG.Diagrammer.GraphicText"/> object. It holds information
	/// such as the font, text format (alignment, trimming, line limit and
	/// direction) and foreground color used to draw the text.
	/// </summary>
	/// <seealso cref="ILOG.Diagrammer.StyleBase"/>
	/// <seealso cref="Font"/>
	/// <seealso cref="StringFormatFlags"/>
	[TypeConverter(typeof(TextAppearanceTypeConverter))]
	[DesignerSerializer(typeof(StyleBaseSerializer),typeof(ObjectXmlSerializerBase))]
	public sealed class TextAppearance : StyleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextAppearance"/> class.
		/// </summary>
		public TextAppearance()
		{
			// The shared default foreground is frozen, so it is stored here without cloning and
			// without change handlers.
			_font = _defaultFont;
			_foreground = _defaultForeground;
			_format = _defaultFormat;
			_trimming = StringTrimming.EllipsisCharacter;
			_xAlign = HorizontalTextAlignment.Center;
			_yAlign = VerticalTextAlignment.Center;
			_margins = Margins.Empty;
			_hints = TextRenderingHint.SystemDefault;
			_clockWiseRotation = true;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TextAppearance"/> class.
		/// </summary>
		public TextAppearance(TextAppearance appearance, Font font)
		{
			if (appearance == null)
			{
				throw new ArgumentException("appearance should not be null","appearance");
			}

			if (font == null)
			{
				throw new ArgumentException("font should not be null","font");
			}
			_font = font;
			_foreground = appearance._foreground;
			// A mutable fill is cloned so that edits to it do not reach the source appearance.
			// Handlers relay the clone's changes through this appearance's events.
			if (_foreground != null && _foreground.Mutable)
			{
				_foreground = (Fill) _foreground.Clone();
				_foreground.Changed += new StyleChangeEventHandler(FillChanged);
				_foreground.Changing += new StyleChangeEventHandler(FillChanging);
			}
			_background = appearance._background;
			if (_background != null && _background.Mutable)
			{
				_background = (Fill) _background.Clone();
				_background.Changed += new StyleChangeEventHandler(FillChanged);
				_background.Changing += new StyleChangeEventHandler(FillChanging);
			}
			_format = appearance.Format;
			_trimming = appearance.Trimming;
			_xAlign = appearance.HorizontalAlignment;
			_yAlign = appearance.VerticalAlignment;
			_margins = appearance.Margins;
			_hints = appearance.RenderingHint;
			_clockWiseRotation = appearance.ClockWiseRotation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextAppearance"/> class.
		/// </summary>
		public TextAppearance(TextAppearance appearance, Font font, Fill foreground)
		{
			if (appearance == null)
			{
				throw new ArgumentException("appearance should not be null","appearance");
			}

			if (font == null)
			{
				throw new ArgumentException("font should not be null","font");
			}

			_font = font;
			
			// The supplied foreground is stored as given, not cloned, so changes made to it
			// through other holders also raise this appearance's events.
			_foreground = foreground;
			if (_foreground != null && _foreground.Mutable)
			{
				_foreground.Changed += new StyleChangeEventHandler(FillChanged);
				_foreground.Changing += new StyleChangeEventHandler(FillChanging);
			}
			
			_background = appearance._background;
			if (_background != null && _background.Mutable)
			{
				_background = (Fill) _background.Clone();
				_background.Changed += new StyleChangeEventHandler(FillChanged);
				_background.Changing += new StyleChangeEventHandler(FillChanging);
			}
			
			_format = appearance.Format;
			_trimming = appearance.Trimming;
			_xAlign = appearance.HorizontalAlignment;
			_yAlign = appearance.VerticalAlignment;
			_margins = appearance.Margins;
			_hints = appearance.RenderingHint;
			_clockWiseRotation = appearance.ClockWiseRotation;
		}

		/// <seealso cref="ICloneable.Clone()"/>
		public override object Clone()
		{
			TextAppearance res = (TextAppearance) base.Clone();
			// base.Clone presumably copies the fill references, so the clone gets its own fill
			// copies and handlers bound to itself. The test reads res, which holds the same
			// reference as the source at this point.
			if (_foreground != null && res._foreground.Mutable)
			{
				res._foreground = (Fill) _foreground.Clone();
				res._foreground.Changed += new StyleChangeEventHandler(res.FillChanged);
				res._foreground.Changing += new StyleChangeEventHandler(res.FillChanging);
			}
			if (_background != null && res._background.Mutable)
			{
				res._background = (Fill) _background.Clone();
				res._background.Changed += new StyleChangeEventHandler(res.FillChanged);
				res._background.Changing += new StyleChangeEventHandler(res.FillChanging);
			}
			return res;
		}

		/// <seealso cref="IFreezable.Freeze()"/>
		public override void Freeze() 
		{
			// Fills are frozen after the base freeze, so that a fill change raised from here
			// cannot pass through CheckMutable on this object.
			base.Freeze();	// first set frozen = true
			if (_foreground != null)
			{
				_foreground.Freeze();
			}
			if (_background != null)
			{
				_background.Freeze();
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if rotation will be performed in 
		/// the clockwise direction. If <c> true </c>, positive values of a 
		/// rotation angle rotate the text clockwise. Otherwise, positive values 
		/// of a rotation angle rotate the text counterclockwise. 
		/// Default is <c> true </c>.
		/// </summary>
		/// <seealso cref="GraphicText.Angle"/>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_ClockWiseRotationDescription"),LocalizedCategory("Format"), DefaultValue(true),Localizable(true), NotifyParentProperty(true)]
		public bool ClockWiseRotation
		{
			get
			{
				return _clockWiseRotation;
			}
			set
			{
				CheckMutable();
				if (_clockWiseRotation != value)
				{
					StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(args);
					_clockWiseRotation = value;
					OnChanged(args);
				}
			}
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_FontDescription"),LocalizedCategory("Font"), NotifyParentProperty(true),Localizable(true)]
		public Font Font 
		{
			get 
			{
				return _font;
			}

			set 
			{ 
				CheckMutable();
				if (value == null)
				{
					throw new ArgumentException("Font cannot be null");
				}
				// The font change is raised as Bounds because the size of the text depends on the
				// font.
				if (!_font.Equals(value))
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_font = value;
					OnChanged(args);
				}
			} 
		}

		private bool ShouldSerializeFont()
		{
			return !_font.Equals(_defaultFont);
		}

		private void ResetFont()
		{
			Font = _defaultFont;
		}

		/// <summary>
		/// Gets or sets the foreground (a <see cref="Fill"/>).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_ForegroundDescription"),LocalizedCategory("Colors"), Editor("ILOG.Diagrammer.Design.FillEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), NotifyParentProperty(true),Localizable(true)]
		public Fill Foreground 
		{
			get 
			{
				return _foreground;
			}

			set 
			{
				CheckMutable();
				if (value == null)
				{
					throw new ArgumentException("Foreground cannot be null");
				}
				// A different instance is treated as a change, even if it is equal by value.
				// Handlers are moved from the old fill to the new one between Changing and
				// Changed.
				if (!ReferenceEquals(_foreground, value))
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(args);
					if (_foreground != null && _foreground.Mutable)
					{
						_foreground.Changing -= new StyleChangeEventHandler(FillChanging);
						_foreground.Changed -= new StyleChangeEventHandler(FillChanged);
					}
					_foreground = value;
					if (_foreground != null && _foreground.Mutable)
					{
						_foreground.Changing += new StyleChangeEventHandler(FillChanging);
						_foreground.Changed += new StyleChangeEventHandler(FillChanged);
					}
					OnChanged(args);
				}
			} 
		}

		private bool ShouldSerializeForeground()
		{
			// Compares by value, so a fill equal to the default, though a different instance, is
			// not serialized.
			return !_foreground.Equals(_defaultForeground);
		}

		private void ResetForeground()
		{
			Foreground = _defaultForeground;
		}

		/// <summary>
		/// Gets or sets the background (a <see cref="Fill"/>).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_BackgroundDescription"),LocalizedCategory("Colors"), Editor("ILOG.Diagrammer.Design.FillEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), DefaultValue(null), NotifyParentProperty(true),Localizable(true)]
		public Fill Background 
		{
			get 
			{
				return _background;
			}

			set 
			{ 
				CheckMutable();
				// Unlike Foreground, null is allowed here and means that no background is drawn.
				if (!ReferenceEquals(_background, value))
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Appearance);
					OnChanging(args);
					if (_background != null && _background.Mutable)
					{
						_background.Changing -= new StyleChangeEventHandler(FillChanging);
						_background.Changed -= new StyleChangeEventHandler(FillChanged);
					}
					_background = value;
					if (_background != null && _background.Mutable)
					{
						_background.Changing += new StyleChangeEventHandler(FillChanging);
						_background.Changed += new StyleChangeEventHandler(FillChanged);
					}
					OnChanged(args);
				}
			} 
		}

		/// <summary>
		/// Gets or sets the formatting information of the text (A <see cref="StringFormatFlags"/> object).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_FormatDescription"),LocalizedCategory("Format"), Editor("ILOG.Diagrammer.Design.EnumFlagEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), NotifyParentProperty(true),Localizable(true)]
		public StringFormatFlags Format
		{
			get 
			{
				return _format;
			}
			set 
			{
				CheckMutable();
				if (_format != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_format = value;
					OnChanged(args);
				}
			}
		}

		private bool ShouldSerializeFormat()
		{
			return !_format.Equals(_defaultFormat);
		}

		private void ResetFormat()
		{
			Format = _defaultFormat;
		}

		/// <summary>
		/// Gets or sets text rendering quality (A <see cref="TextRenderingHint"/> object). 
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_RenderingHintDescription"),LocalizedCategory("Format"), NotifyParentProperty(true),Localizable(true)]
		public TextRenderingHint RenderingHint
		{
			get 
			{
				return _hints;
			}
			set 
			{
				CheckMutable();
				if (_hints != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_hints = value;
					OnChanged(args);
				}
			}
		}

		private bool ShouldSerializeRenderingHint()
		{
			return !_hints.Equals(TextRenderingHint.SystemDefault);
		}

		private void ResetRenderingHint()
		{
			RenderingHint = TextRenderingHint.SystemDefault;
		}

		/// <summary>
		/// Gets or sets a value that indicates how to trim characters when text exceed
		/// the border of the layout rectangle (a <see cref="StringTrimming"/> object). 
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_TrimmingDescription"),LocalizedCategory("Format"), Editor("ILOG.Diagrammer.Design.EnumFlagEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), DefaultValue(StringTrimming.EllipsisCharacter), NotifyParentProperty(true),Localizable(true)]
		public StringTrimming Trimming
		{
			get 
			{
				return _trimming;
			}
			set 
			{
				CheckMutable();
				if (_trimming != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_trimming = value;
					OnChanged(args);
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal position of the text within the layout rectangle.
		/// (A <see cref="HorizontalTextAlignment"/> value).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedCategory("Format"),DefaultValue(HorizontalTextAlignment.Center), NotifyParentProperty(true),Localizable(true)]
		public HorizontalTextAlignment HorizontalAlignment
		{
			get 
			{
				return _xAlign;
			}
			set 
			{
				CheckMutable();
				if (_xAlign != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_xAlign = value;
					OnChanged(args);
				}
			}

		}

		/// <summary>
		/// Gets or sets the vertical position of the text within the layout rectangle.
		/// (A <see cref="VerticalTextAlignment"/> value).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedCategory("Format"),DefaultValue(VerticalTextAlignment.Center), NotifyParentProperty(true),Localizable(true)]
		public VerticalTextAlignment VerticalAlignment
		{
			get 
			{
				return _yAlign;
			}
			set 
			{
				CheckMutable();
				if (_yAlign != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_yAlign = value;
					OnChanged(args);
				}
			}

		}

		/// <summary>
		/// Gets or sets horizontal and vertical trailing spaces within the layout rectangle.
		/// (A <see cref="Margins"/> object).
		/// </summary>
		/// <remarks>
		/// This field is serializable.
		/// </remarks>
		[LocalizedDescription("TextAppearance_MarginsDescription"),LocalizedCategory("Format"), NotifyParentProperty(true), DefaultValue(typeof(Margins),"0"),Localizable(true)]
		public Margins Margins
		{
			get 
			{
				return _margins;
			}
			set 
			{
				CheckMutable();
				if (_margins != value)
				{
					var args = new StyleChangeEventArgs(StyleChangeType.Bounds);
					OnChanging(args);
					_margins = value;
					OnChanged(args);
				}
			}

		}

		/// <summary>
		/// Returns the hash code for the current <see cref="ILOG.Diagrammer.TextAppearance"/>.
		/// </summary>
		/// <returns>The hash code for the current <see cref="ILOG.Diagrammer.TextAppearance"/>.</returns>
		public override int GetHashCode()
		{
			// The hash uses only the foreground, font and format. Equals compares more fields, so
			// objects that are equal always share a hash.
			return
				_foreground.GetHashCode() ^
				_font.GetHashCode() ^
				_format.GetHashCode();
		}

		/// <summary>
		/// Returns whether the specified object is equal to the current <see cref="ILOG.Diagrammer.TextAppearance"/>.
		/// </summary>
		/// <param name="obj">The <c> Object </c> instance to compare with the current instance.</param>
		/// <returns><c> true </c> if the specified object is equal to the current instance;
		/// otherwise, <c> false </c>.</returns>
		public override bool Equals(object obj)
		{
			TextAppearance app = obj as TextAppearance;
			if (app == null)
			{
				return false;
			}
			if (ReferenceEquals(app, this))
			{
				return true;
			}
			// The background is compared by reference first, so two null backgrounds count as
			// equal; a null on only one side counts as different.
			if (	app._font.Equals(_font) &&
					app._foreground.Equals(_foreground) &&
					(ReferenceEquals(app._background, _background) || app._background != null && app._background.Equals(_background)) &&
					app._format.Equals(_format) &&
					app._trimming.Equals(_trimming) &&
					app._xAlign == _xAlign &&
					app._yAlign == _yAlign &&
					app._hints == _hints &&
					app._margins == _margins &&
					app._clockWiseRotation == _clockWiseRotation)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the (public) string representation.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			return "(TextAppearance)";
		}

		/// <summary>
		/// Changes from the fill are raised again as changes of this appearance, using the fill's
		/// own change type.
		/// </summary>
		private void FillChanged(object source, StyleChangeEventArgs args)
		{
			OnChanged(args);
		}

		private void FillChanging(object source, StyleChangeEventArgs args)
		{
			OnChanging(args);
		}

		static StringAlignment GetStringAlignment(HorizontalTextAlignment align)
		{
			return GeometryUtil.GetStringAlignment(align);
		}

		static StringAlignment GetStringAlignment(VerticalTextAlignment align)
		{
			return GeometryUtil.GetStringAlignment(align);
		}

		internal StringFormat GetStringFormat()
		{
		    return GetStringFormat(null);
		}

		internal StringFormat GetStringFormat(DrawingContext context)
		{
		    // GenericTypographic is used when printing, because its spacing does not depend on
		    // device-specific padding.
		    var generic = context != null && context.IsPrinting ? StringFormat.GenericTypographic : StringFormat.GenericDefault;
			var result = new StringFormat(generic);

			result.LineAlignment = GetStringAlignment(VerticalAlignment);
			result.Alignment = GetStringAlignment(HorizontalAlignment);
			result.Trimming = Trimming;
			// The format flags are ORed onto those of the generic format, so flags from the
			// generic base stay set.
			result.FormatFlags |= Format;
			
			// When theses two flags are set, we know that the text direction is vertical flipped.
			// Actually, GDI+ doesn't handle this case in TEXTOUT() method of gdiplusstringformat.cpp
			// It handles the flag : StringFormatFlagsDirectionVertical but doesn't handle the flag  
			// StringFormatFlagsDirectionRightToLeft !
			// It seems that the rendering it correct for the horizontal direction but not for the 
			// vertical direction.
			if ((Format & StringFormatFlags.DirectionVertical) != 0)
			{
				// Vertical text is drawn with right-to-left flow added as well, per the GDI+
				// behaviour described above.
				result.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			return result;
		}

	    internal static readonly TextAppearance _defaultTextAppearance;
		internal static readonly Font _defaultFont;
		internal static readonly Fill _defaultForeground;
		internal static readonly StringFormatFlags _defaultFormat;

		static TextAppearance()
		{
			// The defaults must be set before the default appearance is built, because the
			// instance constructor copies them.
			_defaultFont = GraphicObject.DefaultFont;
			_defaultForeground = new SolidFill(SystemColors.ControlText);
			_defaultForeground.Freeze();

			_defaultFormat =
				StringFormatFlags.FitBlackBox |
				StringFormatFlags.LineLimit;

			_defaultTextAppearance = new TextAppearance();
			// The shared default instance is frozen so that no holder can change it for the
			// others.
			_defaultTextAppearance.Freeze();
		}

		private Font              _font;
		private Fill              _foreground;
		private Fill              _background;
		private StringFormatFlags _format;
		private StringTrimming    _trimming;
		private HorizontalTextAlignment _xAlign;
		private VerticalTextAlignment _yAlign;
		private Margins _margins;
		private TextRenderingHint _hints;
		private bool              _clockWiseRotation;
	}
}
