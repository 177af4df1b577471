namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// A stable merge sort for hierarchical nodes
	/// </summary>
	internal sealed class HNodeSort : ArrayStableSort
	{
		/// <summary>
		/// A stable merge sort for hierarchical nodes
		/// </summary>
		internal HNodeSort()
		{
		}
		/// <summary>Evaluate, whether o1 is less or equal than o2.</summary>
		protected internal override bool Compare(object o1, object o2)
		{
			// Using less-or-equal reports equal sort values as already in order, which keeps the
			// merge stable.
			return (((HNode)o1).GetSortValue() <= ((HNode)o2).GetSortValue());
		}
	}
}
