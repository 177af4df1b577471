using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms  {
  /// <summary>
  /// PanInteractor class that allows panning using the arrows or by
  /// interactively using a mouse.
  /// </summary>
  /// <threadsafety static="true" instance="false"/>
  public class PanInteractor : ViewInteractor {

    /// <summary>
    /// Default cursors are loaded once per type and shared by every instance; they are
    /// reference-compared in ShouldSerialize.
    /// </summary>
    static PanInteractor() {
      _defHoverCursor =
        GetCursorFromResources(Properties.Resources.handup);
      _defPanCursor =
        GetCursorFromResources(Properties.Resources.handdown);
    }
    
    #region Events
    private static readonly object EventOpaqueEditChanged =  new object();
    #endregion

    #region Events
    private static readonly object EventHoverCursorChanged =  new object();
    #endregion

    #region Events
    private static readonly object EventPanCursorChanged =  new object();
    #endregion

    #region Properties
    #region GhostColor

    /// <summary>
    /// Gets or sets the color of the ghost rectangular shape.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default, <see cref="PanInteractor.GhostColor"/> is set
    /// to <see cref="System.Drawing.SystemColors.WindowText"/>.
    /// </para>
    /// </remarks>
    [LocalizedCategory("Appearance")]
    [DefaultValue(typeof(Color),"WindowText")]
    [LocalizedDescription("PanInteractor_GhostColorDescription")]
    public Color GhostColor {
      get {
        return _ghostColor;
      }
      set {
        if (_ghostColor != value) {
          _ghostColor = value;
          OnGhostColorChanged(EventArgs.Empty);
        }
      }
    }

    private Color _ghostColor = SystemColors.WindowText;

    ///<summary>
    ///  GhostColorChanged indicates that the
    ///  <see cref="PanInteractor.GhostColor"/> property has changed.
    ///</summary>
    ///<remarks>
    ///<p>After adding a callback method to this event (by using the,
    ///"+=" operator in C# or the AddHandler statement in
    ///Vistual Basic .NET, etc.), the callback method will be invoked
    ///whenever the GhostColor property changes. You can remove
    ///a callback via the "-=" operator in C# or the RemoveHandler
    ///statement in Visual Basic. The callback method should have the following
    ///signature:
    ///</p>
    ///<p >public void <em>AnyName</em>(Object sender, EventArgs e);
    ///</p>
    ///</remarks>
    [LocalizedDescription("PanInteractor_GhostColorChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler GhostColorChanged {
      add {
        Events.AddHandler(EventGhostColorChanged, value);
      }

      remove {
        Events.RemoveHandler(EventGhostColorChanged, value);
      }
    }

    protected virtual void OnGhostColorChanged(EventArgs e) {
      FireEvent(EventGhostColorChanged, e);
    }

    private static readonly object EventGhostColorChanged =  new object();
    #endregion

    #region DashStyle

    /// <summary>
    /// Gets or sets the dash line style of the ghost shape.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default, <see cref="PanInteractor.DashStyle"/> is set
    /// to <see cref="System.Drawing.Drawing2D.DashStyle.Dot"/>.
    /// </para>
    /// </remarks>
    [LocalizedDescription("PanInteractor_DashStyleDescription")]
    [DefaultValue(DashStyle.Dot)]
    [LocalizedCategory("Appearance")]
    public DashStyle DashStyle {
      get {
        return _ghostDash;
      }
      set {
        if (_ghostDash != value) {
          _ghostDash = value;
          OnDashStyleChanged(EventArgs.Empty);
        }
      }
    }

    private DashStyle _ghostDash = DashStyle.Dot;

    ///<summary>
    ///  DashStyleChanged indicates that the
    ///  <see cref="PanInteractor.DashStyle"/> property has changed.
    ///</summary>
    ///<remarks>
    ///<p>After adding a callback method to this event (by using the,
    ///"+=" operator in C# or the AddHandler statement in
    ///Vistual Basic .NET, etc.), the callback method will be invoked
    ///whenever the DashStyle property changes. You can remove
    ///a callback via the "-=" operator in C# or the RemoveHandler
    ///statement in Visual Basic. The callback method should have the following
    ///signature:
    ///</p>
    ///<p >public void <em>AnyName</em>(Object sender, EventArgs e);
    ///</p>
    ///</remarks>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("PanInteractor_DashStyleChangedDescription")]
    public event EventHandler DashStyleChanged {
      add {
        Events.AddHandler(EventDashStyleChanged, value);
      }

      remove {
        Events.RemoveHandler(EventDashStyleChanged, value);
      }
    }

    protected virtual void OnDashStyleChanged(EventArgs e) {
      FireEvent(EventDashStyleChanged, e);
    }

    private static readonly object EventDashStyleChanged =  new object();
    #endregion

    #region OpaqueEdit

    /// <summary>
    /// Gets or sets whether the operation is carried out in real time.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default, <see cref="PanInteractor.OpaqueEdit"/> is true.
    /// </para>
    /// </remarks>
    [LocalizedCategory("Behavior")]
    [LocalizedDescription("PanInteractor_OpaqueEditDescription")]
    [DefaultValue(true)]
    public bool OpaqueEdit {
      get {
        return _opaqueEdit;
      }
      set {
        if (_opaqueEdit != value) {
          _opaqueEdit = value;
          OnOpaqueEditChanged(EventArgs.Empty);
        }
      }
    }

    ///<summary>
    ///  OpaqueEditChanged indicates that the
    ///  <see cref="PanInteractor.OpaqueEdit"/> property has changed.
    ///</summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("PanInteractor_OpaqueEditChangedDescription")]
    public event EventHandler OpaqueEditChanged {
      add {
        Events.AddHandler(EventOpaqueEditChanged, value);
      }

      remove {
        Events.RemoveHandler(EventOpaqueEditChanged, value);
      }
    }

    protected virtual void OnOpaqueEditChanged(EventArgs e) {
      FireEvent(EventOpaqueEditChanged, e);
    }
    #endregion

    #region HoverCursor

    /// <summary>
    /// Gets or sets the mouse cursor set when the mouse is 
    /// over the view but no operation is started.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The default value is a hand. 
    /// </para>
    /// </remarks>
    [LocalizedCategory("Appearance")]
    [LocalizedDescription("PanInteractor_HoverCursorDescription")]
    public Cursor HoverCursor {
      get {
        return _hoverCursor;
      }
      set {
        if (_hoverCursor != value) {
          // Null restores the default cursor, so the property never holds null.
          _hoverCursor = (value == null ? _defHoverCursor : value);
          OnHoverCursorChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializeHoverCursor() {
      // Reference comparison: only the shared default cursor counts as unset.
      return _hoverCursor != _defHoverCursor;
    }

    internal void ResetHoverCursor() {
      HoverCursor = _defHoverCursor;
    }

    ///<summary>
    ///  HoverCursorChanged indicates that the
    ///  <see cref="PanInteractor.HoverCursor"/> property has changed.
    ///</summary>
    ///<remarks>
    ///<p>After adding a callback method to this event (by using the,
    ///"+=" operator in C# or the AddHandler statement in
    ///Vistual Basic .NET, etc.), the callback method will be invoked
    ///whenever the HoverCursor property changes. You can remove
    ///a callback via the "-=" operator in C# or the RemoveHandler
    ///statement in Visual Basic. The callback method should have the following
    ///signature:
    ///</p>
    ///<p >public void <em>AnyName</em>(Object sender, EventArgs e);
    ///</p>
    ///</remarks>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("PanInteractor_HoverCursorChangedDescription")]
    public event EventHandler HoverCursorChanged {
      add {
        Events.AddHandler(EventHoverCursorChanged, value);
      }

      remove {
        Events.RemoveHandler(EventHoverCursorChanged, value);
      }
    }

    protected virtual void OnHoverCursorChanged(EventArgs e) {
      FireEvent(EventHoverCursorChanged, e);
    }

    #endregion

    #region PanCursor

    /// <summary>
    /// Gets or sets the mouse cursor set when the pan operation is active.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The default value is a hand. 
    /// </para>
    /// </remarks>
    [LocalizedCategory("Appearance")]
    [LocalizedDescription("PanInteractor_PanCursorDescription")]
    public Cursor PanCursor {
      get {
        return _panCursor;
      }
      set {
        if (_panCursor != value) {
          // Null restores the default cursor, so the property never holds null.
          _panCursor = (value == null ? _defPanCursor : value);
          OnPanCursorChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializePanCursor() {
      return _panCursor != _defPanCursor;
    }

    internal void ResetPanCursor() {
      PanCursor = _defPanCursor;
    }

    ///<summary>
    ///  PanCursorChanged indicates that the
    ///  <see cref="PanInteractor.PanCursor"/> property has changed.
    ///</summary>
    ///<remarks>
    ///<p>After adding a callback method to this event (by using the,
    ///"+=" operator in C# or the AddHandler statement in
    ///Vistual Basic .NET, etc.), the callback method will be invoked
    ///whenever the PanCursor property changes. You can remove
    ///a callback via the "-=" operator in C# or the RemoveHandler
    ///statement in Visual Basic. The callback method should have the following
    ///signature:
    ///</p>
    ///<p >public void <em>AnyName</em>(Object sender, EventArgs e);
    ///</p>
    ///</remarks>
    [LocalizedDescription("PanInteractor_PanCursorChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler PanCursorChanged {
      add {
        Events.AddHandler(EventPanCursorChanged, value);
      }

      remove {
        Events.RemoveHandler(EventPanCursorChanged, value);
      }
    }

    protected virtual void OnPanCursorChanged(EventArgs e) {
      FireEvent(EventPanCursorChanged, e);
    }

    #endregion

    private Cursor _hoverCursor = _defHoverCursor;

    private Cursor _panCursor = _defPanCursor;

    #endregion

    #region Methods

    protected override void OnViewChanged(ViewChangedEventArgs args) {
      // The old view's cursor is restored so the hand does not stay on a view the interactor has
      // left.
      if (args.OldView != null) {
        args.OldView.RestoreCursor();
      }
      if (args.NewView != null) {
        SetViewCursor(HoverCursor);
      }
      base.OnViewChanged(args);
    }

    protected internal override void OnMouseDown(MouseEventArgs e) {
      // Panning starts only with the configured button and no modifier key held, which leaves
      // modified clicks to other handling.
      if ((e.Button & _button) != 0 && Control.ModifierKeys == Keys.None) {
        _startPt = new Point2D(e.X, e.Y);
        _prevPt = _startPt;
        // In ghost mode this view rectangle is the outline that follows the mouse.
        _bbox = _view.ViewRectangle;
        StartInteraction();
        if (!_opaqueEdit) {
          InvalidateView(_bbox);
        }
      }
    }

    protected internal override void OnMouseMove(MouseEventArgs e) {
      if (_inOperation) {
        Point2D p = new Point2D(e.X, e.Y);
        
        // Deltas are taken from the previous point, not the start, because in opaque mode the view
        // has already moved by the earlier steps.
        float dx = e.X - _prevPt.X;
        float dy = e.Y - _prevPt.Y;
        if (_opaqueEdit) {
          TranslateView(dx,dy);
        } else {
          // The old outline area and the new one are both invalidated so the ghost is erased and
          // redrawn.
          InvalidateView(_bbox);
          // Truncated to whole pixels, so the outline may drift a little from the total; the final
          // move in OnMouseUp uses exact float deltas.
          _bbox.X += (int)dx;
          _bbox.Y += (int)dy;
          InvalidateView(_bbox);
        }
        _prevPt = p;
      } else {
        SetViewCursor(HoverCursor);
      }
    }

    protected internal override void OnMouseUp(MouseEventArgs e) {
      if (_inOperation) {
        if (!_opaqueEdit) {
          // In ghost mode the view moves once, by the total drag from press to the last move.
          float dx = _prevPt.X - _startPt.X;
          float dy = _prevPt.Y - _startPt.Y;
          InvalidateView();
          TranslateView(dx, dy);
          StopInteraction(true);
        } else {
          StopInteraction(true);
        }
      }
    }

    protected internal override void OnKeyDown(KeyEventArgs e) {
      // Escape cancels the drag; StopInteraction(false) puts back the transform saved at start.
      if (_inOperation && e.KeyCode == Keys.Escape) {
        if (!_opaqueEdit) {
          InvalidateView(_bbox);
        }
        StopInteraction(false);
      }
    }

    /// <summary>
    /// Updates the offset of the view of the pan ineteractor
    /// </summary>
    /// <param name="dx">Delta X</param>
    /// <param name="dy">Delta Y</param>
    ///<remarks>
    ///<p>By default, the method <Meth>PanInteractor.TranslateView</Meth>
    ///calls the Method <see cref="IView.Translate"/> on the view.
    ///</p>
    /// <p>You can use <Meth>PanInteractor.TranslateView</Meth>
    ///from any 
    ///thread that has access to the ActiveDiagram instance.
    ///</p>
    ///</remarks>
    protected virtual void TranslateView(float dx, float dy) {
      _view.Translate(dx, dy);
    }

    protected override void StartInteraction() {
      base.StartInteraction();
      SetViewCursor(PanCursor);
      if (_opaqueEdit) {
        ((IDiagramView)_view).AdjustingTransform = true;
      }
      // Saved before any movement so a cancel can restore it.
      _prevTransform = _view.Transform;
      UpdateStatusBarText();
    }

    protected override void StopInteraction(bool validate) {
      SetViewCursor(HoverCursor);
      if (!validate) {
        // Only a cancel restores the transform; a confirmed pan keeps the moved view.
        _view.Transform = _prevTransform;
      }
      if (_opaqueEdit) {
        ((IDiagramView)_view).AdjustingTransform = false;
      }
      _prevTransform = Transform.Identity;
      _bbox = Rectangle.Empty;
      _startPt = Point2D.Empty;
      base.StopInteraction(validate);
      UpdateStatusBarText();
    }

    internal override void UpdateStatusBarText() {
      String text = null;
      if (View != null) {
        if (!InOperation) {
          text = Properties.Resources.PanInteractor_Status_NoOp;
        } else {
          text = Properties.Resources.PanInteractor_Status_InOp;
        }
      }
      SetStatusBarText(text);
    }

    #endregion

    #region OverlayMethod

    protected internal override void DrawGhost(DrawingContext context) {
      // A ghost is drawn only while dragging in non-opaque mode.
      if (!_inOperation || _opaqueEdit) {
        return;
      }

      Graphics g = context.Graphics;
      // Width 0 gives a one-pixel pen at any zoom; smoothing is turned off and then restored so
      // the dotted outline stays crisp.
      using (Pen ghostPen = new Pen(_ghostColor, 0)) {
        SmoothingMode saveMode = g.SmoothingMode;
        try {
          g.SmoothingMode = SmoothingMode.None;
          ghostPen.DashCap = DashCap.Flat;
          ghostPen.DashStyle = DashStyle;
          
          g.DrawRectangle(ghostPen, _bbox.X, _bbox.Y, _bbox.Width, _bbox.Height);
        }
        finally {
          g.SmoothingMode = saveMode;
        }
      }
    }
    #endregion

    /// <summary>
    /// PanInteractor constructor
    /// </summary>
    public PanInteractor():this(MouseButtons.Left) {
    }

    /// <summary>
    /// Constructor for PanInteractor with specified mouse flags.
    /// </summary>
    /// <param name="buttons">MouseButtons</param>
    public PanInteractor(System.Windows.Forms.MouseButtons buttons) : 
      base(buttons) {
      // Opaque editing is the default: the view follows the mouse live rather than showing an
      // outline.
      _opaqueEdit = true;
    }

    #region Utility methods
    private static readonly Cursor _defHoverCursor;
    private static readonly Cursor _defPanCursor;

    private bool _opaqueEdit;
    private Rectangle _bbox = Rectangle.Empty;
    private Point2D _startPt;
    private Point2D _prevPt;
    private Transform _prevTransform;
    #endregion
  }

}
