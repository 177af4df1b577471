// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the toolbars manager, drawn as a MenuStrip and ToolStrips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public class ToolClickEventArgs : ToolEventArgs
    {
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) : base(tool) { ListToolItem = listToolItem; }
        public ListToolItem ListToolItem { get; private set; }
    }
    public class ListToolItem { }
    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }
    public class ToolKeyEventArgs : KeyEventArgs
    {
        public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(keyData) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }
    public class BeforeToolbarListDropdownEventArgs : CancelEventArgs { }
    public class BeforeNavigationEventArgs : CancelEventArgs { }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
    public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
    public delegate void BeforeNavigationEventHandler(object sender, BeforeNavigationEventArgs e);

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean ShowToolTips { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleDocked { get; set; }
        public Appearance PressedAppearance { get; set; } = new Appearance();
        public int ToolSpacing { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
    }

    public class UltraToolbar : Infragistics.Shared.KeyedSubObjectBase
    {
        private bool visible = true;
        internal UltraToolbarsManager Manager;
        public UltraToolbar(string key) { Key = key; NonInheritedTools = new ToolsCollection(this); }
        public ToolsCollection NonInheritedTools { get; private set; }
        public ToolsCollection Tools { get { return NonInheritedTools; } }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public string Text { get; set; }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (Manager != null) Manager.Invalidate(); } }
    }

    public class ToolbarsCollection : IEnumerable
    {
        private readonly UltraToolbarsManager manager;
        internal readonly List<UltraToolbar> Items = new List<UltraToolbar>();
        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        public int Count { get { return Items.Count; } }
        public UltraToolbar this[int index] { get { return Items[index]; } }
        public UltraToolbar this[string key] { get { return Items.Find(t => t.Key == key); } }
        public void AddRange(UltraToolbar[] toolbars) { foreach (UltraToolbar t in toolbars) Add(t); }
        public UltraToolbar Add(UltraToolbar toolbar) { toolbar.Manager = manager; toolbar.NonInheritedTools.OwnerManager = manager; Items.Add(toolbar); manager.Invalidate(); return toolbar; }
        public UltraToolbar Add(string key) { return Add(new UltraToolbar(key)); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class MiniToolbar
    {
        public MiniToolbar(UltraToolbarsManager manager) { NonInheritedTools = new ToolsCollection(this) { OwnerManager = manager }; }
        public int ToolRowCount { get; set; }
        public ToolsCollection NonInheritedTools { get; private set; }
    }

    /// <summary>The tool bars' host area on a form's edge; the top one holds the drawn menu and toolbars.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private UltraToolbarsManager manager;
        private DockedPosition position;
        public DockedPosition DockedPosition
        {
            get { return position; }
            set { position = value; Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.None; }
        }
        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set { manager = value; if (value != null) value.AddDockArea(this); }
        }
    }

    /// <summary>Manages tools by key and shows them as menus and tool strips on its container, raising ToolClick.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private Control container;
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private bool pending, initializing;

        public UltraToolbarsManager() { Tools = new RootToolsCollection(this); Toolbars = new ToolbarsCollection(this); Ribbon = new Ribbon(this); MiniToolbar = new MiniToolbar(this); }
        public UltraToolbarsManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolKeyEventHandler ToolKeyDown;
        public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
        public event BeforeNavigationEventHandler BeforeNavigation;

        public RootToolsCollection Tools { get; private set; }
        public ToolbarsCollection Toolbars { get; private set; }
        public Ribbon Ribbon { get; private set; }
        public MiniToolbar MiniToolbar { get; private set; }
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public OptionSetCollection OptionSets { get; } = new OptionSetCollection();
        public bool MdiMergeable { get; set; }
        public object DesignerFlags { get; set; }
        public bool LockToolbars { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public ToolbarStyle Style { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public int FloatingToolbarFadeDelay { get; set; }
        public bool Office2007UICompatibility { get; set; }
        public bool AutoGenerateKeyTips { get; set; }
        public Size ImageSizeLarge { get; set; }
        public bool UseLargeImagesOnToolbar { get; set; }
        private bool visible = true;
        public bool Visible { get { return visible; } set { visible = value; Invalidate(); } }

        public Control DockWithinContainer
        {
            get { return container; }
            set
            {
                if (container != null) container.HandleCreated -= OnContainerHandleCreated;
                container = value;
                if (container != null) { container.HandleCreated += OnContainerHandleCreated; Invalidate(); }
            }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Invalidate(); }

        internal void AddDockArea(UltraToolbarsDockArea area) { if (!dockAreas.Contains(area)) dockAreas.Add(area); Invalidate(); }

        private void OnContainerHandleCreated(object sender, EventArgs e) { Render(); }

        /// <summary>Schedules a redraw of the menus and toolbars (coalesced).</summary>
        internal void Invalidate()
        {
            if (initializing || container == null || pending) return;
            if (!container.IsHandleCreated) { pending = false; return; }
            pending = true;
            container.BeginInvoke((MethodInvoker)Render);
        }

        internal void RaiseToolClick(ToolBase tool) { if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool, null)); }
        internal void RaiseToolValueChanged(ToolBase tool) { if (ToolValueChanged != null) ToolValueChanged(this, new ToolEventArgs(tool)); }

        /// <summary>Rebuilds the strips: the main menu bar or the ribbon as a MenuStrip, the other toolbars as ToolStrips.</summary>
        internal void Render()
        {
            pending = false;
            if (container == null || container.IsDisposed) return;
            foreach (ToolStrip s in strips) { s.Parent = null; s.Dispose(); }
            strips.Clear();
            if (!visible) return;
            UltraToolbarsDockArea top = dockAreas.FirstOrDefault(a => a.DockedPosition == DockedPosition.Top && !a.IsDisposed);
            Control host = top ?? container;

            if (Ribbon.Visible && Ribbon.Tabs.Count > 0)
            {
                MenuStrip menu = new MenuStrip { Dock = DockStyle.Top };
                if (Ribbon.ApplicationMenu.HasTools)
                {
                    ToolStripMenuItem app = new ToolStripMenuItem(Ribbon.ApplicationMenu.Caption) { Image = Appearance.ImageOf(Ribbon.ApplicationMenuButtonImage) };
                    AddItems(app.DropDownItems, Ribbon.ApplicationMenu.ToolAreaLeft.Tools, true);
                    AddItems(app.DropDownItems, Ribbon.ApplicationMenu.ToolAreaRight.Tools, true);
                    menu.Items.Add(app);
                }
                foreach (RibbonTab tab in Ribbon.Tabs)
                {
                    if (!tab.Visible) continue;
                    ToolStripMenuItem ti = new ToolStripMenuItem(tab.Caption);
                    foreach (RibbonGroup g in tab.Groups)
                    {
                        if (!g.Visible) continue;
                        if (ti.DropDownItems.Count > 0) ti.DropDownItems.Add(new ToolStripSeparator());
                        if (!string.IsNullOrEmpty(g.Caption)) ti.DropDownItems.Add(new ToolStripLabel(g.Caption) { Font = new Font(menu.Font, FontStyle.Bold) });
                        AddItems(ti.DropDownItems, g.Tools, true);
                    }
                    menu.Items.Add(ti);
                }
                strips.Add(menu);
            }
            foreach (UltraToolbar tb in Toolbars.Items.OrderBy(t => t.DockedRow).ThenBy(t => t.DockedColumn))
            {
                if (!tb.Visible) continue;
                ToolStrip s = tb.IsMainMenuBar ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                s.Dock = DockStyle.Top;
                AddItems(s.Items, tb.NonInheritedTools, tb.IsMainMenuBar);
                strips.Add(s);
            }
            host.SuspendLayout();
            for (int i = strips.Count - 1; i >= 0; i--) host.Controls.Add(strips[i]);
            Form f = container as Form;
            MenuStrip main = strips.OfType<MenuStrip>().FirstOrDefault();
            if (f != null && main != null) f.MainMenuStrip = main;
            host.ResumeLayout();
            if (top != null) top.Height = strips.Sum(s => s.PreferredSize.Height);
        }

        private void AddItems(ToolStripItemCollection target, ToolsCollection tools, bool inMenu)
        {
            foreach (ToolBase t in tools)
            {
                if (t.Manager == null) t.Manager = this;
                SharedProps sp = t.SharedProps;
                if (!sp.Visible) continue;
                if (t.InstanceProps.IsFirstInGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                ToolStripItem item = CreateItem(t, inMenu);
                string caption = t.InstanceProps.Caption ?? sp.Caption ?? t.Key;
                item.Enabled = sp.Enabled;
                item.ToolTipText = sp.ToolTipText;
                if (!(item is ToolStripControlHost)) item.Text = caption;
                Image img = Appearance.ImageOf(sp.AppearancesSmall.Appearance.Image) ?? Appearance.ImageOf(sp.AppearancesLarge.Appearance.Image);
                if (DrawsNothing(img)) img = null;
                ToolDisplayStyle ds = t.InstanceProps.DisplayStyle != ToolDisplayStyle.DefaultForToolType ? t.InstanceProps.DisplayStyle : sp.DisplayStyle;
                if (img != null && ds != ToolDisplayStyle.TextOnlyAlways && !(inMenu && ds == ToolDisplayStyle.TextOnlyInMenus)) item.Image = img;
                item.DisplayStyle = ds == ToolDisplayStyle.TextOnlyAlways || item.Image == null ? ToolStripItemDisplayStyle.Text
                    : !inMenu && (ds == ToolDisplayStyle.ImageOnlyOnToolbars || ds == ToolDisplayStyle.ImageOnlyOnRibbonSmall) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                target.Add(item);
            }
        }

        private ToolStripItem CreateItem(ToolBase t, bool inMenu)
        {
            PopupMenuTool popup = t as PopupMenuTool;
            if (popup != null)
            {
                ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                AddItems(d.DropDownItems, popup.Tools, true);
                return d;
            }
            ComboBoxTool combo = t as ComboBoxTool;
            if (combo != null)
            {
                ToolStripComboBox c = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                if (t.SharedProps.Width > 0) c.Width = t.SharedProps.Width; else if (t.InstanceProps.Width > 0) c.Width = t.InstanceProps.Width;
                foreach (ValueListItem i in combo.ValueList.ValueListItems) c.Items.Add(i.DisplayText);
                c.SelectedIndex = combo.SelectedIndex < c.Items.Count ? combo.SelectedIndex : -1;
                c.SelectedIndexChanged += (s, e) => { if (c.SelectedIndex != combo.SelectedIndex) combo.SelectedIndex = c.SelectedIndex; };
                c.KeyDown += (s, e) => RaiseKeyDown(t, e);
                return c;
            }
            TextBoxTool text = t as TextBoxTool;
            if (text != null)
            {
                ToolStripTextBox box = new ToolTextBox { Text = text.Text };
                int width = t.InstanceProps.Width > 0 ? t.InstanceProps.Width : t.SharedProps.Width;
                if (width > 0) box.Control.Width = width;
                box.TextChanged += (s, e) => { text.Text = box.Text; RaiseToolValueChanged(t); };
                box.KeyDown += (s, e) => RaiseKeyDown(t, e);
                return box;
            }
            if (t is LabelTool) return new ToolStripLabel();
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            StateButtonTool state = t as StateButtonTool;
            if (state != null)
            {
                if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = state.Checked; else ((ToolStripButton)item).Checked = state.Checked;
                item.Click += (s, e) => { state.Checked = string.IsNullOrEmpty(state.OptionSetKey) ? !state.Checked : true; RaiseToolClick(t); };
            }
            else item.Click += (s, e) => RaiseToolClick(t);
            return item;
        }

        /// <summary>An image whose every pixel is transparent (the resources' blank placeholder) shows nothing: its tool shows its caption.</summary>
        private static bool DrawsNothing(Image image)
        {
            Bitmap b = image as Bitmap;
            if (b == null) return false;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).A != 0) return false;
            return true;
        }

        /// <summary>The text box tool on a strip: Mono sizes a ToolStripTextBox to nothing, so it takes its box's width.</summary>
        private class ToolTextBox : ToolStripTextBox
        {
            public override Size GetPreferredSize(Size constrainingSize) { return new Size(Control.Width, base.GetPreferredSize(constrainingSize).Height); }
        }

        private void RaiseKeyDown(ToolBase t, KeyEventArgs e)
        {
            if (ToolKeyDown != null) ToolKeyDown(this, new ToolKeyEventArgs(t, e.KeyData));
        }
    }
}
