/*
 * Lets the user edit the stops of a gradient fill. A GradientStopControl shows and selects stops,
 * a color editor and a custom color dialog recolor the selected stop, a picture box previews the
 * fill, and a button spaces the stops evenly. Setting Fill passes it to the stop control and, for
 * a mutable fill, subscribes to its Changed event so the preview repaints. Selection changes copy
 * the stop color into the editor under a flag, so that write is not applied back to the stop and
 * does not raise GradientStopColorChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ILOG.Diagrammer.Windows.Forms;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;


namespace ILOG.Diagrammer.Windows.Forms {
    /// <summary>
    /// Lets the user edit the gradient stops of a gradient fill.
    /// </summary>
    internal class GradientStopChooser : System.Windows.Forms.UserControl {
        private Container            components;
        private PictureBox           gradientView;
        private Button               browseColor;
        private GenericValueEditor   colorEditor;
        private Button               distributeButton;
        private ToolTip              toolTip;
        private HelpProvider         helpProvider;
        private GradientStopControl  gradientStopControl;
        /// <summary>
        /// Created on the first browse click and reused afterwards, so the dialog keeps its state
        /// between uses.
        /// </summary>
        private CustomColorDialog    _colordlg = null;
        private GradientFill         _fill = null;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradientStopChooser));
            this.gradientView = new System.Windows.Forms.PictureBox();
            this.browseColor = new System.Windows.Forms.Button();
            this.distributeButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gradientStopControl = new ILOG.Diagrammer.Windows.Forms.GradientStopControl();
            this.colorEditor = new ILOG.Diagrammer.Design.GenericValueEditor();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.gradientView)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientView
            // 
            resources.ApplyResources(this.gradientView, "gradientView");
            this.helpProvider.SetHelpString(this.gradientView, resources.GetString("gradientView.HelpString"));
            this.gradientView.Name = "gradientView";
            this.helpProvider.SetShowHelp(this.gradientView, ((bool)(resources.GetObject("gradientView.ShowHelp"))));
            this.gradientView.TabStop = false;
            // 
            // browseColor
            // 
            resources.ApplyResources(this.browseColor, "browseColor");
            this.browseColor.Name = "browseColor";
            this.helpProvider.SetShowHelp(this.browseColor, ((bool)(resources.GetObject("browseColor.ShowHelp"))));
            this.toolTip.SetToolTip(this.browseColor, resources.GetString("browseColor.ToolTip"));
            this.browseColor.Click += new System.EventHandler(this.browseColor_Click);
            // 
            // distributeButton
            // 
            resources.ApplyResources(this.distributeButton, "distributeButton");
            this.helpProvider.SetHelpString(this.distributeButton, resources.GetString("distributeButton.HelpString"));
            this.distributeButton.Name = "distributeButton";
            this.helpProvider.SetShowHelp(this.distributeButton, ((bool)(resources.GetObject("distributeButton.ShowHelp"))));
            this.toolTip.SetToolTip(this.distributeButton, resources.GetString("distributeButton.ToolTip"));
            this.distributeButton.Click += new System.EventHandler(this.OnDistribute);
            // 
            // gradientStopControl
            // 
            resources.ApplyResources(this.gradientStopControl, "gradientStopControl");
            this.gradientStopControl.BackColor = System.Drawing.Color.Transparent;
            this.gradientStopControl.Fill = null;
            this.helpProvider.SetHelpString(this.gradientStopControl, resources.GetString("gradientStopControl.HelpString"));
            this.gradientStopControl.Name = "gradientStopControl";
            this.gradientStopControl.SelectedStopColor = System.Drawing.Color.Empty;
            this.helpProvider.SetShowHelp(this.gradientStopControl, ((bool)(resources.GetObject("gradientStopControl.ShowHelp"))));
            this.toolTip.SetToolTip(this.gradientStopControl, resources.GetString("gradientStopControl.ToolTip"));
            // 
            // colorEditor
            // 
            resources.ApplyResources(this.colorEditor, "colorEditor");
            this.helpProvider.SetHelpString(this.colorEditor, resources.GetString("colorEditor.HelpString"));
            this.colorEditor.Name = "colorEditor";
            this.colorEditor.PaintValueOnly = true;
            this.helpProvider.SetShowHelp(this.colorEditor, ((bool)(resources.GetObject("colorEditor.ShowHelp"))));
            this.colorEditor.ValueChanged += new ILOG.Diagrammer.Windows.Forms.ValueChangedEventHandler(this.colorEditor_ValueChanged);
            // 
            // GradientStopChooser
            // 
            this.Controls.Add(this.distributeButton);
            this.Controls.Add(this.browseColor);
            this.Controls.Add(this.colorEditor);
            this.Controls.Add(this.gradientView);
            this.Controls.Add(this.gradientStopControl);
            this.Name = "GradientStopChooser";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.gradientView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The Paint handler, the edited type and the selection handler are attached after
        /// InitializeComponent because the child controls exist only from then on.
        /// </summary>
        public GradientStopChooser()
            : base() {
            this.InitializeComponent();
            this.gradientView.Paint += new PaintEventHandler(GradientViewPaint);
            colorEditor.EditedType = typeof(System.Drawing.Color);
            gradientStopControl.SelectionChanged += new EventHandler(gradientStopControl1_SelectionChanged);
        }
        
        #region public events
        /// <summary>
        /// Raised when the gradient stops have been redistributed.
        /// </summary>
        public event EventHandler GradientStopsChanged;

        /// <summary>
        /// Raised when the user has finished dragging the GradientStops in the control.
        /// </summary>
        public event EventHandler EndGradientStopDrag {
            // Subscriptions are forwarded to the inner stop control, so this chooser raises no
            // drag events of its own.
            add { gradientStopControl.EndGradientStopDrag += new EventHandler(value); }
            remove { gradientStopControl.EndGradientStopDrag -= new EventHandler(value); }
        }

        /// <summary>
        /// Raised when the user has started dragging the GradientStops in the control.
        /// </summary>
        public event EventHandler StartGradientStopDrag {
            add { gradientStopControl.StartGradientStopDrag += new EventHandler(value); }
            remove { gradientStopControl.StartGradientStopDrag -= new EventHandler(value); }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Reflects the inner stop control's drag state, letting callers tell a drag in progress
        /// from a finished edit.
        /// </summary>
        public bool GradientStopsDragging {
            get { return gradientStopControl.Dragging; }
        }

        /// <summary>
        /// Gets or sets fill that is
        /// displayed in this GradientStopChooser.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GradientFill Fill {
            get { 
                return _fill; 
            }
            set {
                // Handlers are swapped only for a different reference, and the old fill is
                // unsubscribed under the same Mutable test used when subscribing.
                if (!object.ReferenceEquals(_fill, value)) {
                    if (_fill != null && _fill.Mutable) {
                        _fill.Changed -= new StyleChangeEventHandler(_fill_Changed);
                    }					
                    _fill = value;
                    this.gradientStopControl.Fill = value;

                    if (value != null && value.Mutable) {
                        _fill.Changed += new StyleChangeEventHandler(_fill_Changed);
                    }
                }
                // Runs even when the same fill is assigned again, so re-assigning forces a preview
                // repaint.
                gradientView.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// With no fill the preview is white. Otherwise the start color, end color and stops are
        /// copied into a new LinearGradientFill on a stroke-less Rect sized to the picture box, so
        /// the preview is always drawn as a linear gradient.
        /// </summary>
        private void GradientViewPaint(object sender, PaintEventArgs e) {
            if (_fill == null) {
                e.Graphics.FillRectangle(Brushes.White, gradientView.Bounds);
            }
            else {
                Rect r = new Rect(0, 0, gradientView.Width, gradientView.Height);
                r.Stroke = null;

                LinearGradientFill gf = new LinearGradientFill();
                gf.StartColor = _fill.StartColor;
                gf.EndColor = _fill.EndColor;
                foreach(GradientStop gstop in _fill.GradientStops) {
                    gf.GradientStops.Add(new GradientStop(gstop.Color, gstop.Offset));
                }
                r.Fill = gf;
                
                using (DrawingContext cx = new DrawingContext(e.Graphics)) {
                    r.Paint(cx);
                }
            }

            // The frame is drawn in both cases; width and height minus one keep the right and
            // bottom edges inside the control.
            e.Graphics.DrawRectangle(SystemPens.WindowFrame, 
                new System.Drawing.Rectangle(0, 0, 
                                             gradientView.Width - 1,
                                             gradientView.Height -1 ));
        }

        private void _fill_Changed(object source, StyleChangeEventArgs args) {
            // Invalidate(true) also repaints the child controls, such as the stop control, and
            // Update paints the preview at once.
            Invalidate(true);
            gradientView.Update();
        }

        private void browseColor_Click(object sender, System.EventArgs e) {
            if (_colordlg == null) {
                _colordlg = new CustomColorDialog();
                _colordlg.StartPosition = FormStartPosition.CenterParent;
            }
            // The dialog is seeded with the editor's current color; on OK the result goes back
            // into the editor rather than straight into the stop.
            _colordlg.GenericColor = GenericColor.FromColor((Color)colorEditor.Value);
            DialogResult result = _colordlg.ShowDialog(this);
            if (result == DialogResult.OK) {
                colorEditor.Value = _colordlg.GenericColor.ToColor();
            }
        }

        /// <summary>
        /// True only while a selection change is writing the selected stop's color into the editor.
        /// </summary>
        bool _internalUpdate = false;
        private void colorEditor_ValueChanged(object sender, ValueChangedEventArgs e) {
            // Skips the echo from gradientStopControl1_SelectionChanged, so selecting a stop
            // neither rewrites its color nor raises GradientStopColorChanged.
            if (_internalUpdate) return;
            this.gradientStopControl.SelectedStopColor = (Color)colorEditor.Value;
            gradientView.Invalidate();
            
            EventHandler ev = this.GradientStopColorChanged;
            if (ev != null) ev(this, EventArgs.Empty);  
        }
        
        /// <summary>
        /// Raised when the user has changed the color of the GradientStop in the control.
        /// </summary>
        public event EventHandler GradientStopColorChanged;

        private void gradientStopControl1_SelectionChanged(object sender, EventArgs e) {
            Color scolor = gradientStopControl.SelectedStopColor;
            _internalUpdate = true;
            // The finally block resets the flag even if setting the editor value throws, so later
            // user edits are not ignored.
            try{
                colorEditor.Value = scolor;
            }
            finally {
                _internalUpdate = false;
            }
        }

        private void OnDistribute(object sender, EventArgs e) {
            if (_fill == null) return;
            Collection<GradientStop> stops = _fill.GradientStops;
            GradientStop[] array = new GradientStop[stops.Count];
            int numStops = stops.Count;
            if (numStops > 0) {
                // Spaces the stops evenly strictly between the ends, keeping each stop's color and
                // order. For 3 stops pct is 25, giving offsets 0.25, 0.5 and 0.75. With no stops
                // nothing changes and no event is raised.
                float pct = 100.0f / (numStops + 1);
                for (int i = 0; i < numStops; ++i) {
                    array[i] = new GradientStop(stops[i].Color, (i + 1) * pct / 100.0f);
                }
                // The new stops are built before Clear, because the loop reads colors from the
                // existing collection.
                stops.Clear();
                stops.AddRange(array);
                EventHandler ev = GradientStopsChanged;
                if (ev != null) ev(this, EventArgs.Empty);
            }
        }
    }
}
