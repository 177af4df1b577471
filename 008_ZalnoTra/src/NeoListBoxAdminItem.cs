using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win;

namespace ZalnoTra
{
    /// <summary>
    /// List whose entries carry the tag "A" followed by a record ID, for example "A42" for ID 42.
    /// SelectedAdminItem depends on this prefix.
    /// </summary>
    public class NeoListBoxAdminItem : NeoListBox
    {
        /// <summary>
        /// Holds the category code from the latest Initialize call; every overload overwrites it.
        /// </summary>
        string _AdminItemCode = "";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NeoListBoxAdminItem class.
        /// </summary>
        public NeoListBoxAdminItem()
            : base()
        {
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the ListBox from the table dbo.Gen_AdministrationItem
        /// </summary>
        public void Initialize(string admItemCode)
        {
            _AdminItemCode = admItemCode;

            IList<Gen_AdministrationItem> adminItems = new List<Gen_AdministrationItem>();

            using (new NHSession())
            {
                adminItems = new Gen_AdministrationItemDao().ListByType(_AdminItemCode);
            }

            foreach (Gen_AdministrationItem stateItem in adminItems)
            {
                // The "A" prefix keeps every tag a non-empty string, so an empty SelectedItemTag
                // can stand for no selection.
                this.AddItem(stateItem.Name, "A" + stateItem.ID.ToString());
            }

        }

        /// <summary>
        /// Initializes the ListBox from the table dbo.Gen_AdministrationItem and select one item
        /// </summary>
        public void Initialize(string admItemCode, int selectedItem)
        {
            _AdminItemCode = admItemCode;
            IList<Gen_AdministrationItem> admItems = new List<Gen_AdministrationItem>();

            using (new NHSession())
            {
                admItems = new Gen_AdministrationItemDao().ListByType(admItemCode);
            }

            foreach (Gen_AdministrationItem stateItem in admItems)
            {
                AddItem(stateItem.Name, "A" + stateItem.ID.ToString());
            }
            // Written in the same tag format as the entries: selectedItem 7 becomes "A7".
            this.SelectedItemTag = "A" + selectedItem;
        }


        /// <summary>
        /// Initializes the ListBox from the ValueList items and select one item
        /// </summary>
        public void Initialize(string admItemCode, ValueList items, int selectedItem)
        {
            _AdminItemCode = admItemCode;
            for (int i = 0; i < items.ValueListItems.Count; i++)
            {
                // The display text is shown and the data value becomes the tag, so DataValue must
                // hold a number for SelectedAdminItem to read it back.
                AddItem(items.ValueListItems[i].DisplayText, "A" + items.ValueListItems[i].DataValue);
            }
            this.SelectedItemTag = "A" + selectedItem;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Return the ID of the Administration Item selected (-1 if the none).
        /// </summary>
        public int SelectedAdminItem
        {
            // Drops the one-character prefix, so "A42" gives 42. A tag with no digits after the
            // prefix makes Convert.ToInt32 throw a FormatException.
            get { return (this.SelectedItemTag != "") ? Convert.ToInt32(this.SelectedItemTag.Substring(1)) : -1; }
            set { this.SelectedItemTag = "A" + value.ToString(); }
        }

        /// <summary>
        /// The text of this ListBox is never editable.
        /// </summary>
        public bool TextEditable
        {
            // Fixed to false; the setter ignores any value given.
            get { return false; }
            set { }
        }

        /// <summary>
        /// gets or sets if the ListBox shows as a required use control
        /// </summary>
        bool _isRequired = false;
        public bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                _isRequired = value;
                // Required fields get a light yellow background, and clearing the flag restores
                // white.
                if (_isRequired)
                {
                    ContentColor = System.Drawing.Color.LightYellow;
                }
                else
                {
                    ContentColor = System.Drawing.Color.White;
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Event raised when the selected item in the drop-down portion of the combo box changes.
        /// </summary>
        public override event EventHandler SelectionChanged;

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NeoListBoxAdminItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "NeoListBoxAdminItem";
            this.Size = new System.Drawing.Size(427, 23);

            SelectionChanged += new EventHandler(listBox_SelectionChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Event handler for<see cref="NeoListBox.listBox_SelectionChanged"/> SelectionChanged. 
        /// </summary>
        public override void listBox_SelectionChanged(object sender, EventArgs e)
        {
            // Raises SelectionChanged only when a handler is attached.
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }
    }
}
