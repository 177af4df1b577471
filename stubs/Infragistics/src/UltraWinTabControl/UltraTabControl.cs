// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the tab control, on a TabControl; hidden tabs leave it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle { Default, SingleRowAutoSize, SingleRowFixed, SingleRowSizeToFit, SingleRowCompressed, SingleRowTabsJustified, SingleRowWithSizingBox, MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit, MultiLine, Flat }
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum UltraTabControlStyle { Default, Flat, Office2003, Office2003ColoredBottomHotTrackFlat, Office2007, Office2007Ribbon, PropertyPage2003, VisualStudio, VisualStudio2005, VisualStudio2008, Wizard, ExplorerBar, NotePageFlat, Excel, Visio, AppOffice2013Basic }
    public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio, VisualStudio2005, Visio }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Holds controls shown on every tab in the original; here a page that is never shown.</summary>
    public class UltraTabSharedControlsPage : TabPage { }

    public class UltraTab : Infragistics.Shared.KeyedSubObjectBase
    {
        private string text;
        private bool visible = true;
        private UltraTabPageControl page;
        internal UltraTabControl Control;
        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; this.text = text; }
        public string Text { get { return text; } set { text = value; if (page != null) page.Text = value; } }
        public UltraTabPageControl TabPage
        {
            get { return page; }
            set { page = value; if (page != null) { page.Tab = this; page.Text = text; } if (Control != null) Control.SyncPages(); }
        }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; if (Control != null) Control.SyncPages(); } }
        public bool Selected
        {
            get { return Control != null && Control.SelectedTab == this; }
            set { if (value && Control != null) Control.SelectedTab = this; }
        }
        public bool Active { get { return Selected; } }
        public int Index { get { return Control == null ? -1 : Control.Tabs.IndexOf(this); } }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ClientAreaAppearance { get; set; } = new Appearance();
        public Appearance ActiveAppearance { get; set; } = new Appearance();
        internal void EnsurePage() { if (page == null) TabPage = new UltraTabPageControl(); }
    }

    public class UltraTabsCollection : IEnumerable
    {
        private readonly UltraTabControl owner;
        private readonly List<UltraTab> items = new List<UltraTab>();
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
        public int Count { get { return items.Count; } }
        public UltraTab this[int index] { get { return items[index]; } }
        public UltraTab this[string key]
        {
            get { UltraTab t = items.Find(x => x.Key == key); if (t == null) throw new ArgumentException("Key not found: " + key, "key"); return t; }
        }
        public UltraTab this[object key] { get { return key is int ? this[(int)key] : key is UltraTab ? (UltraTab)key : this[Convert.ToString(key)]; } }
        public bool Exists(string key) { return items.Exists(x => x.Key == key); }
        public int IndexOf(UltraTab tab) { return items.IndexOf(tab); }
        public int IndexOf(string key) { return items.FindIndex(x => x.Key == key); }
        public UltraTab Add(string key) { return Add(key, key); }
        public UltraTab Add(string key, string text) { UltraTab t = new UltraTab(key, text); Add(t); return t; }
        public int Add(UltraTab tab) { tab.Control = owner; tab.EnsurePage(); items.Add(tab); owner.SyncPages(); return items.Count - 1; }
        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) { t.Control = owner; t.EnsurePage(); items.Add(t); } owner.SyncPages(); }
        public void Remove(UltraTab tab) { items.Remove(tab); owner.SyncPages(); tab.Control = null; }
        public void RemoveAt(int index) { Remove(items[index]); }
        public void Clear() { items.Clear(); owner.SyncPages(); }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    /// <summary>The tab control: a TabControl showing the pages of the visible tabs in order.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private bool syncing;
        private UltraTab lastSelected;
        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public UltraTabsCollection Tabs { get; private set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Appearance TabHeaderAreaAppearance { get; set; } = new Appearance();
        public TabLayoutStyle TabLayoutStyle { get { return Multiline ? TabLayoutStyle.MultiLine : TabLayoutStyle.Default; } set { Multiline = value == TabLayoutStyle.MultiLine || value.ToString().StartsWith("MultiRow"); } }
        public Margins TabPageMargins { get; } = new Margins();
        public Color ImageTransparentColor { get; set; }
        public TabOrientation TabOrientation { get { return TabOrientation.Default; } set { Alignment = value == TabOrientation.BottomLeft || value == TabOrientation.BottomRight ? TabAlignment.Bottom : TabAlignment.Top; } }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public new Appearance Appearance { get; set; } = new Appearance();
        public Appearance ClientAreaAppearance { get; set; } = new Appearance();
        public Appearance HotTrackAppearance { get; set; } = new Appearance();
        public int MinTabWidth { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public void BeginInit() { }
        public void EndInit() { SyncPages(); }

        public new UltraTab SelectedTab
        {
            get { UltraTabPageControl p = base.SelectedTab as UltraTabPageControl; return p == null ? null : p.Tab; }
            set { if (value == null) return; if (!value.Visible) return; value.EnsurePage(); if (TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }
        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }

        /// <summary>Puts the pages of the visible tabs, in the tabs' order, into the TabControl.</summary>
        internal void SyncPages()
        {
            UltraTab sel = SelectedTab;
            List<TabPage> want = Tabs.Cast<UltraTab>().Where(t => t.Visible && t.TabPage != null).Select(t => (TabPage)t.TabPage).ToList();
            if (want.SequenceEqual(TabPages.Cast<TabPage>())) return;
            syncing = true;
            try
            {
                SuspendLayout();
                foreach (TabPage p in TabPages.Cast<TabPage>().ToList()) if (!want.Contains(p)) TabPages.Remove(p);
                for (int i = 0; i < want.Count; i++)
                {
                    int at = TabPages.IndexOf(want[i]);
                    if (at == i) continue;
                    if (at >= 0) TabPages.Remove(want[i]);
                    TabPages.Insert(i, want[i]);
                }
                ResumeLayout();
            }
            finally { syncing = false; }
            if (sel != null && sel.Visible) SelectedTab = sel;
            RaiseIfChanged();
        }

        private void RaiseIfChanged()
        {
            UltraTab now = SelectedTab;
            if (now == lastSelected) return;
            UltraTab prev = lastSelected;
            lastSelected = now;
            if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(prev, now));
        }

        /// <summary>A tab selected before the control is created is reported when it is: Mono's TabControl reports none before.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RaiseIfChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) RaiseIfChanged();
        }

        protected override Control.ControlCollection CreateControlsInstance() { return new PageCollection(this); }

        /// <summary>The designer adds every page and the shared page to Controls; pages show when their tab is visible.</summary>
        private class PageCollection : TabControl.ControlCollection
        {
            private readonly UltraTabControl owner;
            public PageCollection(UltraTabControl owner) : base(owner) { this.owner = owner; }
            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage) return;
                UltraTabPageControl p = value as UltraTabPageControl;
                if (p != null && !owner.syncing && (p.Tab == null || !p.Tab.Visible)) return;
                base.Add(value);
            }
        }
    }
}
