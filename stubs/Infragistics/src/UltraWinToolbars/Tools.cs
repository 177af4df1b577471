// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the tools, their shared properties and collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolDisplayStyle { DefaultForToolType, ImageAndText, TextOnlyAlways, TextOnlyInMenus, ImageOnlyOnToolbars, ImageOnlyOnLeft, ImageOnlyOnRibbonSmall, ImageAndTextOnlyOnRibbonLarge }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Office2010 }
    [Flags] public enum RuntimeCustomizationOptions { None = 0, AllowCustomizeDialog = 1, AllowImageEditing = 2, Default = -1 }
    public enum RibbonToolSize { Default, ImageOnly, Normal, Large }
    public enum RibbonGroupLayoutAlignment { Default, Left, Center, Right }
    public enum LabelMenuDisplayStyle { Default, Normal, InToolTip }
    public enum PopupStyle { Default, Menu, Toolbar, Container }

    public class ToolAppearances
    {
        internal Action Changed;
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); if (Changed != null) Changed(); } }
    }

    public class ToolPropsBase
    {
        internal Action Changed;
        private string caption;
        private ToolDisplayStyle displayStyle;
        protected void OnChanged() { if (Changed != null) Changed(); }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; OnChanged(); } }
        public int Width { get; set; }
    }

    /// <summary>Properties shared by every instance of a tool key: what the menus and toolbars show.</summary>
    public class SharedProps : ToolPropsBase
    {
        private bool visible = true, enabled = true;
        private string toolTip;
        public SharedProps() { AppearancesSmall.Changed = OnChanged; AppearancesLarge.Changed = OnChanged; }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public string ToolTipText { get { return toolTip; } set { toolTip = value; OnChanged(); } }
        public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();
        public ToolAppearances AppearancesLarge { get; } = new ToolAppearances();
        public bool ShowInCustomizer { get; set; }
        public bool Spring { get; set; }
        public bool AllowMultipleInstances { get; set; }
        public string CustomizerCaption { get; set; }
        public string Category { get; set; }
    }

    public class InstanceProps : ToolPropsBase
    {
        private bool isFirstInGroup;
        public bool IsFirstInGroup { get { return isFirstInGroup; } set { isFirstInGroup = value; OnChanged(); } }
        public RibbonToolSize MinimumSizeOnRibbon { get; set; }
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
    }

    /// <summary>A tool: a root tool of the manager, or its instance on a toolbar, menu or ribbon group.</summary>
    public abstract class ToolBase : Infragistics.Shared.KeyedSubObjectBase
    {
        private readonly SharedProps ownShared = new SharedProps();
        private readonly InstanceProps instanceProps = new InstanceProps();
        internal UltraToolbarsManager Manager;
        protected ToolBase(string key)
        {
            Key = key;
            ownShared.Changed = Changed;
            instanceProps.Changed = Changed;
        }
        internal void Changed() { if (Manager != null) Manager.Invalidate(); }
        /// <summary>The root tool of the same key (this one when it is the root).</summary>
        internal ToolBase Root
        {
            get
            {
                if (Manager == null) return this;
                ToolBase r = Manager.Tools.Find(Key);
                return r ?? this;
            }
        }
        public SharedProps SharedProps { get { ToolBase r = Root; return r == this ? ownShared : r.SharedProps; } }
        public InstanceProps InstanceProps { get { return instanceProps; } }
        public string Caption { get { return SharedProps.Caption; } }
        public bool EnabledResolved { get { return SharedProps.Enabled; } }
        internal virtual ToolBase CreateInstance() { ToolBase t = (ToolBase)MemberwiseClone(); return t; }
    }

    public class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }

    public class LabelTool : ToolBase { public LabelTool(string key) : base(key) { } }

    public class StateButtonTool : ToolBase
    {
        private bool isChecked;
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }
        public string OptionSetKey { get; set; }
        /// <summary>Checked state, shared by the instances; checking one tool of an option set clears the others.</summary>
        public bool Checked
        {
            get { StateButtonTool r = Root as StateButtonTool; return r != null && r != this ? r.Checked : isChecked; }
            set
            {
                StateButtonTool r = Root as StateButtonTool;
                if (r != null && r != this) { r.Checked = value; return; }
                if (isChecked == value) return;
                isChecked = value;
                if (value && !string.IsNullOrEmpty(OptionSetKey) && Manager != null)
                    foreach (StateButtonTool o in Manager.Tools.OfType<StateButtonTool>()) if (o != this && o.OptionSetKey == OptionSetKey) o.Checked = false;
                Changed();
            }
        }
    }

    public class TextBoxTool : ToolBase
    {
        private string text = "";
        public TextBoxTool(string key) : base(key) { }
        public string Text
        {
            get { TextBoxTool r = Root as TextBoxTool; return r != null && r != this ? r.Text : text; }
            set { TextBoxTool r = Root as TextBoxTool; if (r != null && r != this) r.Text = value; else text = value ?? ""; }
        }
    }

    public class ComboBoxTool : ToolBase
    {
        private ValueList valueList = new ValueList();
        private int selectedIndex = -1;
        public ComboBoxTool(string key) : base(key) { }
        private ComboBoxTool R { get { ComboBoxTool r = Root as ComboBoxTool; return r ?? this; } }
        public ValueList ValueList { get { return R == this ? valueList : R.ValueList; } set { if (R != this) R.ValueList = value; else { valueList = value ?? new ValueList(); Changed(); } } }
        public int SelectedIndex
        {
            get { return R == this ? (selectedIndex < valueList.ValueListItems.Count ? selectedIndex : -1) : R.SelectedIndex; }
            set { if (R != this) R.SelectedIndex = value; else if (selectedIndex != value) { selectedIndex = value; Changed(); if (Manager != null) Manager.RaiseToolValueChanged(this); } }
        }
        public ValueListItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : ValueList.ValueListItems[i]; } set { SelectedIndex = value == null ? -1 : ValueList.ValueListItems.IndexOf(value); } }
        public object Value
        {
            get { ValueListItem i = SelectedItem; return i == null ? null : i.DataValue; }
            set { ValueListItem i = ValueList.FindByDataValue(value); SelectedIndex = i == null ? -1 : ValueList.ValueListItems.IndexOf(i); }
        }
        public string Text { get { ValueListItem i = SelectedItem; return i == null ? "" : i.DisplayText; } }
        public int MaxLength { get; set; }
    }

    public class PopupMenuSettings
    {
        public PopupStyle PopupStyle { get; set; }
        public DefaultableBoolean ShowToolTips { get; set; }
        public Appearance ToolAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class PopupMenuTool : ToolBase
    {
        private ToolsCollection tools;
        public PopupMenuTool(string key) : base(key) { tools = new ToolsCollection(this); }
        public ToolsCollection Tools { get { PopupMenuTool r = Root as PopupMenuTool; return r != null && r != this && tools.Count == 0 ? r.Tools : tools; } }
        public PopupMenuSettings Settings { get; } = new PopupMenuSettings();
        internal override ToolBase CreateInstance() { PopupMenuTool t = (PopupMenuTool)base.CreateInstance(); t.tools = new ToolsCollection(t); return t; }
    }

    public class ToolsCollectionBase : IEnumerable
    {
        internal readonly List<ToolBase> Items = new List<ToolBase>();
        internal virtual UltraToolbarsManager Manager { get { return null; } }
        public int Count { get { return Items.Count; } }
        public ToolBase this[int index] { get { return Items[index]; } }
        public ToolBase this[string key]
        {
            get { ToolBase t = Find(key); if (t == null) throw new ArgumentException("Key not found: " + key, "key"); return t; }
        }
        internal ToolBase Find(string key) { return Items.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public bool Exists(string key) { return Find(key) != null; }
        public int IndexOf(ToolBase tool) { return Items.IndexOf(tool); }
        public virtual void AddRange(ToolBase[] tools) { foreach (ToolBase t in tools) Insert(t); }
        internal virtual void Insert(ToolBase tool)
        {
            tool.Manager = Manager ?? tool.Manager;
            Items.Add(tool);
            if (Manager != null) Manager.Invalidate();
        }
        public void Remove(ToolBase tool) { Items.Remove(tool); if (Manager != null) Manager.Invalidate(); }
        public void Clear() { Items.Clear(); if (Manager != null) Manager.Invalidate(); }
        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }
    }

    /// <summary>The manager's own tools, one per key.</summary>
    public class RootToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbarsManager manager;
        internal RootToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        internal override UltraToolbarsManager Manager { get { return manager; } }
        public ToolBase Add(ToolBase tool) { Insert(tool); return tool; }
        internal IEnumerable<T> OfType<T>() { return Items.OfType<T>(); }
    }

    /// <summary>Tool instances on a toolbar, popup menu or ribbon group.</summary>
    public class ToolsCollection : ToolsCollectionBase
    {
        private readonly object owner;
        internal ToolsCollection(object owner) { this.owner = owner; }
        internal UltraToolbarsManager OwnerManager;
        internal override UltraToolbarsManager Manager
        {
            get { ToolBase t = owner as ToolBase; return t != null && t.Manager != null ? t.Manager : OwnerManager; }
        }
        public ToolBase AddTool(string key) { return AddTool(key, false); }
        public ToolBase AddTool(string key, bool createSharedProps)
        {
            UltraToolbarsManager m = Manager;
            ToolBase root = m == null ? null : m.Tools.Find(key);
            if (root == null) throw new ArgumentException("No tool with key " + key, "key");
            ToolBase t = root.CreateInstance();
            Insert(t);
            return t;
        }
        public ToolBase AddToolRange(string[] keys) { ToolBase last = null; foreach (string k in keys) last = AddTool(k); return last; }
    }

    public class OptionSet
    {
        public OptionSet(string key) { Key = key; }
        public string Key { get; private set; }
        public bool AllowAllUp { get; set; }
    }

    public class OptionSetCollection : IEnumerable
    {
        private readonly List<OptionSet> items = new List<OptionSet>();
        public OptionSet Add(OptionSet set) { items.Add(set); return set; }
        public OptionSet Add(string key) { return Add(new OptionSet(key)); }
        public OptionSet this[string key] { get { return items.Find(o => o.Key == key); } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
