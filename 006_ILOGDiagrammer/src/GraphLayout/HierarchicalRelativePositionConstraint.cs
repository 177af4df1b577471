using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout
{
  /// <summary>
  /// Implements a constraint representing the relative position between two nodes or two groups of nodes.
  /// </summary>
  /// <remarks>
  /// The subjects of this constraint are a lower node or group and a upper (=higher) node or group.
  /// The direction of layouting (usually from top to bottom) plays a role here. A node or group which occurs earlier
  /// in the layouting process is called lower and a node or group which occurs later is called upper.
  /// For example in a hierachical layout the ancestor of a node is lower and the offspring is upper.
  /// Comparisons with other constraints or with similar structures like segments are also oriented at this classification. 
  /// </remarks>
  public class HierarchicalRelativePositionConstraint : HierarchicalRelativeConstraint, IGraphLayoutConstraint
  {
   /// <summary>
   /// Creates a new HierarchicalRelativePositionConstraint from two source nodes and a priority value.
   /// </summary>
   /// <remarks>Is passed object is null, a new HierarchicalNodeGroup is created.</remarks>
    /// <remarks>
    /// <para>The Hierarchical layout algorithm may consider zero or more HierarchicalRelativePositionConstraints as set in the property
    /// <see cref="HierarchicalLayout.RelativeConstraints"/>. 
    /// These constraints describe a relative position two nodes or group of nodes should have.</para>
    /// <para>A priority value is used to weigh the importance of this constraint
    /// against other constraints. PriorityConstants.REQUIRED means that this constraint must be fulfilled,
    /// any lower value means the constraint is handled in a flexible manner and will be violated if other constraints
    /// have a higher priority.</para>
    /// <para>If other layout algorithms than HierarchicalLayout shall regard this type of constraints the method HierarchicalRelativePositionConstraint.GetDirectedRelativeConstraint
    /// may be useful.</para>
    /// </remarks>
    /// <param name="lowerNodeOrGroup">
    /// Defines the lower node or group. If the object is null, a new node group is created.
    /// Valid types are IHierarchicalConstrainable and HierarchicalNodeGroup.
    /// </param>
    /// <param name="higherNodeOrGroup">
    /// Defines the higher node or group If the object is null, a new node group is created.
    /// Valid types are IHierarchicalConstrainable and HierarchicalNodeGroup.
    /// </param>
    /// <param name="priority">Defines the priority connected with the constraint.</param>
   public HierarchicalRelativePositionConstraint(object lowerNodeOrGroup, object higherNodeOrGroup, float priority)
     : base(lowerNodeOrGroup,higherNodeOrGroup, priority)
   {

   }

    /// <summary>
    /// Copy constructor for a new HierarchicalRelativePositionConstraint from an already existing one.
    /// </summary>
    /// <param name="source">
    /// The constraint to copy.
    /// </param>
   public HierarchicalRelativePositionConstraint(HierarchicalRelativePositionConstraint source) : base(source)
   {
   }

   /// <summary>
   /// Performs a deep copy of this constraint.
   /// </summary>
   /// <remarks>
   /// This method does not copy the subject.
   /// The copied constraint has the same subject as the original one.
   /// If the subject is a group, direct references to the original group are passed.
   /// </remarks>
   /// <returns>A deep copy of this constraint.</returns>
   public override HierarchicalConstraint Copy()
   {
     // This delegates to the copy constructor. The subjects are shared, not cloned, as the remarks
     // above describe.
     return new HierarchicalRelativePositionConstraint(this);
   }

    /// <summary>
    /// Returns the current lower subject of this position constraint.
    /// </summary>
    /// <returns>The current lower subject which may be a node or a group.</returns>
    public object GetLowerSubject()
    {
      // This may be an IHierarchicalConstrainable or a HierarchicalNodeGroup, and it is the same
      // object that was passed in or created.
      return _lwNodeOrGroup;
    }

    /// <summary>
    /// Returns the current higher subject of this position constraint.
    /// </summary>
    /// <returns>The current higher subject which may be a node or a group.</returns>
    public object GetHigherSubject()
    {
      return _hgNodeOrGroup;
    }

    /// <summary>
    /// Creates a new HierarchicalRelativePositionConstraint with two new, empty node groups as subjects
    /// and a priority value of zero.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The Hierarchical layout algorithm may consider zero or more HierarchicalRelativePositionConstraints as set in the property
    /// <see cref="HierarchicalLayout.RelativeConstraints"/>. 
    /// These constraints describe a relative position two nodes or group of nodes should have.</para>
    /// <para>A priority value is used to weigh the importance of this constraint
    /// against other constraints. PriorityConstants.REQUIRED means that this constraint must be fulfilled,
    /// any lower value means the constraint is handled in a flexible manner and will be violated if other constraints
    /// have a higher priority.</para>
    /// <para>If other layout algorithms than HierarchicalLayout shall regard this type of constraints the method HierarchicalRelativePositionConstraint.GetDirectedRelativeConstraint
    /// may be useful.</para>
    /// <para><i>This constructor can be useful for generic application-code (that not even knows up-front if hierarchical layout is used), especially Property-Browsers
    /// (like the one used witin ConstraintEditor).</i></para>
    /// </remarks>
    public HierarchicalRelativePositionConstraint() : this(new HierarchicalNodeGroup(), new HierarchicalNodeGroup(), 0.0F)
    {
    }

    #region IGraphLayoutConstraint-Implementation
    /// <summary>
    /// Hidden from property grids. The descriptions are listed in the same order as the subjects,
    /// lower first and upper second.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    string[] IGraphLayoutConstraint.SubjectDescriptions
    {
      get
      {
        return new string[] { 
                              ILOG.Diagrammer.Properties.Resources.ConstraintEditor_LowerGroup , 
                              ILOG.Diagrammer.Properties.Resources.ConstraintEditor_UpperGroup 
                            };
      }
    }
    #endregion
  }
}
