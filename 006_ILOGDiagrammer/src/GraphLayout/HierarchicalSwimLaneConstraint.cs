using System.ComponentModel;

using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Represents an hierarchical constraint type to align on a side using a group of nodes.
    /// </summary>
    public class HierarchicalSwimLaneConstraint : HierarchicalConstraint, IGraphLayoutConstraint
    {
        /// <summary>
        /// Shared with copies by reference, like the other group constraints.
        /// </summary>
        private HierarchicalNodeGroup _group;
        // desired params
        private float _specSize;
        /// <summary>
        /// Clamped to at least 0 by the MinMargin setter.
        /// </summary>
        private float _minMargin;
        // spec position index, relative to swimlanes with same dominant group. -1 means last.
        private int _specPositionIndex;
        // calculated values
        // should be set on calculation for the swimlane
        // index should be set across whole graph, in order
        private int _calcPositionIndex;
        // calculated from spec width across whole swimlane
        private InternalRect _calcBBox;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HierarchicalSwimLaneConstraint() :
            this(new HierarchicalNodeGroup(),
            0.0f,
            -1 /* unspecified */,
            0.0f) { }

        #region IGraphLayoutConstraint Members
        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions
        {
            get
            {
                return new string[] { Resources.ConstraintEditor_SwimLaneGroup };
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="group"></param>
        public HierarchicalSwimLaneConstraint(HierarchicalNodeGroup group) :
            this(group, 0.0f /* unspecified */, -1 /* unspecified */)
        { }

        /// <summary>
        /// Constructor. The minMargin has the default value of 0.0.
        /// </summary>
        /// <param name="group">The group of nodes to be aligned.</param>
        /// <param name="relativeSize">The minimum bounding box side size of the group of nodes (zero if unspecified).</param>
        /// <param name="positionIndex">The desired position of this group among all the swimlanes.
        /// The client provide a value greater than or equal to 0, -1 to represent the "last" position.</param>
        public HierarchicalSwimLaneConstraint(HierarchicalNodeGroup group, float relativeSize,
            int positionIndex) : this(group, relativeSize, positionIndex, 0.0f) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="group">The group of nodes to be aligned.</param>
        /// <param name="relativeSize">The minimum bounding box side size of the group of nodes (zero if unspecified).</param>
        /// <param name="positionIndex">The desired position of this group among all the swimlanes.
        /// The client provide a value greater than or equal to 0, -1 to represent the "last" position.</param>
        /// <param name="minMargin">The minimum blank side (zero if unspecified). Higher priority than relativeSize.</param>
        public HierarchicalSwimLaneConstraint(HierarchicalNodeGroup group, float relativeSize, int positionIndex, float minMargin) :
            base(float.MaxValue)
        {
            _group = group;
            // Initialized before the properties are set, so a new constraint reports an empty box
            // until the layout fills it in.
            _calcBBox = new InternalRect(0, 0, 0, 0);
            _calcPositionIndex = 0;

            // Set these properties, after having set the backup fields, since they validate them
            this.RelativeSize = relativeSize;
            // Setting through the properties clamps the values: a negative size or margin becomes
            // 0, and a negative index becomes -1.
            this.SpecPositionIndex = positionIndex;
            this.MinMargin = minMargin;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">Source object.</param>
        public HierarchicalSwimLaneConstraint(HierarchicalSwimLaneConstraint source) : base(source)
        {
            _group = source._group;
            // A new rectangle is built here, so the copy can hold its own box apart from the
            // source's.
            _calcBBox = new InternalRect(source._calcBBox.X, source._calcBBox.Y, source._calcBBox.Width, source._calcBBox.Height);
            _specSize = source._specSize;
            _specPositionIndex = source._specPositionIndex;
            _calcPositionIndex = source._calcPositionIndex;
            _minMargin = source._minMargin;
        }

        /// <summary>
        /// Returns a deep copy of this constraint.
        /// </summary>
        /// <returns>A deep copy of this constraint.</returns>
        public override HierarchicalConstraint Copy()
        {
            return new HierarchicalSwimLaneConstraint(this);
        }

        /// <summary>
        /// Returns the group of nodes.
        /// </summary>
        /// <returns>The group of nodes.</returns>
        public HierarchicalNodeGroup GetGroup()
        {
            return _group;
        }

        /// <summary>
        /// The ideal minimum relative width for the swimlane
        /// (ie, swimlane width will be no less than relativeSize times
        /// the maximum width of a other type in any swimlane). Pass
        /// 0 if no relative width is to be specified.
        /// </summary>
        /// <remarks>
        /// The default value is 0.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalSwimLaneConstraint_RelativeSize_Description")]
        [DefaultValue(0.0f)]
        public float RelativeSize
        {
            get
            {
                return _specSize;
            }
            set
            {
                // Negative sizes are clamped to 0, which means unspecified.
                if (value < 0)
                {
                    _specSize = 0;
                }
                else
                {
                    _specSize = value;
                }
            }
        }

        /// <summary>
        /// The minimum margin margin dimension between the group bounding box and the containing swimlane.
        /// </summary>
        /// <remarks>
        /// The default value is 0.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalSwimLaneConstraint_MinMargin_Description")]
        [DefaultValue(0.0f)]
        public float MinMargin
        {
            get
            {
                return _minMargin;
            }
            set
            {
                // Negative margins are clamped to 0.
                if (value < 0)
                {
                    _minMargin = 0;
                }
                else
                {
                    _minMargin = value;
                }
            }
        }

        /// <summary>
        /// Returns the bounding box containing the other type of nodes present in the swimlane after the layout.
        /// </summary>
        /// <returns>The bounding box.</returns>
        public Rectangle2D GetCalcBoundingBox()
        {
            // A new InternalRect is built from the stored values before conversion, so the
            // returned rectangle is not _calcBBox itself.
            return TranslateUtil.InternalRect2Rectangle2D(
                new InternalRect(_calcBBox.X, _calcBBox.Y, _calcBBox.Width, _calcBBox.Height));
        }

        /// <summary>
        /// Sets the bounding box containing the other type of nodes present in the swimlane after the layout.
        /// </summary>
        /// <param name="box">The bounding box.</param>
        internal void SetCalcBoundingBox(InternalRect box)
        {
            // The box is stored by reference, with no copy.
            _calcBBox = box;
        }

        /// <summary>
        /// The desired position of this swimlane among all the swimlanes containing nodes of same other type.
        /// </summary>
        /// <value>A zero-based index  or -1 if unspecified.</value>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalSwimLaneConstraint_SpecPositionIndex_Description")]
        [DefaultValue(-1)]
        public int SpecPositionIndex
        {
            get
            {
                return _specPositionIndex;
            }
            set
            {
                // Every negative index collapses to -1, the last position.
                if (value < 0)
                {
                    _specPositionIndex = -1;
                }
                else
                {
                    _specPositionIndex = value;
                }
            }
        }

        /// <summary>
        /// Returns the position of this swimlane among all the swimlanes containing nodes of same other type.
        /// </summary>
        /// <value>A zero-based index or -1 if unspecified.</value>
        public int GetCalcPositionIndex()
        {
            return _calcPositionIndex;
        }

        /// <summary>
        /// Sets the position of this swimlane among all the swimlanes containing nodes of same other type.
        /// </summary>
        /// <value>A zero-based index or -1 if unspecified.</value>
        internal void SetCalcPositionIndex(int pos)
        {
            // The value is stored as given, with no range check.
            _calcPositionIndex = pos;
        }

        #region Copying
        internal override object GetFirstSubject()
        {
            return _group;
        }

        internal override void SetFirstSubject(object subject)
        {
            _group = (HierarchicalNodeGroup)subject;
        }
        #endregion

        #region Validation
        internal override bool Validate(IGraphModel model)
        {
            return ValidateGroup(model, GetGroup());
        }

        internal override void ValidateForLayout(HGraph graph)
        {
            // Starts out valid, and the group check below can mark it invalid.
            SetValidForLayout(true);
            ValidateGroupForLayout(graph, GetGroup());
        }

        internal override void ActAfterAdd(ConstraintManager manager)
        {
            // The group is registered with the manager, as in the other group constraints.
            manager.AddGroup(GetGroup());
        }
        #endregion
    }
}
