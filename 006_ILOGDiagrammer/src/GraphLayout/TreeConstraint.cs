using System.ComponentModel;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// A tree layout constraint representing the neighborhood relationship
    /// between two graph nodes.
    /// 
    /// A neighborhood constraint is typically created directly and added to
    /// a collection of <see cref="IGraphLayoutConstraint"/> constraint objects,
    /// which is specified as a
    /// property of a tree layout object. The neighborhoods specified
    /// in the constraints are then taken into account by the layout.
    /// <para>
    /// Each instance of this class maintains two collections of
    /// graph nodes.
    /// The first collection is called the "first subject",
    /// and the second one the "second subject" of the
    /// constraint.
    /// </para>
    /// <para>
    /// If the first subject contains a node A, and the second a
    /// node B, then the constraint states that
    /// A is the western neighbor of B, and B the eastern neighbor of A.
    /// </para>
    /// <para>
    /// The following code sample shows how such a constraint can be
    /// specified. In this example, the constraint states that
    /// PNode3 should be the western neighbor of
    /// PNode4.
    /// </para>
    /// <code language="C#">
    /// TreeLayout tree = new TreeLayout(myModel);
    /// TreeConstraint hc = new TreeConstraint();
    /// hc.FirstSubject.Add(PNode3);
    /// hc.SecondSubject.Add(PNode4);
    /// tree.Constraints.Add(hc);
    /// // perform the layout
    /// tree.Layout();
    /// </code>
    /// 
    /// <code language="VB.NET">
    /// Dim Tree As TreeLayout = New TreeLayout(myModel)
    /// Dim hc As TreeConstraint = new TreeConstraint()
    /// hc.FirstSubject.Add(PNode3)
    /// hc.SecondSubject.Add(PNode4)
    /// tree.Constraints.Add(hc)
    /// 'perform the layout
    /// tree.Layout()
    /// </code>
    /// <para>
    /// The constraint is only applied when each subject contains exactly one node.
    /// Otherwise, the neighborhoods of the nodes it contains are cleared.
    /// </para>
    /// </summary>
    public class TreeConstraint : IGraphLayoutConstraint
    {

        ///<summary> the west neighbor(s) of the east neighbors in the second subject </summary>
        private Collection<GraphicObject> _firstSubject = new Collection<GraphicObject>();
        
        ///<summary> node on the east side of the constraint.</summary>
        private Collection<GraphicObject> _secondSubject = new Collection<GraphicObject>();
        private float _priority;
        ///<summary>
        /// Creates a new tree layout constraint. 
        /// Specify the priority for the constraint, using the Priority
        /// property. The priority is ignored for tree layout.
        ///<para>
        /// Specify the first subject (that must contain the western node),
        /// using the FirstSubject property, and the second subject (that
        /// must contain the eastern node), using the SecondSubject property.
        /// Each subject must contain one and only one node for the
        /// constraint to be effective.
        ///</para>
        ///</summary>
        public TreeConstraint() {}


         // Aggregates the horizontal constraint into the layout
        void IGraphLayoutConstraint.Add(GraphLayout layout) {
            // The cast throws InvalidCastException when this constraint is added to any layout
            // other than a TreeLayout; the priority is never read here.
            TreeLayout tl = (TreeLayout) layout;
            // Only a one-to-one pairing is applied. An empty subject or one holding several nodes
            // clears every neighbourhood the single-node subjects might still hold from an earlier
            // Add.
            if (_firstSubject.Count == 1 && _secondSubject.Count == 1) {
                tl.SetEastWestNeighboring(_firstSubject[0], _secondSubject[0]);
            } else {
                ((IGraphLayoutConstraint)this).Remove(layout);
            }
        }

         // Removes the horizontal constraint from the layout
        void IGraphLayoutConstraint.Remove(GraphLayout layout) {
            // Called from Add as well, so the cast and the single-node checks must match Add's
            // rules.
            TreeLayout tl = (TreeLayout) layout;
            // Each single node is cleared in both roles, as west and as east, because the layout
            // may have paired it either way. A subject with zero or several nodes is left
            // untouched.
            if (_firstSubject.Count == 1) {
                tl.SetEastWestNeighboring(_firstSubject[0], null);
                tl.SetEastWestNeighboring(null, _firstSubject[0]);
            }
            if (_secondSubject.Count == 1) {
                tl.SetEastWestNeighboring(_secondSubject[0], null);
                tl.SetEastWestNeighboring(null, _secondSubject[0]);
            }
        }
        
      
        /// <summary>
        /// Tree neighbourhoods are set between single nodes, so node groups are refused.
        /// </summary>
        bool IGraphLayoutConstraint.SupportsNodeGroups() {
        return false;
        }

        ///<summary>Node on the west side of the constraint.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<GraphicObject> FirstSubject { get { return _firstSubject; } }
        ///<summary>Node on the east side of the constraint.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<GraphicObject> SecondSubject { get { return _secondSubject; } }
        
        /// <summary>
        /// Editor labels for the two subjects, in the same order as FirstSubject (west) and
        /// SecondSubject (east).
        /// </summary>
        string[] IGraphLayoutConstraint.SubjectDescriptions
        { get { return new string[] {
            Resources.ConstraintEditor_WestNeighbor,
            Resources.ConstraintEditor_EastNeighbor}; } }
        ///<summary>Indicates the priority of the constraint. This property is ignored by 
        /// the tree layout.
        ///</summary>
        [Browsable(false)]
        public float Priority { get { return _priority; } set { _priority = value; } }
    }
}
