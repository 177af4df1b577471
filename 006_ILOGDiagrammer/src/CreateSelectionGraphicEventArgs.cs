/*
 * Carries one object's selection-graphic request from a selection layer to handlers: a handler may
 * supply a SelectionGraphic, ask for the default one, or set Cancel, while the view, style and
 * selection service are read live from the layer.
 */
namespace ILOG.Diagrammer {
  using System;
  using System.Windows.Forms;
  public sealed class CreateSelectionGraphicEventArgs: EventArgs {
    private GraphicObject _obj;
    private SelectionLayer _selectionLayer;
    private SelectionGraphic _selectionGraphic;
    private bool _cancel;
    internal CreateSelectionGraphicEventArgs(SelectionLayer selectionLayer) {
      this._selectionLayer = selectionLayer;
    }
    public bool Cancel {
      get {
        return this._cancel;
      }
      set {
        this._cancel = value;
      }
    }
    public GraphicObject GraphicObject {
      get {
        return this._obj;
      }
    }
    public IDiagramView View {
      get {
        return this._selectionLayer.View;
      }
    }
    public SelectionStyle SelectionStyle {
      get {
        return this._selectionLayer.SelectionStyle;
      }
    }
    public SelectionService Selection {
      get {
        return this._selectionLayer.Selection;
      }
    }
    /// <summary>
    /// Prepares the instance for a new object, clearing any graphic or cancel flag left by an
    /// earlier object.
    /// </summary>
    internal void Initialize(GraphicObject obj) {
      this._obj = obj;
      this._selectionGraphic = null;
      this._cancel = false;
    }
    /// <summary>
    /// Drops the object and graphic references once handlers are done; Cancel keeps its value until
    /// the next Initialize.
    /// </summary>
    internal void Clean() {
      this._obj = null;
      this._selectionGraphic = null;
    }
    public SelectionGraphic SelectionGraphic {
      get {
        return this._selectionGraphic;
      }
      set {
        this._selectionGraphic = value;
      }
    }
    public void CreateDefaultSelectionGraphic() {
      this.SelectionGraphic = SelectionGraphic.CreateDefaultSelectionGraphic(this._obj);
    }
  }
}
