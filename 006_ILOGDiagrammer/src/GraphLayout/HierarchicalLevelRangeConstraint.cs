using System;
using System.ComponentModel;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Represents an hierarchical constraint type to constrain the level assignment
    /// of nodes to a limited range.
    /// </summary>
    public class HierarchicalLevelRangeConstraint : HierarchicalConstraint, IGraphLayoutConstraint
    {
        /// <summary>
        /// Either a single node or a HierarchicalNodeGroup; ActAfterAdd registers it with the
        /// manager only when it is a group.
        /// </summary>
        private object _nodeOrGroup;
        private int _minLevel;
        private int _maxLevel;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HierarchicalLevelRangeConstraint() :
            this((object)new HierarchicalNodeGroup(), -1, -1) { }

        #region IGraphLayoutConstraint Members
        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions
        {
            get
            {
                return new string[] { Resources.ConstraintEditor_LevelRangeGroup };
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeOrGroup">The node or node group for which to restrict level
        /// assignment.</param>
        /// <param name="minLevel">The minimum level in which to place the node. Pass
        /// -1 if no minimum should be specified.</param>
        /// <param name="maxLevel">The maximum level in which to place the node. Pass
        /// -1 if no maximum should be specified.</param>
        public HierarchicalLevelRangeConstraint(object nodeOrGroup, int minLevel, int maxLevel)
            : base(3.062541e+38f)
        {
            _nodeOrGroup = nodeOrGroup;
            // SetLevelRange orders the two bounds; unlike the properties, it does not map a
            // negative minimum to -1.
            SetLevelRange(minLevel, maxLevel);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">the source object.</param>
        public HierarchicalLevelRangeConstraint(HierarchicalLevelRangeConstraint source)
            : base(source)
        {
            _nodeOrGroup = source._nodeOrGroup;
            _minLevel = source._minLevel;
            _maxLevel = source._maxLevel;
        }

        /// <summary>
        /// Returns a deep copy of this constraint.
        /// </summary>
        /// <returns>A deep copy of this constraint.</returns>
        public override HierarchicalConstraint Copy()
        {
            return new HierarchicalLevelRangeConstraint(this);
        }

        /// <summary>
        /// Returns the node or node group to which this constraint applies.
        /// </summary>
        /// <returns>The node or node group to which this constraint applies.</returns>
        public object GetSubject()
        {
            return _nodeOrGroup;
        }

        /// <summary>
        /// The minimum level in which to place nodes in this group.
        /// </summary>
        /// <remarks>
        /// The default value is -1.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalLevelRangeConstraint_MinLevel_Description")]
        [DefaultValue(-1)]
        public int MinLevel
        {
            get
            {
                return _minLevel;
            }
            set
            {
                // Any negative value is normalized to -1, meaning no minimum.
                if (value < 0)
                {
                    _minLevel = -1;
                }
                else
                {
                    _minLevel = value;
                    // Raising the minimum past a set maximum pulls the maximum up with it: min 5
                    // with max 3 gives 5..5.
                    if (_maxLevel >= 0)
                    {
                        _maxLevel = Math.Max(_maxLevel, value);
                    }
                }
            }
        }

        /// <summary>
        /// The maximum level in which to place nodes in this group.
        /// </summary>
        /// <remarks>
        /// The default value is -1.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalLevelRangeConstraint_MaxLevel_Description")]
        [DefaultValue(-1)]
        public int MaxLevel
        {
            get
            {
                return _maxLevel;
            }
            set
            {
                if (value < 0)
                {
                    _maxLevel = -1;
                }
                else
                {
                    _maxLevel = value;
                    // Lowering the maximum below a set minimum pulls the minimum down with it: max
                    // 2 with min 4 gives 2..2.
                    if (_minLevel >= 0)
                    {
                        _minLevel = Math.Min(_minLevel, value);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the level range for this constraint. This function is safer than setting
        /// the MinLevel and MaxLevel properties individually, since the consistency between
        /// the two values is checked.
        /// </summary>
        /// <param name="minLevel">minimum level.</param>
        /// <param name="maxLevel">maximum level.</param>
        public void SetLevelRange(int minLevel, int maxLevel)
        {
            // With no maximum, minLevel is stored as given, even when it is below -1.
            if (maxLevel < 0)
            {
                _minLevel = minLevel;
                _maxLevel = -1;
            }
            else if (minLevel <= maxLevel)
            {
                _minLevel = minLevel;
                _maxLevel = maxLevel;
            }
            else
            {
                // Swapped bounds are reordered: (7, 3) is stored as min 3, max 7.
                _minLevel = maxLevel;
                _maxLevel = minLevel;
            }
        }

        #region Copying

        internal override object GetFirstSubject()
        {
            return _nodeOrGroup;
        }

        internal override void SetFirstSubject(object subject)
        {
            _nodeOrGroup = subject;
        }
        #endregion

        #region Validation
        internal override bool Validate(IGraphModel model)
        {
            // A node and a group are both accepted here, unlike the group-only constraints.
            return ValidateNodeOrGroup(model, GetSubject());
        }

        /// <exclude/>
        internal override void ValidateForLayout(HGraph graph)
        {
            SetValidForLayout(true);
            ValidateNodeOrGroupForLayout(graph, GetSubject());
        }

        /// <exclude/>
        internal override void ActAfterAdd(ConstraintManager manager)
        {
            object o = GetSubject();
            // A plain node subject is not registered with the manager.
            if (o is HierarchicalNodeGroup) manager.AddGroup((HierarchicalNodeGroup)o);
        }
        #endregion
    }
}
