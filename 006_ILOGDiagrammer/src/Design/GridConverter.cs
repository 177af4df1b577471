/*
 * Lets a designer rebuild a Grid from edited property values: each named value is copied onto a
 * fresh Grid through that Grid's property descriptors.
 */
using System.Collections;
using System.ComponentModel;

namespace ILOG.Diagrammer.Design {
	internal class GridConverter : ExpandableObjectConverter {	
		public override object CreateInstance(ITypeDescriptorContext context,IDictionary propertyValues) {
			Grid grid = new Grid();
			
			foreach (DictionaryEntry entry in propertyValues) {
				string name = entry.Key.ToString();
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(grid)[name];
				// Keys that name no Grid property are skipped rather than raising an error.
				if (descriptor != null)
					descriptor.SetValue(grid,entry.Value);
			} 
			
			return grid;
		}
		
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
			return true;
		}
	}
}
