/*
 * Carries the outcome of a graph layout run: a result code, start and end times, and a completion
 * percentage, with the setters internal so only code in the assembly fills them in. LayoutTime is
 * the difference of the two stored times and CodeToString gives readable text for any code.
 */
using System.ComponentModel;

namespace ILOG.Diagrammer.GraphLayout {
	public class GraphLayoutReport {
		private GraphLayoutReportCode _code;
		private long _startLayoutTime;
		private long _endLayoutTime;
		private int _percentageComplete;

		protected internal GraphLayoutReport() : base() {
		}

		internal void SetStartLayoutTime(long time) {
			_startLayoutTime = time;
		}

		internal long GetStartLayoutTime() {
			return _startLayoutTime;
		}

		internal void SetEndLayoutTime(long time) {
			_endLayoutTime = time;
		}

		[DefaultValue(0L), Browsable(false), Localizable(false)]
		public virtual long LayoutTime {
			get {
				// Uses whatever unit the caller passed to both setters: a start of 100 and an end
				// of 250 give 150, and an end left at zero after a positive start gives a negative
				// value.
				return _endLayoutTime - _startLayoutTime;
			}
		}

		internal void SetPercentageComplete(int percentage) {
			_percentageComplete = percentage;
		}

		[DefaultValue(0), Browsable(false), Localizable(false)]
		public virtual int PercentageComplete {
			get {
				return _percentageComplete;
			}
		}
		
		[Browsable(true), DefaultValue(GraphLayoutReportCode.InitialCode), Localizable(false) ]
		public virtual GraphLayoutReportCode Code {
			get {
				return _code;
			}
			set {
				_code = value;
			}
		}

		/// <summary>
		/// Describes the code given as argument, not the stored Code; an unlisted value such as 42
		/// becomes "unknown code 42".
		/// </summary>
		public virtual string CodeToString(GraphLayoutReportCode code) {
			switch (code) {
				case GraphLayoutReportCode.InitialCode:	return "layout not yet called";
				case GraphLayoutReportCode.LayoutDone:	return "layout done";
				case GraphLayoutReportCode.StoppedAndValid:	return "layout stopped with valid result";
				case GraphLayoutReportCode.StoppedAndInvalid:	return "layout stopped with invalid result";
				case GraphLayoutReportCode.NotNeeded:	return "layout not needed";
				case GraphLayoutReportCode.EmptyGraph:	return "layout not done (empty graph)";
				case GraphLayoutReportCode.LayoutStarted:	return "layout started";
				case GraphLayoutReportCode.LayoutFinished:	return "layout finished";
				case GraphLayoutReportCode.ExceptionDuringLayout: return "exception during layout";
				default:	return "unknown code " + (int)code;
			}
		}
	}
}
