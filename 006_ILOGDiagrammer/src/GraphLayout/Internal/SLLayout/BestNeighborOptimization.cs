using System;
namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <summary>
	/// BestNeighborOptimization performs an optimization on an ArrayList of variables
	/// by applying different variants onto the variables.
	/// While searching the optimum for each variable, all other variables have already
	/// get an optimum. The optimization stops, when the last variable have has its
	/// optimum.
	/// </summary>
	
	internal abstract class BestNeighborOptimization:CombinatorialOptimization
	{
		//  maximal allowed number of iterations
		
		private int _allowedNumberOfIterations;
		
		//  tick count when the optimization was started
		
		private long _startTime;
		
		//  allowed time to go into optimization
		
		private long _allowedTime;
		
		//  whether the whole stuff was stopped before all
		//  permutations were performed
		
		private bool _stoppedBeforeCompletion;
		
		protected internal abstract override int GetVariantsCount(object variable);
		
		protected internal abstract override float GetCost(object variable);
		
		protected internal abstract override bool ApplyVariant(object variable, int variableIndex, int variant);
		
		/// <summary>
		/// initializes a new instance; 
		/// </summary>
		/// <param name="variables">list of variables (objects)</param>

		internal BestNeighborOptimization(System.Collections.ArrayList variables, int allowedNumberOfIterations, long allowedTime):base(variables)
		{
			_allowedNumberOfIterations = allowedNumberOfIterations;
			_allowedTime = allowedTime;
		}


		/// <summary>
		/// Stops the optimization at the next possibility.
		/// </summary>        
		
		public void StopImmediately()
		{
			_stoppedBeforeCompletion = true;
		}


		/// <summary>
		/// Returns true if computation was stopped before all variants were considered
		/// </summary> 
		
		public bool IsStoppedBeforeCompletion()
		{
			return _stoppedBeforeCompletion;
		}
		
		/// <summary>
		/// performs the optimization
		/// </summary>
		
		public override void  Optimize()
		{
			// the number of variables in the "variables" arrays
			
			int variableCount = _variables.Count;
			
			// it makes no sense to optimize without variables
			
			if (variableCount < 1)
				return ;
			
			// count how many iterations were made in overall
			
			int tickCount = 0;
			
			// the current variable
			
			object variable;
			
			// working fields
			
			int variants;
			
			int i;

			float bestCost;
			float cost;
			
			int bestVariant;
			int variant;
			int actVariant;
			int startVariant;
			
			bool variantApplied = false;
			
			// the variant chosen for each variable in the previous pass
			
			int[] lastVariants = new int[variableCount];
			
			// remember time when the optimization starts
			
			_startTime = TranslateUtil.CurrentTimeMillis();
			
			// initially we didn't stopped the optimization
			
			_stoppedBeforeCompletion = false;
			
			// Each pass is one tick over all variables; the loop ends on the iteration limit, the
			// time limit, StopImmediately, or a pass that changed nothing.
			for (; MayContinue(tickCount); tickCount++)
			{
				// perform a tick over all variables
				
				for (int indexVariable = 0; indexVariable < variableCount; indexVariable++)
				{
					variable = _variables[indexVariable];
					
					// determine the variants count for this variable
					
					variants = GetVariantsCount(variable);
					
					// if no variant is available, continue with the next variable
					
					if (variants < 1)
						continue;
					
					// initialize the working fields
					
					variant = lastVariants[indexVariable];
					if (variant >= variants)
						variant = 0;
					// The search begins at the variant chosen in the previous pass, so a variable
					// counts as changed only when its best variant differs from that one.
					startVariant = variant;
					
					i = 0;
					// Starting at MaxValue lets the first non-negative cost win under the default
					// IsBetterVariant.
					bestCost = System.Single.MaxValue;
					
					bestVariant = variant;
					actVariant = -1;
					
					// for all variatns of the variable
					
					while (i < variants)
					{
						// apply the variant
						
						ApplyVariant(variable, indexVariable, variant);
						
						// calculate the cost
						
						cost = GetCost(variable);
						
						// remember the last applied variant
						
						actVariant = variant;
						
						// number of realized variants
						
						i++;
						
						// if the actual cost is lower than the last cheapest set
						// cost then remember them accordingly
						
						if (cost >= 0f)
						{
							// Negative costs are skipped entirely, so a variant whose cost is
							// below zero can never be chosen.
							if (IsBetterVariant(variable, variant, cost, bestVariant, bestCost))
							{
								bestVariant = variant;
								bestCost = cost;
								
								// if we have found the optimum, stop searching
								
								if (IsOptimalCost(cost))
								{
									// Breaking here leaves the optimal variant applied, so
									// actVariant equals bestVariant and no reapply follows.
									break;
								}
							}
						}
						
						// assign the next variant
						
						variant++;
						
						// if we are at the end, start over with the first
						// variant
						
						if (variant >= variants)
						{
							// The wrap to 0 only matters for a different start variant; with start
							// 0 the loop ends after variants steps before wrapping is used.
							variant = 0;
						}
					}
					
					// if the last variant is not the one with the lowest
					// cost, then we have to apply the variant with the
					// lowest cost
					
					if (bestVariant != actVariant)
					{
						// Every variant was applied in turn, so the model holds the last one
						// tried; the best one must be applied again unless it was the last.
						ApplyVariant(variable, indexVariable, bestVariant);
					}
					
					lastVariants[indexVariable] = bestVariant;
					
					// if the chosen variant differs from the start
					// variant, then perform a step so that we
					// have still a chance to optimize
					
					if (bestVariant != startVariant)
					{
						// The flag is set only when a variable moves away from the variant it
						// held after the previous pass.
						variantApplied = true;
					}
					
					// notify that a variant step was performed
					
					VariantStepPerformed();
				}
				
				// if nothing has changed anymore, we can stop the optimization
				
				if (!variantApplied)
					return ;
				
				// reset the stop-flag
				
				variantApplied = false;
				
				// if only one variable is in the model we have already
				// finished the optimization
				
				if (variableCount == 1)
					return ;
			}
		}
		
		/// <summary>
		/// checks if the algorithm should continue optimization or not
		/// </summary>
		/// <param name="currentNumberOfIterations">the number of iterations until now</param>
		/// <returns>true if the algorithm must continue running</returns>

		protected internal bool MayContinue(int currentNumberOfIterations)
		{
			// Once stopped, by StopImmediately or by timeout, no further pass starts.
			if (_stoppedBeforeCompletion)
			{
				return false;
			}
			
			// Only running out of time marks the run as stopped early; hitting the iteration limit
			// returns false without setting the flag.
			bool continueAllowedByTime = TranslateUtil.CurrentTimeMillis() - _startTime <= _allowedTime;
			if (!continueAllowedByTime)
				_stoppedBeforeCompletion = true;
			return continueAllowedByTime && currentNumberOfIterations < _allowedNumberOfIterations;
		}


		/// <summary>
		/// Gets called when a variant step was performed.
		/// </summary>       
		
		protected internal virtual void  VariantStepPerformed()
		{
		}
	}
}
