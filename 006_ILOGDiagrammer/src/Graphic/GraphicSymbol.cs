using System.Windows.Forms;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic {
  /// <summary>
  /// Represents a composite that cannot be modified by the user by default.
  /// The user can still change the appearance properties of the object, but cannot
  /// add new children or delete existing ones.
  /// </summary>
  [LocalizedDescription("GraphicSymbolDescription")]
  [SelectionGraphicAttribute(typeof(GraphicSymbolSelectionGraphic))]
  public class GraphicSymbol : Composite {
    #region Constructor

    public GraphicSymbol() {}

    #endregion

    /// <summary>
    /// No link can attach to a child of the symbol.
    /// </summary>
    public override bool CanConnectChild(GraphicObject obj, ILink link,
                                         bool start) {
      return false;
    }

    /// <summary>
    /// Children cannot be selected individually. The symbol is selected as a whole.
    /// </summary>
    protected internal override bool SupportsChildSelection {
      get { return false; }
    }
  }

  /// <summary>
  /// Represents the class that displays the graphical symbol of an object in edit mode.
  /// </summary>
  public class GraphicSymbolSelectionGraphic : ReshapeSelectionGraphic {
    #region Constructor

    public GraphicSymbolSelectionGraphic(GraphicObject obj) : base(obj) {}

    #endregion

    #region Properties

    /// <summary>
    /// Resizing keeps the aspect ratio unless Shift is held when this is read.
    /// </summary>
    protected override bool KeepAspectRatio {
      get { return (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.None; }
    }

    #endregion
  }
}
