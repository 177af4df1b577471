// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: MDI children as ordered tabs over the plain MDI container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum MdiTabPosition { Next, Previous, First, Last, Left, Right, Before, After, AfterTab, AfterSelectedTab }


    /// <summary>The tab of one MDI child form.</summary>
    public class MdiTab
    {
        private readonly UltraTabbedMdiManager manager;
        internal MdiTab(UltraTabbedMdiManager manager, Form form) { this.manager = manager; Form = form; }
        public Form Form { get; private set; }
        public string Text { get { return Form.Text; } }
        public void Activate() { if (!Form.IsDisposed) { if (!Form.Visible) Form.Show(); Form.Activate(); } }
        public void Close() { Form.Close(); }
        /// <summary>Moves this tab next to <paramref name="tab"/> in the tab order.</summary>
        public void Reposition(MdiTab tab, MdiTabPosition position)
        {
            List<MdiTab> order = manager.Order;
            if (tab == null || tab == this) return;
            order.Remove(this);
            int i = order.IndexOf(tab);
            if (i < 0) { order.Add(this); return; }
            bool before = position == MdiTabPosition.Before || position == MdiTabPosition.Previous || position == MdiTabPosition.Left || position == MdiTabPosition.First;
            order.Insert(before ? i : i + 1, this);
        }
        /// <summary>The following tab (or the one before, when this is the last); null when alone.</summary>
        public MdiTab GetNextTab(bool wrap)
        {
            List<MdiTab> order = manager.Order;
            int i = order.IndexOf(this);
            if (i < 0 || order.Count < 2) return null;
            if (i + 1 < order.Count) return order[i + 1];
            return wrap ? order[0] : order[i - 1];
        }
    }

    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly Dictionary<Form, MdiTab> tabs = new Dictionary<Form, MdiTab>();
        internal readonly List<MdiTab> Order = new List<MdiTab>();
        private Form mdiParent;
        public UltraTabbedMdiManager() { }
        public UltraTabbedMdiManager(IContainer container) { if (container != null) container.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
        public bool Enabled { get; set; } = true;
        public Form MdiParent
        {
            get { return mdiParent; }
            set { if (mdiParent != null) mdiParent.MdiChildActivate -= OnChildActivate; mdiParent = value; if (value != null) value.MdiChildActivate += OnChildActivate; }
        }
        public MdiTab ActiveTab { get { Form f = mdiParent == null ? null : mdiParent.ActiveMdiChild; return f == null ? null : TabFromForm(f); } }
        public IEnumerable<MdiTab> Tabs { get { Prune(); return Order.ToList(); } }

        /// <summary>The tab of a child form, created on first request.</summary>
        public MdiTab TabFromForm(Form form)
        {
            if (form == null) return null;
            MdiTab t;
            if (!tabs.TryGetValue(form, out t))
            {
                t = new MdiTab(this, form);
                tabs[form] = t;
                Order.Add(t);
                form.FormClosed += (s, e) => { tabs.Remove(form); Order.Remove(t); };
            }
            return t;
        }

        private void Prune() { foreach (MdiTab t in Order.Where(x => x.Form.IsDisposed).ToList()) { Order.Remove(t); tabs.Remove(t.Form); } }
        private void OnChildActivate(object sender, EventArgs e) { if (mdiParent.ActiveMdiChild != null) TabFromForm(mdiParent.ActiveMdiChild); }
    }
}
