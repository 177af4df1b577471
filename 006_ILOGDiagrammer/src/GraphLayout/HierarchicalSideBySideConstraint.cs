using System.ComponentModel;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Represents an hierarchical constraint other type to align nodes on the same level.
    /// </summary>
    public class HierarchicalSideBySideConstraint : HierarchicalConstraint, IGraphLayoutConstraint
    {
        /// <summary>
        /// Held by reference, so copies made through the copy constructor share this same group
        /// instance.
        /// </summary>
        private HierarchicalNodeGroup _group;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HierarchicalSideBySideConstraint() :
            this(new HierarchicalNodeGroup(), 0.0f) { }

        #region IGraphLayoutConstraint Members
        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions
        {
            get
            {
                // One description per subject, matching the single subject exposed through
                // GetFirstSubject.
                return new string[] { Resources.ConstraintEditor_SideBySideGroup };
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="group">The two or more nodes should be placed at equal
        /// positions on a side.</param>
        /// <param name="priority">The priority which determines the importance of this constraint.
        /// The client must provide a priority greater than zero, with a higher value indicating
        /// a higher degree of importance to the layout algorithm.</param>
        public HierarchicalSideBySideConstraint(HierarchicalNodeGroup group, float priority) : base(priority)
        {
            _group = group;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">the source object.</param>
        public HierarchicalSideBySideConstraint(HierarchicalSideBySideConstraint source) : base(source)
        {
            // The group reference is shared, not cloned, so Copy gives a new constraint over the
            // same group object.
            _group = source._group;
        }

        /// <summary>
        /// Returns a deep copy of this constraint.
        /// </summary>
        /// <returns>A deep copy of this constraint.</returns>
        public override HierarchicalConstraint Copy()
        {
            return new HierarchicalSideBySideConstraint(this);
        }

        /// <summary>
        /// Returns the group of nodes to be placed side-by-side.
        /// </summary>
        public HierarchicalNodeGroup GetGroup()
        {
            return _group;
        }

        #region Copying
        /// <exclude/>
        internal override object GetFirstSubject()
        {
            return _group;
        }

        /// <exclude/>
        internal override void SetFirstSubject(object subject)
        {
            // The cast throws InvalidCastException for anything that is not a
            // HierarchicalNodeGroup; a null subject passes through.
            _group = (HierarchicalNodeGroup)subject;
        }
        #endregion

        #region Validation
        // this is in order to check the group
        /// <exclude/>
        internal override bool Validate(IGraphModel model)
        {
            return ValidateGroup(model, GetGroup());
        }

        // this is in order to check the group
        /// <exclude/>
        internal override void ValidateForLayout(HGraph graph)
        {
            // The flag is set to true first so that the group check below can clear it when the
            // group does not fit the layout graph.
            SetValidForLayout(true);
            ValidateGroupForLayout(graph, GetGroup());
        }

        /// <exclude/>
        internal override void ActAfterAdd(ConstraintManager manager)
        {
            // Registers the group with the manager once the constraint has been added.
            manager.AddGroup(GetGroup());
        }
        #endregion
    }
}
