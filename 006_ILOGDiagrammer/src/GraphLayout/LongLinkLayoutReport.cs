namespace ILOG.Diagrammer.GraphLayout
{
	/// <summary>
	/// Contains information about the nodes and links of a graph 
	/// layout algorithm after layout.
	/// <p>
	/// This class was added to augment the save layout report
	/// in the base class, <see cref="GraphLayoutReport"/>.  
	/// Overriding methods should
	/// call the super-class version of the method to pick up  
	/// information in the base class.
	/// </summary>
	public class LongLinkLayoutReport : GraphLayoutReport
	{
		/// <summary>
		/// Starts at zero; SetNumberOfFallbackLinks replaces the count, while
		/// IncrNumberOfFallbackLinks adds one.
		/// </summary>
		int _numberOfFallbackLinks = 0;

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected internal LongLinkLayoutReport()
		{}

		internal void SetNumberOfFallbackLinks(int number)
		{
			_numberOfFallbackLinks = number;
		}

		internal void IncrNumberOfFallbackLinks()
		{
			_numberOfFallbackLinks++;
		}

		/// <summary>
		/// Gets the number of "fallback links" that were routed
		/// after layout.  A "fallback link" is any link which 
		/// connects two non-sibling nodes and is rendered by 
		/// orthogonally routed line segments or is routed 
		/// through a bus.
		/// </summary>
		/// <returns>The number of "fallback links".</returns>
		public virtual int GetNumberOfFallbackLinks()
		{
			// Subclasses that override this should call the base version so the count kept here is
			// still included.
			return _numberOfFallbackLinks;
		}
	}
}
