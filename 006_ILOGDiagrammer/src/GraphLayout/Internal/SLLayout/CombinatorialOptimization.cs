/*
 * Base for optimizers that pick one variant per variable: subclasses give variant counts, apply
 * variants and cost them, and Optimize drives the search. By default lower cost wins, and any cost
 * at or below zero is optimal.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	internal abstract class CombinatorialOptimization
	{
		protected internal System.Collections.ArrayList _variables;
		protected internal int[] _variants;
		
		public abstract void Optimize();
		
		protected internal abstract bool ApplyVariant(object variable, int variableIndex, int variant);
		
		protected internal abstract int GetVariantsCount(object variable);
		
		protected internal abstract float GetCost(object variable);
		
		internal CombinatorialOptimization(System.Collections.ArrayList variables)
		{
			// Rejected at once, since the variant array is sized from the list count.
			if (variables == null)
			{
				throw new System.ArgumentException("variables cannot be null");
			}
			_variables = variables;
			_variants = new int[_variables.Count];
		}
		
		protected internal void  SetVariant(int indexVariable, int variant)
		{
			_variants[indexVariable] = variant;
		}
		
		protected internal int GetVariant(int indexVariable)
		{
			return _variants[indexVariable];
		}
		
		protected internal virtual bool IsBetterVariant(object variable, int variant1, float cost1, int variant2, float cost2)
		{
			return cost1 < cost2;
		}


		protected internal bool IsOptimalCost(float cost)
		{
			return cost <= 0f;
		}
	}
}
