/*
 * Extends a layout report with two nested reports that code in the assembly assigns through the
 * internal fields; the public properties only read them and stay null until assigned.
 */
using System.ComponentModel;

namespace ILOG.Diagrammer.GraphLayout
{
	public class MultipleLayoutReport : GraphLayoutReport
	{
		internal GraphLayoutReport _firstLayoutReport;
		internal GraphLayoutReport _secondLayoutReport;

		protected internal MultipleLayoutReport() : base() {}

		[Localizable(false), Browsable(true), DefaultValue(null)]
		public virtual GraphLayoutReport FirstGraphLayoutReport
		{
			get
			{
				return _firstLayoutReport;
			}
		}

		[DefaultValue(null), Localizable(false), Browsable(true)]
		public virtual GraphLayoutReport SecondGraphLayoutReport
		{
			get
			{
				return _secondLayoutReport;
			}
		}
	}
}
