/*
 * Carries the details of a property change raised for a graph layout: the layout itself, an
 * optional node or link the change concerns, the parameter name and an up-to-date flag. All four
 * are set once in the constructor and exposed through read-only properties hidden from property
 * browsers.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace ILOG.Diagrammer.GraphLayout {
	public sealed class GraphLayoutPropertyChangedEventArgs : PropertyChangedEventArgs {
                private bool _parametersUpToDate;
		private object _nodeOrLink;
		private string _parameterName;
		private GraphLayout _layout;
                
		/// <summary>
		/// A null parameterName gives the base class the name "ParametersUpToDate", yet
		/// ParameterName still returns null, so a handler can tell a flag-only change from a named
		/// parameter change.
		/// </summary>
		public GraphLayoutPropertyChangedEventArgs(GraphLayout layout, object nodeOrLink, string parameterName, bool parametersUpToDate) : base(parameterName == null ? "ParametersUpToDate" : parameterName) {
                        _nodeOrLink = nodeOrLink;
			_parameterName = parameterName;
			_parametersUpToDate = parametersUpToDate;
			_layout = layout;
		}
		
                [Localizable(false)]
                [Browsable(false)]
                [DefaultValue(null)]
                public GraphLayout GraphLayout { 
			get {return _layout;}
                }

                [Browsable(false)]
                [Localizable(false)]
                [DefaultValue(false)]
                public bool ParametersUpToDate {
			get {return _parametersUpToDate;}
		}
                [Browsable(false)]
                [DefaultValue(null)]
                [Localizable(false)]
		public string ParameterName {
			get {return _parameterName;}
		}
                [Browsable(false)]
                [Localizable(false)]
                [DefaultValue(null)]
                public object NodeOrLink {
			get {return _nodeOrLink;}
                }
	}
}
