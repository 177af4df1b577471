// Stand-in for the ILOG Gantt data model (commercial library, not available): a plain in-memory model of
// activities, resources and reservations with a parent/child hierarchy, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ILOG.Views.Gantt
{
    /// <summary>A span of time: the new dates of an edited activity.</summary>
    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
    }
}

namespace ILOG.Views.Gantt.Data
{
    public interface IActivity
    {
        string ID { get; set; }
        string Name { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        float WorkComplete { get; set; }
    }

    public interface IResource
    {
        string ID { get; set; }
        string Name { get; set; }
    }

    public interface IReservation
    {
        IActivity Activity { get; }
        IResource Resource { get; }
    }

    /// <summary>An activity of a SimpleGanttModel; the table columns and bar styles read its properties by name.</summary>
    public class BaseActivity : IActivity
    {
        private string _id, _name, _info;
        private DateTime _start = DateTime.Today, _end = DateTime.Today.AddDays(1);
        private float _workComplete;
        internal SimpleGanttModel Model;

        public string ID { get { return _id; } set { _id = value; Changed(); } }
        public string Name { get { return _name; } set { _name = value; Changed(); } }
        public string Info { get { return _info; } set { _info = value; Changed(); } }
        public DateTime StartTime { get { return _start; } set { _start = value; Changed(); } }
        public DateTime EndTime { get { return _end; } set { _end = value; Changed(); } }
        /// <summary>Share of the work done, from 0 to 1.</summary>
        public float WorkComplete { get { return _workComplete; } set { _workComplete = value; Changed(); } }
        /// <summary>Kept for the callers; the stand-in never splits an activity into segments.</summary>
        public bool Adjusting { get; set; }
        public bool AllowSummary { get; set; }
        public TimeSpan Duration { get { return _end - _start; } }
        public bool IsSummary { get { return Model != null && Model.GetChildren(this).Count > 0; } }
        public bool Milestone { get { return _end == _start; } }
        public bool Normal { get { return !IsSummary && !Milestone; } }

        /// <summary>The names of the resources reserved for this activity, comma separated.</summary>
        public string Reservations
        {
            get
            {
                if (Model == null) return "";
                List<string> names = new List<string>();
                foreach (IReservation r in Model.Reservations)
                    if (r.Activity == this && r.Resource != null) names.Add(r.Resource.Name);
                return string.Join(", ", names.ToArray());
            }
        }

        private void Changed() { if (Model != null) Model.OnChanged(); }
        public override string ToString() { return Name ?? ID; }
    }

    public class BaseResource : IResource
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public override string ToString() { return Name; }
    }

    public class BaseReservation : IReservation
    {
        public BaseReservation(IActivity activity, IResource resource) { Activity = activity; Resource = resource; }
        public IActivity Activity { get; private set; }
        public IResource Resource { get; private set; }
    }

    /// <summary>A collection that tells its model when it changes.</summary>
    public class ModelCollection<T> : Collection<T>
    {
        internal readonly SimpleGanttModel Model;
        internal ModelCollection(SimpleGanttModel model) { Model = model; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Model.OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Model.OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Model.OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); Model.OnChanged(); }
    }

    public class ActivityCollection : ModelCollection<IActivity>
    {
        internal ActivityCollection(SimpleGanttModel model) : base(model) { }
        protected override void InsertItem(int index, IActivity item)
        {
            BaseActivity a = item as BaseActivity;
            if (a != null && a.Model == null) a.Model = Model;
            base.InsertItem(index, item);
        }
    }

    public class ResourceCollection : ModelCollection<IResource>
    {
        internal ResourceCollection(SimpleGanttModel model) : base(model) { }
    }

    public class ReservationCollection : ModelCollection<IReservation>
    {
        internal ReservationCollection(SimpleGanttModel model) : base(model) { }
    }

    /// <summary>
    /// Activities, resources and reservations kept in memory. Activities without a parent are the roots,
    /// in the order they were added; MoveActivity places an activity under a parent at a position.
    /// </summary>
    public class SimpleGanttModel
    {
        private readonly Dictionary<IActivity, IActivity> _parents = new Dictionary<IActivity, IActivity>();
        private readonly Dictionary<IActivity, List<IActivity>> _children = new Dictionary<IActivity, List<IActivity>>();

        public SimpleGanttModel()
        {
            Activities = new ActivityCollection(this);
            Resources = new ResourceCollection(this);
            Reservations = new ReservationCollection(this);
        }

        public ActivityCollection Activities { get; private set; }
        public ResourceCollection Resources { get; private set; }
        public ReservationCollection Reservations { get; private set; }

        /// <summary>Raised whenever an activity, resource or reservation changes.</summary>
        public event EventHandler Changed;

        public IActivity NewActivity() { BaseActivity a = new BaseActivity(); a.Model = this; return a; }
        public IResource NewResource() { return new BaseResource(); }
        public IReservation NewReservation(IActivity activity, IResource resource) { return new BaseReservation(activity, resource); }

        public IActivity FindActivity(string id)
        {
            foreach (IActivity a in Activities)
                if (a.ID == id) return a;
            return null;
        }

        /// <summary>Makes <paramref name="activity"/> the child of <paramref name="parent"/> at <paramref name="index"/> (null parent: a root).</summary>
        public void MoveActivity(IActivity activity, IActivity parent, int index)
        {
            IActivity old;
            if (_parents.TryGetValue(activity, out old)) { _children[old].Remove(activity); _parents.Remove(activity); }
            if (parent != null)
            {
                List<IActivity> list;
                if (!_children.TryGetValue(parent, out list)) _children[parent] = list = new List<IActivity>();
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), activity);
                _parents[activity] = parent;
            }
            OnChanged();
        }

        public IActivity GetParentActivity(IActivity activity)
        {
            IActivity p;
            return _parents.TryGetValue(activity, out p) ? p : null;
        }

        public IList<IActivity> GetChildren(IActivity activity)
        {
            List<IActivity> list;
            if (activity == null)
            {
                list = new List<IActivity>();
                foreach (IActivity a in Activities) if (!_parents.ContainsKey(a)) list.Add(a);
                return list;
            }
            return _children.TryGetValue(activity, out list) ? list : new List<IActivity>();
        }

        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }
}
