// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the dock manager; each docked pane becomes a panel docked on the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
    public enum CaptionStyle { Default, Standard, VisualStudio2005, Office2003, Office2007 }
    public enum WindowStyle { Default, Standard, VisualStudio2005, Office2003, Office2007 }
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }
    public enum PaneDoubleClickAction { Default, None, ToggleDockedState, ToggleMaximize }

    public class DockablePaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowMinimize { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
    }

    public abstract class DockablePaneBase
    {
        public DockablePaneSettings Settings { get; } = new DockablePaneSettings();
        public Size Size { get; set; }
        public string Text { get; set; }
    }

    public class DockableControlPane : DockablePaneBase
    {
        public DockableControlPane() { }
        public DockableControlPane(Guid id, Guid parentId, int a, Guid floatingParentId, int b) { }
        public Control Control { get; set; }
        public Size FlyoutSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
    }

    public class DockablePanesCollection : IEnumerable
    {
        internal readonly List<DockablePaneBase> Items = new List<DockablePaneBase>();
        public DockablePaneBase this[int index] { get { return Items[index]; } }
        public int Count { get { return Items.Count; } }
        public void AddRange(DockablePaneBase[] panes) { Items.AddRange(panes); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class DockableControlPanesCollection : IEnumerable
    {
        internal readonly List<DockableControlPane> Items = new List<DockableControlPane>();
        public DockableControlPane this[int index] { get { return Items[index]; } }
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id) { DockedLocation = location; }
        public DockedLocation DockedLocation { get; private set; }
        public DockablePanesCollection Panes { get; } = new DockablePanesCollection();
    }

    public class DockAreasCollection : IEnumerable
    {
        private readonly UltraDockManager manager;
        internal readonly List<DockAreaPane> Items = new List<DockAreaPane>();
        internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }
        public void AddRange(DockAreaPane[] areas) { Items.AddRange(areas); manager.Show(); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class UnpinnedTabArea : Panel { public UltraDockManager Owner { get; set; } }
    public class AutoHideControl : Panel { public UltraDockManager Owner { get; set; } }
    public class DockableWindow : Panel { public UltraDockManager Owner { get; set; } }
    /// <summary>The designer's docking area: the manager docks the panes in panels of its own (Show), so this one stays hidden and takes no room.</summary>
    public class WindowDockingArea : Panel { public WindowDockingArea() { Visible = false; } public UltraDockManager Owner { get; set; } }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private Control host;
        private bool visible = true;
        private readonly List<Panel> panels = new List<Panel>();
        public UltraDockManager() { DockAreas = new DockAreasCollection(this); }
        public UltraDockManager(IContainer container) : this() { if (container != null) container.Add(this); }
        public DockAreasCollection DockAreas { get; private set; }
        public DockableControlPanesCollection ControlPanes { get; } = new DockableControlPanesCollection();
        public Control HostControl { get { return host; } set { host = value; Show(); } }
        public bool Visible { get { return visible; } set { visible = value; foreach (Panel p in panels) p.Visible = value; } }
        public CaptionStyle CaptionStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowDisabledButtons { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public DefaultableBoolean ShowUnpinnedTabAreas { get; set; }
        public int SplitterBarWidth { get; set; }
        public bool UseDefaultContextMenus { get; set; }
        public Infragistics.Win.DefaultableBoolean UseOsThemes { get; set; }
        public void BeginInit() { }
        public void EndInit() { Show(); }

        /// <summary>Puts each dock area's controls into a panel docked on the host's matching edge.</summary>
        internal void Show()
        {
            if (host == null) return;
            foreach (Panel p in panels) { p.Controls.Clear(); p.Parent = null; }
            panels.Clear();
            ControlPanes.Items.Clear();
            foreach (DockAreaPane area in DockAreas.Items)
            {
                Panel p = new Panel { Visible = visible, Size = area.Size.IsEmpty ? new Size(200, 200) : area.Size };
                p.Dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Right;
                foreach (DockablePaneBase pane in area.Panes)
                {
                    DockableControlPane cp = pane as DockableControlPane;
                    if (cp == null) continue;
                    ControlPanes.Items.Add(cp);
                    if (cp.Control != null) { cp.Control.Dock = DockStyle.Fill; p.Controls.Add(cp.Control); }
                }
                host.Controls.Add(p);
                panels.Add(p);
            }
        }
    }
}
