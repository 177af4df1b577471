/*
 * Keeps objects under string keys in a Hashtable; SetProperty returns the value it replaced, and
 * looking up a missing key gives null.
 */
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
#region DefaultPropertyContainer
	class DefaultPropertyContainer: IPropertyContainer
	{
		Hashtable props = new Hashtable();

		public DefaultPropertyContainer() {}
		
		public object GetProperty(string key)
		{
			return props[key];
		}

		public object SetProperty(string key, object value)
		{
			object old = props[key];
			// Null deletes the key rather than storing it, so IsEmpty counts only non-null values.
			if (value == null)
				props.Remove(key);
			else
				props[key] = value;
			return old;
		}
		
		public bool IsEmpty() { return props.Count == 0; }
	}
#endregion
	
}
