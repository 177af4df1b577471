// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the ribbon's tabs, groups and application menu.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonTabSettings { public Appearance Appearance { get; set; } = new Appearance(); }
    public class RibbonGroupSettings { public Appearance CaptionAppearance { get; set; } = new Appearance(); }
    public class ApplicationMenuAreaSettings
    {
        public LabelMenuDisplayStyle LabelDisplayStyle { get; set; }
        public DefaultableBoolean ShowIconArea { get; set; }
    }
    public class QuickAccessToolbar
    {
        public bool Visible { get; set; } = true;
        public ToolsCollection Tools { get; } = new ToolsCollection(null);
    }

    public class ApplicationMenuArea
    {
        internal ApplicationMenuArea(UltraToolbarsManager manager) { Tools = new ToolsCollection(this) { OwnerManager = manager }; }
        public ToolsCollection Tools { get; private set; }
        public ApplicationMenuAreaSettings Settings { get; } = new ApplicationMenuAreaSettings();
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
    }

    public class ApplicationMenu
    {
        internal ApplicationMenu(UltraToolbarsManager manager) { ToolAreaLeft = new ApplicationMenuArea(manager); ToolAreaRight = new ApplicationMenuArea(manager); }
        public ApplicationMenuArea ToolAreaLeft { get; private set; }
        public ApplicationMenuArea ToolAreaRight { get; private set; }
        internal string Caption { get { return "\u2261"; } }
        internal bool HasTools { get { return ToolAreaLeft.Tools.Count + ToolAreaRight.Tools.Count > 0; } }
    }

    public class Ribbon
    {
        private readonly UltraToolbarsManager manager;
        private bool visible;
        internal Ribbon(UltraToolbarsManager manager)
        {
            this.manager = manager;
            Tabs = new RibbonTabCollection(manager);
            ApplicationMenu = new ApplicationMenu(manager);
        }
        public RibbonTabCollection Tabs { get; private set; }
        public ApplicationMenu ApplicationMenu { get; private set; }
        public bool IsMinimized { get; set; }
        public QuickAccessToolbar QuickAccessToolbar { get; } = new QuickAccessToolbar();
        public object ApplicationMenuButtonImage { get; set; }
        public bool Visible { get { return visible || Tabs.Count > 0; } set { visible = value; manager.Invalidate(); } }
    }

    public class RibbonGroup : Infragistics.Shared.KeyedSubObjectBase
    {
        private string caption;
        private bool visible = true;
        internal UltraToolbarsManager Manager;
        public RibbonGroup(string key) { Key = key; Tools = new ToolsCollection(this); }
        public ToolsCollection Tools { get; private set; }
        public RibbonGroupSettings Settings { get; } = new RibbonGroupSettings();
        public string Caption { get { return caption; } set { caption = value; if (Manager != null) Manager.Invalidate(); } }
        public RibbonGroupLayoutAlignment LayoutAlignment { get; set; }
        public RibbonToolSize PreferredToolSize { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (Manager != null) Manager.Invalidate(); } }
    }

    public class RibbonTab : Infragistics.Shared.KeyedSubObjectBase
    {
        private string caption;
        private bool visible = true;
        internal UltraToolbarsManager Manager;
        public RibbonTab(string key) { Key = key; Groups = new RibbonGroupCollection(this); }
        public RibbonGroupCollection Groups { get; private set; }
        public string Caption { get { return caption ?? Key; } set { caption = value; if (Manager != null) Manager.Invalidate(); } }
        public RibbonTabSettings Settings { get; } = new RibbonTabSettings();
        public bool Visible { get { return visible; } set { visible = value; if (Manager != null) Manager.Invalidate(); } }
    }

    public class RibbonGroupCollection : IEnumerable
    {
        private readonly RibbonTab tab;
        private readonly List<RibbonGroup> items = new List<RibbonGroup>();
        internal RibbonGroupCollection(RibbonTab tab) { this.tab = tab; }
        public int Count { get { return items.Count; } }
        public RibbonGroup this[int index] { get { return items[index]; } }
        public RibbonGroup this[string key] { get { return items.Find(g => g.Key == key); } }
        public RibbonGroup Add(string key) { return Add(new RibbonGroup(key)); }
        public RibbonGroup Add(RibbonGroup group)
        {
            group.Manager = tab.Manager;
            group.Tools.OwnerManager = tab.Manager;
            items.Add(group);
            if (tab.Manager != null) tab.Manager.Invalidate();
            return group;
        }
        public void AddRange(RibbonGroup[] groups) { foreach (RibbonGroup g in groups) Add(g); }
        internal void Attach(UltraToolbarsManager m) { foreach (RibbonGroup g in items) { g.Manager = m; g.Tools.OwnerManager = m; } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    public class RibbonTabCollection : IEnumerable
    {
        private readonly UltraToolbarsManager manager;
        private readonly List<RibbonTab> items = new List<RibbonTab>();
        internal RibbonTabCollection(UltraToolbarsManager manager) { this.manager = manager; }
        public int Count { get { return items.Count; } }
        public RibbonTab this[int index] { get { return items[index]; } }
        public RibbonTab this[string key] { get { return items.Find(t => t.Key == key); } }
        public RibbonTab Add(string key) { return Add(new RibbonTab(key)); }
        public RibbonTab Add(RibbonTab tab) { tab.Manager = manager; tab.Groups.Attach(manager); items.Add(tab); manager.Invalidate(); return tab; }
        public void AddRange(RibbonTab[] tabs) { foreach (RibbonTab t in tabs) Add(t); }
        public void Clear() { items.Clear(); manager.Invalidate(); }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }
}
