using System;
using System.Collections;

namespace ILOG.Diagrammer.SVG.Css
{
	/* The ValueList interface provides the abstraction of an ordered collection of CSS values.
	*<p> Some properties allow an empty list into their syntax. In that case,
	* these properties take the none identifier. So, an empty list means that
	* the property has the value none.
	*<p> The items in the ValueList are accessible via an integral index, 0 to length-1 inclusive.
	*/
	sealed class ValueList : CSSValue
	{
		/// <summary>
		/// An empty list stands for the CSS value none.
		/// </summary>
		private IList _list = new ArrayList(3);

		/// <summary>
		/// CssText is stored as it was given and is not rebuilt from the items.
		/// </summary>
		public string _cssText;
					
		/* Used to make a copy of a CSSValue.
		*/
		public CSSValue CloneCSSValue()
		{
			CSSValue clonevalue = null;
			// MemberwiseClone makes a shallow copy, so the clone and the original share the same
			// item list.
			clonevalue = (CSSValue)this.MemberwiseClone();
			return clonevalue;
		}

		public void AddItem(CSSValue value)
		{
			_list.Add(value);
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
		
		/* See the CSSValueType enumeration.
		*/
		public override short CSSValueType
		{
			get
			{
				return CSSValue.CSS_VALUE_LIST;
			}
			
		}
		
		/* The number of CSSValues in the list.
		*/
		public int Length
		{
			get
			{
				return _list.Count;
			}
		}
		
		/* Used to retrieve a CSSValue by ordinal index.
		* The order in this collection represents the order of the values in
		* the CSS style property.
		* @param index Index into the collection
		* @return CSSValue at the corresponding index
		*/
		public CSSValue Item(int index)
		{
			return (CSSValue)_list[index];
		}
	}
}
