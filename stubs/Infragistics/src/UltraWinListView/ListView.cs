// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the list view on a plain ListView.
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public enum CheckBoxStyle { None, CheckBox, RadioButton }
    public enum UltraListViewStyle { Details, List, Icons, Tiles, Thumbnails }

    public class UltraListViewItem
    {
        internal readonly ListViewItem Item;
        internal UltraListViewItem(string key, string text) { Item = new ListViewItem(text) { Name = key ?? "", Tag = this }; }
        public string Key { get { return Item.Name; } }
        public string Text { get { return Item.Text; } set { Item.Text = value; } }
        public object Tag { get; set; }
        public bool Enabled { get { return Item.ForeColor != SystemColors.GrayText; } set { Item.ForeColor = value ? SystemColors.WindowText : SystemColors.GrayText; } }
        public CheckState CheckState { get { return Item.Checked ? CheckState.Checked : CheckState.Unchecked; } set { Item.Checked = value == CheckState.Checked; } }
    }

    public class UltraListViewItemsCollection : IEnumerable
    {
        private readonly ListView view;
        internal UltraListViewItemsCollection(ListView view) { this.view = view; }
        public int Count { get { return view.Items.Count; } }
        public UltraListViewItem this[int index] { get { return (UltraListViewItem)view.Items[index].Tag; } }
        public UltraListViewItem Add(string key, string text) { UltraListViewItem i = new UltraListViewItem(key, text); view.Items.Add(i.Item); return i; }
        public void Clear() { view.Items.Clear(); }
        public int IndexOf(UltraListViewItem item) { return view.Items.IndexOf(item.Item); }
        public int IndexOf(string key) { return view.Items.IndexOfKey(key); }
        public IEnumerator GetEnumerator() { return view.Items.Cast<ListViewItem>().Select(i => i.Tag).ToList().GetEnumerator(); }
    }

    public class UltraListViewCheckedItemsCollection : IEnumerable
    {
        private readonly ListView view;
        internal UltraListViewCheckedItemsCollection(ListView view) { this.view = view; }
        public int Count { get { return view.CheckedItems.Count; } }
        public UltraListViewItem this[int index] { get { return (UltraListViewItem)view.CheckedItems[index].Tag; } }
        public IEnumerator GetEnumerator() { return view.CheckedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList().GetEnumerator(); }
    }

    public class UltraListViewListSettings
    {
        private readonly ListView view;
        internal UltraListViewListSettings(ListView view) { this.view = view; }
        public Size ImageSize { get; set; }
        public CheckBoxStyle CheckBoxStyle { get { return view.CheckBoxes ? CheckBoxStyle.CheckBox : CheckBoxStyle.None; } set { view.CheckBoxes = value != CheckBoxStyle.None; } }
    }

    public class UltraListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public UltraListView() { Items = new UltraListViewItemsCollection(this); CheckedItems = new UltraListViewCheckedItemsCollection(this); ViewSettingsList = new UltraListViewListSettings(this); }
        public new UltraListViewItemsCollection Items { get; private set; }
        public new UltraListViewCheckedItemsCollection CheckedItems { get; private set; }
        public UltraListViewListSettings ViewSettingsList { get; private set; }
        public new UltraListViewStyle View
        {
            get { return base.View == System.Windows.Forms.View.List ? UltraListViewStyle.List : UltraListViewStyle.Details; }
            set { base.View = value == UltraListViewStyle.List ? System.Windows.Forms.View.List : value == UltraListViewStyle.Details ? System.Windows.Forms.View.Details : value == UltraListViewStyle.Tiles ? System.Windows.Forms.View.Tile : System.Windows.Forms.View.LargeIcon; }
        }
    }
}
