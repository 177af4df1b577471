using System;

namespace ILOG.Diagrammer.SVG.Css
{
	/* The PrimitiveValue class represents a single CSS value.
	* Many CSS values, such as lengths, angles, numbers, etc. may be represented by
	* two different interfaces: CSSValue and PrimitiveValue.
	* Where one might use a numeric value in another language, CSS tends to use
	* either a number with units or a keyword with a numeric equivalent.
	* <p>PrimitiveValue may be used to represent any individual value component
	* in a style sheet.
	* Examples of primitive values include "12", "2em", "blue", "auto",
	* "#cc0000", "attr(foo)", and "'Lucida Grande', serif".
	* <p>Some rules in CSS can contain lists of values. These
	* lists are represented in ValueList.
	*/
	sealed class PrimitiveValue : CSSValue
	{
		public string _str;
		public short _type;
		public System.Drawing.Color _color;
		public string _cssText;

		/* This constant defines an unknown type.
		*/
		public const short CSS_UNKNOWN = 0;
		/* Value class constants
		*/
		public const short CSS_NUMBER = 1;
		public const short CSS_PERCENTAGE = 2;
		public const short CSS_EMS = 3;
		public const short CSS_EXS = 4;
		public const short CSS_PX = 5;
		public const short CSS_CM = 6;
		public const short CSS_MM = 7;
		public const short CSS_IN = 8;
		public const short CSS_PT = 9;
		public const short CSS_PC = 10;
		public const short CSS_DEG = 11;
		public const short CSS_RAD = 12;
		public const short CSS_GRAD = 13;
		public const short CSS_MS = 14;
		public const short CSS_S = 15;
		public const short CSS_HZ = 16;
		public const short CSS_KHZ = 17;
		public const short CSS_DIMENSION = 18;
		public const short CSS_STRING = 19;
		public const short CSS_URI = 20;
		public const short CSS_IDENT = 21;
		public const short CSS_ATTR = 22;
		public const short CSS_COUNTER = 23;
		public const short CSS_RECT = 24;
		public const short CSS_RGBCOLOR = 25;

		/// <summary>
		/// A value is only meaningful for numeric types; -1 means nothing has been set.
		/// </summary>
		public float _value = -1.0f;
					
		/* Used to make a copy of a CSSValue.
		*/
		public CSSValue CloneCSSValue()
		{
			CSSValue clonevalue = null;
			clonevalue = (CSSValue)this.MemberwiseClone();
			return clonevalue;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Reference equality returns true at once; otherwise the string, number, type and
			// color must all match. CssText is not compared.
			if (base.Equals(obj) == true)
				return true;
			if (!(obj is PrimitiveValue))
				return false;
			PrimitiveValue val = (PrimitiveValue)obj;
			if (!string.Equals(val._str, _str))
				return false;
			if (!(val._value == _value))
				return false;
			if (!(val._type == _type))
				return false;
			if (!(_color.Equals(val._color)))
				return false;
			return true;
		}

		public override int GetHashCode()
		{
			// GetHashCode stays reference-based even though Equals compares field values.
			return base.GetHashCode();
		}

		/* A string representation of the current value.
		*/

		public override string CssText
		{
			get
			{
				return this._cssText;
			}
			
			set
			{
				this._cssText = value;
			}
		}
		
		public override short CSSValueType
		{
			get
			{
				return CSS_PRIMITIVE_VALUE;
			}
		}
		
		/* A code defining the type of the value.
		*/
		public short PrimitiveType
		{
			get
			{
				return _type;
			}
		}
		
		/* Returns the float value if the value has the given unit type.
		*/
		public float GetFloatValue(short unitType)
		{
			// Only the numeric unit types from CSS_NUMBER to CSS_DIMENSION (1 to 18) hold a float,
			// and the requested unit must match exactly, so asking for px from a pt value throws.
			if (unitType == _type && _type < CSS_STRING)
			{
				return _value;
			}
			throw new System.InvalidOperationException("Invalid Operation on " + this);
		}
		
		/* Retrieves a string value for the string/uri/ident/attr types of values.
		* @return stringValue
		*/

		public string StringValue
		{
			get
			{
				// Covers CSS_STRING, CSS_URI, CSS_IDENT and CSS_ATTR (19 to 22).
				if (_type >= CSS_STRING && _type < CSS_COUNTER)
				{
					return _str;
				}
				throw new System.InvalidOperationException("Invalid Operation on " + this);
			}
		}
		
		/* Method to return an RGBColor
		* @return <code>RGBColor</code>
		*/
		public System.Drawing.Color ColorValue
		{
			get
			{
				if (_type == CSS_RGBCOLOR)
				{
					return _color;
				}
				throw new System.InvalidOperationException("Invalid Operation on " + this);
			}
		}
	}
}
