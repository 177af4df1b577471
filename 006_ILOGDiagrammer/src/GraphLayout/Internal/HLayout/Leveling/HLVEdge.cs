using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling
{
	/// <summary>
	/// Object used to represent links for the Layering Algorithm
	/// </summary>
	internal sealed class HLVEdge : ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.HMAEdge 
	{
		/// <summary>
		/// The least number of levels the edge must span; 0 from the short constructor.
		/// </summary>
		private int			_minSpan;	// the minimal span of the edge

		internal HLVEdge(float priority)
			: base(priority)
		{
			_minSpan = 0;
		}

		internal HLVEdge(float priority, int minSpan)
			: base(priority)
		{
			_minSpan = minSpan;
		}
		
		public HLVNode GetHLVSource() {
			return (HLVNode)_source;
		}
		
		public HLVNode GetHLVTarget() {
			return (HLVNode)_target;
		}
		
		/// <summary>
		/// Any node other than the source gets the source back, so callers should only pass one of
		/// the edge's two ends.
		/// </summary>
		public HLVNode GetOpposite(HLVNode node) {
			if((object)node == (object)_source)
				return (HLVNode)_target;
			return (HLVNode)_source;
		}
		
		public int GetMinSpan() {
			return _minSpan;
		}
		
		public void SetMinSpan(int span) {
			_minSpan = span;
		}
	}
}
