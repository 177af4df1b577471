namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// <b>Sweeps</b> the graph and <b>applies</b> one of a <b>ILevelAlg</b> between successive levels. 
	/// The "level" passed to the application is the greater one of the pair of levels (in absolute 
	/// value sense) for the forward sweep. Indifferent for the backward sweep.
	/// </summary>
	internal sealed class HLevelAlgApplicator : HLevelSweepAlgorithm
	{
		private HLevelAlgorithm		_levelAlg;
		private bool				_backward;
		
		internal HLevelAlgApplicator(HGraph graph, HLevelAlgorithm levelAlg, bool backward) 
		{
			base.Init(graph);
			_levelAlg = levelAlg;
			_backward = backward;
		}
		
		internal override void Clean() 
		{
			base.Clean();
			_levelAlg = null;
		}

		/// <summary>
		/// Each pair of neighbouring levels is handed to the level algorithm in sweep order.
		/// </summary>
		public override void Run() 
		{
			if(_backward)
				SweepBackward();
			else
				SweepForward();
		}
		
		protected internal override void TreatForwardLevel(HLevel prevLevel, HLevel level) 
		{
			_levelAlg.Init(prevLevel, level);
			_levelAlg.Run();
		}
		
		protected internal override void TreatBackwardLevel(HLevel prevLevel, HLevel level) 
		{
			// The backward sweep passes the levels in swapped order, so the algorithm always gets
			// the pair in the same order whatever the sweep direction.
			_levelAlg.Init(level, prevLevel);
			_levelAlg.Run();
		}
	}
}
