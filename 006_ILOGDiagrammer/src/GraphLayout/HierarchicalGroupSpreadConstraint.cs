using System;
using System.ComponentModel;

using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Base class for the constraints dealing with group spreading.
    /// </summary>
    public class HierarchicalGroupSpreadConstraint : HierarchicalConstraint, IGraphLayoutConstraint
    {
        /// <summary>
        /// Shared by reference with copies, as in the other group constraints.
        /// </summary>
        private HierarchicalNodeGroup _group;
        private int _spreadSize;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HierarchicalGroupSpreadConstraint() :
            this(new HierarchicalNodeGroup(), 0) { }

        #region IGraphLayoutConstraint Members
        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions
        {
            get
            {
                // Description for the single group subject.
                return new string[] { Resources.ConstraintEditor_SpreadGroup };
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="group">The group of nodes on which this constraint must apply.</param>
        /// <param name="spreadSize">The desired size of this constraint.
        /// The client must provide a desired size greater than or equal to 0.
        /// Specifying int.MaxValue will cause the constraint to never be fully satisfied.
        /// A desired value of zero indicates that the nodes should be placed next to each other.
        /// </param>
        public HierarchicalGroupSpreadConstraint(HierarchicalNodeGroup group, int spreadSize) :
            base(float.MaxValue)
        {
            _group = group;
            // Goes through the property so that a negative size is mapped to int.MaxValue.
            SpreadSize = spreadSize;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">the source object.</param>
        public HierarchicalGroupSpreadConstraint(HierarchicalGroupSpreadConstraint source) :
            base(source)
        {
            _group = source._group;
            // The field is copied directly, since the source value was already normalized by the
            // setter.
            _spreadSize = source._spreadSize;
        }

        /// <summary>
        /// Returns a deep copy of this constraint.
        /// </summary>
        /// <returns>A deep copy of this constraint.</returns>
        public override HierarchicalConstraint Copy()
        {
            return new HierarchicalGroupSpreadConstraint(this);
        }

        /// <summary>
        /// Returns the desired <see cref="HierarchicalNodeGroup"/> for this constraint.
        /// </summary>
        public HierarchicalNodeGroup GetGroup()
        {
            return _group;
        }

        /// <summary>
        /// The desired spread size between all the nodes of the node group.
        /// </summary>
        /// <remarks>
        /// The value specified when creating the constraint must be greater than or
        /// equal to 0. Specifying <see cref="int.MaxValue"/> will cause the
        /// constraint to never be fully satisfied. A desired value of zero indicates
        /// that the nodes should be placed next to each other. The default value is 0.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalGroupSpreadConstraint_SpreadSize_Description")]
        [DefaultValue(0)]
        public int SpreadSize
        {
            get
            {
                return _spreadSize;
            }
            set
            {
                // A negative size becomes int.MaxValue, which the remarks say is never fully
                // satisfied; for example -5 is stored as 2147483647.
                if (value < 0)
                {
                    _spreadSize = Int32.MaxValue;
                }
                else
                {
                    _spreadSize = value;
                }
            }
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
            // Starts out valid, and the group check below can mark it invalid.
            SetValidForLayout(true);
            ValidateGroupForLayout(graph, GetGroup());
        }
        
        /// <exclude/>
        internal override void ActAfterAdd(ConstraintManager manager)
        {
            // The group is registered with the manager, as in the side-by-side constraint.
            manager.AddGroup(GetGroup());
        }
        #endregion
    }
}
