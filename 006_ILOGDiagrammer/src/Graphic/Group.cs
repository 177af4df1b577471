/*
 * Concrete composite used for grouping. It has no default anchors and takes part in graph layout
 * as a transparent nested graph with no subgraph correction. It allows link reparenting but no
 * collapsed anchor, and its selection graphic hides the move handle when the selection is small.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.Graphic
{
    /// <include file='Doc/GroupDoc.xml' path='CLASS_COMMENTS/CLASS[@name="Group"]/*'/>
    [ToolboxItemFilter("ILOG.Diagrammer.Graphic", ToolboxItemFilterType.Prevent)]
    [System.ComponentModel.DesignerCategory("Component")]
    [SelectionGraphic(typeof(GroupSelectionGraphic))]
    [LocalizedDescription("GroupDescription")]
    public class Group : Composite, INestedGraph
    {
        /// <include file='Doc/GroupDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetDefaultAnchors"]/*'/>
        public override ICollection<Anchor> GetDefaultAnchors()
        {
            // Returns a fresh empty list on each call, so a group offers no anchors of its own.
            return new List<Anchor>();
        }

        /// <include file='Doc/GroupDoc.xml' path='METHOD_COMMENTS/METHOD[@name="SupportsGraphLayout"]/*'/>
        public override bool SupportsGraphLayout()
        {
            return true;
        }

        NestedGraphMode INestedGraph.NestedGraphMode
        {
            get
            {
                return NestedGraphMode.Transparent;
            }
        }
        /// <summary>
        /// Empty: the layout's subgraph is left as it is.
        /// </summary>
        void INestedGraph.CorrectSubgraph (GraphLayout.GraphLayout layout)
        {
        }

        internal override bool SupportsCollapsedAnchor()
        {
            return false;
        }
        
        /// <include file='Doc/GroupDoc.xml' path='PROP_COMMENTS/PROPERTY[@name="SupportsLinkReparenting"]/*'/>
        protected internal override bool SupportsLinkReparenting
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Selection adornment applied to groups through the SelectionGraphic attribute.
    /// </summary>
    public class GroupSelectionGraphic : DefaultSelectionGraphic
    {
        public GroupSelectionGraphic(GraphicObject obj)
            : base(obj)
        {
        }

        protected override bool ShowMoveHandle
        {
            get
            {
                return !HasSmallSize;
            }
        }
    }
}
