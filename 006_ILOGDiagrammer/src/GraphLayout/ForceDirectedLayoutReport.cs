namespace ILOG.Diagrammer.GraphLayout
{
	// --------------------------------------------------------------
	/// <summary>
	/// Computation report of a force-directed layout.
	/// </summary>
	public class ForceDirectedLayoutReport : GraphLayoutReport
	{
		// --------------------------------------------------------------
		/// <summary>Create a report. Use internally only.
		/// </summary>
		protected internal ForceDirectedLayoutReport() : base()
		{
		}

		// --------------------------------------------------------------
		/// <summary>Set the number of iterations actually processed, when the layout is computed.
		/// </summary>
		internal void SetNumberOfIterations(int number)
		{
			// Set by the layout; callers read it through GetNumberOfIterations.
			_numberOfIterations = number;
		}
		// --------------------------------------------------------------
		/// <summary>Get the number of iterations actually processed, when the layout is computed.
		/// </summary>
		public virtual int GetNumberOfIterations()
		{
			return _numberOfIterations;
		}

		// --------------------------------------------------------------
		/// <summary>Set the maximum node displacement, when the layout is computed.
		/// </summary>
		internal void SetMaxMovePerIteration(float maxMove)
		{
			_maxMovePerIteration = maxMove;
		}
		// --------------------------------------------------------------
		/// <summary>
		/// Get the maximum node displacement, when the layout is computed.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		public virtual float MaxMovePerIteration
		{
			get
			{
				return _maxMovePerIteration;
			}
			
		}
		// Data members ----------------------------------------------------------
		private int _numberOfIterations;
		private float _maxMovePerIteration;
	}
}
