/*
 * A labelled drop-down control: a label on the left and an Infragistics combo editor docked right,
 * with the editor's width kept at the control's width minus the label's width. The editor's value,
 * selection, key-press and before-drop-down events are passed on as this control's own events.
 * When the list opens, the item selected beforehand is captured and then selected again, with a
 * flag that holds back the forwarded SelectionChanged during that step. Wrapper methods and
 * properties add, remove and select items by tag, display text or index, and the height is forced
 * back to a fixed value on every resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace ZalnoTra
{
    public class NeoListBox : UserControl
    {
        /// <summary>
        /// Fixed height, used as the minimum size, the initial size and the height forced on every
        /// resize.
        /// </summary>
        private const int _minHeight = 23;
        #region Constructors
        // Constructor de la clase
        public NeoListBox()
        {
            InitializeComponent();
            // Label and editor together fill the width; with the designer sizes of 226 and 94 the
            // editor gets 132.
            listBox.Width = this.Width - lblListBox.Width;
        }
        #endregion
        /// <summary>
        /// Each event below is raised only when it has subscribers, and the combo editor is passed
        /// as the sender.
        /// </summary>
        public event EventHandler Changed;
        public virtual event EventHandler SelectionChanged;
        public event System.ComponentModel.CancelEventHandler BeforeDropDowned;
        public event KeyPressEventHandler KeyPressed;

        public void listBox_ValueChanged(object sender, EventArgs e)
        {
            if (this.Changed != null)
            {
                this.Changed(sender, e);
            }
        }
        /// <summary>
        /// Not forwarded while _selectingItemManually is set; only this handler checks that flag,
        /// so ValueChanged still goes through during the restore.
        /// </summary>
        public virtual void listBox_SelectionChanged(object sender, EventArgs e)
        {
            if ((this.SelectionChanged != null) && !_selectingItemManually)
            {
                this.SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Any height set by the user or by layout is overwritten, so only the width can change,
        /// and the editor width is recomputed from it.
        /// </summary>
        private void NeoListBox_Resize(object sender, EventArgs e)
        {
            this.Height = _minHeight;
            listBox.Width = this.Width - lblListBox.Width;
        }

        /// <summary>
        /// True only for the duration of the reselection in listBox_AfterDropDown.
        /// </summary>
        private bool _selectingItemManually = false;
        /// <summary>
        /// Item selected when the list started to open; null if nothing was selected.
        /// </summary>
        private Infragistics.Win.ValueListItem _oTemporalItem;
        
        /// <summary>
        /// Selects again the item captured in listBox_BeforeDropDown, so that opening the list does
        /// not change the selection by itself.
        /// </summary>
        private void listBox_AfterDropDown(object sender, EventArgs e)
        {
            _selectingItemManually = true;
            listBox.SelectedItem = _oTemporalItem;
            _selectingItemManually = false;
        }

        private void listBox_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // Captured before subscribers run; a subscriber may cancel the drop-down through
            // e.Cancel, and the capture is kept either way.
            _oTemporalItem = this.listBox.SelectedItem;
            if (this.BeforeDropDowned != null)
            {
                this.BeforeDropDowned(sender, e);
            }
        }
        private void listBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.KeyPressed != null)
            {
                this.KeyPressed(sender, e);
            }
        }

        #region Methods
        // Método Agregar lo utilizan para incorporar un item a la lista.
        public void AddItem(string displayText, string itemTag)
        {
            var oItem = new ValueListItem();
            oItem.DisplayText = displayText;
            // The tag is stored as a string, and RemoveItem and SelectedItemTag later match
            // against it.
            oItem.Tag = itemTag;
            if (!this.listBox.Items.Contains(oItem))
            {
                listBox.Items.Add(oItem);
            }
        }
        // Método Agregar lo utilizan para incorporar un item e imagen a la lista.
        public void AddItem(string displayText, string itemTag, Image img)
        {
            var oItem = new ValueListItem();
            oItem.DisplayText = displayText;
            oItem.Tag = itemTag;
            // The image is shown through the item's appearance, next to its display text.
            oItem.Appearance.Image = img;
            if (!listBox.Items.Contains(oItem))
            {
                listBox.Items.Add(oItem);
            }
        }
        // Método Quitar lo utilizan para eliminar un item de la lista.
        public void RemoveItem(string itemTag)
        {
            // Walks backwards so that removing an item does not shift the indices still to be
            // visited; every item with a matching tag is removed, not just the first. A null tag
            // converts to "", so an empty itemTag matches it.
            for (int i = listBox.Items.Count - 1; i >= 0; i--)
            {
                var oItem = listBox.Items[i];
                if (itemTag == Convert.ToString(oItem.Tag))
                {
                    listBox.Items.Remove(oItem);
                }
            }
        }
        // Método LimpiarItems lo utilizan para limpiar todos los items de la lista.
        public void ClearItems()
        {
            listBox.Items.Clear();
        }

        // Método Desplegar lo utilizan para desplegar el contenido de la lista.
        public void DropDown()
        {
            listBox.DropDown();
        }
        // Método ItemCount devuelve el Cantidad de Items que contiene la lista
        public int ItemCount()
        {
            return listBox.Items.Count;
        }
        #endregion
        #region Properties
        public string Label
        {
            get
            {
                // A null label text is returned as "".
                if (lblListBox.Text == null)
                    return "";
                else
                    return lblListBox.Text;
            }
            set
            {
                lblListBox.Text = value;
            }
        }

        public int LabelWidth
        {
            get
            {
                return lblListBox.Width;
            }
            set
            {
                lblListBox.Width = value;
                // Keeps the editor filling the space that the label leaves.
                listBox.Width = this.Width - lblListBox.Width;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return listBox.ReadOnly;
            }
            set
            {
                listBox.ReadOnly = value;
            }
        }

        public string SelectedItemTag
        {
            get
            {
                // "" when nothing is selected.
                if (listBox.SelectedItem != null)
                    return Convert.ToString(listBox.SelectedItem.Tag);
                else
                    return "";
            }
            set
            {
                // There is no break, so when several items share a tag the last one is selected;
                // with no match the selection is left unchanged.
                foreach (var oItem in listBox.Items)
                {
                    if (value == Convert.ToString(oItem.Tag))
                    {
                        listBox.SelectedItem = oItem;
                    }
                }
            }
        }

        public string SelectedItemText
        {
            get
            { 
                // This getter changes the selection: with items present but none selected, it
                // selects the first one before reading it.
                if (listBox.SelectedItem == null && listBox.Items.Count > 0)//1er caso - no hay selección y el listado tiene items
                    listBox.SelectedItem = listBox.Items[0];//selecciono el primero

                if (listBox.SelectedItem != null)//2do caso - ya se tiene seleccionado algo
                    return Convert.ToString(listBox.SelectedItem.DisplayText);
                else
                    return listBox.Text;//3er caso - en el combo no hay nada

            }
            set
            {
                // The value is matched against each item's display text, the text the getter
                // returns.
                foreach (var oItem in listBox.Items)
                {
                    if (value == oItem.DisplayText)
                    {
                        // The last matching item wins, and with no match the selection stays as it
                        // was.
                        listBox.SelectedItem = oItem;
                    }
                }
            }
        }
        
        public int SelectedItemIndex
        {
            get
            {
                // The selected item's ListIndex, or -1 when none is selected.
                if (listBox.SelectedItem != null)
                    return listBox.SelectedItem.ListIndex;
                else
                    return -1;
            }
            set
            {
                // Any out-of-range value, including -1, clears the selection; with 3 items, a
                // value of 3 gives null.
                if (value >= 0 && value < listBox.Items.Count)
                    listBox.SelectedItem = listBox.Items[value];
                else
                    this.listBox.SelectedItem = null;
            }
        }

        public bool TextEditable
        {
            get
            {
                // DropDown lets the user type into the editor, while DropDownList only allows
                // picking from the list.
                if (listBox.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    listBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
                else
                    listBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            }
        }
        public Color BackColorDisabled
        {
            get { return listBox.Appearance.BackColorDisabled; }
            set { listBox.Appearance.BackColorDisabled = value; }
        }
        public Color ContentColor
        {
            get { return listBox.Appearance.BackColor; }
            set { listBox.Appearance.BackColor = value; }
        }
        public Infragistics.Win.ValueListItemsCollection Items
        {
            // The editor's own collection is returned; items added through it skip the string tags
            // that AddItem sets.
            get { return listBox.Items; }
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor is docked right and the label is placed by location; the five editor events
        /// are wired here to the forwarding handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblListBox = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).BeginInit();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.listBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.listBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.listBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listBox.Location = new System.Drawing.Point(93, 0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(133, 22);
            this.listBox.TabIndex = 3;
            this.listBox.AfterDropDown += new System.EventHandler(this.listBox_AfterDropDown);
            this.listBox.SelectionChanged += new System.EventHandler(this.listBox_SelectionChanged);
            this.listBox.ValueChanged += new System.EventHandler(this.listBox_ValueChanged);
            this.listBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox_KeyPress);
            this.listBox.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.listBox_BeforeDropDown);
            // 
            // lblListBox
            // 
            this.lblListBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblListBox.Location = new System.Drawing.Point(-3, 4);
            this.lblListBox.Margin = new System.Windows.Forms.Padding(0);
            this.lblListBox.MinimumSize = new System.Drawing.Size(0, 12);
            this.lblListBox.Name = "lblListBox";
            this.lblListBox.Size = new System.Drawing.Size(94, 16);
            this.lblListBox.TabIndex = 4;
            this.lblListBox.Text = "lblUndefined";
            // 
            // NeoListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblListBox);
            this.Controls.Add(this.listBox);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, _minHeight);
            this.Name = "NeoListBox";
            this.Size = new System.Drawing.Size(226, _minHeight);
            this.Resize += new System.EventHandler(this.NeoListBox_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblListBox;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor listBox;
        private System.ComponentModel.IContainer components;
    }
}
