using System.Drawing.Design;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Represents an abstract relationship between two 
    /// nodes or groups of nodes in a
    /// <see cref="HierarchicalLayout"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This is the root class for relative multi-node constraints 
    /// for a <see cref="HierarchicalLayout"/>. These constraints mostly
    /// determine the relative ranks of nodes in the hierarchy. A rank is the
    /// horizontal centerline that a node tends to align with in a hierarchical
    /// layout that grows downwards. The vertical staggering in the layout maps each
    /// rank to a horizontal centerline.
    /// </para>
    /// <para>
    /// A hierarchical constraint has a First subject and a Second subject. Each of
    /// these subjects may be:
    /// <list type="bullet">
    /// <item>
    /// a node
    /// </item>
    /// <item>
    /// a <see cref="HierarchicalNodeGroup"/>
    /// </item>
    /// <item>
    /// a collection of any number of nodes and <see cref="HierarchicalNodeGroup"/>s
    /// </item>
    /// </list> and may be specified using the <see cref="FirstSubject"/>
    /// and the <see cref="SecondSubject"/> collections.
    /// </para>
    /// </remarks>
    public abstract class HierarchicalRelativeConstraint : 
      HierarchicalConstraint {

        /// <summary>
        /// The lower subject; it maps to the first subject and may be a single node or a
        /// HierarchicalNodeGroup.
        /// </summary>
        internal object _lwNodeOrGroup;
        /// <summary>
        /// The higher subject; it maps to the second subject and may be a single node or a
        /// HierarchicalNodeGroup.
        /// </summary>
        internal object _hgNodeOrGroup;

        /// <summary>
        ///  Creates a duplicate of this constraint.
        /// </summary>
        /// <returns>A copy of the constraint.</returns>
        public abstract override HierarchicalConstraint Copy();

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="lowerNodeOrGroup">
        /// The node or the group in the lower position.
        /// </param>
        /// <param name="higherNodeOrGroup">
        /// The node or the group in the higher position.
        /// </param>
        /// <param name="priority">
        /// The relative priority of this constraint over other constraints.
        /// </param>
        public HierarchicalRelativeConstraint(object lowerNodeOrGroup, 
                                              object higherNodeOrGroup,
                                              float priority) : base(priority) {
            this._lwNodeOrGroup = lowerNodeOrGroup;
            this._hgNodeOrGroup = higherNodeOrGroup;
        }

        /// <summary>
        /// Initializes a new instance of this class by copying another constraint.
        /// </summary>
        /// <param name="source">
        /// The constraint to copy.
        /// </param>
        public HierarchicalRelativeConstraint(HierarchicalRelativeConstraint source) 
          : base(source) {
            // Copies the subject references, so a group held by the source is shared with the copy
            // rather than duplicated.
            this._lwNodeOrGroup = source._lwNodeOrGroup;
            this._hgNodeOrGroup = source._hgNodeOrGroup;
        }

        internal override object GetFirstSubject() {
            return this._lwNodeOrGroup;
        }

        internal override void SetFirstSubject(object subject) {
            this._lwNodeOrGroup = subject;
        }

        internal override object GetSecondSubject() {
            return this._hgNodeOrGroup;
        }

        internal override void SetSecondSubject(object subject) {
            this._hgNodeOrGroup = subject;
        }

        /// <summary>
        /// Each side may be a node or a node group; a null on either side makes the constraint
        /// invalid.
        /// </summary>
        internal override bool Validate(IGraphModel model) {
            if (!this.ValidateNodeOrGroup(model, this.GetFirstSubject())) {
                return false;
            }
            if (!this.ValidateNodeOrGroup(model, this.GetSecondSubject())) {
                return false;
            }
            return true;
        }

        internal override void ValidateForLayout(HGraph graph) {
            // Resets the flag before the checks because they can only clear it; the groups' own
            // layout validity must already be up to date.
            this.SetValidForLayout(true);
            this.ValidateNodeOrGroupForLayout(graph, this.GetFirstSubject());
            this.ValidateNodeOrGroupForLayout(graph, this.GetSecondSubject());
        }

        /// <summary>
        /// Groups used as subjects are registered with the manager so that their validity and
        /// membership are known to it; single nodes need no registration.
        /// </summary>
        internal override void ActAfterAdd(ConstraintManager manager) {
            object subject = this.GetFirstSubject();
            if (subject is HierarchicalNodeGroup) {
                manager.AddGroup((HierarchicalNodeGroup)subject);
            }
            subject = this.GetSecondSubject();
            if (subject is HierarchicalNodeGroup) {
                manager.AddGroup((HierarchicalNodeGroup)subject);
            }
        }
    }
}
