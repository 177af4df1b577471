/*
 * Paints a color swatch over a black-and-white hatched backdrop, so any alpha in the painted
 * colors lets the pattern show through. With ShowCurrentColor on, the top half shows the selection
 * model's color and the bottom half the separately set CurrentColor; otherwise the model color
 * fills the whole area. Assigning a model, its ColorChanged event, or a new CurrentColor each
 * force an immediate repaint of the inner picture box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ILOG.Diagrammer.Windows.Forms {
  internal class ColorPreviewControl : UserControl {
    private PictureBox preview;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private ColorSelectionModel _model = new ColorSelectionModel();
    private Color _currentColor = Color.Black;
    private bool _showCurrentColor = true;

    public ColorPreviewControl() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    public ColorSelectionModel ColorSelectionModel
    {
      get { return _model; }

      set {
        // Detach from the outgoing model first so its later color changes stop repainting this
        // control.
        if(_model != null)
	  _model.ColorChanged -= new EventHandler(OnColorSelectionModelChanged);

	_model = value;

       	if(_model != null)
	  _model.ColorChanged += new EventHandler(OnColorSelectionModelChanged);

	// Repaint at once, since the newly assigned model may hold a different color.
	UpdateColor();
      }
    }


    public Color CurrentColor {
      get { return _currentColor; }
      set {
	_currentColor = value;
	UpdateColor();
      }
    }

    public bool ShowCurrentColor {
      get { return _showCurrentColor; }
      set {
	_showCurrentColor = value;
	// Only invalidates, so the repaint waits for the next paint cycle instead of happening
	// synchronously as in UpdateColor.
	preview.Invalidate();
      }
    }


    /// <summary>
    /// Invalidate marks the box dirty and Update paints it right away rather than waiting for the
    /// message queue.
    /// </summary>
    protected virtual void UpdateColor() {
      preview.Invalidate();
      preview.Update();
    }

    protected void OnColorSelectionModelChanged(object sender, EventArgs args)
    {
      UpdateColor();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.preview = new System.Windows.Forms.PictureBox();
      this.SuspendLayout();
            
      preview.BorderStyle = BorderStyle.FixedSingle;
      preview.Dock = DockStyle.Fill;
      preview.Name = "preview";
      preview.Size = new System.Drawing.Size( 64, 88 );
      preview.TabIndex = 1;
      preview.TabStop = false;
      preview.Resize += new EventHandler(PreviewResized);
      preview.Paint += new PaintEventHandler(PaintPreview);

      this.Controls.AddRange( new System.Windows.Forms.Control[] {
								   this.preview} );
			
      this.Name = "ColorPreviewControl";
      this.Size = new System.Drawing.Size( 64, 88 );

      this.ResumeLayout(false);
    }
    #endregion

    private void PaintPreview(object sender, PaintEventArgs e) {
      Rectangle r = new Rectangle( 0, 0, preview.Width, preview.Height );
      Brush transparentBrush = new HatchBrush( HatchStyle.DiagonalCross,
					       Color.Black, Color.White );
      e.Graphics.FillRectangle( transparentBrush, r );

      Brush b = new SolidBrush( (Color)_model.Color );
      if(ShowCurrentColor) {
	// Height/2 is integer division; at the default height of 88 each half is 44 pixels, the bottom
	// starting at y = 44.
	e.Graphics.FillRectangle( b, (float)r.X, (float)r.Y, (float)r.Width, (float)(r.Height/2) );
	
	Brush b2 = new SolidBrush(_currentColor);
	e.Graphics.FillRectangle( b2, (float)r.X, (float)r.Y + (float)(r.Height/2), (float)r.Width, (float)(r.Height/2) );
      } else {
	e.Graphics.FillRectangle( b, r );
      }
    }

    private void PreviewResized(object sender, EventArgs e) {
      // The halves are computed from the box size at paint time, so a resize must trigger a
      // repaint.
      preview.Invalidate();
    }
  }
}
