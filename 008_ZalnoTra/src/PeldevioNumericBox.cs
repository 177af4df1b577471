/*
 * Combines a label and an Infragistics numeric editor docked to the right into one fixed-height
 * input, keeping the editor's width equal to the control's width minus the label's width. The
 * editor's value changes and key presses are passed on through Changed and KeyPressed. Most
 * properties read and write the editor directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace ZalnoTra
{
    public partial class PeldevioNumericBox : UserControl
    {
        #region Constants

        /// <summary>
        /// The designer uses this for MinimumSize and Size, and Resize forces Height back to it.
        /// </summary>
        private const int _minHeight = 23;

        #endregion

        #region Events and Delegates

        public event EventHandler Changed = null;
        public event KeyPressEventHandler KeyPressed = null;

        #endregion

        #region Member Fields

        public const NumericType DOUBLE = NumericType.Double;
        public const NumericType INTEGER = NumericType.Integer;
        #endregion

        #region Constructors

        public PeldevioNumericBox()
        {
            InitializeComponent();
            // With the designer sizes, the control is 335 wide and the label 93, so the editor
            // becomes 242.
            txtNumBox.Width = Width - lblNumBox.Width;
        }

        #endregion

        #region Event Handlers

        private void txtNumBox_ValueChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner editor, not this control.
            if (Changed != null)
                Changed(sender, e);
        }

        private void PeldevioNumericBox_Resize(object sender, EventArgs e)
        {
            // Any height a caller sets is replaced with 23, so only the width can change.
            Height = _minHeight;
            txtNumBox.Width = Width - lblNumBox.Width;
        }

        #endregion

        #region Public Properties

        public string Label
        {
            // Returns an empty string instead of null.
            get { return lblNumBox.Text == null ? "" : lblNumBox.Text; }
            set { lblNumBox.Text = value; }
        }

        public int LabelWidth
        {
            get { return lblNumBox.Width; }
            set 
            { 
                // Because the editor is docked right, a narrower editor leaves room for the label
                // on the left. With Width 335 and a value of 120, the editor becomes 215.
                txtNumBox.Width = Width - value;
                lblNumBox.Width = value; 
            }
        }

        public bool ReadOnly
        {
            get { return txtNumBox.ReadOnly; }
            set { txtNumBox.ReadOnly = value; }
        }

        public NumericType NumericType
        {
            get { return txtNumBox.NumericType; }
            set { txtNumBox.NumericType = value; }
        }

        public string MaskInput
        {
            get { return txtNumBox.MaskInput; }
            set { txtNumBox.MaskInput = value; }
        }

        public object MaxValue
        {
            get { return txtNumBox.MaxValue; }
            set { txtNumBox.MaxValue = value; }
        }

        public object MinValue
        {
            get { return txtNumBox.MinValue; }
            set { txtNumBox.MinValue = value; }
        }

        public bool Nullable
        {
            get { return txtNumBox.Nullable; }
            set { txtNumBox.Nullable = value; }
        }

        public object Value
        {
            get { return txtNumBox.Value; }
            set { txtNumBox.Value = value; }
        }

        public char PromptChar
        {
            get { return txtNumBox.PromptChar; }
            set { txtNumBox.PromptChar = value; }
        }

        public Color ContentColor
        {
            get { return txtNumBox.BackColor; }
            set { txtNumBox.BackColor = value; }
        }
        #endregion

        private void txtNumBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The sender passed on is the inner editor, not this control.
            if (KeyPressed != null)
                KeyPressed(sender, e);
        }

    }
}
