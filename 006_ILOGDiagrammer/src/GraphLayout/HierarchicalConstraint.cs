using System.ComponentModel;
using System.Drawing.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Represents an abstract constraint between nodes or groups of nodes for a
    /// <see cref="HierarchicalLayout"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    ///  This is the root class for multi-node constraints for a 
    /// <see cref="HierarchicalLayout"/>. These constraints mostly
    /// determine the relative ranks of nodes in the hierarchy. A rank is the
    /// horizontal centerline that a node tends to align with in a hierarchical
    /// layout that grows downward. The vertical staggering in the layout maps each
    /// rank to a horizontal centerline.
    /// </para>
    /// <para>
    /// A hierarchical constraint has a First subject and a Second subject. Each of
    /// these subjects may be:
    /// <list type="bullet">
    /// <item>
    ///  a node
    /// </item>
    /// <item>
    ///  a <see cref="ILOG.Diagrammer.GraphLayout.HierarchicalNodeGroup"/>
    /// </item>
    /// <item>
    ///  a collection of any number of nodes and
    ///   <see cref="HierarchicalNodeGroup"/>s
    /// </item>
    /// </list> and may be specified using the <see cref="FirstSubject"/>
    /// and the <see cref="SecondSubject"/> collections.
    /// </para>
    /// </remarks>
    public abstract class HierarchicalConstraint : IGraphLayoutConstraint {

        /// <summary>
        /// Indicates an unspecified value.
        /// </summary>
        public const int Unspecificed = -1;
        /// <summary>
        /// Both subject collections are created lazily by their getters, so a null field means the
        /// collection was never read and holds no subjects.
        /// </summary>
        private Collection<GraphicObject> _firstSubject;
        private Collection<GraphicObject> _secondSubject;
        private float _priority;
        private bool _validForLayout;
        /// <summary>
        /// Link to the next constraint in a chain kept by the layout; it is cleared on construction
        /// and on copy, so a copy never joins the source's chain.
        /// </summary>
        private HierarchicalConstraint _next;

        /// <summary>
        ///  Creates a duplicate of this constraint.
        /// </summary>
        /// <returns>A copy of the constraint.</returns>
        public abstract HierarchicalConstraint Copy();



        /// <summary>
        /// Checks the subjects against the graph model; returns false when a required subject is
        /// null or not a node or valid group of the model.
        /// </summary>
        internal abstract bool Validate(IGraphModel model);

        /// <summary>
        /// Recomputes the valid-for-layout flag against the layout graph; overrides reset the flag
        /// to true first and then clear it on any failing subject.
        /// </summary>
        internal abstract void ValidateForLayout(HGraph graph);

        /// <summary>
        /// Hook run after the constraint is added to the constraint manager, used to register node
        /// groups the constraint refers to.
        /// </summary>
        internal abstract void ActAfterAdd(ConstraintManager manager);

        /// <summary>
        /// Gets the optional first subject collection of this constraint.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A "subject" may be either an individual <see cref="GraphicObject">
        /// graph objects</see> or
        /// a <see cref="HierarchicalNodeGroup"/>. Different constraints may
        /// specify different specializations for this subject collection.
        /// </para>
        /// <para>
        /// If a constraint does not support node groups, only the first
        /// <see cref="GraphicObject">graph object</see> of this collection
        /// is used.
        /// </para>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public Collection<GraphicObject> FirstSubject {
            get {
                if (_firstSubject == null) {
                    _firstSubject = new Collection<GraphicObject>();
                }
                return _firstSubject;
            }
        }

        /// <summary>
        /// Gets the optional second subject collection of this constraint.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A "subject" may be either an individual 
        /// <see cref="GraphicObject">graph objects</see>
        /// or a <see cref="HierarchicalNodeGroup"/>. 
        /// Different constraints may
        /// specify different specializations for this subject collection.
        /// </para>
        /// <para>
        /// If a constraint does not support node groups, only the first
        /// <see cref="GraphicObject">graph object</see> of this collection
        /// is used.
        /// </para>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public Collection<GraphicObject> SecondSubject {
            get {
                if (_secondSubject == null) {
                    _secondSubject = new Collection<GraphicObject>();
                }
                return _secondSubject;
            }
        }

        /// <summary>
        /// Converts the editable subject collections into the internal first and second subjects
        /// before the constraint is handed to the layout, so the layout only sees the result of
        /// this step.
        /// </summary>
        void IGraphLayoutConstraint.Add(GraphLayout layout) {
            // An empty or never-read collection clears the subject to null, which later makes
            // validation fail for that constraint.
            if (_firstSubject != null && _firstSubject.Count > 0) {
                if (((IGraphLayoutConstraint)this).SupportsNodeGroups()) {
                    // A new group is built on every Add, so adding the same constraint twice
                    // replaces the earlier group rather than reusing it.
                    HierarchicalNodeGroup group = new HierarchicalNodeGroup();
                    // we may not have node groups in the first subject
                    // so we add only nodes
                    foreach (GraphicObject node in _firstSubject) {
                        group.Add(node);
                    }
                    this.SetFirstSubject(group);
                }
                else {
                    // Without group support only the first entry is kept and any further entries
                    // are ignored.
                    this.SetFirstSubject(_firstSubject[0]);
                }
            }
            else {
                this.SetFirstSubject(null);
            }
            // Same conversion as for the first subject, done independently, so one side may be a
            // group while the other is null.
            if (_secondSubject != null && _secondSubject.Count > 0) {
                if (((IGraphLayoutConstraint)this).SupportsNodeGroups()) {
                    HierarchicalNodeGroup group = new HierarchicalNodeGroup();
                    // we may not have node groups in the second subject
                    // so we add only nodes
                    foreach (GraphicObject node in _secondSubject) {
                        group.Add(node);
                    }
                    this.SetSecondSubject(group);
                }
                else {
                    this.SetSecondSubject(_secondSubject[0]);
                }
            }
            else {
                this.SetSecondSubject(null);
            }
            ((HierarchicalLayout)layout).AddConstraint(this);
        }

        void IGraphLayoutConstraint.Remove(GraphLayout layout) {
            ((HierarchicalLayout)layout).RemoveConstraint(this);
        }

        /// <summary>
        /// Base default; constraints limited to single nodes override this with false so that Add
        /// keeps only the first entry.
        /// </summary>
        bool IGraphLayoutConstraint.SupportsNodeGroups() {
            return true;
        }

        string[] IGraphLayoutConstraint.SubjectDescriptions {
            get {
                // No editor labels by default; subclasses with named subjects supply their own.
                return new string[0];
            }
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public HierarchicalConstraint(float priority) {
            _next = null;
            this._priority = priority;
            // A new constraint starts valid for layout until ValidateForLayout says otherwise.
            this._validForLayout = true;
        }

        /// <summary>
        /// Initializes a new instance of this class by copying another constraint.
        /// </summary>
        /// <param name="source">
        /// The constraint from which the priority is copied.
        /// </param>
        public HierarchicalConstraint(HierarchicalConstraint source) {
            this._next = null;
            // The valid-for-layout flag is not copied and stays false here, so ValidateForLayout
            // must run on the copy before it counts as valid.
            this._priority = source.Priority;
        }

        /// <summary>
        /// Gets or sets the priority of this graph layout constraint.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some constraints may not be compatible with one another. To resolve
        /// potential conflicts, each constraint has an associated priority. When two
        /// constraints conflict, layout algorithms will try to honor only the higher
        /// priority constraint.
        /// </para>
        /// </remarks>
        [GraphLayoutDescription("HierarchicalConstraint_Priority_Description")]
        [DefaultValue(1f)]
        [Browsable(true)]
        [Localizable(false)]
        public float Priority {
            get {
                return _priority;
            }
            set {
                _priority = value;
            }
        }

        internal bool IsValidForLayout() {
            return _validForLayout;
        }

        internal void SetValidForLayout(bool flag) {
            _validForLayout = flag;
        }

        internal HierarchicalConstraint GetNext() {
            return _next;
        }

        internal void SetNext(HierarchicalConstraint next) {
            _next = next;
        }

        internal virtual object GetFirstSubject() {
            return null;
        }

        internal virtual void SetFirstSubject(object subject) {
        }

        internal virtual object GetSecondSubject() {
            return null;
        }

        internal virtual void SetSecondSubject(object subject) {
        }

        /// <summary>
        /// A null subject is never a valid node.
        /// </summary>
        internal bool ValidateNode(IGraphModel model, object subject) {
            if (subject == null) {
                return false;
            }
            return model.IsNode(subject);
        }

        internal bool ValidateGroup(IGraphModel model,
                                    HierarchicalNodeGroup subject) {
            if (subject == null) {
                return false;
            }
            return subject.Validate(model);
        }

        internal bool ValidateNodeOrGroup(IGraphModel model,
                                          object subject) {
            if (subject == null) {
                return false;
            }
            if (subject is HierarchicalNodeGroup) {
                return ((HierarchicalNodeGroup)subject).Validate(model);
            }
            else {
                return model.IsNode(subject);
            }
        }

        /// <summary>
        /// Only ever clears the flag; callers must set it to true first so that one failing subject
        /// is enough to mark the whole constraint invalid.
        /// </summary>
        internal void ValidateNodeForLayout(HGraph graph, object subject) {
            if (subject == null) {
                SetValidForLayout(false);
                return;
            }
            if (graph.GetNode(subject) == null) {
                SetValidForLayout(false);
            }
        }

        /// <summary>
        /// Relies on the group's own layout validity, which must already be computed before this is
        /// called.
        /// </summary>
        internal void ValidateGroupForLayout(HGraph graph,
                                             HierarchicalNodeGroup subject) {
            if (subject == null) {
                SetValidForLayout(false);
                return;
            }
            if (!subject.IsValidForLayout()) {
                SetValidForLayout(false);
            }
        }

        /// <summary>
        /// Accepts either a node group, judged by its own validity, or a single object that must be
        /// a node of the layout graph.
        /// </summary>
        internal void ValidateNodeOrGroupForLayout(HGraph graph,
                                                   object subject) {
            if (subject == null) {
                SetValidForLayout(false);
                return;
            }
            if (subject is HierarchicalNodeGroup) {
                if (!((HierarchicalNodeGroup)subject).IsValidForLayout()) {
                    SetValidForLayout(false);
                    return;
                }
            }
            else if(graph.GetNode(subject) == null) {
                SetValidForLayout(false);
                return;
            }
        }
    }
}
