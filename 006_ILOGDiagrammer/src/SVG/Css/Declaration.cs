namespace ILOG.Diagrammer.SVG.Css {
  /// <summary>
  /// Holds a CSS Declaration.
  /// Contains a property name and a value.
  /// </summary>
  sealed class Declaration {
    #region Constructor
    /// <summary>
    /// Creates a new Declaration.
    /// </summary>
    public Declaration() {}
		
    #endregion
    #region Properties

    /// <summary>
    /// The rule that holds this declaration.
    /// </summary>
    public Rule ParentRule {
      get { 
        return _rule;
      }
      set { 
        _rule = value;
      }
    }
    /// <summary>
    /// Value computed from PropertyName and PropertyValue.
    /// </summary>
    /// <seealso cref='PropertyValue'/>
    public CSSValue CSSValue {
      get { 
        return _value;
      }
    }

    /// <summary>
    /// Overwrites any earlier value; the result depends on whatever PropertyName holds at the time
    /// of the call.
    /// </summary>
    void ComputeValue() {
      this._value = SVGProcessor.Instance.GetCSSValue(_name,_text);
    }

    /// <summary>
    /// Value of PropertyName.
    /// </summary>
    /// <seealso cref='PropertyName'/>
    public string PropertyName {
      get { 
        return _name;
      }
      set { 
        // Setting the name does not recompute CSSValue, so set PropertyName before PropertyValue.
        _name = value;
      }
    }
	
    /// <summary>
    /// Value of PropertyValue.
    /// </summary>
    /// <seealso cref='PropertyValue'/>
    public string PropertyValue {
      get { 
        return _text;
      }
      set { 
        _text = value;
        // Recomputed on every assignment, including repeated or null text.
        this.ComputeValue();
      }
    }
    #endregion
    #region Variables
    
    private string _name;
    private string _text;
    /// <summary>
    /// Stays null until PropertyValue is first set.
    /// </summary>
    private CSSValue _value;
    private Rule _rule;
    #endregion
  }
}
