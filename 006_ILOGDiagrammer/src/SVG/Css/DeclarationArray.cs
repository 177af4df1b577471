using System;
using System.Collections;

namespace ILOG.Diagrammer.SVG.Css {
	// A table of property declarations indexed by the property
	// property name as defined by the CSS spec.
	internal sealed class DeclarationArray {
		/// <summary>
		/// Keyed by property name; a later declaration of the same property replaces the earlier
		/// one.
		/// </summary>
		private Hashtable _array = new Hashtable();
		
		public DeclarationArray() {
		}
		
		public void AddPropertyDeclaration(Declaration dec) {
			_array[dec.PropertyName] = dec;
		}
		
		/// <summary>
		/// Returns null when the property was never declared.
		/// </summary>
		public CSSValue GetPropertyCSSValue(String propertyName) {
			Declaration dec = (Declaration) _array[propertyName];
			
			if (dec != null) return dec.CSSValue;
			
			return null;
		}
	}
}
