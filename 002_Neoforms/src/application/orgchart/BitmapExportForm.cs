/*
 * Dialog that collects image export settings: the target file path and format, the pixel width and
 * height, and whether to keep the aspect ratio and use the visible area. The caller sets Ratio
 * (width divided by height), shows the form, and on DialogResult.OK reads ImageWidth, ImageHeight,
 * FileName, FileFormat and the two check-box flags. Captions come from a resource assembly when
 * the form is built. The width and height handlers update each other, and the shared _internal
 * flag stops one edit from bouncing back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Neo.Properties;
using System.Reflection;
using System.Resources;
using Neo;

namespace Neo.forms.application.orgchart
{
  public class BitmapExportForm : Form
  {
    #region members

    private System.Resources.ResourceManager rm;
    #region labels used on forms

    private string BitmapExportForm_subtitle;
    private string BitmapExportForm_tittle;
    private string BitmapExportForm_groupBoxBitmapOptions;
    private string BitmapExportForm_lbl_lblWidth_Text;
    private string BitmapExportForm_lbl_lblWidth_Tooltip;
    private string BitmapExportForm_lbl_lblHeigth_Text;
    private string BitmapExportForm_lbl_lblHeigth_Tooltip;
    private string BitmapExportForm_lbl_lblKeepAspectRatio;
    private string BitmapExportForm_lbl_lblVisibleArea;
    private string BitmapExportForm_btn_btnAccept;
    private string BitmapExportForm_btn_btnAccept_ToolTip;
    private string BitmapExportForm_btn_btnCancel;
    private string BitmapExportForm_btn_btnCancel_Tooltip;
    private string BitmapExportForm_lbl_lblFile;
    private string BitmapExportForm_btn_btnShowFile_Tooltip;
    #endregion


    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox cbVisibleArea;
    private System.Windows.Forms.CheckBox cbKeepRatio;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnAccept;
    private System.Windows.Forms.NumericUpDown heightCtrl;
    private System.Windows.Forms.Label lblHeight;
    private System.Windows.Forms.NumericUpDown widthCtrl;
    private System.Windows.Forms.Label lblWidth;
    private ZalnoTra.NeoTitle neoTitle1;
    private System.Windows.Forms.GroupBox groupBoxBitmapOptions;
    private System.Windows.Forms.ToolTip toolTip1;
    private Button btnChooseFile;
    private TextBox tbFile;
    private Label lblFile;
    /// <summary>
    /// Set while one size control is written from the other, so that control's ValueChanged handler
    /// returns at once instead of recomputing the first control in turn.
    /// </summary>
    private bool _internal = false;
    private string _fileName;
    private ImageFormat _fileFormat;
    /// <summary>
    /// Width divided by height, used by both size handlers; stays 1.0 until the caller sets Ratio.
    /// </summary>
    private float _ratio = 1.0f;
    #endregion

    #region arranque e inicializacion variables
    /// <summary>
    /// InitializeComponent must come first because LoadI18N writes into the controls it creates.
    /// The title image and subtitle are cleared after LoadI18N, since LoadI18N would otherwise set
    /// the subtitle again.
    /// </summary>
    public BitmapExportForm()
    {
      this.InitializeComponent();
      LoadI18N();

      this.Icon = Properties.Resources._16_EXPORT_TOIMAGE_ICO;
      this.Text = Program.AppName;
      if (Program.CompanyName != "CALNEREN")
      {
        this.neoTitle1.TitleImage = null;
        this.neoTitle1.Subtitle = "";
      }

    }
    /// <summary>
    /// Each caption is read by key from the "labels" resources; ResourceManager.GetString returns
    /// null for a key it cannot find.
    /// </summary>
    private void InitializeLabels()
    {
      Assembly asm = Assembly.Load("labels");
      rm = new ResourceManager("labels", asm);
      if (rm != null)
      {
        this.BitmapExportForm_subtitle = rm.GetString("BitmapExportForm_subtitle");
        this.BitmapExportForm_tittle = rm.GetString("BitmapExportForm_tittle");
        this.BitmapExportForm_groupBoxBitmapOptions = rm.GetString("BitmapExportForm_groupBoxBitmapOptions");
        this.BitmapExportForm_lbl_lblWidth_Text = rm.GetString("BitmapExportForm_lbl_lblWidth_Text");
        this.BitmapExportForm_lbl_lblWidth_Tooltip = rm.GetString("BitmapExportForm_lbl_lblWidth_Tooltip");
        this.BitmapExportForm_lbl_lblHeigth_Text = rm.GetString("BitmapExportForm_lbl_lblHeigth_Text");
        this.BitmapExportForm_lbl_lblHeigth_Tooltip = rm.GetString("BitmapExportForm_lbl_lblHeigth_Tooltip");
        this.BitmapExportForm_lbl_lblKeepAspectRatio = rm.GetString("BitmapExportForm_lbl_lblKeepAspectRatio");
        this.BitmapExportForm_lbl_lblVisibleArea = rm.GetString("BitmapExportForm_lbl_lblVisibleArea");
        this.BitmapExportForm_btn_btnAccept = rm.GetString("BitmapExportForm_btn_btnAccept");
        this.BitmapExportForm_btn_btnAccept_ToolTip = rm.GetString("BitmapExportForm_btn_btnAccept_ToolTip");
        this.BitmapExportForm_btn_btnCancel = rm.GetString("BitmapExportForm_btn_btnCancel");
        this.BitmapExportForm_btn_btnCancel_Tooltip = rm.GetString("BitmapExportForm_btn_btnCancel_Tooltip");
        this.BitmapExportForm_lbl_lblFile = rm.GetString("BitmapExportForm_lbl_lblFile");
        this.BitmapExportForm_btn_btnShowFile_Tooltip = rm.GetString("BitmapExportForm_btn_btnShowFile_Tooltip");
      }
    }

    /// <summary>
    /// Window Text is cleared here, but the constructor later replaces it with Program.AppName, so
    /// that later assignment wins.
    /// </summary>
    private void LoadI18N()
    {
      InitializeLabels();
      this.btnAccept.Text = BitmapExportForm_btn_btnAccept;
      this.btnCancel.Text = BitmapExportForm_btn_btnCancel;
      this.toolTip1.SetToolTip(this.btnAccept, BitmapExportForm_btn_btnAccept_ToolTip);
      this.toolTip1.SetToolTip(this.btnCancel, BitmapExportForm_btn_btnCancel_Tooltip);
      this.groupBoxBitmapOptions.Text = BitmapExportForm_groupBoxBitmapOptions;
      this.lblWidth.Text = BitmapExportForm_lbl_lblWidth_Text;
      this.lblHeight.Text = BitmapExportForm_lbl_lblHeigth_Text;
      this.toolTip1.SetToolTip(this.widthCtrl, BitmapExportForm_lbl_lblWidth_Tooltip);
      this.toolTip1.SetToolTip(this.heightCtrl, BitmapExportForm_lbl_lblHeigth_Tooltip);
      this.toolTip1.SetToolTip(this.btnChooseFile, BitmapExportForm_btn_btnShowFile_Tooltip);
      this.cbKeepRatio.Text = BitmapExportForm_lbl_lblKeepAspectRatio;
      this.cbVisibleArea.Text = BitmapExportForm_lbl_lblVisibleArea;
      this.Text = "";
      this.neoTitle1.Title = BitmapExportForm_tittle;
      this.neoTitle1.Subtitle = BitmapExportForm_subtitle;
      this.lblFile.Text = BitmapExportForm_lbl_lblFile;
    }
    #endregion

    #region Getter y Setters
    public int ImageWidth
    {
      get { return (int)widthCtrl.Value; }
      set { widthCtrl.Value = value; }
    }

    public int ImageHeight
    {
      get { return (int)heightCtrl.Value; }
      set { heightCtrl.Value = value; }
    }

    /// <summary>
    /// Setting the ratio re-derives the height at once when KeepAspectRatio is on, so set
    /// ImageWidth before Ratio if both are given.
    /// </summary>
    public float Ratio
    {
      get { return _ratio; }
      set { _ratio = value; RecomputeValues(); }
    }

    public bool KeepAspectRatio
    {
      get { return cbKeepRatio.Checked; }
      set { cbKeepRatio.Checked = value; RecomputeValues(); }
    }

    public bool VisibleArea
    {
      get { return cbVisibleArea.Checked; }
      set { cbVisibleArea.Checked = value; }
    }

    /// <summary>
    /// Keeps the width and derives the height by truncation: width 1024 with ratio 2.0 gives height
    /// 512. _internal keeps heightCtrl_ValueChanged from rewriting the width.
    /// </summary>
    private void RecomputeValues()
    {
      if (KeepAspectRatio)
      {
        _internal = true;
        this.heightCtrl.Value = (int)(ImageWidth / _ratio);
        _internal = false;
      }
    }


    public string FileName
    {
      get { return _fileName; }
      set { _fileName = value; }
    }

    public ImageFormat FileFormat
    {
      get { return _fileFormat; }
      set { _fileFormat = value; }
    }
    #endregion

    #region  interfaz
    /// <summary>
    /// A blank or whitespace-only path leaves the form open. Otherwise the typed path becomes
    /// FileName. FileFormat keeps whatever the file dialog or the setter last gave it.
    /// </summary>
    private void button1_Click(object sender, 
           System.EventArgs e)
    {
      if (this.tbFile.Text.Trim() == "")
        return;
      this.FileName = tbFile.Text;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Derives the height from the new width and caps it at the height control's maximum: width
    /// 3000 with ratio 0.25 gives 12000, which is capped to 10000.
    /// </summary>
    private void widthCtrl_ValueChanged(object sender, 
                System.EventArgs e)
    {
      if (_internal) return;
      if (KeepAspectRatio)
      {
        _internal = true;
        this.heightCtrl.Value = Math.Min((int)(ImageWidth / _ratio), heightCtrl.Maximum);
        _internal = false;
      }
    }
    /// <summary>
    /// Derives the width from the new height, truncated and capped at the width control's maximum:
    /// height 768 with ratio 1.333 gives 1023.744, which becomes 1023.
    /// </summary>
    private void heightCtrl_ValueChanged(object sender, 
                    System.EventArgs e)
    {
      if (_internal) return;
      if (KeepAspectRatio)
      {
        _internal = true;
        this.widthCtrl.Value = Math.Min((int)(ImageHeight * _ratio), widthCtrl.Maximum);
        _internal = false;
      }
    }
    /// <summary>
    /// Does nothing when the dialog is cancelled. Otherwise it stores the chosen path and picks the
    /// image format from the filter the user selected.
    /// </summary>
    private void btnChooseFile_Click(object sender, EventArgs e)
    {
      SaveFileDialog saveFileDialog1=new SaveFileDialog();
      saveFileDialog1.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
      if (saveFileDialog1.ShowDialog() != DialogResult.OK)
        return;
      this._fileName = saveFileDialog1.FileName;
      // FilterIndex is one-based in filter order: 1 is PNG, 2 is JPEG and 3 is GIF. Any other
      // value falls back to PNG.
      int index = saveFileDialog1.FilterIndex;
      switch (index)
      {
        case 1: this._fileFormat = ImageFormat.Png; break;
        case 2: this._fileFormat = ImageFormat.Jpeg; break;
        case 3: this._fileFormat = ImageFormat.Gif; break;
        default: this._fileFormat = ImageFormat.Png; break;
      }
      this.tbFile.Text = _fileName;
      this.toolTip1.SetToolTip(this.tbFile, _fileName);
    }

    #endregion

    /// <summary>
    /// Every key press is swallowed and focus moves to the accept button, so the path box is filled
    /// only through the file dialog.
    /// </summary>
    private void tbFile_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = true;
      btnAccept.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets up the layout and the defaults: 1024 by 768, both sizes capped at 10000, with
    /// keep-ratio checked. Each ValueChanged handler is attached after its initial Value is set, so
    /// these defaults do not trigger recomputation.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.cbVisibleArea = new System.Windows.Forms.CheckBox();
      this.cbKeepRatio = new System.Windows.Forms.CheckBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnAccept = new System.Windows.Forms.Button();
      this.heightCtrl = new System.Windows.Forms.NumericUpDown();
      this.lblHeight = new System.Windows.Forms.Label();
      this.widthCtrl = new System.Windows.Forms.NumericUpDown();
      this.lblWidth = new System.Windows.Forms.Label();
      this.groupBoxBitmapOptions = new System.Windows.Forms.GroupBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.btnChooseFile = new System.Windows.Forms.Button();
      this.tbFile = new System.Windows.Forms.TextBox();
      this.lblFile = new System.Windows.Forms.Label();
      this.neoTitle1 = new ZalnoTra.NeoTitle();
      ((System.ComponentModel.ISupportInitialize)(this.heightCtrl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.widthCtrl)).BeginInit();
      this.groupBoxBitmapOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // cbVisibleArea
      // 
      this.cbVisibleArea.AutoSize = true;
      this.cbVisibleArea.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbVisibleArea.Location = new System.Drawing.Point(15, 89);
      this.cbVisibleArea.Name = "cbVisibleArea";
      this.cbVisibleArea.Size = new System.Drawing.Size(92, 18);
      this.cbVisibleArea.TabIndex = 14;
      this.cbVisibleArea.Text = "lblVisibleArea";
      this.cbVisibleArea.UseVisualStyleBackColor = true;
      // 
      // cbKeepRatio
      // 
      this.cbKeepRatio.AutoSize = true;
      this.cbKeepRatio.Checked = true;
      this.cbKeepRatio.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbKeepRatio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbKeepRatio.Location = new System.Drawing.Point(15, 60);
      this.cbKeepRatio.Name = "cbKeepRatio";
      this.cbKeepRatio.Size = new System.Drawing.Size(120, 18);
      this.cbKeepRatio.TabIndex = 13;
      this.cbKeepRatio.Text = "lblKeepAspectRatio";
      this.cbKeepRatio.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnCancel.Location = new System.Drawing.Point(256, 270);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(70, 25);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnAccept
      // 
      this.btnAccept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnAccept.Location = new System.Drawing.Point(160, 270);
      this.btnAccept.Name = "btnAccept";
      this.btnAccept.Size = new System.Drawing.Size(70, 25);
      this.btnAccept.TabIndex = 12;
      this.btnAccept.Text = "btnAccept";
      this.btnAccept.UseVisualStyleBackColor = true;
      this.btnAccept.Click += new System.EventHandler(this.button1_Click);
      // 
      // heightCtrl
      // 
      this.heightCtrl.Location = new System.Drawing.Point(230, 24);
      this.heightCtrl.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.heightCtrl.Name = "heightCtrl";
      this.heightCtrl.Size = new System.Drawing.Size(65, 20);
      this.heightCtrl.TabIndex = 10;
      this.heightCtrl.Value = new decimal(new int[] {
            768,
            0,
            0,
            0});
      this.heightCtrl.ValueChanged += new System.EventHandler(this.heightCtrl_ValueChanged);
      // 
      // lblHeight
      // 
      this.lblHeight.AutoSize = true;
      this.lblHeight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblHeight.Location = new System.Drawing.Point(177, 26);
      this.lblHeight.Name = "lblHeight";
      this.lblHeight.Size = new System.Drawing.Size(47, 14);
      this.lblHeight.TabIndex = 7;
      this.lblHeight.Text = "lblHeight";
      // 
      // widthCtrl
      // 
      this.widthCtrl.Location = new System.Drawing.Point(70, 24);
      this.widthCtrl.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.widthCtrl.Name = "widthCtrl";
      this.widthCtrl.Size = new System.Drawing.Size(65, 20);
      this.widthCtrl.TabIndex = 9;
      this.widthCtrl.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
      this.widthCtrl.ValueChanged += new System.EventHandler(this.widthCtrl_ValueChanged);
      // 
      // lblWidth
      // 
      this.lblWidth.AutoSize = true;
      this.lblWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblWidth.Location = new System.Drawing.Point(19, 26);
      this.lblWidth.Name = "lblWidth";
      this.lblWidth.Size = new System.Drawing.Size(44, 14);
      this.lblWidth.TabIndex = 8;
      this.lblWidth.Text = "lblWidth";
      // 
      // groupBoxBitmapOptions
      // 
      this.groupBoxBitmapOptions.Controls.Add(this.widthCtrl);
      this.groupBoxBitmapOptions.Controls.Add(this.lblWidth);
      this.groupBoxBitmapOptions.Controls.Add(this.cbVisibleArea);
      this.groupBoxBitmapOptions.Controls.Add(this.lblHeight);
      this.groupBoxBitmapOptions.Controls.Add(this.cbKeepRatio);
      this.groupBoxBitmapOptions.Controls.Add(this.heightCtrl);
      this.groupBoxBitmapOptions.Location = new System.Drawing.Point(14, 134);
      this.groupBoxBitmapOptions.Name = "groupBoxBitmapOptions";
      this.groupBoxBitmapOptions.Size = new System.Drawing.Size(312, 115);
      this.groupBoxBitmapOptions.TabIndex = 16;
      this.groupBoxBitmapOptions.TabStop = false;
      this.groupBoxBitmapOptions.Text = "groupBoxBitmapOptions";
      // 
      // btnChooseFile
      // 
      this.btnChooseFile.Font = new System.Drawing.Font("Arial", 8.25F,
        System.Drawing.FontStyle.Regular,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnChooseFile.Image = global::Neo.Properties.Resources._16_VIEW;
      this.btnChooseFile.Location = new System.Drawing.Point(302, 86);
      this.btnChooseFile.Name = "btnChooseFile";
      this.btnChooseFile.Size = new System.Drawing.Size(24, 23);
      this.btnChooseFile.TabIndex = 18;
      this.btnChooseFile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnChooseFile.UseVisualStyleBackColor = true;
      this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
      // 
      // tbFile
      // 
      this.tbFile.Location = new System.Drawing.Point(65, 88);
      this.tbFile.Name = "tbFile";
      this.tbFile.Size = new System.Drawing.Size(231, 20);
      this.tbFile.TabIndex = 19;
      this.tbFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFile_KeyPress);
      // 
      // lblFile
      // 
      this.lblFile.AutoSize = true;
      this.lblFile.Location = new System.Drawing.Point(19, 90);
      this.lblFile.Name = "lblFile";
      this.lblFile.Size = new System.Drawing.Size(33, 14);
      this.lblFile.TabIndex = 20;
      this.lblFile.Text = "lblFile";
      // 
      // neoTitle1
      // 
      this.neoTitle1.BackColor = System.Drawing.Color.White;
      this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
      this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
      this.neoTitle1.Location = new System.Drawing.Point(0, 0);
      this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
      this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 65);
      this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 65);
      this.neoTitle1.Name = "neoTitle1";
      this.neoTitle1.Size = new System.Drawing.Size(338, 65);
      this.neoTitle1.Subtitle = "lblSubtitle";
      this.neoTitle1.TabIndex = 15;
      this.neoTitle1.TabStop = false;
      this.neoTitle1.Title = "";
      this.neoTitle1.TitleImage = null;
      // 
      // BitmapExportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(338, 309);
      this.Controls.Add(this.lblFile);
      this.Controls.Add(this.tbFile);
      this.Controls.Add(this.btnChooseFile);
      this.Controls.Add(this.groupBoxBitmapOptions);
      this.Controls.Add(this.neoTitle1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnAccept);
      this.Font = new System.Drawing.Font("Arial", 8.25F,
        System.Drawing.FontStyle.Regular,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BitmapExportForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "BitmapExportForm";
      ((System.ComponentModel.ISupportInitialize)(this.heightCtrl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.widthCtrl)).EndInit();
      this.groupBoxBitmapOptions.ResumeLayout(false);
      this.groupBoxBitmapOptions.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
