using System.ComponentModel;
using System.Drawing.Design;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Represents a constraint that two nodes of a 
    /// <see cref="HierarchicalLayout"/> will be at the same 
    /// level (rank). 
    /// </summary>
    /// <remarks>
    /// <para>
    /// Constraints of this kind are usually necessary to represent 
    /// circuit-like structures in 
    /// hierarchical diagrams.
    /// </para>
    /// </remarks> 
    public class HierarchicalSameLevelConstraint : 
      HierarchicalConstraint, IGraphLayoutConstraint {

        private object _node1;
        private object _node2;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="node1">
        /// The first node that will be on the same level.
        /// </param>
        /// <param name="node2">
        /// The second node that will be on the same level.
        /// </param>
        public HierarchicalSameLevelConstraint(object node1, object node2) 
          : base(float.MaxValue) {
            _node1 = node1;
            _node2 = node2;
        }

        /// <summary>
        /// Initializes a new instance of this class by copying another constraint.
        /// </summary>
        /// <param name="source">
        /// The constraint to copy.
        /// </param>
        public HierarchicalSameLevelConstraint(HierarchicalSameLevelConstraint source) 
          : base(source) {
            // Copies the subject references, not the objects they refer to, so source and copy
            // share the same nodes.
            _node1 = source._node1;
            _node2 = source._node2;
        }

        /// <summary>
        ///  Creates a duplicate of this constraint.
        /// </summary>
        /// <returns>A copy of the constraint.</returns>
        public override HierarchicalConstraint Copy() {
            return new HierarchicalSameLevelConstraint(this);
        }

        /// <summary>
        /// Returns the first node in this constraint.
        /// </summary>
        /// <returns>The first node in this constraint.</returns>
        public object GetFirstNode() {
            return _node1;
        }

        /// <summary>
        /// Returns the second node in this constraint.
        /// </summary>
        /// <returns>The second node in this constraint.</returns>
        public object GetSecondNode() {
            return _node2;
        }



        /// <summary>
        /// The first and second subjects map directly onto the two nodes, so
        /// IGraphLayoutConstraint.Add overwrites them with the first entry of each subject
        /// collection.
        /// </summary>
        internal override object GetFirstSubject() {
            return _node1;
        }

        internal override void SetFirstSubject(object subject) {
            _node1 = subject;
        }

        internal override object GetSecondSubject() {
            return _node2;
        }

        internal override void SetSecondSubject(object subject) {
            _node2 = subject;
        }

        /// <summary>
        /// Both nodes must be non-null nodes of the model; groups are rejected because ValidateNode
        /// only asks the model whether the object is a node.
        /// </summary>
        internal override bool Validate(IGraphModel model) {
            if (!this.ValidateNode(model, this.GetFirstNode())) {
                return false;
            }
            if (!this.ValidateNode(model, this.GetSecondNode())) {
                return false;
            }
            return true;
        }

        internal override void ValidateForLayout(HGraph graph) {
            // Resets the flag first, since the node checks below can only clear it.
            this.SetValidForLayout(true);
            this.ValidateNodeForLayout(graph, this.GetFirstNode());
            this.ValidateNodeForLayout(graph, this.GetSecondNode());
        }

        /// <summary>
        /// Nothing to register because this constraint never holds node groups.
        /// </summary>
        internal override void ActAfterAdd(ConstraintManager manager) {
        }

		/// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public HierarchicalSameLevelConstraint()
		  : this((object)null, (object)null) {}

        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions {
            get {
                return new string[] { Resources.ConstraintEditor_FirstNode, 
                                      Resources.ConstraintEditor_SecondNode
                };
            }
        }

        bool IGraphLayoutConstraint.SupportsNodeGroups() {
            // Only single nodes are supported, so Add keeps just the first entry of each subject
            // collection.
            return false;
        }
	}
}
