namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <summary>
	/// This class is an instance of BestNeighborOptimization specific for short links.
	/// </summary>
	sealed internal class LinkLayoutBestNeighborOptimization : BestNeighborOptimization
	{
		private IGraphModel _graphModel;
		private ShortLinkAlgorithm _layout;
		private bool _isLinkBundlesRequired;
		/// <summary>
		/// Constructor for LinkLayoutBestNeighborOptimization.
		/// </summary>
		/// <param name="layout">the layout</param>
		/// <param name="numberOfIterations">the number of iterations</param>
		/// <param name="allowedTime">the allowed time</param>
		/// <param name="variables">the links</param>
		internal LinkLayoutBestNeighborOptimization (ShortLinkAlgorithm layout, int numberOfIterations, long allowedTime, System.Collections.ArrayList variables) : base(variables, numberOfIterations, allowedTime)
		{
			if (layout==null)
				throw new System.ArgumentException("layout cannot be null");
			_graphModel = layout.GetGraphModel();
			if (_graphModel==null)
				throw new System.ArgumentException("graph model cannot be null");
			_layout = layout;
			// The bundle mode is read once here; a change made to it during optimization is not
			// seen.
			_isLinkBundlesRequired = layout.GetShortLinkLayout().LinkBundlesMode!=ShortLinkLayoutLinkBundlesMode.NoBundle;
		}

		/// <summary>
		/// Called after a variant has been applied.
		/// </summary>
		override protected internal void VariantStepPerformed()
        {
            _layout.GetShortLinkLayout().OnLayoutStepPerformedIfNeeded();
        }

		/// <summary>
		/// Applies a new variant of a variable
		/// </summary>
		/// <param name="variable">the variable</param>
		/// <param name="variableIndex">the variable index</param>
		/// <param name="variant">the variant index</param>
		/// <returns>true if value changed</returns>
		override protected internal bool ApplyVariant (
			object variable,
			int variableIndex,
			int variant)
		{
			// The variant is recorded even when the shape type does not change, so GetVariant
			// stays in sync with what was asked for.
			if (variant == GetVariant (variableIndex))
				return false;
			LinkData link = (LinkData) variable;
			SetVariant (variableIndex,variant);
			LinkShapeType shapeType = link.GetShapeType (variant);
			// Variants that map to the current shape report no change and skip the reshape call.
			if (shapeType == link.GetCurrentShapeType ())
				return false;
			_layout.ReshapeLink (_graphModel,
				link,
				shapeType,
				_isLinkBundlesRequired);
			return true;
		}
		/// <summary>
		/// Returns the cost of a variable
		/// </summary>
		/// <param name="variable">the variable</param>
		/// <returns>the cost</returns>
		override protected internal float GetCost (object variable)
		{
			// The final false argument is passed to GetLinkCost as it stands.
			return _layout.GetLinkCost (_graphModel,(LinkData) variable,false);
		}
		/// <summary>
		/// Returns the number of variants for a given variable.
		/// </summary>
		/// <param name="variable">the variable</param>
		/// <returns>the variants count</returns>
		override protected internal int GetVariantsCount (object variable)
		{
			return ((LinkData)variable).GetShapeTypesCount ();
		}
		/// <summary>
		/// Tell if variant 1 is better than variant 2 for a given variable.
		/// </summary>
		/// <param name="variable">the variable</param>
		/// <param name="variant1">the first variant</param>
		/// <param name="cost1">the first variant cost</param>
		/// <param name="variant2">the second variant</param>
		/// <param name="cost2">the second variant cost</param>
		/// <returns>whether the first variant is better than the second one</returns>
		override protected internal bool IsBetterVariant (
			object variable,
			int variant1,
			float cost1,
			int variant2,
			float cost2)
		{
			// When costs are equal the shape with fewer bends wins, so ties lean toward simpler
			// links.
			if (cost1 < cost2)
				return true;
			if (cost1 > cost2)
				return false;
			LinkData link = (LinkData) variable;
			LinkShapeType shapeType1 = link.GetShapeType (variant1);
			LinkShapeType shapeType2 = link.GetShapeType (variant2);
			return shapeType1.GetNumberOfBends () < shapeType2.GetNumberOfBends ();
		}
	} // class LinkLayoutBestNeighborOptimization
} // namespace
