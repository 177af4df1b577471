/*
 * Implements a scroll bar graphic control with a float range from Minimum to Maximum, a Value, and
 * small and large step sizes. It draws itself with Windows visual styles when CanUseVisualStyles
 * allows, and with classic ControlPaint otherwise. GetScrollBarParts splits the control rectangle
 * into two arrows, a track and a thumb. Painting, hit testing and the drag-to-value mapping all
 * recompute that layout, so they always agree. A left press records the pressed part, captures the
 * mouse, applies one step and starts a repeat timer. Moves update the hovered part, drag the
 * thumb, or pause and resume repetition, and release or capture loss clears that state. HScrollBar
 * and VScrollBar fix the orientation and supply a system-default thickness.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ILOG.Diagrammer.Animations;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic {
  /// <summary>Abstract base class for horizontal and vertical scroll bars.</summary>
  [LocalizedDescription("ScrollBarDescription")]
  public abstract class ScrollBar : Control {
    /// <summary>
    /// Keys into the control's Events handler list. Each public event's add, remove and FireEvent
    /// call must use the same key object, so these are shared static instances.
    /// </summary>
    private static readonly object EventValueChanged = new object();
    private static readonly object EventMinimumChanged = new object();
    private static readonly object EventMaximumChanged = new object();
    private static readonly object EventLargeChangeChanged = new object();
    private static readonly object EventSmallChangeChanged = new object();

    /// <summary>
    /// Shortest thumb length in pixels. A computed thumb shorter than this is enlarged to it. A
    /// track shorter than this gets no thumb at all.
    /// </summary>
    private static readonly float SCROLLBAR_MIN_SLIDER_SIZE = 8;

    /// <summary>
    /// Range and step fields. LargeChange and SmallChange return clamped views of _largeChange and
    /// _smallChange, so the stored values survive a temporary narrowing of the range.
    /// </summary>
    private float _minimum;
    private float _maximum;
    private float _value;
    private float _largeChange;
    private float _smallChange;

    // Mouse handling.
    private ScrollBarPart _clickPart; // last part that received a mouse down
    /// <summary>
    /// _clickPart stays set from the left press until release or capture loss, while _hotPart
    /// follows the pointer. Painting compares the two, so a pressed part only looks pushed while
    /// the pointer is still over it.
    /// </summary>
    private ScrollBarPart _hotPart; // current part received by a mouse move
    /// <summary>
    /// Where the last left press landed, in target coordinates. It is used to compute the thumb
    /// grab offset.
    /// </summary>
    private Point2D _mouseClick;

    /// <summary>
    /// Value at the moment of the press. A thumb drag restores it when the pointer strays too far
    /// from the bar.
    /// </summary>
    private float _originalValue; // the orginal value when the user started
    // dragging the scroll bar thumb
    private float _deltaThumbClick; // original delta between the thumb center
    // and the initial mouse click

    private TimerAnimation _animation;

    /// <summary>
    /// Fields are assigned directly, so no change events fire during construction. The defaults are
    /// Minimum 0, Value 0, Maximum 100, LargeChange 10 and SmallChange 1.
    /// </summary>
    protected ScrollBar() {
      _maximum = 100;
      _largeChange = 10;
      _smallChange = 1;
      AutoSize = true;
    }

    /// <summary>
    /// Stops the repeat timer before base disposal, so the press handlers are not left ticking on a
    /// disposed control.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(_animation != null)
        _animation.Stop();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Re-declared only to hide Background from the property grid and from designer serialization.
    /// Both accessors forward to the base property.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new Fill Background {
      get { return base.Background; }
      set { base.Background = value; }
    }

    /// <summary>
    /// Re-declared so the designer's default matches the true set in the constructor. The accessors
    /// forward to the base property.
    /// </summary>
    [DefaultValue(true)]
    public new bool AutoSize {
      get { return base.AutoSize; }
      set { base.AutoSize = value; }
    }

    /// <summary>
    /// Gets a value indicating whether the scroll bar is horizontal or
    /// vertical.
    /// </summary>
    [Browsable(false)]
    public abstract bool IsHorizontal { get; }

    /// <summary>
    /// Gets or sets a numeric value that represents the current position of the
    /// scroll box on the scroll bar control.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException"> 
    /// Thrown under the following conditions:<br/>
    /// <ul class="InlineList">
    ///   <li>
    ///     If the value is less than the Minimum property value.
    ///   </li>
    ///   <li>
    ///     If the value is greater than the Maximum property value.
    ///   </li>
    /// </ul>
    /// </exception>
    /// <value>The current position of the scroll box. The default value is 0.</value>
    [LocalizedCategory("Data")]
    [LocalizedDescription("ScrollBar_ValueDescription")]
    [Localizable(true)]
    public float Value {
      get { return _value; }
      set {
        // Rejects values outside the current range. The step handlers stop at Maximum -
        // LargeChange, but code may set any value up to Maximum.
        if(value < _minimum || value > _maximum)
          throw new ArgumentOutOfRangeException("value");
        // Setting the same value does nothing, so no change notifications or events are raised.
        // Otherwise the order is: changing notification, store, ValueChanged, then changed
        // notification.
        if(_value != value) {
          float oldvalue = _value;

          GraphicChangeEventArgs e = new GraphicChangeEventArgs(this,
                                                                GraphicChange
                                                                  .Geometry,
                                                                "Value");
          OnGraphicChanging(e);
          _value = value;
          OnValueChanged(value, oldvalue);
          OnGraphicChanged(e);
        }
      }
    }

    /// <summary>
    /// The event fires after _value already holds the new value, so handlers reading Value see it.
    /// Overrides must call base or ValueChanged will not be raised.
    /// </summary>
    protected virtual void OnValueChanged(float newvalue, float oldvalue) {
      FireEvent(EventValueChanged, EventArgs.Empty);
    }

    /// <summary>
    ///   Occurs when the Value property has been set, but before the Value
    ///   property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("ScrollBar_ValueChangedDescription")]
    public event EventHandler ValueChanged {
      add { Events.AddHandler(EventValueChanged, value); }
      remove { Events.RemoveHandler(EventValueChanged, value); }
    }

    /// <summary>
    /// Gets or sets the lower limit of values of the scrollable range.
    /// </summary>
    /// <value>
    /// A value representing the lower limit of values of the scrollable range. 
    /// The default value is 0.
    /// </value>
    [LocalizedDescription("ScrollBar_MinimumDescription")]
    [LocalizedCategory("Data")]
    [Localizable(true)]
    public float Minimum {
      get { return _minimum; }
      set {
        // An equal value is ignored. A different one is stored and then passed to
        // OnMinimumChanged, which may adjust Maximum and Value before the changed notification
        // goes out.
        if(_minimum != value) {
          float oldvalue = _minimum;

          GraphicChangeEventArgs e =
                  new GraphicChangeEventArgs(this,
                                             GraphicChange.AppearanceMask,
                                             "Minimum");
          OnGraphicChanging(e);
          _minimum = value;
          OnMinimumChanged(value, oldvalue);
          OnGraphicChanged(e);
        }
      }
    }

    /// <summary>
    /// Maximum is raised before Value is moved. Example: with range 0..100 and Value 50, setting
    /// Minimum to 150 first lifts Maximum to 150 and then sets Value to 150. In the reverse order
    /// the Value setter would throw, because 150 exceeds the old Maximum of 100.
    /// </summary>
    protected virtual void OnMinimumChanged(float newvalue, float oldvalue) {
      if(_maximum < newvalue)
        Maximum = newvalue;
      if(newvalue > Value)
        Value = newvalue;
      FireEvent(EventMinimumChanged, EventArgs.Empty);
    }

    /// <summary>Occurs when the Minimum property value has changed.</summary>
    [LocalizedDescription("ScrollBar_MinimumChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler MinimumChanged {
      add { Events.AddHandler(EventMinimumChanged, value); }
      remove { Events.RemoveHandler(EventMinimumChanged, value); }
    }

    /// <summary>
    ///   Gets or sets the upper limit of values of the scrollable range.
    /// </summary>
    /// <value>
    ///   A value representing the upper limit of values of the scrollable
    ///   range.
    /// </value>
    [Localizable(true)]
    [LocalizedDescription("ScrollBar_MaximumDescription")]
    [LocalizedCategory("Data")]
    public float Maximum {
      get { return _maximum; }
      set {
        if(_maximum != value) {
          float oldvalue = _maximum;

          GraphicChangeEventArgs e =
                  new GraphicChangeEventArgs(this,
                                             GraphicChange.AppearanceMask,
                                             "Maximum");
          OnGraphicChanging(e);
          _maximum = value;
          OnMaximumChanged(value, oldvalue);
          OnGraphicChanged(e);
        }
      }
    }

    /// <summary>
    /// Mirror of OnMinimumChanged. Example: with Minimum 20 and Value 50, setting Maximum to 10
    /// first lowers Minimum to 10, whose own handler leaves Value at 50. Value then becomes 10.
    /// Lowering Value first would throw, because 10 is below the old Minimum of 20.
    /// </summary>
    protected virtual void OnMaximumChanged(float newvalue, float oldvalue) {
      if(_minimum > newvalue)
        Minimum = newvalue;
      if(newvalue < Value)
        Value = newvalue;
      FireEvent(EventMaximumChanged, EventArgs.Empty);
    }

    /// <summary>Occurs when the Maximum property value has changed.</summary>
    [LocalizedDescription("ScrollBar_MaximumChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler MaximumChanged {
      add { Events.AddHandler(EventMaximumChanged, value); }
      remove { Events.RemoveHandler(EventMaximumChanged, value); }
    }

    /// <summary>
    ///   Gets or sets a value to be added to or subtracted from the Value
    ///   property when the scroll box is moved a large distance.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    ///   If the value is less than zero.
    /// </exception>
    /// <value>
    ///   A numeric value. The default value is 10. If the LargeChange is
    ///   equal or greater than the scrollbar's Maximum minus Minimum range, this
    ///   property will return this range.
    /// </value>
    [Localizable(true)]
    [LocalizedDescription("ScrollBar_LargeChangeDescription")]
    [LocalizedCategory("Data")]
    public float LargeChange {
      // Clamped to the range width. For example, a stored 10 with range 0..5 reads as 5. Widening
      // the range later brings back the stored 10.
      get { return Math.Min(_largeChange, _maximum - _minimum); }
      set {
        // Negative steps are rejected. The equality test compares against the stored field, not
        // the clamped getter.
        if(value < 0)
          throw new ArgumentOutOfRangeException("value");
        if(_largeChange != value) {
          float oldvalue = _largeChange;

          GraphicChangeEventArgs e =
                  new GraphicChangeEventArgs(this, GraphicChange.Geometry,
                                             "LargeChange");
          OnGraphicChanging(e);
          _largeChange = value;
          OnLargeChangeChanged(value, oldvalue);
          OnGraphicChanged(e);
        }
      }
    }

    protected virtual void OnLargeChangeChanged(float newvalue,
                                                float oldvalue) {
      FireEvent(EventLargeChangeChanged, EventArgs.Empty);
    }

    /// <summary>
    ///   Occurs when the LargeChange property has been set, but before the
    ///   LargeChange property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("ScrollBar_LargeChangeChangedDescription")]
    public event EventHandler LargeChangeChanged {
      add { Events.AddHandler(EventLargeChangeChanged, value); }
      remove { Events.RemoveHandler(EventLargeChangeChanged, value); }
    }

    /// <summary>
    ///   Gets or sets a value to be added to or subtracted from the Value
    ///   property when the scroll box is moved a small distance.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    ///   If the value is less than zero.
    /// </exception>
    /// <value>
    ///   A numeric value. The default value is 1. If the SmallChange is equal
    ///   or greater than
    ///   the scrollbar's LargeChange, this property will return the
    ///   LargeChange.
    /// </value>
    [Localizable(true)]
    [LocalizedDescription("ScrollBar_SmallChangeDescription")]
    [LocalizedCategory("Data")]
    public float SmallChange {
      // Clamped to the effective LargeChange, which is itself clamped to the range. Example:
      // stored 1, large 10 and range 0..0.5 give 0.5.
      get { return Math.Min(_smallChange, LargeChange); }
      set {
        if(value < 0)
          throw new ArgumentOutOfRangeException("value");
        if(_smallChange != value) {
          float oldvalue = _smallChange;

          GraphicChangeEventArgs e =
                  new GraphicChangeEventArgs(this, GraphicChange.Geometry,
                                             "SmallChange");
          OnGraphicChanging(e);
          _smallChange = value;
          OnSmallChangeChanged(value, oldvalue);
          OnGraphicChanged(e);
        }
      }
    }

    protected virtual void OnSmallChangeChanged(float newvalue,
                                                float oldvalue) {
      FireEvent(EventSmallChangeChanged, EventArgs.Empty);
    }

    /// <summary>
    ///   Occurs when the SmallChange property has been set, but before the
    ///   SmallChange property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("ScrollBar_SmallChangeChangedDescription")]
    public event EventHandler SmallChangeChanged {
      add { Events.AddHandler(EventSmallChangeChanged, value); }
      remove { Events.RemoveHandler(EventSmallChangeChanged, value); }
    }

    /// <summary>
    /// Raises an appearance change with no property change, for subclasses that need the bar
    /// redrawn after altering what it depicts.
    /// </summary>
    protected void UpdateScrollInfo() {
      OnGraphicChanged(GraphicChange.AppearanceMask);
    }

    /// <summary>
    /// The bar is a single leaf. Children are never hit, intersected or painted, and all drawing
    /// happens in PaintCore.
    /// </summary>
    protected override GraphicObject HitTestChildren(Point2D point,
                                                     DrawingContext context) {
      return null;
    }

    protected override bool IntersectsChildren(Region region,
                                               DrawingContext context) {
      return false;
    }

    protected override void PaintChildren(DrawingContext context) {}

    /// <summary>
    /// The layout is computed once per paint. The track is painted first because it fills the area
    /// behind the thumb, including any pressed-half overlay. The arrows follow, and the thumb is
    /// drawn last so it stays on top.
    /// </summary>
    protected override void PaintCore(DrawingContext context) {
      Rectangle2D arrowframe1;
      Rectangle2D arrowframe2;
      Rectangle2D trackframe;
      Rectangle2D thumb;
      bool useVisualStyles = CanUseVisualStyles;

      GetScrollBarParts(out arrowframe1, out trackframe, out thumb,
                        out arrowframe2);
      PaintTrack(context, trackframe, thumb, useVisualStyles);
      PaintArrow(context, arrowframe1, true, useVisualStyles);
      PaintArrow(context, arrowframe2, false, useVisualStyles);
      PaintSlider(context, thumb, useVisualStyles);
    }

    /// <summary>
    /// Zero-sized rectangles are skipped. This is the case for a collapsed bar, for example.
    /// </summary>
    private void PaintArrow(DrawingContext context, Rectangle2D rect,
                            bool topOrLeft, bool useVisualStyles) {
      if(rect.Width == 0 || rect.Height == 0)
        return;

      Graphics g = context.Graphics;
      if(useVisualStyles) {
        // The visual-style state index starts at 0 for vertical and 8 for horizontal. The
        // decrement arrow adds 3 when pressed and hovered, 2 when hovered with nothing pressed,
        // and 1 otherwise. The increment arrow uses 5 to 7 in the same pattern. Disabled adds 4 or
        // 8.
        int statePart = IsHorizontal ? 8 : 0;
        if(Enabled) {
          if(topOrLeft) {
            bool hot = _hotPart == ScrollBarPart.DecrementArrow;
            if(_clickPart == ScrollBarPart.DecrementArrow)
              statePart += hot ? 3 : 1;
            else
              statePart += (hot && _clickPart == ScrollBarPart.None) ? 2 : 1;
          } else {
            bool hot = _hotPart == ScrollBarPart.IncrementArrow;
            if(_clickPart == ScrollBarPart.IncrementArrow)
              statePart += hot ? 7 : 5;
            else
              statePart += (hot && _clickPart == ScrollBarPart.None) ? 6 : 5;
          }
        } else {
          statePart += topOrLeft ? 4 : 8;
        }
        VisualStyleRenderer renderer = new VisualStyleRenderer("Scrollbar", 1,
                                                               statePart);
        if(renderer != null) {
          VisualRendererUtil.DrawBackground(g, rect, renderer);
          return;
        }
      } else {
        // In classic mode an arrow draws pushed only while it is both the pressed part and the
        // hovered part. Dragging off it pops it back up, matching the timer pause in OnMouseMove.
        bool depressed;
        if(topOrLeft)
          depressed = _clickPart == ScrollBarPart.DecrementArrow &&
                         _hotPart == ScrollBarPart.DecrementArrow;
        else
          depressed = _clickPart == ScrollBarPart.IncrementArrow &&
                         _hotPart == ScrollBarPart.IncrementArrow;

        ScrollButton type = topOrLeft
                              ? (IsHorizontal
                                   ? ScrollButton.Left
                                   : ScrollButton.Up)
                              : (IsHorizontal
                                   ? ScrollButton.Right
                                   : ScrollButton.Down);
        ButtonState state = Enabled
                              ? depressed
                                  ? ButtonState.Pushed
                                  : ButtonState.Normal
                              : ButtonState.Inactive;

        // ControlPaint takes an integer Rectangle, so the float frame goes through
        // DrawUtil.CropRectangle first.
        Rectangle frame = DrawUtil.CropRectangle(rect);
        ControlPaint.DrawScrollButton(g, frame, type, state);
      }
    }

    private void PaintSlider(DrawingContext context, Rectangle2D rect,
                             bool useVisualStyles) {
      if(rect.Width == 0 || rect.Height == 0)
        return;

      Graphics g = context.Graphics;

      if(useVisualStyles) {
        int thumb = IsHorizontal ? 2 : 3;
        bool hot = _hotPart == ScrollBarPart.Thumb;
        bool pressed = _clickPart == ScrollBarPart.Thumb;
        // The state is 4 when disabled. When hovered it is 3 if the thumb itself is pressed, 2 if
        // nothing is pressed, and 1 if another part is pressed. When not hovered it is 1. Classic
        // mode always draws a normal button.
        int state = Enabled
                      ? hot
                          ? pressed
                              ? 3
                              : _clickPart == ScrollBarPart.None
                                  ? 2
                                  : 1
                          : 1
                      : 4;

        VisualStyleRenderer renderer = new VisualStyleRenderer("Scrollbar",
                                                               thumb, state);
        if(renderer != null) {
          VisualRendererUtil.DrawBackground(g, rect, renderer);
          return;
        }
      } else {
        Rectangle frame = DrawUtil.CropRectangle(rect);
        ControlPaint.DrawButton(g, frame, ButtonState.Normal);
      }
    }

    /// <summary>
    /// First fills the whole track. If one half of the track is pressed and still hovered, it then
    /// overlays the stretch between the thumb and that end of the track.
    /// </summary>
    private void PaintTrack(DrawingContext context, Rectangle2D rect,
                            Rectangle2D slider, bool useVisualStyles) {
      if(rect.Width == 0 || rect.Height == 0)
        return;

      Graphics g = context.Graphics;

      if(useVisualStyles) {
        int trackPart = IsHorizontal ? 4 : 6;
        int state = Enabled ? 1 : 4;
        VisualStyleRenderer renderer = new VisualStyleRenderer("Scrollbar",
                                                               trackPart,
                                                               state);
        if(renderer != null)
          VisualRendererUtil.DrawBackground(g, rect, renderer);
      } else {
        Rectangle frame = DrawUtil.CropRectangle(rect);
        g.FillRectangle(SystemBrushes.ControlLightLight, frame);
      }

      bool pressTop = _clickPart == ScrollBarPart.DecrementTrack &&
                      _hotPart == ScrollBarPart.DecrementTrack;
      bool pressBottom = _clickPart == ScrollBarPart.IncrementTrack &&
                         _hotPart == ScrollBarPart.IncrementTrack;

      if(!pressTop && !pressBottom)
        return;

      // Example for a horizontal track spanning X 17 to 83 with the thumb's left edge at 40. A
      // decrement press overlays width 40 - 17 = 23 from X 17. An increment press with the thumb's
      // right edge at 48 overlays from 48 to 83.
      if(pressTop) {
        if(IsHorizontal)
          rect.Width = slider.Left - rect.Left;
        else
          rect.Height = slider.Top - rect.Top;
      } else {
        if(IsHorizontal) {
          rect.Width = rect.Right - slider.Right;
          rect.X = slider.Right;
        } else {
          rect.Height = rect.Bottom - slider.Bottom;
          rect.Y = slider.Bottom;
        }
      }

      // Skipped when the thumb lies past the track edge on the pressed side, which would give a
      // negative size.
      if(rect.Width < 0 || rect.Height < 0)
        return;

      if(CanUseVisualStyles) {
        int part = pressTop
                     ? IsHorizontal ? 4 : 6
                     : IsHorizontal ? 5 : 7;
        VisualStyleRenderer renderer = new VisualStyleRenderer("Scrollbar",
                                                               part, 3);
        if(renderer != null)
          VisualRendererUtil.DrawBackground(g, rect, renderer);
      } else {
        Rectangle frame = DrawUtil.CropRectangle(rect);
        g.FillRectangle(SystemBrushes.ControlDarkDark, frame);
      }
    }

    /// <summary>
    /// Gets the four parts of the scrollbar in the control's coordinate space.
    /// </summary>
    public void GetScrollBarParts(out Rectangle2D arrow1,
                                  out Rectangle2D track, out Rectangle2D slider,
                                  out Rectangle2D arrow2) {
      Rectangle2D controlframe = Rectangle;

      // Arrow size comes from the system metrics. Only the thickness follows the control's own
      // height or width.
      if(IsHorizontal) {
        float barsize2 = SystemInformation.HorizontalScrollBarArrowWidth;
        float barheight = controlframe.Height;

        // When the two arrows do not fit, the frame is split between the arrows. Track and thumb
        // become empty, so they are neither painted nor hit.
        if(2*barsize2 >= controlframe.Width) {
          arrow1 = arrow2 = slider = controlframe;
          arrow1.Width = controlframe.Width/2;
          arrow2.Width = controlframe.Width/2;
          arrow2.X += controlframe.Width/2 + controlframe.Width%2;
          slider = track = Rectangle2D.Empty;
        } else {
          float tracksize = controlframe.Width - 2*barsize2;

          arrow1 = new Rectangle2D(controlframe.X, controlframe.Y, barsize2,
                                   barheight);
          arrow2 = arrow1;
          arrow2.X = controlframe.Right - barsize2;

          track = new Rectangle2D(controlframe.X + barsize2, controlframe.Y,
                                  tracksize, barheight);
          slider = track;

          // A thumb is only sized when the track is at least the minimum thumb length and the
          // control is enabled. If LargeChange covers the whole range, the thumb stays equal to
          // the entire track.
          if(tracksize >= SCROLLBAR_MIN_SLIDER_SIZE && Enabled) {
            float max = Maximum;
            float min = Minimum;
            float large = LargeChange;

            if(large < max - min) {
              // The thumb length is track length times the visible fraction LargeChange / range.
              // If it is enlarged to the minimum, `large` is recomputed as the range the enlarged
              // thumb represents, so the position math below still spans the track.
              float sliderw = (float) (track.Width*(large/(max - min)));

              if(sliderw < SCROLLBAR_MIN_SLIDER_SIZE) {
                sliderw = SCROLLBAR_MIN_SLIDER_SIZE;
                large = (float) ((max - min)*sliderw/(track.Width));
              }

              // Worked example with a 100 px wide control and 17 px arrows, giving a 66 px track
              // at X 17. Range 0..100, large 10, Value 45. The thumb width 6.6 is raised to 8,
              // large becomes 12.12 and possible becomes 87.88. sliderx is 58 × 45 / 87.88 ≈ 29.7,
              // plus 17 ≈ 46.7.
              float possible = max - min - large;
              float sliderx = possible != 0
                                ? (float) ((track.Width - sliderw)*
                                           ((Value - min)/possible))
                                : 0;
              sliderx += track.X;
              // Value may exceed Maximum - LargeChange when set from code, which pushes the ratio
              // above 1. This clamp keeps the thumb inside the track.
              if(sliderx + sliderw > track.Right)
                sliderx = track.Right - sliderw;
              slider = new Rectangle2D(sliderx, controlframe.Y, sliderw,
                                       controlframe.Height);
            }
          } else
            slider.Width = 0;
        }
      } else {
        // Vertical mirror of the horizontal layout. It uses heights and Y coordinates and the
        // system's vertical arrow height.
        float barheight = SystemInformation.VerticalScrollBarArrowHeight;
        float barwidth = controlframe.Width;

        if(2*barheight >= controlframe.Height) {
          arrow1 = arrow2 = slider = controlframe;
          arrow1.Height = controlframe.Height/2;
          arrow2.Height = controlframe.Height/2;
          arrow2.Y += controlframe.Height/2 + controlframe.Height%2;
          track = slider = Rectangle2D.Empty;
        } else {
          float tracksize = controlframe.Height - 2*barheight;

          arrow1 = new Rectangle2D(controlframe.X, controlframe.Y, barwidth,
                                   barheight);
          arrow2 = arrow1;
          arrow2.Y = controlframe.Bottom - barheight;

          track = new Rectangle2D(controlframe.X, controlframe.Y + barheight,
                                  barwidth, tracksize);
          slider = track;

          if(tracksize >= SCROLLBAR_MIN_SLIDER_SIZE && Enabled) {
            float max = Maximum;
            float min = Minimum;
            float large = LargeChange;

            if(large < max - min) {
              float sliderh = (float) (track.Height*(large/(max - min)));
              if(sliderh < SCROLLBAR_MIN_SLIDER_SIZE) {
                sliderh = SCROLLBAR_MIN_SLIDER_SIZE;
                large = (float) ((max - min)*sliderh/track.Height);
              }

              float possible = max - min - large;
              float slidery = track.Y;
              if(possible != 0)
                slidery += (track.Height - sliderh)*
                           ((Value - min)/possible);
              if(slidery + sliderh > track.Bottom)
                slidery = track.Bottom - sliderh;
              slider = new Rectangle2D(controlframe.X, slidery,
                                       controlframe.Width, sliderh);
            }
          } else
            slider.Height = 0;
        }
      }
    }

    /// <summary>
    /// The thumb is tested before the track because it lies inside the track's rectangle. The rest
    /// of the track is split at the thumb's leading edge, with the side toward the first arrow
    /// counting as decrement.
    /// </summary>
    private ScrollBarPart GetScrollBarPart(Point2D point, Rectangle2D arrow1,
                                           Rectangle2D track, Rectangle2D slider,
                                           Rectangle2D arrow2) {
      if(arrow1.Contains(point))
        return ScrollBarPart.DecrementArrow;
      else if(arrow2.Contains(point))
        return ScrollBarPart.IncrementArrow;
      else if(slider.Contains(point))
        return ScrollBarPart.Thumb;
      else if(track.Contains(point)) {
        if(IsHorizontal) {
          if(point.X < slider.Left)
            return ScrollBarPart.DecrementTrack;
          else
            return ScrollBarPart.IncrementTrack;
        } else {
          if(point.Y < slider.Top)
            return ScrollBarPart.DecrementTrack;
          else
            return ScrollBarPart.IncrementTrack;
        }
      } else
        return ScrollBarPart.None;
    }

    /// <summary>
    /// Recomputes the layout on every call, so results reflect the current size, range and Value.
    /// </summary>
    public ScrollBarPart GetScrollBarPart(Point2D point) {
      Rectangle2D arrow1;
      Rectangle2D arrow2;
      Rectangle2D track;
      Rectangle2D itemframe;
      GetScrollBarParts(out arrow1, out track, out itemframe, out arrow2);
      return GetScrollBarPart(point, arrow1, track, itemframe, arrow2);
    }

    private void StopTimer() {
      if(_animation != null) {
        _animation.Stop();
        _animation = null;
      }
    }

    /// <summary>
    /// Does nothing while the animation is running. OnMouseMove can therefore call this on every
    /// move without restarting the delay. A fresh timer waits 500 ms before its first repeat.
    /// </summary>
    private void StartTimer() {
      if(_animation != null && _animation.Status == AnimationStatus.Started)
        return;
      StopTimer();
      _animation = new TimerAnimation(TimeSpan.FromMilliseconds(500));
      _animation.Tick += _timer_Tick;
      _animation.Start();
    }

    private void _timer_Tick(object sender, EventArgs e) {
      // After the first tick the interval switches to the keyboard repeat setting. For example,
      // KeyboardDelay 1 gives (1 + 1) × 250 = 500 ms between further steps.
      _animation.Interval = TimeSpan
        .FromMilliseconds((SystemInformation.KeyboardDelay + 1)*250);
      Debug.Assert(_clickPart == ScrollBarPart.IncrementTrack ||
                   _clickPart == ScrollBarPart.DecrementTrack ||
                   _clickPart == ScrollBarPart.IncrementArrow ||
                   _clickPart == ScrollBarPart.DecrementArrow ||
                   _clickPart == ScrollBarPart.Thumb);
      // Each tick repeats the step for the part pressed at mouse down. The thumb case does
      // nothing, since dragging is driven by mouse moves.
      switch(_clickPart) {
      case ScrollBarPart.DecrementArrow:
        OnDecrementArrowPressed();
        break;
      case ScrollBarPart.IncrementArrow:
        OnIncrementArrowPressed();
        break;
      case ScrollBarPart.DecrementTrack:
        OnDecrementTrackPressed();
        break;
      case ScrollBarPart.IncrementTrack:
        OnIncrementTrackPressed();
        break;
      case ScrollBarPart.Thumb:
        break;
      }
    }

    protected override void OnMouseDown(ObjectMouseEventArgs e) {
      base.OnMouseDown(e);
      // Events already consumed by the base class or by other handlers are left alone. Only the
      // left button starts interaction.
      if(e.Consumed)
        return;
      if(e.Button != MouseButtons.Left)
        return;

      _mouseClick = e.TargetLocation;
      Rectangle2D arrow1;
      Rectangle2D arrow2;
      Rectangle2D track;
      Rectangle2D item;
      GetScrollBarParts(out arrow1, out track, out item, out arrow2);
      _clickPart = GetScrollBarPart(_mouseClick, arrow1, track, item, arrow2);

      // Offset of the press from the thumb's leading edge along the bar. OnMouseMove subtracts it,
      // so the thumb keeps the same grab point while dragged.
      _deltaThumbClick = IsHorizontal
                           ? _mouseClick.X - item.X
                           : _mouseClick.Y - item.Y;

      // Saved before any step is applied, so a cancelled thumb drag returns to the pre-press
      // value.
      _originalValue = Value;

      // Arrow and track presses step once immediately and then repeat through the timer. A thumb
      // press only prepares the drag.
      switch(_clickPart) {
      case ScrollBarPart.DecrementArrow:
        StartTimer();
        OnDecrementArrowPressed();
        break;
      case ScrollBarPart.IncrementArrow:
        StartTimer();
        OnIncrementArrowPressed();
        break;
      case ScrollBarPart.DecrementTrack:
        StartTimer();
        OnDecrementTrackPressed();
        break;
      case ScrollBarPart.IncrementTrack:
        StartTimer();
        OnIncrementTrackPressed();
        break;
      case ScrollBarPart.Thumb:
        break;
      }

      // The mouse is captured whatever part was hit, so later moves and the release reach this
      // control even outside its bounds.
      e.CaptureMouse();
      e.Consumed = true;
    }

    /// <summary>
    /// Losing capture ends any interaction. The timer is stopped and both the pressed and hovered
    /// parts are cleared, so no stale repeat or highlight remains.
    /// </summary>
    protected override void OnLostMouseCapture(ObjectEventArgs e) {
      base.OnLostMouseCapture(e);
      StopTimer();
      _clickPart = _hotPart = ScrollBarPart.None;
      Invalidate();
      e.Consumed = true;
    }

    /// <summary>
    /// Inverse of the thumb placement in GetScrollBarParts. p is taken as the thumb's leading edge.
    /// Its offset into the track is clamped to [0, track - thumb] and scaled onto Minimum ..
    /// Maximum - LargeChange.
    /// </summary>
    public float GetValue(Point2D p) {
      Rectangle2D arrow1;
      Rectangle2D arrow2;
      Rectangle2D track;
      Rectangle2D item;
      GetScrollBarParts(out arrow1, out track, out item, out arrow2);

      float maxthumboffset;
      float thumboffset;
      if(IsHorizontal) {
        maxthumboffset = track.Width - item.Width;
        thumboffset = Math.Max(0, Math.Min(p.X - track.X, maxthumboffset));
      } else {
        maxthumboffset = track.Height - item.Height;
        thumboffset = Math.Max(0, Math.Min(p.Y - track.Y, maxthumboffset));
      }

      // The thumb fills the track, so there is no travel. Returning Minimum here also avoids
      // dividing by zero.
      if(maxthumboffset <= 0)
        return Minimum;

      float effectiverange = Maximum - LargeChange - Minimum;
      // Example with a 66 px track and an 8 px thumb, giving a maximum offset of 58. A point 29 px
      // into the track with range 0..100 and LargeChange 10 gives 0 + 29 × 90 / 58 = 45.
      float effectivevalue = Minimum + thumboffset*effectiverange/
                             maxthumboffset;
      // can happen if effectiverange was negative !!!
      return Math.Min(Maximum - LargeChange,
                      Math.Max(Minimum, effectivevalue));
    }

    protected override void OnMouseMove(ObjectMouseEventArgs e) {
      base.OnMouseMove(e);
      if(e.Consumed)
        return;
      // Every unconsumed move is claimed, even when no part is pressed, so hover tracking stays
      // with this control.
      e.Consumed = true;

      Point2D curPoint = e.CurrentTargetLocation;

      ScrollBarPart part = GetScrollBarPart(curPoint);
      // A change of hovered part triggers a change notification so the hot and pressed looks can
      // be redrawn.
      if(_hotPart != part) {
        _hotPart = part;
        OnGraphicChanged();
      }

      if(_clickPart == ScrollBarPart.Thumb) {
        // Do not allow the slider to travel too far away from the
        // control when the target is in "manual scroll mode".
        float jump;
        // The check measures distance across the bar from the control's center. Beyond 200 units
        // the drag snaps back to the original value. Moving back within range resumes dragging on
        // the next move.
        if(IsHorizontal) {
          jump = Math.Abs(curPoint.Y - GeometryUtil.GetCenter(Rectangle).Y);
          if(jump > 200) {
            Value = _originalValue;
            return;
          }
          curPoint.X -= _deltaThumbClick;
        } else {
          jump = Math.Abs(curPoint.X - GeometryUtil.GetCenter(Rectangle).X);
          if(jump > 200) {
            Value = _originalValue;
            return;
          }
          curPoint.Y -= _deltaThumbClick;
        }
        Value = GetValue(curPoint);
      } else if(_clickPart != ScrollBarPart.None) {
        if(part != _clickPart)
          StopTimer();
        else
          StartTimer();
      }
    }

    protected override void OnMouseLeave(ObjectEventArgs e) {
      base.OnMouseLeave(e);
      if(e.Consumed)
        return;
      // Hover is only cleared when nothing is pressed. During a press, capture keeps move events
      // coming and OnMouseMove maintains _hotPart.
      if(_clickPart == ScrollBarPart.None && _hotPart != ScrollBarPart.None) {
        _hotPart = ScrollBarPart.None;
        OnGraphicChanged();
      }
      e.Consumed = true;
    }

    protected override void OnMouseUp(ObjectMouseEventArgs e) {
      base.OnMouseUp(e);
      if(e.Consumed)
        return;

      // Only the left button ends the interaction. _hotPart is kept, so the part under the pointer
      // still shows hover after release.
      if(e.Button == MouseButtons.Left) {
        StopTimer();
        _clickPart = ScrollBarPart.None;
        e.ReleaseMouseCapture();
        e.Consumed = true;
        Invalidate();
      }
    }

    protected virtual void OnDecrementArrowPressed() {
      // Decrement steps stop at Minimum. These four handlers run once on press and again on each
      // timer tick, and subclasses may override them to change stepping.
      Value = Math.Max(Minimum, Value - SmallChange);
    }

    protected virtual void OnIncrementArrowPressed() {
      // The upper bound is Maximum - LargeChange, treating Value as the start of a visible page.
      // Example: Maximum 100, LargeChange 10, Value 85 with SmallChange 1 gives 86. With a track
      // press it gives min(90, 95) = 90.
      Value = Math.Min(Maximum - LargeChange, Value + SmallChange);
    }

    protected virtual void OnDecrementTrackPressed() {
      Value = Math.Max(Minimum, Value - LargeChange);
    }

    protected virtual void OnIncrementTrackPressed() {
      Value = Math.Min(Maximum - LargeChange, Value + LargeChange);
    }
  }

  /// <summary>
  /// Implements a horizontal scrollbar.
  /// For documentation see the abstract base class ScrollBar.
  /// </summary>
  [LocalizedDescription("ScrollBarDescription")]
  public class HScrollBar : ScrollBar {
    public HScrollBar() {}

    [Browsable(false)]
    public override bool IsHorizontal { get { return true; } }

    /// <summary>
    /// Only the thickness, here the height, is auto-sized. The length is left to the layout.
    /// </summary>
    public override bool HasPreferredHeight { get { return AutoSize; } }

    public override bool HasPreferredWidth { get { return false; } }

    protected override Size2D GetPreferredSizeCore(Size2D proposedSize) {
      // The debug asserts check that the normalized proposal has finite, non-negative, non-NaN
      // width and height.
      proposedSize = CheckProposedSize(proposedSize);
      System.Diagnostics.Debug.Assert(!DoubleUtil.IsNaN(proposedSize.Width));
      System.Diagnostics.Debug.Assert((proposedSize.Width >= 0.0)
                                      && !DoubleUtil
                                            .IsPositiveInfinity(proposedSize
                                                                  .Width));
      System.Diagnostics.Debug.Assert(!DoubleUtil.IsNaN(proposedSize.Height));
      System.Diagnostics.Debug.Assert((proposedSize.Height >= 0.0)
                                      && !DoubleUtil.IsPositiveInfinity(
                                                       proposedSize.Height));

      // A proposed height of 0 means no preference, so the system horizontal scroll bar height is
      // used. Any other proposed height, and the proposed width, pass through CheckSize unchanged.
      float preferred = proposedSize.Height == 0
                          ? SystemInformation.HorizontalScrollBarHeight
                          : proposedSize.Height;
      return CheckSize(new Size2D(proposedSize.Width, preferred));
    }
  }

  /// <summary>
  /// Implements a vertical scrollbar.
  /// For documentation see the abstract base class ScrollBar.
  /// </summary>
  [LocalizedDescription("ScrollBarDescription")]
  public class VScrollBar : ScrollBar {
    public VScrollBar() {}

    [Browsable(false)]
    public override bool IsHorizontal { get { return false; } }

    public override bool HasPreferredHeight { get { return false; } }

    /// <summary>
    /// Only the width is auto-sized for the vertical bar. The height is left to the layout.
    /// </summary>
    public override bool HasPreferredWidth { get { return AutoSize; } }

    protected override Size2D GetPreferredSizeCore(Size2D proposedSize) {
      proposedSize = CheckProposedSize(proposedSize);

      // A proposed width of 0 falls back to the system vertical scroll bar width. Otherwise the
      // proposal is kept as is.
      float preferred = proposedSize.Width == 0
                          ? SystemInformation.VerticalScrollBarWidth
                          : proposedSize.Width;
      return CheckSize(new Size2D(preferred, proposedSize.Height));
    }
  }
}
