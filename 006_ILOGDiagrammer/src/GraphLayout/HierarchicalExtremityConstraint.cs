using System.ComponentModel;

using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Represents an hierarchical constraint type to put nodes at an extremity of a level.
    /// </summary>
    public class HierarchicalExtremityConstraint : HierarchicalConstraint, IGraphLayoutConstraint
    {
        /// <summary>
        /// A single node only; SupportsNodeGroups returns false.
        /// </summary>
        private object _node;
        private HierarchicalLayoutSide _side;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HierarchicalExtremityConstraint() :
            this(null,
            HierarchicalLayoutSide.North) { }

        #region IGraphLayoutConstraint Members
        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions
        {
            get
            {
                return new string[] { Resources.ConstraintEditor_ExtremityNode };
            }
        }

        /// <summary>
        /// Tells callers that this constraint does not take a node group as its subject.
        /// </summary>
        bool IGraphLayoutConstraint.SupportsNodeGroups()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node">The node to be placed at the desired extremity.</param>
        /// <param name="side">The side of the level at which the node is placed.</param>
        public HierarchicalExtremityConstraint(object node, HierarchicalLayoutSide side) : 
            base(2.7222588e+38f)
        {
            _node = node;
            _side = side;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">the source object.</param>
        public HierarchicalExtremityConstraint(HierarchicalExtremityConstraint source) :
            base(source)
        {
            _node = source._node;
            _side = source._side;
        }
        /// <summary>
        /// Returns a deep copy of this constraint.
        /// </summary>
        /// <returns>A deep copy of this constraint.</returns>
        public override HierarchicalConstraint Copy()
        {
            return new HierarchicalExtremityConstraint(this);
        }

        /// <summary>
        /// Returns the node subject to constraint.
        /// </summary>
        public object GetNode()
        {
            return _node;
        }

        /// <summary>
        /// Indicates which side of a level the node must be in.
        /// </summary>
        /// <remarks>
        /// The default is <see cref="HierarchicalLayoutSide.North"/>.
        /// </remarks>
        [Localizable(false)]
        [Browsable(true)]
        [GraphLayoutDescription("HierarchicalExtremityConstraint_Side_Description")]
        [DefaultValue(HierarchicalLayoutSide.North)]
        public HierarchicalLayoutSide Side
        {
            get { return _side; }
            set { _side = value; }
        }

        #region Copying
        internal override object GetFirstSubject()
        {
            return _node;
        }

        internal override void SetFirstSubject(object subject)
        {
            _node = subject;
        }
        #endregion

        #region Validation
        internal override bool Validate(IGraphModel model)
        {
            return ValidateNode(model, GetNode());
        }

        internal override void ValidateForLayout(HGraph graph)
        {
            SetValidForLayout(true);
            // Checks a single node rather than a group.
            ValidateNodeForLayout(graph, GetNode());
        }

        /// <summary>
        /// There is no group to register, so nothing is added to the manager.
        /// </summary>
        internal override void ActAfterAdd(ConstraintManager manager)
        {
        }
        #endregion
    }
}
