/*
 * Provides a user control for choosing a hatch pattern, its foreground and background colors and
 * its opacity, and holds the result in a HatchFill. The list box is filled once with one
 * owner-drawn PatternItem per distinct HatchStyle value, each a small bitmap painted in the
 * current colors. Assigning Fill pushes the fill outward into the list bitmaps, the preview, the
 * color chooser and the opacity control. Edits in the list, color chooser or opacity control flow
 * back through UpdateFill, which replaces _fill and raises PatternChanged. The _settingColors flag
 * keeps the color chooser's echo of a programmatic update from being treated as a user edit.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms {

  [System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true)]
  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true)]
  [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true)]
  class PatternChooser : System.Windows.Forms.UserControl {
    /// <summary>
    /// One list entry: a hatch style plus a bitmap sized to the list cell, repainted whenever the
    /// fill colors change; ToString yields the enum name.
    /// </summary>
    class PatternItem {
      System.Drawing.Bitmap _bitmap;
      System.Drawing.Drawing2D.HatchStyle _style;

      public PatternItem(System.Drawing.Drawing2D.HatchStyle style, int w, int h) {
        _bitmap = new Bitmap(w, h);
        _style = style;
        // Black on light gray is only the starting look; UpdatePatternItems repaints with the
        // fill's colors.
        UpdateBitmap(Color.Black, Color.LightGray);
      }

      public System.Drawing.Drawing2D.HatchStyle HatchStyle {
        get { return _style; }
      }


      public System.Drawing.Bitmap Bitmap {
        get { return _bitmap; }
      }



      public void UpdateBitmap(Color fg, Color bg) {
        Graphics g = Graphics.FromImage(_bitmap);
        using (Brush brush = new System.Drawing.Drawing2D.HatchBrush(_style, fg, bg)) {
          g.FillRectangle(brush, 0, 0, _bitmap.Width, _bitmap.Height);
        }
        g.Dispose();
      }

      public override string ToString() {
        return Enum.GetName(typeof(System.Drawing.Drawing2D.HatchStyle), _style);
      }
    }

    private System.Windows.Forms.ListBox patternList;
    private System.Windows.Forms.PictureBox preview;
    private System.Windows.Forms.Label opacityLabel;
    private SingleColorComponentControl opacity;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private LabelledDivider labelledDivider3;
    private LabelledDivider labelledDivider2;
    private LabelledDivider labelledDivider1;
    private TwoColorsChooser twoColorsChooser1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;

    /// <summary>
    /// Each user edit assigns a new HatchFill here instead of modifying the existing one.
    /// </summary>
    HatchFill _fill = new HatchFill(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.White, Color.Black);
    CustomColorDialog _colordlg = new CustomColorDialog();
    /// <summary>
    /// True only while UpdateColors writes into twoColorsChooser1, so OnColorsChanged ignores the
    /// ColorChanged events that those writes raise.
    /// </summary>
    bool _settingColors;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

  

    public PatternChooser() {
      InitializeComponent();

      _colordlg.StartPosition = FormStartPosition.CenterScreen;

      // Must follow InitializeComponent, which creates opacity; FillLists likewise needs the
      // list's ColumnWidth and ItemHeight set there.
      opacity.ColorSelectionModel.ColorChanged += new System.EventHandler(this.opacity_Scroll);

      
      
      FillLists();
    }

    public event EventHandler PatternChanged;

    protected virtual void OnPatternChanged(EventArgs e) {
      if (PatternChanged != null)
        PatternChanged(this, e);
    }
    public HatchFill Fill {
      get { return _fill; }
      // Refreshes every sub-control from the new fill but does not itself raise PatternChanged.
      set {
        _fill = value;
        UpdateControl();
      }

    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternChooser));
      this.patternList = new System.Windows.Forms.ListBox();
      this.preview = new System.Windows.Forms.PictureBox();
      this.opacityLabel = new System.Windows.Forms.Label();
      this.opacity = new ILOG.Diagrammer.Windows.Forms.SingleColorComponentControl();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.twoColorsChooser1 = new ILOG.Diagrammer.Windows.Forms.TwoColorsChooser();
      this.labelledDivider2 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
      this.labelledDivider3 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
      this.labelledDivider1 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
      ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // patternList
      // 
      this.patternList.AccessibleDescription = null;
      this.patternList.AccessibleName = null;
      resources.ApplyResources(this.patternList, "patternList");
      this.patternList.BackgroundImage = null;
      this.patternList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.patternList.Font = null;
      this.helpProvider1.SetHelpKeyword(this.patternList, null);
      this.helpProvider1.SetHelpNavigator(this.patternList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("patternList.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.patternList, null);
      this.patternList.MultiColumn = true;
      this.patternList.Name = "patternList";
      this.helpProvider1.SetShowHelp(this.patternList, ((bool)(resources.GetObject("patternList.ShowHelp"))));
      this.patternList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawListItems);
      this.patternList.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChanged);
      // 
      // preview
      // 
      this.preview.AccessibleDescription = null;
      this.preview.AccessibleName = null;
      resources.ApplyResources(this.preview, "preview");
      this.preview.BackgroundImage = null;
      this.preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.preview.Font = null;
      this.helpProvider1.SetHelpKeyword(this.preview, null);
      this.helpProvider1.SetHelpNavigator(this.preview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("preview.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.preview, null);
      this.preview.ImageLocation = null;
      this.preview.Name = "preview";
      this.helpProvider1.SetShowHelp(this.preview, ((bool)(resources.GetObject("preview.ShowHelp"))));
      this.preview.TabStop = false;
      this.preview.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPreview);
      // 
      // opacityLabel
      // 
      this.opacityLabel.AccessibleDescription = null;
      this.opacityLabel.AccessibleName = null;
      resources.ApplyResources(this.opacityLabel, "opacityLabel");
      this.opacityLabel.Font = null;
      this.helpProvider1.SetHelpKeyword(this.opacityLabel, null);
      this.helpProvider1.SetHelpNavigator(this.opacityLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("opacityLabel.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.opacityLabel, null);
      this.opacityLabel.Name = "opacityLabel";
      this.helpProvider1.SetShowHelp(this.opacityLabel, ((bool)(resources.GetObject("opacityLabel.ShowHelp"))));
      // 
      // opacity
      // 
      this.opacity.AccessibleDescription = null;
      this.opacity.AccessibleName = null;
      resources.ApplyResources(this.opacity, "opacity");
      this.opacity.BackgroundImage = null;
      this.opacity.ColorComponentType = ILOG.Diagrammer.ColorComponentType.Alpha;
      this.opacity.Font = null;
      this.helpProvider1.SetHelpKeyword(this.opacity, null);
      this.helpProvider1.SetHelpNavigator(this.opacity, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("opacity.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.opacity, resources.GetString("opacity.HelpString"));
      this.opacity.Name = "opacity";
      this.opacity.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.helpProvider1.SetShowHelp(this.opacity, ((bool)(resources.GetObject("opacity.ShowHelp"))));
      this.opacity.Value = 0F;
      // 
      // helpProvider1
      // 
      this.helpProvider1.HelpNamespace = null;
      // 
      // panel1
      // 
      this.panel1.AccessibleDescription = null;
      this.panel1.AccessibleName = null;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackgroundImage = null;
      this.panel1.Controls.Add(this.patternList);
      this.panel1.Font = null;
      this.helpProvider1.SetHelpKeyword(this.panel1, null);
      this.helpProvider1.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.panel1, null);
      this.panel1.Name = "panel1";
      this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
      // 
      // panel2
      // 
      this.panel2.AccessibleDescription = null;
      this.panel2.AccessibleName = null;
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.BackgroundImage = null;
      this.panel2.Controls.Add(this.twoColorsChooser1);
      this.panel2.Controls.Add(this.labelledDivider2);
      this.panel2.Controls.Add(this.preview);
      this.panel2.Controls.Add(this.labelledDivider3);
      this.panel2.Controls.Add(this.opacityLabel);
      this.panel2.Controls.Add(this.opacity);
      this.panel2.Font = null;
      this.helpProvider1.SetHelpKeyword(this.panel2, null);
      this.helpProvider1.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.panel2, null);
      this.panel2.Name = "panel2";
      this.helpProvider1.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
      // 
      // twoColorsChooser1
      // 
      this.twoColorsChooser1.AccessibleDescription = null;
      this.twoColorsChooser1.AccessibleName = null;
      resources.ApplyResources(this.twoColorsChooser1, "twoColorsChooser1");
      this.twoColorsChooser1.BackgroundImage = null;
      this.twoColorsChooser1.Color1 = System.Drawing.Color.Empty;
      this.twoColorsChooser1.Color2 = System.Drawing.Color.Empty;
      this.twoColorsChooser1.Font = null;
      this.helpProvider1.SetHelpKeyword(this.twoColorsChooser1, null);
      this.helpProvider1.SetHelpNavigator(this.twoColorsChooser1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("twoColorsChooser1.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.twoColorsChooser1, resources.GetString("twoColorsChooser1.HelpString"));
      this.twoColorsChooser1.Name = "twoColorsChooser1";
      this.helpProvider1.SetShowHelp(this.twoColorsChooser1, ((bool)(resources.GetObject("twoColorsChooser1.ShowHelp"))));
      this.twoColorsChooser1.ColorChanged += new System.EventHandler(this.OnColorsChanged);
      // 
      // labelledDivider2
      // 
      this.labelledDivider2.AccessibleDescription = null;
      this.labelledDivider2.AccessibleName = null;
      resources.ApplyResources(this.labelledDivider2, "labelledDivider2");
      this.labelledDivider2.Font = null;
      this.helpProvider1.SetHelpKeyword(this.labelledDivider2, null);
      this.helpProvider1.SetHelpNavigator(this.labelledDivider2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelledDivider2.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.labelledDivider2, null);
      this.labelledDivider2.Name = "labelledDivider2";
      this.helpProvider1.SetShowHelp(this.labelledDivider2, ((bool)(resources.GetObject("labelledDivider2.ShowHelp"))));
      // 
      // labelledDivider3
      // 
      this.labelledDivider3.AccessibleDescription = null;
      this.labelledDivider3.AccessibleName = null;
      resources.ApplyResources(this.labelledDivider3, "labelledDivider3");
      this.labelledDivider3.Font = null;
      this.helpProvider1.SetHelpKeyword(this.labelledDivider3, null);
      this.helpProvider1.SetHelpNavigator(this.labelledDivider3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelledDivider3.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.labelledDivider3, null);
      this.labelledDivider3.Name = "labelledDivider3";
      this.helpProvider1.SetShowHelp(this.labelledDivider3, ((bool)(resources.GetObject("labelledDivider3.ShowHelp"))));
      // 
      // labelledDivider1
      // 
      this.labelledDivider1.AccessibleDescription = null;
      this.labelledDivider1.AccessibleName = null;
      resources.ApplyResources(this.labelledDivider1, "labelledDivider1");
      this.labelledDivider1.Font = null;
      this.helpProvider1.SetHelpKeyword(this.labelledDivider1, null);
      this.helpProvider1.SetHelpNavigator(this.labelledDivider1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelledDivider1.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this.labelledDivider1, null);
      this.labelledDivider1.Name = "labelledDivider1";
      this.helpProvider1.SetShowHelp(this.labelledDivider1, ((bool)(resources.GetObject("labelledDivider1.ShowHelp"))));
      // 
      // PatternChooser
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.labelledDivider1);
      this.Font = null;
      this.helpProvider1.SetHelpKeyword(this, null);
      this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.helpProvider1.SetHelpString(this, null);
      this.Name = "PatternChooser";
      this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    void UpdateControl() {
      UpdatePreview();
      UpdatePatternItems();
      UpdateColors();
      UpdateOpacity();
    }

    protected void FillLists() {
      patternList.Items.Clear();

      // Bitmaps are the cell size minus 4 pixels, matching the 2-pixel inset in DrawListItems; for
      // example, ColumnWidth 40 and ItemHeight 20 give 36×16 bitmaps, drawn unscaled.
      int w = patternList.ColumnWidth - 4;
      int h = patternList.ItemHeight - 4;
      System.Collections.ArrayList hash = new System.Collections.ArrayList();

      foreach (System.Drawing.Drawing2D.HatchStyle style in Enum.GetValues(typeof(System.Drawing.Drawing2D.HatchStyle))) {
        // Several HatchStyle names share a value (such as Min and Horizontal), so Enum.GetValues
        // yields repeats; this check keeps one entry per value.
        if (!hash.Contains(style)) {
          patternList.Items.Add(new PatternItem(style, w, h));
          hash.Add(style);
        }
      }
    }

    void UpdatePatternItems() {
      foreach (PatternItem item in patternList.Items)
        item.UpdateBitmap(_fill.ForeColor, _fill.BackColor);
      // Bitmaps are changed in place, so the list must be invalidated to show them.
      patternList.Invalidate();
    }

    void UpdateColors() {
      try {
        _settingColors = true;
        twoColorsChooser1.Color1 = Fill.ForeColor;
        twoColorsChooser1.Color2 = Fill.BackColor;
      } finally {
        _settingColors = false;
      }
    }

    void UpdatePreview() {
      preview.Invalidate();
    }

    void UpdateOpacity() {
      opacity.Value = Fill.Opacity;
    }

    /// <summary>
    /// Only rebuilds the fill and notifies listeners; callers refresh the preview and list
    /// themselves.
    /// </summary>
    void UpdateFill(System.Drawing.Drawing2D.HatchStyle style, Color fg, Color bg, float opacity) {
      _fill = new HatchFill(style, fg, bg);
      _fill.Opacity = opacity;
      OnPatternChanged(EventArgs.Empty);
    }

    void DrawListItems(Object sender, DrawItemEventArgs e) {
      // Index is -1 when the list is empty or being redrawn without an item.
      if ((e.Index < 0) || (e.Index >= patternList.Items.Count))
        return;
      Rectangle rc = e.Bounds;
      e.DrawBackground();
      // Shrinks by 2 pixels per side, 4 in total, so the rectangle matches the PatternItem bitmap
      // size.
      rc.Inflate(-2, -2);
      PatternItem item = (PatternItem)(patternList.Items[e.Index]);
      e.Graphics.DrawImage((Image)(item.Bitmap), rc);
      if ((e.State & DrawItemState.Focus) > 0) {
        e.DrawFocusRectangle();
      }
    }

    void DrawPreview(Object sender, PaintEventArgs e) {
      Rectangle bounds = new Rectangle(0, 0, preview.Width, preview.Height);
      // The brush is built for the full preview rectangle and disposed after painting.
      using (Brush brush = _fill.GetBrush((Rectangle2D)bounds)) {
        e.Graphics.FillRectangle(brush, bounds);
      }
    }

    void OnListSelectionChanged(Object sender, System.EventArgs e) {
      PatternItem pi = (PatternItem)(patternList.SelectedItem);
      // SelectedItem is null when the selection is cleared; the current colors and opacity are
      // kept.
      if (pi != null) {
        UpdateFill(pi.HatchStyle, _fill.ForeColor, _fill.BackColor, _fill.Opacity);        
        UpdatePreview();
      }
    }


    void OnColorsChanged(Object sender, System.EventArgs e) {
      if (!_settingColors) {
        UpdateFill(_fill.HatchStyle, twoColorsChooser1.Color1, twoColorsChooser1.Color2, _fill.Opacity);
        // New colors change every pattern bitmap, not just the preview.
        UpdatePatternItems();
        UpdatePreview();
      }
    }

    void FillChanged(Object sender, System.EventArgs args) {
      OnPatternChanged(EventArgs.Empty);
    }

    void opacity_Scroll(object sender, System.EventArgs e) {
      // Colors are read from the chooser, not _fill, alongside the control's new alpha value.
      UpdateFill(_fill.HatchStyle, twoColorsChooser1.Color1, twoColorsChooser1.Color2, opacity.Value);
      UpdatePreview();      
    }


  }
}
