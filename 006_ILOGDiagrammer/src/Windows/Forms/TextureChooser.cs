/*
 * Windows Forms control for choosing a texture image from an owner-drawn list and editing the
 * TextureFill built from it: its wrap mode, its coordinate space and its opacity. Images enter the
 * list through the constructors, through the default set, or through the button's file dialog.
 * When no fill exists yet, the first image added creates one. The editor handlers rebuild _fill
 * through updateFill, which raises FillChanged, and then repaint the preview. Assigning Fill goes
 * the other way: updateControl copies the fill's values into the list, combo box, radio buttons
 * and alpha model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ILOG.Diagrammer.Windows.Forms
{
    [System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.Assert , Unrestricted=true)]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Assert , Unrestricted=true)]
    [System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Assert , Unrestricted=true)]
	/// <summary>
	/// Summary description for TextureChooser.
	/// </summary>
	internal class TextureChooser : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fill being edited. It stays null until a texture is added or Fill is assigned, and the
		/// change handlers do nothing while it is null.
		/// </summary>
		private TextureFill _fill;
		/// <summary>
		/// Image of the current fill, used to find its entry in the list and reused when a handler
		/// rebuilds the fill.
		/// </summary>
		private Image _brushImage;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.PictureBox preview;
		private System.Windows.Forms.RadioButton absolute;
		private System.Windows.Forms.RadioButton local;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox wrapmode;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private LabelledDivider labelledDivider2;
		private LabelledDivider labelledDivider3;
		private LabelledDivider labelledDivider1;
		private SingleColorComponentControl singleColorComponentControl1;
		private ColorSelectionModel colorModel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Chains to this(false) so the default textures are not added alongside the given files.
		/// </summary>
		public TextureChooser(string[] files):this(false){
			foreach (string file in files)
				AddTexture(file);
		}
		public TextureChooser(Image[] images):this(false){
			foreach(Image img in images)
				AddTexture(img);
		}
		/// <summary>
		/// FillLists must run before any AddTexture call, because AddTexture casts
		/// wrapmode.SelectedItem to WrapMode.
		/// </summary>
		public TextureChooser(bool useDefaultTextures)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			FillLists();
			if (useDefaultTextures)
				AddDefaultTextures();
		}
		public void AddDefaultTextures(){
			Image[] defaultImages = TextureFill.DefaultTexture;
			// Any exception ends the loop silently; images added before the failure stay in the
			// list.
			try{
				foreach(Image img in defaultImages)
					AddTexture(img);
			}
			catch(Exception){}
		}
		/// <summary>
		/// A file already listed under the same name, compared without case, is returned without
		/// being loaded again. Load errors from Image.FromFile reach the caller.
		/// </summary>
		protected TextureItem AddTexture(string file){
			foreach(TextureItem tex in this.listBox1.Items){
				if(String.Compare(tex.Name,file,true)==0)
					return tex;
			}
			return AddTexture(Image.FromFile(file),file);
		}
		protected TextureItem AddTexture(Image img){
			return AddTexture(img,null);
		}
		/// <summary>
		/// Duplicates are detected by image reference, not by content. Only the first image added
		/// while _fill is null creates a fill, using the wrap mode currently in the combo box.
		/// </summary>
		protected TextureItem AddTexture(Image img,string name){
			foreach(TextureItem tex in this.listBox1.Items){
				if(tex.Image==img)
					return tex;
			}
			TextureItem item = new TextureItem(img,name);
			this.listBox1.Items.Add(item);
			if (_fill==null){
				_fill = new TextureFill(img);
				WrapMode mode = (WrapMode)wrapmode.SelectedItem;
				_fill.WrapMode = mode;
				_brushImage = img;
				updateControl();
			}
			return item;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		public TextureFill Fill{
			get {return _fill;}
			// Compares by reference. Assigning null clears _brushImage, and updateControl then
			// returns early, so the controls keep their previous state.
			set {if (_fill!=value){
					_fill = value;
					_brushImage = (_fill==null)?null:_fill.Image;
					updateControl();
				}
			}
		}
		private EventHandler _fillChanged;
		public event EventHandler FillChanged{
			add{
				_fillChanged += value;
			}
			remove{
                _fillChanged = (EventHandler)Delegate.Remove(_fillChanged, value);
			}
		}
		protected virtual void OnFillChanged(EventArgs e){
			if (_fillChanged!=null)
				_fillChanged(this,e);
		}
		/// <summary>
		/// Clears the texture list as well as the wrap modes, then selects Tile as the starting
		/// mode.
		/// </summary>
		internal void FillLists(){
			this.listBox1.Items.Clear();
			this.wrapmode.Items.Clear();
			foreach (WrapMode mode in Enum.GetValues(typeof(WrapMode)))
				wrapmode.Items.Add(mode);
			wrapmode.SelectedItem= (WrapMode.Tile);
		}

		protected class TextureItem{
			private Image _image;
			private string _name;
			public TextureItem(Image img, string name){
				_image = img;
				_name = name;
			}
			
			public Image Image{
				get { return _image;}
			}
			public string Name{
				get {return _name; }
				set {_name = value;}
			}
		}

		/// <summary>
		/// Selecting the list item, wrap mode, radio button and color here can fire the controls'
		/// own change handlers, which call updateFill.
		/// </summary>
		private void updateControl(){
			if (_fill==null)
				return;
			bool textureFound=false;
			foreach(TextureItem tex in this.listBox1.Items){
				if(tex.Image==_brushImage){
					this.listBox1.SelectedItem=tex;
					textureFound=true;
					break;
				}
			}
			// An image missing from the list is added and selected.
			if ((!textureFound)&& (_fill.Image!=null))
				this.listBox1.SelectedItem=AddTexture(_fill.Image);
			foreach (WrapMode mode in this.wrapmode.Items){
				if(mode== _fill.WrapMode){
					this.wrapmode.SelectedItem = _fill.WrapMode;
					break;
				}
			}
			if (_fill.CoordinateSpace==CoordinateSpace.UserSpaceOnUse)
				absolute.Checked=true;
			else
				local.Checked =true; 
			// Opacity becomes the alpha of a black color, for example 0.5 gives (int)127.5 = 127.
			this.colorModel1.Color = GenericColor.FromColor(Color.FromArgb((int)(_fill.Opacity*255),Color.Black));
		}
		#region component
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextureChooser));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.preview = new System.Windows.Forms.PictureBox();
            this.absolute = new System.Windows.Forms.RadioButton();
            this.local = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.wrapmode = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.singleColorComponentControl1 = new ILOG.Diagrammer.Windows.Forms.SingleColorComponentControl();
            this.colorModel1 = new ILOG.Diagrammer.ColorSelectionModel();
            this.labelledDivider2 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
            this.labelledDivider3 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
            this.labelledDivider1 = new ILOG.Diagrammer.Windows.Forms.LabelledDivider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.Multiselect = true;
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.button1, null);
            this.helpProvider1.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.button1, null);
            this.button1.Name = "button1";
            this.helpProvider1.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.Click += new System.EventHandler(this.AddNewTexture);
            // 
            // listBox1
            // 
            this.listBox1.AccessibleDescription = null;
            this.listBox1.AccessibleName = null;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.BackgroundImage = null;
            this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox1.Font = null;
            this.listBox1.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.listBox1, null);
            this.helpProvider1.SetHelpNavigator(this.listBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listBox1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.listBox1, null);
            this.listBox1.MultiColumn = true;
            this.listBox1.Name = "listBox1";
            this.helpProvider1.SetShowHelp(this.listBox1, ((bool)(resources.GetObject("listBox1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.listBox1, resources.GetString("listBox1.ToolTip"));
            this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawListItems);
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChanged);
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
            this.toolTip1.SetToolTip(this.preview, resources.GetString("preview.ToolTip"));
            this.preview.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPreview);
            // 
            // absolute
            // 
            this.absolute.AccessibleDescription = null;
            this.absolute.AccessibleName = null;
            resources.ApplyResources(this.absolute, "absolute");
            this.absolute.BackgroundImage = null;
            this.absolute.Font = null;
            this.helpProvider1.SetHelpKeyword(this.absolute, null);
            this.helpProvider1.SetHelpNavigator(this.absolute, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("absolute.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.absolute, resources.GetString("absolute.HelpString"));
            this.absolute.Name = "absolute";
            this.helpProvider1.SetShowHelp(this.absolute, ((bool)(resources.GetObject("absolute.ShowHelp"))));
            this.toolTip1.SetToolTip(this.absolute, resources.GetString("absolute.ToolTip"));
            this.absolute.CheckedChanged += new System.EventHandler(this.OnCoordinateChanged);
            // 
            // local
            // 
            this.local.AccessibleDescription = null;
            this.local.AccessibleName = null;
            resources.ApplyResources(this.local, "local");
            this.local.BackgroundImage = null;
            this.local.Font = null;
            this.helpProvider1.SetHelpKeyword(this.local, null);
            this.helpProvider1.SetHelpNavigator(this.local, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("local.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.local, resources.GetString("local.HelpString"));
            this.local.Name = "local";
            this.helpProvider1.SetShowHelp(this.local, ((bool)(resources.GetObject("local.ShowHelp"))));
            this.toolTip1.SetToolTip(this.local, resources.GetString("local.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.helpProvider1.SetHelpKeyword(this.label4, null);
            this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label4, null);
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // wrapmode
            // 
            this.wrapmode.AccessibleDescription = null;
            this.wrapmode.AccessibleName = null;
            resources.ApplyResources(this.wrapmode, "wrapmode");
            this.wrapmode.BackgroundImage = null;
            this.wrapmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wrapmode.Font = null;
            this.wrapmode.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.wrapmode, null);
            this.helpProvider1.SetHelpNavigator(this.wrapmode, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wrapmode.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.wrapmode, resources.GetString("wrapmode.HelpString"));
            this.wrapmode.Name = "wrapmode";
            this.helpProvider1.SetShowHelp(this.wrapmode, ((bool)(resources.GetObject("wrapmode.ShowHelp"))));
            this.toolTip1.SetToolTip(this.wrapmode, resources.GetString("wrapmode.ToolTip"));
            this.wrapmode.SelectedIndexChanged += new System.EventHandler(this.OnWrapModeChanged);
            // 
            // singleColorComponentControl1
            // 
            this.singleColorComponentControl1.AccessibleDescription = null;
            this.singleColorComponentControl1.AccessibleName = null;
            resources.ApplyResources(this.singleColorComponentControl1, "singleColorComponentControl1");
            this.singleColorComponentControl1.BackgroundImage = null;
            this.singleColorComponentControl1.ColorComponentType = ILOG.Diagrammer.ColorComponentType.Alpha;
            this.singleColorComponentControl1.ColorSelectionModel = this.colorModel1;
            this.singleColorComponentControl1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.singleColorComponentControl1, null);
            this.helpProvider1.SetHelpNavigator(this.singleColorComponentControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("singleColorComponentControl1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.singleColorComponentControl1, resources.GetString("singleColorComponentControl1.HelpString"));
            this.singleColorComponentControl1.Name = "singleColorComponentControl1";
            this.helpProvider1.SetShowHelp(this.singleColorComponentControl1, ((bool)(resources.GetObject("singleColorComponentControl1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.singleColorComponentControl1, resources.GetString("singleColorComponentControl1.ToolTip"));
            this.singleColorComponentControl1.Value = 1;
            this.colorModel1.ColorChanged += new System.EventHandler(this.OnAlphaChanged);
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
            this.toolTip1.SetToolTip(this.labelledDivider2, resources.GetString("labelledDivider2.ToolTip"));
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
            this.toolTip1.SetToolTip(this.labelledDivider3, resources.GetString("labelledDivider3.ToolTip"));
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
            this.toolTip1.SetToolTip(this.labelledDivider1, resources.GetString("labelledDivider1.ToolTip"));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Font = null;
            this.helpProvider1.SetHelpKeyword(this.panel1, null);
            this.helpProvider1.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panel1, null);
            this.panel1.Name = "panel1";
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Font = null;
            this.helpProvider1.SetHelpKeyword(this.panel2, null);
            this.helpProvider1.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panel2, null);
            this.panel2.Name = "panel2";
            this.helpProvider1.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // panel4
            // 
            this.panel4.AccessibleDescription = null;
            this.panel4.AccessibleName = null;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackgroundImage = null;
            this.panel4.Controls.Add(this.singleColorComponentControl1);
            this.panel4.Font = null;
            this.helpProvider1.SetHelpKeyword(this.panel4, null);
            this.helpProvider1.SetHelpNavigator(this.panel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panel4, null);
            this.panel4.Name = "panel4";
            this.helpProvider1.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.labelledDivider2);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.wrapmode);
            this.panel3.Controls.Add(this.labelledDivider3);
            this.panel3.Controls.Add(this.preview);
            this.panel3.Controls.Add(this.local);
            this.panel3.Controls.Add(this.absolute);
            this.panel3.Font = null;
            this.helpProvider1.SetHelpKeyword(this.panel3, null);
            this.helpProvider1.SetHelpNavigator(this.panel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panel3, null);
            this.panel3.Name = "panel3";
            this.helpProvider1.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = null;
            // 
            // TextureChooser
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.labelledDivider1);
            this.Font = null;
            this.helpProvider1.SetHelpKeyword(this, null);
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, null);
            this.Name = "TextureChooser";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion component
		#region Controller behavior
		/// <summary>
		/// Builds a new TextureFill on every change instead of altering the existing one. Alpha
		/// maps to opacity as alpha/255, for example 128 gives about 0.502.
		/// </summary>
		private void updateFill(Image img, WrapMode mode, CoordinateSpace coordinate,Rectangle2D bounds,int alpha){
			_brushImage = img;
			_fill = new TextureFill(img);
			_fill.WrapMode = mode;
			_fill.CoordinateSpace = coordinate;
			_fill.Bounds = bounds;
			_fill.Opacity = (float)(alpha)/255f;
			OnFillChanged(System.EventArgs.Empty);
		}
		private void DrawListItems(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index>=0 && e.Index < this.listBox1.Items.Count){
				Rectangle drawingSquare = e.Bounds;
				e.DrawBackground ();
				// Shrinks the cell by 2 pixels on each side, so a 40x40 cell draws a 36x36
				// thumbnail offset by 2.
				drawingSquare.Inflate(-2,-2);
				TextureItem item = ((TextureItem)this.listBox1.Items[e.Index]);
				e.Graphics.DrawImage(item.Image,drawingSquare);
				if ((e.State & DrawItemState.Selected) > 0)
					e.DrawFocusRectangle();
			}
		}

		private void updatePreview(){
			preview.Invalidate();
		}

		/// <summary>
		/// The hatch pattern stays visible under the texture when its opacity is below 1.
		/// </summary>
		private void DrawPreview(object sender, System.Windows.Forms.PaintEventArgs e) {
			Rectangle r = new Rectangle(0,0,preview.Width,preview.Height);
			// draw a background 
			Brush backBrush = new HatchBrush(HatchStyle.DiagonalCross,Color.Black,Color.White); 
			e.Graphics.FillRectangle(backBrush,r);
			backBrush.Dispose();
			if (_fill==null)
				return;
			// The brush is made for the preview rectangle itself, so object-relative bounds scale
			// to the preview's size.
			using (Brush b = _fill.GetBrush((Rectangle2D)r)){
				e.Graphics.FillRectangle(b,r);
			}
		}
        #endregion Controller behavior
        #region listeners
		/// <summary>
		/// Image.FromFile reports an unsupported format as OutOfMemoryException. Files that fail
		/// are skipped, and the new item is selected only when exactly one file loaded.
		/// </summary>
		private void AddNewTexture(object sender, System.EventArgs e) {
			if (openFileDialog1.ShowDialog()==DialogResult.OK){
				TextureItem item =null;
				int loadedTextures =0;
				foreach (string rfile in openFileDialog1.FileNames){
					try{
					item = AddTexture(rfile);
					loadedTextures++;
					}
					catch (System.OutOfMemoryException){
                        MessageBox.Show(rfile + " : Invalid Format !", "TOTO");
					}
				}
				if (loadedTextures==1)
					this.listBox1.SelectedItem=item;
			}
		}
		private void OnListSelectionChanged(object sender, System.EventArgs e) {
			TextureItem item = (TextureItem)this.listBox1.SelectedItem;
			if (item!=null){
				// With no fill yet, the settings come from the controls. Otherwise only the image
				// changes and the current fill's settings are kept.
				WrapMode mode = (_fill==null)?((WrapMode)this.wrapmode.SelectedItem):_fill.WrapMode;
				CoordinateSpace coordinate = (_fill==null)?(this.absolute.Checked?CoordinateSpace.UserSpaceOnUse:CoordinateSpace.ObjectBBox):_fill.CoordinateSpace;
				// Absolute space uses the image's pixel size as bounds, for example 64x32 gives
				// (0,0,64,32). Local space uses the unit square.
				Rectangle2D bounds = (_fill==null)?(this.absolute.Checked?new Rectangle2D(0,0,item.Image.Width,item.Image.Height):new Rectangle2D(0,0,1,1)):_fill.Bounds;
				updateFill(item.Image,mode,coordinate,bounds,colorModel1.Color.ToColor().A);
			}
			updatePreview();
		}
		private void OnWrapModeChanged(object sender, System.EventArgs e) {
			if (_fill!=null){
				WrapMode newmode = (WrapMode)this.wrapmode.SelectedItem;
				updateFill(_brushImage,newmode,_fill.CoordinateSpace,_fill.Bounds,colorModel1.Color.ToColor().A);
				updatePreview();
			}
		}
		private void OnAlphaChanged(object sender, System.EventArgs e) {
			if (_fill!=null){
				int  alpha = colorModel1.Color.ToColor().A;
				updateFill(_brushImage,_fill.WrapMode,_fill.CoordinateSpace,_fill.Bounds,alpha);
				updatePreview();
			}
		}
		/// <summary>
		/// Only the absolute button is wired to this handler; unchecking it when local is chosen
		/// fires it too. Switching space also resets the bounds.
		/// </summary>
		private void OnCoordinateChanged(object sender, System.EventArgs e) {
			if (_fill!=null){
				CoordinateSpace newcoordinate;
				Rectangle2D bounds;
				if (this.absolute.Checked){
					newcoordinate = CoordinateSpace.UserSpaceOnUse;
					bounds = new Rectangle2D(0,0,_fill.Image.Width,_fill.Image.Height);
				}
				else{
					newcoordinate = CoordinateSpace.ObjectBBox;
					bounds = new Rectangle2D(0,0,1,1);
				}
				updateFill(_brushImage,_fill.WrapMode,newcoordinate,bounds,colorModel1.Color.ToColor().A);
				updatePreview();
			}        
		} 
        #endregion listeners
	}
}
