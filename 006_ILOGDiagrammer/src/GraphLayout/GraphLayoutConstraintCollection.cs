using System;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Resources;
using ILOG.Diagrammer;
using System.Reflection;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.GraphLayout
{
    //
    // Collection of constraints bound to a GraphLayout class.
    //
    /// <summary>
    /// A graph layout constraint collection.
    /// </summary>
    public class GraphLayoutConstraintCollection<T> : Collection<IGraphLayoutConstraint> where T : IGraphLayoutConstraint 
    {
        private GraphLayout owner;

        internal GraphLayoutConstraintCollection(GraphLayout owner)
        {
            this.owner = owner;
            // Constraints added before the layout is attached are applied when it attaches.
            owner.Attached += new EventHandler(OwnerAttached);
        }

        private void OwnerAttached(object sender, EventArgs e)
        {
            T c;
            foreach (IGraphLayoutConstraint o in this)
            {
                c = (T)o;
                c.Add(owner);
            }
        }

        protected override void InsertItem(int index, IGraphLayoutConstraint item)
        {
            base.InsertItem(index, item);
            // Constraints are bound to the owner only while it has a graph model; otherwise
            // binding waits for attachment.
            if (owner.GetGraphModel() != null) item.Add(owner);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            IGraphLayoutConstraint c = this[index];
            // The constraint is unbound while it is still in the collection, before removal.
            if (owner.GetGraphModel() != null) c.Remove(owner);
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, IGraphLayoutConstraint item)
        {
            IGraphLayoutConstraint c = this[index];
            if (owner.GetGraphModel() != null) c.Remove(owner);
            base.SetItem(index, item);
            if (owner.GetGraphModel() != null) item.Add(owner);
            OnChanged();
        }
        protected override void ClearItems()
        {
            T c;
            foreach (IGraphLayoutConstraint o in this)
            {
                c = (T)o;
                // The cast throws if the collection holds a constraint that is not a T.
                if (owner.GetGraphModel() != null) c.Remove(owner);
            }
            base.ClearItems();
            OnChanged();
        }

        internal virtual void OnChanged()
        {
            // Calls the owner's non-public OnConstraintsChanged by reflection; if no such method
            // exists, nothing happens.
            MethodInfo mi = owner.GetType().GetMethod("OnConstraintsChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            if (mi != null) mi.Invoke(owner, null);
        }
    }
}
