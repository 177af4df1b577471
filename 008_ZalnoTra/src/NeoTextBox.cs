/*
 * Wraps a Label and a TextBox into one labeled input field and keeps their sizes in step by hand.
 * The label sits on the left. The box either sits beside it, docked right, or, when multiline, is
 * docked to the bottom under a one-row label strip. The Resize handler and the Multiline,
 * LabelWidth and HorizontalMultilineLayout setters all recompute the box size from the control's
 * current size, so changes made directly to the inner controls are overwritten on the next resize.
 * Text, key and focus events of the inner box are re-raised as this control's public events.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization; // hecho para la internacionalización de la aplicación
using System.Resources;     // gestión de textos i18n

namespace ZalnoTra
{
    public class NeoTextBox : UserControl
    {
        /// <summary>
        /// Height of one row. A single-line control is pinned to it, and in the stacked multiline
        /// layout it is also the label strip above the box, which is why the stacked minimum is 46,
        /// two rows.
        /// </summary>
        private const int _minHeight = 23; //ANTES DE PONER UN NUEVO CAMPO MIRAR SI A ÉSTO HAY QUE AÑADIRLE ALGO MÁS
        private bool _isRequired;

        private System.ComponentModel.IContainer components;
        private TextBox txtBox;
        private Label lblTextBox;

        /// <summary>
        /// These four events are raised from the inner TextBox handlers with that TextBox as
        /// sender, not this control.
        /// </summary>
        public event EventHandler Changed;
        public event KeyPressEventHandler KeyPressed;
        public event KeyEventHandler KeyDowned;
        public event EventHandler Entered;

        #region Constructors

        public NeoTextBox()
        {
            InitializeComponent();
            // Re-splits the width once the designer sizes are applied: with the default 246 wide
            // control and 81 wide label, the box gets 246 - 81 = 165.
            txtBox.Width = this.Width - lblTextBox.Width;
        }

        #endregion

        #region Handler

        private void txtBox_TextChanged(object sender, System.EventArgs e)
        {
            if (this.Changed != null)
                this.Changed(sender, e);
        }
        private void NeoTextBox_Resize(object sender, System.EventArgs e)
        {
            // Single-line mode keeps the height at one row whatever size the parent asks for.
            if (!txtBox.Multiline)
            {
                this.Height = _minHeight;
                txtBox.Width = this.Width - lblTextBox.Width;
            }
            else
            {
                // In the stacked layout a control of height 100 gives the box 100 - 23 = 77
                // pixels, placed at Top 23 below the label.
                if (txtBox.Dock == DockStyle.Bottom)
                {
                    if (this.Height < 46) this.Height = 46;
                    txtBox.Height = this.Height - _minHeight;
                    txtBox.Top = _minHeight;
                }
                else // Es el otro caso con dock = right
                {
                    txtBox.Width = this.Width - lblTextBox.Width;
                }
            }
        }
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.KeyPressed != null)
                this.KeyPressed(sender, e);
        }
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.KeyDowned != null)
                this.KeyDowned(sender, e);
        }
        private void txtBox_Enter(object sender, EventArgs e)
        {
            // Puts the caret at the start with nothing selected each time focus enters, before
            // subscribers run.
            txtBox.SelectionStart = 0;
            txtBox.SelectionLength = 0;

            if (this.Entered != null)
                this.Entered(sender, e);
        }
        #endregion

        #region Properties

        public string Label
        {
            get { return (lblTextBox.Text != null) ? lblTextBox.Text : ""; }
            set { lblTextBox.Text = value; }
        }
        public string Text
        {
            // Reads the inner box, not the UserControl's own Text; a null comes back as an empty
            // string.
            get { return (txtBox.Text != null) ? txtBox.Text : ""; }
            set { txtBox.Text = value; }
        }
        public bool PasswordBox
        {
            get { return txtBox.UseSystemPasswordChar; }
            set { txtBox.UseSystemPasswordChar = value; }
        }
        public int LabelWidth
        {
            get { return lblTextBox.Width; }
            set
            {
                // The box width comes from the new label width, so a 246 wide control with
                // LabelWidth 100 gets a 146 wide box.
                txtBox.Width = this.Width-value;
                lblTextBox.Width = value;
            }
        }
        public int MaxLength
        {
            get { return txtBox.MaxLength; }
            set { txtBox.MaxLength = value; }
        }
        public bool Multiline
        {
            get { return txtBox.Multiline; }
            set 
            {
                txtBox.Multiline = value;

                // Turning multiline on only adds a vertical scrollbar and keeps the current dock,
                // so set HorizontalMultilineLayout to false afterwards to stack the box under the
                // label. Turning it off forces one row and the side-by-side layout.
                if (value)
                {
                    txtBox.ScrollBars = ScrollBars.Vertical;
                }
                else
                {
                    this.Height = _minHeight;
                    txtBox.ScrollBars = ScrollBars.None;
                    HorizontalMultilineLayout = true;
                }
            }
        }
        public bool ReadOnly
        {
            get { return txtBox.ReadOnly; }
            set { txtBox.ReadOnly = value; }
        }
        public Color ContentColor
        {
            get { return txtBox.BackColor; }
            set { txtBox.BackColor = value; }
        }
        public bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                _isRequired = value;

                // Overwrites BackColor, so whichever of IsRequired and ContentColor is set last
                // decides the box color.
                if (_isRequired)
                {
                    txtBox.BackColor = System.Drawing.Color.LightYellow;
                }
                else
                {
                    txtBox.BackColor = System.Drawing.Color.White;
                }
            }
        }
        public bool HorizontalMultilineLayout
        {
            get 
            {
                // Reports false only for a multiline box that is not docked right; a single-line
                // box always counts as horizontal.
                if (txtBox.Multiline && txtBox.Dock != DockStyle.Right)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value)
                {
                    txtBox.Dock = DockStyle.Right;
                    txtBox.Width = this.Width - lblTextBox.Width;
                }
                else
                {
                    // Stacking needs multiline. For a single-line box, false falls back to docking
                    // right, the same as true.
                    if (txtBox.Multiline)
                    {
                        if (this.Height < 46) this.Height = 46;
                        txtBox.Dock = DockStyle.Bottom;
                        txtBox.Height = this.Height - _minHeight;
                    }
                    else
                    {
                        txtBox.Dock = DockStyle.Right;
                        txtBox.Width = this.Width - lblTextBox.Width;
                    }
                }
            }
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Elimina el menú contextual del textbox
        /// </summary>
        public void DontShowContextMenu()
        {
            // An empty menu replaces the TextBox's built-in edit menu, so right-clicking shows no
            // entries.
            txtBox.ContextMenu = new System.Windows.Forms.ContextMenu();
        }
        #endregion

        #region public variables

        public System.Drawing.Rectangle TextBoxBounds
        {
            get { return txtBox.Bounds; }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtBox = new TextBox();
            this.lblTextBox = new Label();
            this.SuspendLayout();
            // 
            // txtBox
            // 
            this.txtBox.AcceptsReturn = true;
            this.txtBox.Dock = DockStyle.Right;
            this.txtBox.Font = new Font("Tahoma", 8F);
            this.txtBox.Location = new Point(81, 0);
            this.txtBox.Margin = new Padding(0);
            this.txtBox.MinimumSize = new Size(4, 22);
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new Size(165, 20);
            this.txtBox.TabIndex = 3;
            this.txtBox.TextChanged += new EventHandler(this.txtBox_TextChanged);
            this.txtBox.KeyDown += new KeyEventHandler(this.txtBox_KeyDown);
            this.txtBox.KeyPress += new KeyPressEventHandler(this.txtBox_KeyPress);
            this.txtBox.Enter += new EventHandler(this.txtBox_Enter);
            // 
            // lblTextBox
            // 
            this.lblTextBox.AutoEllipsis = true;
            this.lblTextBox.Font = new Font("Tahoma", 8F);
            this.lblTextBox.Location = new Point(-3, 3);
            this.lblTextBox.Margin = new Padding(0);
            this.lblTextBox.MinimumSize = new Size(0, 12);
            this.lblTextBox.Name = "lblTextBox";
            this.lblTextBox.Size = new Size(81, 16);
            this.lblTextBox.TabIndex = 1;
            this.lblTextBox.Text = "lblUndefined";
            // 
            // NeoTextBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblTextBox);
            this.Controls.Add(this.txtBox);
            this.Font = new Font("Tahoma", 8F);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(0, _minHeight);
            this.Name = "NeoTextBox";
            this.Size = new Size(246, _minHeight);
            this.Resize += new EventHandler(this.NeoTextBox_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
