namespace ILOG.Diagrammer.Graphic {
  using System;
  using System.Drawing.Drawing2D;
  using System.Resources; // for ResourceManager

  public class UserSymbolSelectionGraphic : ReshapeSelectionGraphic {

    //
    // Constructor
    //
    public UserSymbolSelectionGraphic(GraphicObject obj) : base(obj) {
    }

    #region Properties

    // Returns the selected user symbol.
    private UserSymbol UserSymbol {
      get { return this.EditedObject as UserSymbol; }
    }

    // keep the aspect ratio if the base selection or the user symbol requires it.
    protected override bool KeepAspectRatio {
      // The aspect ratio is kept when either the base selection or the symbol asks for it.
      get { return base.KeepAspectRatio || this.UserSymbol.KeepAspectRatio; }
    }

    // display the middle handle if the user symbol aspect ratio is not preserved.
    protected override bool ShowMiddleHandles {
      // Side handles resize one axis only, so they are hidden whenever the symbol's proportions
      // must be kept.
      get { return !this.UserSymbol.KeepAspectRatio; }
    }

    #endregion

    #region Abstract's implementation

    // Implementation of abstract methods

    // is the edited object a user symbol?
    protected override bool IsTypeSupported(System.Type type) {
      // Subclasses of UserSymbol are accepted too, which keeps the cast in UserSymbol from
      // returning null.
      return typeof(UserSymbol).IsAssignableFrom(type);
    }

    // minimum size of the selected user symbol
    protected override Size2D GetMinimumSize() {
      // Handles stop shrinking the symbol below this size and growing it past GetMaximumSize.
      return this.UserSymbol.MinimumSize;
    }

    // maximum size of the selected user symbol
    protected override Size2D GetMaximumSize() {
      return this.UserSymbol.MaximumSize;
    }

    #endregion

  }
}
