using System.ComponentModel;
using System.Drawing.Design;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Represents a constraint in a 
    /// <see cref="HierarchicalLayout"/> between two nodes
    /// or a collection of nodes (or <see cref="HierarchicalNodeGroup"/>
    /// objects) that will be on
    /// different ranked levels. 
    /// </summary>
    /// <remarks>
    /// <para>
    /// The constraint has a 
    /// <see cref="HierarchicalConstraint.Priority"/> 
    /// property and applies both to singleton 
    /// <see cref="GraphicObject"/> objects and to
    /// <see cref="HierarchicalNodeGroup"/> objects.
    /// </para>
    /// </remarks> 
    public class HierarchicalRelativeLevelConstraint : 
      HierarchicalRelativeConstraint, IGraphLayoutConstraint {

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="lowerNodeOrGroup">
        /// The node or the group in lower position.
        /// </param>
        /// <param name="higherNodeOrGroup">
        /// The node or the group in higher position.
        /// </param>
        /// <param name="priority">
        /// The relative priority of this constraint over other constraints.
        /// </param>
        public HierarchicalRelativeLevelConstraint(object lowerNodeOrGroup, 
                                                   object higherNodeOrGroup, 
                                                   float priority) 
          : base(lowerNodeOrGroup, higherNodeOrGroup, priority) {}

        /// <summary>
        /// Initializes a new instance of this class by copying another constraint.
        /// </summary>
        /// <param name="source">
        /// The constraint to copy.
        /// </param>
        public HierarchicalRelativeLevelConstraint(HierarchicalRelativeLevelConstraint source) 
            : base(source) {}

        /// <summary>
        ///  Creates a duplicate of this constraint.
        /// </summary>
        /// <returns>A copy of the constraint.</returns>
        public override HierarchicalConstraint Copy() {
            // The copy shares the subjects with this constraint, including any group objects.
            return new HierarchicalRelativeLevelConstraint(this);
        }



        /// <summary>
        /// Returns the lower node or group in this constraint.
        /// </summary>
        /// <returns>The lower node or group in this constraint.</returns>
        public object GetLowerSubject() {
            // Same object as the first subject, so setting FirstSubject and calling Add changes
            // what this returns.
            return this._lwNodeOrGroup;
        }

        /// <summary>
        /// Returns the higher node or group in this constraint.
        /// </summary>
        /// <returns>The higher node or group in this constraint.</returns>
        public object GetHigherSubject() {
            return this._hgNodeOrGroup;
        }

		/// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public HierarchicalRelativeLevelConstraint() 
		  : this(
            new HierarchicalNodeGroup(), 
            new HierarchicalNodeGroup(), 
            0) {}

        [Browsable(false)]
        string[] IGraphLayoutConstraint.SubjectDescriptions {
            get {
                return new string[] { Resources.ConstraintEditor_LowerGroup, 
                                      Resources.ConstraintEditor_UpperGroup
                };
            }
        }
	}
}
