using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ILOG.Diagrammer.Properties
{
    /// <summary>
    /// The library's texts, cursors and pictures. Texts come from a resource set named
    /// ILOG.Diagrammer.Properties.Resources when the assembly carries one, else from the English
    /// default given here; cursors and pictures are drawn by <see cref="ResourceImages"/>.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ILOG.Diagrammer.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static string GetString(string key, string defaultText)
        {
            try
            {
                string s = ResourceManager.GetString(key, Culture);
                if (s != null) return s;
            }
            catch (MissingManifestResourceException)
            {
            }
            return defaultText;
        }

        public static string Anchor_BoundsAnchorFormat { get { return GetString("Anchor_BoundsAnchorFormat", "Bounds anchor: {0}"); } }
        public static string Anchor_DelegateAnchorFormat { get { return GetString("Anchor_DelegateAnchorFormat", "Delegate anchor"); } }
        public static string Anchor_PolyPointsAnchorFormat { get { return GetString("Anchor_PolyPointsAnchorFormat", "Poly points anchor: {0}"); } }
        public static string Anchor_PolylineAnchorFormat { get { return GetString("Anchor_PolylineAnchorFormat", "Polyline anchor: {0}"); } }
        public static string Anchor_PolylineAnchorPointFormat { get { return GetString("Anchor_PolylineAnchorPointFormat", "Polyline anchor point: {0}"); } }
        public static string Anchor_ShapeAnchorFormat { get { return GetString("Anchor_ShapeAnchorFormat", "Shape anchor"); } }
        public static string ArcSelectionGraphic_MoveAngleHandleDescription { get { return GetString("ArcSelectionGraphic_MoveAngleHandleDescription", "Move angle handle"); } }
        public static string ArcSelectionGraphic_MoveAngleHandleStatusBarText { get { return GetString("ArcSelectionGraphic_MoveAngleHandleStatusBarText", "Move angle handle"); } }
        public static string ArcSelectionGraphic_MoveAngleHandleToolTip { get { return GetString("ArcSelectionGraphic_MoveAngleHandleToolTip", "Move angle handle"); } }
        public static string Basic2DShapeSelectionGraphic_ControlHandleDescription { get { return GetString("Basic2DShapeSelectionGraphic_ControlHandleDescription", "Control handle"); } }
        public static string Basic2DShapeSelectionGraphic_ControlHandleStatusBarText { get { return GetString("Basic2DShapeSelectionGraphic_ControlHandleStatusBarText", "Control handle"); } }
        public static string Basic2DShapeSelectionGraphic_ControlHandleToolTip { get { return GetString("Basic2DShapeSelectionGraphic_ControlHandleToolTip", "Control handle"); } }
        public static string BezierSelectionGraphic_MoveControlPointHandleDescription { get { return GetString("BezierSelectionGraphic_MoveControlPointHandleDescription", "Move control point handle"); } }
        public static string BezierSelectionGraphic_MoveControlPointHandleStatusBarText { get { return GetString("BezierSelectionGraphic_MoveControlPointHandleStatusBarText", "Move control point handle"); } }
        public static string BezierSelectionGraphic_MoveControlPointHandleToolTip { get { return GetString("BezierSelectionGraphic_MoveControlPointHandleToolTip", "Move control point handle"); } }
        public static string CircleSelectionGraphic_ChangeRadiusHandleDescription { get { return GetString("CircleSelectionGraphic_ChangeRadiusHandleDescription", "Change radius handle"); } }
        public static string CircleSelectionGraphic_ChangeRadiusHandleStatusBarText { get { return GetString("CircleSelectionGraphic_ChangeRadiusHandleStatusBarText", "Change radius handle"); } }
        public static string CircleSelectionGraphic_ChangeRadiusHandleToolTip { get { return GetString("CircleSelectionGraphic_ChangeRadiusHandleToolTip", "Change radius handle"); } }
        public static string ConstraintEditor_EastNeighbor { get { return GetString("ConstraintEditor_EastNeighbor", "East neighbor"); } }
        public static string ConstraintEditor_ExtremityNode { get { return GetString("ConstraintEditor_ExtremityNode", "Extremity node"); } }
        public static string ConstraintEditor_FirstNode { get { return GetString("ConstraintEditor_FirstNode", "First node"); } }
        public static string ConstraintEditor_Help_Initial { get { return GetString("ConstraintEditor_Help_Initial", "Help initial"); } }
        public static string ConstraintEditor_Help_NoLayout { get { return GetString("ConstraintEditor_Help_NoLayout", "Help no layout"); } }
        public static string ConstraintEditor_Help_SelectedOneSubject { get { return GetString("ConstraintEditor_Help_SelectedOneSubject", "Help selected one subject"); } }
        public static string ConstraintEditor_Help_SelectedTwoSubjects { get { return GetString("ConstraintEditor_Help_SelectedTwoSubjects", "Help selected two subjects"); } }
        public static string ConstraintEditor_Help_SelectionChanged { get { return GetString("ConstraintEditor_Help_SelectionChanged", "Help selection changed"); } }
        public static string ConstraintEditor_LevelRangeGroup { get { return GetString("ConstraintEditor_LevelRangeGroup", "Level range group"); } }
        public static string ConstraintEditor_ListFormat { get { return GetString("ConstraintEditor_ListFormat", "List: {0}, {1}"); } }
        public static string ConstraintEditor_LowerGroup { get { return GetString("ConstraintEditor_LowerGroup", "Lower group"); } }
        public static string ConstraintEditor_NodeGroupsNotSupported { get { return GetString("ConstraintEditor_NodeGroupsNotSupported", "Node groups not supported"); } }
        public static string ConstraintEditor_NotANodeFormat { get { return GetString("ConstraintEditor_NotANodeFormat", "Not anode: {0}"); } }
        public static string ConstraintEditor_SecondNode { get { return GetString("ConstraintEditor_SecondNode", "Second node"); } }
        public static string ConstraintEditor_SideBySideGroup { get { return GetString("ConstraintEditor_SideBySideGroup", "Side by side group"); } }
        public static string ConstraintEditor_SpreadGroup { get { return GetString("ConstraintEditor_SpreadGroup", "Spread group"); } }
        public static string ConstraintEditor_SwimLaneGroup { get { return GetString("ConstraintEditor_SwimLaneGroup", "Swim lane group"); } }
        public static string ConstraintEditor_UpperGroup { get { return GetString("ConstraintEditor_UpperGroup", "Upper group"); } }
        public static string ConstraintEditor_WestNeighbor { get { return GetString("ConstraintEditor_WestNeighbor", "West neighbor"); } }
        public static string CreateGraphicObjectInteractor_Status_InOp { get { return GetString("CreateGraphicObjectInteractor_Status_InOp", "Status in op"); } }
        public static string CreateGraphicObjectInteractor_Status_NoOp { get { return GetString("CreateGraphicObjectInteractor_Status_NoOp", "Status no op"); } }
        public static string CreateLinkInteractor_CreateLinkTransactionDescription { get { return GetString("CreateLinkInteractor_CreateLinkTransactionDescription", "Create link"); } }
        public static string CreateLinkInteractor_MovableAnchorTooltipFormat { get { return GetString("CreateLinkInteractor_MovableAnchorTooltipFormat", "Movable anchor tooltip: {0}"); } }
        public static string CreateLinkInteractor_ReconnectLinkTransactionDescription { get { return GetString("CreateLinkInteractor_ReconnectLinkTransactionDescription", "Reconnect link"); } }
        public static string CreateLinkInteractor_Status_MovingAnchor { get { return GetString("CreateLinkInteractor_Status_MovingAnchor", "Status moving anchor"); } }
        public static string CreateLinkInteractor_Status_OverAnchor { get { return GetString("CreateLinkInteractor_Status_OverAnchor", "Status over anchor"); } }
        public static string CreateLinkInteractor_Status_OverEmptySpace { get { return GetString("CreateLinkInteractor_Status_OverEmptySpace", "Status over empty space"); } }
        public static string CreateLinkInteractor_Status_OverMovableAnchor { get { return GetString("CreateLinkInteractor_Status_OverMovableAnchor", "Status over movable anchor"); } }
        public static string CreateLinkInteractor_Status_OverNode { get { return GetString("CreateLinkInteractor_Status_OverNode", "Status over node"); } }
        public static string CreatePolyPointsInteractor_Status_EndOnRightClick { get { return GetString("CreatePolyPointsInteractor_Status_EndOnRightClick", "Status end on right click"); } }
        public static string CreatePolyPointsInteractor_Status_InOp_Freehand { get { return GetString("CreatePolyPointsInteractor_Status_InOp_Freehand", "Status in op freehand"); } }
        public static string CreatePolyPointsInteractor_Status_InOp_NoFreehand { get { return GetString("CreatePolyPointsInteractor_Status_InOp_NoFreehand", "Status in op no freehand"); } }
        public static string CreatePolyPointsInteractor_Status_NoOp_Freehand { get { return GetString("CreatePolyPointsInteractor_Status_NoOp_Freehand", "Status no op freehand"); } }
        public static string CreatePolyPointsInteractor_Status_NoOp_NoFreehand { get { return GetString("CreatePolyPointsInteractor_Status_NoOp_NoFreehand", "Status no op no freehand"); } }
        public static string DefaultSelectionGraphic_MoveRotationCenterHandleDescription { get { return GetString("DefaultSelectionGraphic_MoveRotationCenterHandleDescription", "Move rotation center handle"); } }
        public static string DefaultSelectionGraphic_MoveRotationCenterHandleStatusBarText { get { return GetString("DefaultSelectionGraphic_MoveRotationCenterHandleStatusBarText", "Move rotation center handle"); } }
        public static string DefaultSelectionGraphic_MoveRotationCenterHandleToolTip { get { return GetString("DefaultSelectionGraphic_MoveRotationCenterHandleToolTip", "Move rotation center handle"); } }
        public static string DefaultSelectionGraphic_RotateHandleDescription { get { return GetString("DefaultSelectionGraphic_RotateHandleDescription", "Rotate handle"); } }
        public static string DefaultSelectionGraphic_RotateHandleStatusBarText { get { return GetString("DefaultSelectionGraphic_RotateHandleStatusBarText", "Rotate handle"); } }
        public static string DefaultSelectionGraphic_RotateHandleToolTip { get { return GetString("DefaultSelectionGraphic_RotateHandleToolTip", "Rotate handle"); } }
        public static Bitmap Delete { get { return ResourceImages.CreateIcon("Delete"); } }
        public static string EditAnchorsInteractor_AddAnchorTooltip { get { return GetString("EditAnchorsInteractor_AddAnchorTooltip", "Add anchor tooltip"); } }
        public static string EditAnchorsInteractor_EditAnchorsTransactionDescription { get { return GetString("EditAnchorsInteractor_EditAnchorsTransactionDescription", "Edit anchors"); } }
        public static string EditAnchorsInteractor_MovableAnchorTooltipFormat { get { return GetString("EditAnchorsInteractor_MovableAnchorTooltipFormat", "Movable anchor: {0}"); } }
        public static string EditAnchorsInteractor_MovableDefaultAnchorTooltipFormat { get { return GetString("EditAnchorsInteractor_MovableDefaultAnchorTooltipFormat", "Movable default anchor tooltip: {0}"); } }
        public static string EditAnchorsInteractor_Status_MovingAnchor { get { return GetString("EditAnchorsInteractor_Status_MovingAnchor", "Status moving anchor"); } }
        public static string EditAnchorsInteractor_Status_OverEmptySpace { get { return GetString("EditAnchorsInteractor_Status_OverEmptySpace", "Status over empty space"); } }
        public static string EditAnchorsInteractor_Status_OverMovableAnchor { get { return GetString("EditAnchorsInteractor_Status_OverMovableAnchor", "Status over movable anchor"); } }
        public static string EditAnchorsInteractor_Status_OverMovableDefaultAnchor { get { return GetString("EditAnchorsInteractor_Status_OverMovableDefaultAnchor", "Status over movable default anchor"); } }
        public static string EditAnchorsInteractor_Status_OverNode { get { return GetString("EditAnchorsInteractor_Status_OverNode", "Status over node"); } }
        public static string EditGradientInteractor_Ready { get { return GetString("EditGradientInteractor_Ready", "Ready"); } }
        public static string ExpertPropertiesTab_TabName { get { return GetString("ExpertPropertiesTab_TabName", "Tab name"); } }
        public static string FillDialogAdvancedPage { get { return GetString("FillDialogAdvancedPage", "Fill dialog advanced page"); } }
        public static string FillDialogGradientPage { get { return GetString("FillDialogGradientPage", "Fill dialog gradient page"); } }
        public static string FillDialogPatternPage { get { return GetString("FillDialogPatternPage", "Fill dialog pattern page"); } }
        public static string FillDialogSolidPage { get { return GetString("FillDialogSolidPage", "Fill dialog solid page"); } }
        public static string FillDialogTexturePage { get { return GetString("FillDialogTexturePage", "Fill dialog texture page"); } }
        public static string GradientSelectionGraphic_GradientStopHandleDescription { get { return GetString("GradientSelectionGraphic_GradientStopHandleDescription", "Gradient stop handle"); } }
        public static string GradientSelectionGraphic_GradientStopHandleStatusBarText { get { return GetString("GradientSelectionGraphic_GradientStopHandleStatusBarText", "Gradient stop handle"); } }
        public static string GradientSelectionGraphic_GradientStopHandleToolTip { get { return GetString("GradientSelectionGraphic_GradientStopHandleToolTip", "Gradient stop handle"); } }
        public static string GraphLayoutDialog_DefaultConfiguration { get { return GetString("GraphLayoutDialog_DefaultConfiguration", "Default configuration"); } }
        public static string GraphLayout_GraphLayoutTransactionDescription { get { return GetString("GraphLayout_GraphLayoutTransactionDescription", "Graph layout"); } }
        public static string LinearGradientSelectionGraphic_MoveHandleDescription { get { return GetString("LinearGradientSelectionGraphic_MoveHandleDescription", "Move handle"); } }
        public static string LinearGradientSelectionGraphic_MoveHandleStatusBarText { get { return GetString("LinearGradientSelectionGraphic_MoveHandleStatusBarText", "Move handle"); } }
        public static string LinearGradientSelectionGraphic_MoveHandleToolTip { get { return GetString("LinearGradientSelectionGraphic_MoveHandleToolTip", "Move handle"); } }
        public static string LinearGradientSelectionGraphic_PointHandleDescription { get { return GetString("LinearGradientSelectionGraphic_PointHandleDescription", "Point handle"); } }
        public static string LinearGradientSelectionGraphic_PointHandleStatusBarText { get { return GetString("LinearGradientSelectionGraphic_PointHandleStatusBarText", "Point handle"); } }
        public static string LinearGradientSelectionGraphic_PointHandleToolTip { get { return GetString("LinearGradientSelectionGraphic_PointHandleToolTip", "Point handle"); } }
        public static string LinearGradientSelectionGraphic_RotateHandleDescription { get { return GetString("LinearGradientSelectionGraphic_RotateHandleDescription", "Rotate handle"); } }
        public static string LinearGradientSelectionGraphic_RotateHandleStatusBarText { get { return GetString("LinearGradientSelectionGraphic_RotateHandleStatusBarText", "Rotate handle"); } }
        public static string LinearGradientSelectionGraphic_RotateHandleToolTip { get { return GetString("LinearGradientSelectionGraphic_RotateHandleToolTip", "Rotate handle"); } }
        public static string PanInteractor_Status_InOp { get { return GetString("PanInteractor_Status_InOp", "Status in op"); } }
        public static string PanInteractor_Status_NoOp { get { return GetString("PanInteractor_Status_NoOp", "Status no op"); } }
        public static string PathDataSelectionGraphic_BezierSegmentAddPointDescription { get { return GetString("PathDataSelectionGraphic_BezierSegmentAddPointDescription", "Bezier segment add point"); } }
        public static string PathDataSelectionGraphic_BezierSegmentAddPointStatusBarText { get { return GetString("PathDataSelectionGraphic_BezierSegmentAddPointStatusBarText", "Bezier segment add point"); } }
        public static string PathDataSelectionGraphic_BezierSegmentAddPointToolTip { get { return GetString("PathDataSelectionGraphic_BezierSegmentAddPointToolTip", "Bezier segment add point"); } }
        public static string PathDataSelectionGraphic_LineSegmentAddPointDescription { get { return GetString("PathDataSelectionGraphic_LineSegmentAddPointDescription", "Line segment add point"); } }
        public static string PathDataSelectionGraphic_LineSegmentAddPointStatusBarText { get { return GetString("PathDataSelectionGraphic_LineSegmentAddPointStatusBarText", "Line segment add point"); } }
        public static string PathDataSelectionGraphic_LineSegmentAddPointToolTip { get { return GetString("PathDataSelectionGraphic_LineSegmentAddPointToolTip", "Line segment add point"); } }
        public static string PathDataSelectionGraphic_MoveHandleDescription { get { return GetString("PathDataSelectionGraphic_MoveHandleDescription", "Move handle"); } }
        public static string PathDataSelectionGraphic_MoveHandleStatusBarText { get { return GetString("PathDataSelectionGraphic_MoveHandleStatusBarText", "Move handle"); } }
        public static string PathDataSelectionGraphic_MoveHandleToolTip { get { return GetString("PathDataSelectionGraphic_MoveHandleToolTip", "Move handle"); } }
        public static string PathDataSelectionGraphic_QuadSegmentAddPointDescription { get { return GetString("PathDataSelectionGraphic_QuadSegmentAddPointDescription", "Quad segment add point"); } }
        public static string PathDataSelectionGraphic_QuadSegmentAddPointStatusBarText { get { return GetString("PathDataSelectionGraphic_QuadSegmentAddPointStatusBarText", "Quad segment add point"); } }
        public static string PathDataSelectionGraphic_QuadSegmentAddPointToolTip { get { return GetString("PathDataSelectionGraphic_QuadSegmentAddPointToolTip", "Quad segment add point"); } }
        public static string PathGradientSelectionGraphic_CenterPointHandleDescription { get { return GetString("PathGradientSelectionGraphic_CenterPointHandleDescription", "Center point handle"); } }
        public static string PathGradientSelectionGraphic_CenterPointHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_CenterPointHandleStatusBarText", "Center point handle"); } }
        public static string PathGradientSelectionGraphic_CenterPointHandleToolTip { get { return GetString("PathGradientSelectionGraphic_CenterPointHandleToolTip", "Center point handle"); } }
        public static string PathGradientSelectionGraphic_MoveAndCreateHandleDescription { get { return GetString("PathGradientSelectionGraphic_MoveAndCreateHandleDescription", "Move and create handle"); } }
        public static string PathGradientSelectionGraphic_MoveAndCreateHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_MoveAndCreateHandleStatusBarText", "Move and create handle"); } }
        public static string PathGradientSelectionGraphic_MoveAndCreateHandleToolTip { get { return GetString("PathGradientSelectionGraphic_MoveAndCreateHandleToolTip", "Move and create handle"); } }
        public static string PathGradientSelectionGraphic_MoveHandleDescription { get { return GetString("PathGradientSelectionGraphic_MoveHandleDescription", "Move handle"); } }
        public static string PathGradientSelectionGraphic_MoveHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_MoveHandleStatusBarText", "Move handle"); } }
        public static string PathGradientSelectionGraphic_MoveHandleToolTip { get { return GetString("PathGradientSelectionGraphic_MoveHandleToolTip", "Move handle"); } }
        public static string PathGradientSelectionGraphic_ResizeHandleDescription { get { return GetString("PathGradientSelectionGraphic_ResizeHandleDescription", "Resize handle"); } }
        public static string PathGradientSelectionGraphic_ResizeHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_ResizeHandleStatusBarText", "Resize handle"); } }
        public static string PathGradientSelectionGraphic_ResizeHandleToolTip { get { return GetString("PathGradientSelectionGraphic_ResizeHandleToolTip", "Resize handle"); } }
        public static string PathGradientSelectionGraphic_RotateHandleDescription { get { return GetString("PathGradientSelectionGraphic_RotateHandleDescription", "Rotate handle"); } }
        public static string PathGradientSelectionGraphic_RotateHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_RotateHandleStatusBarText", "Rotate handle"); } }
        public static string PathGradientSelectionGraphic_RotateHandleToolTip { get { return GetString("PathGradientSelectionGraphic_RotateHandleToolTip", "Rotate handle"); } }
        public static string PathGradientSelectionGraphic_StartPointHandleDescription { get { return GetString("PathGradientSelectionGraphic_StartPointHandleDescription", "Start point handle"); } }
        public static string PathGradientSelectionGraphic_StartPointHandleStatusBarText { get { return GetString("PathGradientSelectionGraphic_StartPointHandleStatusBarText", "Start point handle"); } }
        public static string PathGradientSelectionGraphic_StartPointHandleToolTip { get { return GetString("PathGradientSelectionGraphic_StartPointHandleToolTip", "Start point handle"); } }
        public static string PolyPointsSelectionGraphic_AddPointHandleDescription { get { return GetString("PolyPointsSelectionGraphic_AddPointHandleDescription", "Add point handle"); } }
        public static string PolyPointsSelectionGraphic_AddPointHandleStatusBarText { get { return GetString("PolyPointsSelectionGraphic_AddPointHandleStatusBarText", "Add point handle"); } }
        public static string PolyPointsSelectionGraphic_AddPointHandleToolTip { get { return GetString("PolyPointsSelectionGraphic_AddPointHandleToolTip", "Add point handle"); } }
        public static string PolyPointsSelectionGraphic_MoveHandleDescription { get { return GetString("PolyPointsSelectionGraphic_MoveHandleDescription", "Move handle"); } }
        public static string PolyPointsSelectionGraphic_MoveHandleStatusBarText { get { return GetString("PolyPointsSelectionGraphic_MoveHandleStatusBarText", "Move handle"); } }
        public static string PolyPointsSelectionGraphic_MoveHandleToolTip { get { return GetString("PolyPointsSelectionGraphic_MoveHandleToolTip", "Move handle"); } }
        public static string Printing_authorPattern { get { return GetString("Printing_authorPattern", "[Author]"); } }
        public static string Printing_datePattern { get { return GetString("Printing_datePattern", "[Date]"); } }
        public static string Printing_documentPattern { get { return GetString("Printing_documentPattern", "[Document]"); } }
        public static string Printing_fileNamePattern { get { return GetString("Printing_fileNamePattern", "[File]"); } }
        public static string Printing_none { get { return GetString("Printing_none", "(none)"); } }
        public static string Printing_pagePattern { get { return GetString("Printing_pagePattern", "[Page]"); } }
        public static string Printing_pageX { get { return GetString("Printing_pageX", "Page [Page]"); } }
        public static string Printing_pageXofY { get { return GetString("Printing_pageXofY", "Page [Page] of [Pages]"); } }
        public static string Printing_pagesPattern { get { return GetString("Printing_pagesPattern", "[Pages]"); } }
        public static string Printing_preparedBy { get { return GetString("Printing_preparedBy", "Prepared by [Author]"); } }
        public static string Printing_timePattern { get { return GetString("Printing_timePattern", "[Time]"); } }
        public static string ReshapeSelectionGraphic_ResizeHandleDescription { get { return GetString("ReshapeSelectionGraphic_ResizeHandleDescription", "Resize handle"); } }
        public static string ReshapeSelectionGraphic_ResizeHandleStatusBarText { get { return GetString("ReshapeSelectionGraphic_ResizeHandleStatusBarText", "Resize handle"); } }
        public static string ReshapeSelectionGraphic_ResizeHandleToolTip { get { return GetString("ReshapeSelectionGraphic_ResizeHandleToolTip", "Resize handle"); } }
        public static string RotateViewInteractor_Status_InOperation { get { return GetString("RotateViewInteractor_Status_InOperation", "Status in operation"); } }
        public static string RotateViewInteractor_Status_Over { get { return GetString("RotateViewInteractor_Status_Over", "Status over"); } }
        public static string SelectInteractor_MoveObjectsTransactionDescription { get { return GetString("SelectInteractor_MoveObjectsTransactionDescription", "Move objects"); } }
        public static string SelectInteractor_Status_Copying { get { return GetString("SelectInteractor_Status_Copying", "Status copying"); } }
        public static string SelectInteractor_Status_CopyingReparenting { get { return GetString("SelectInteractor_Status_CopyingReparenting", "Status copying reparenting"); } }
        public static string SelectInteractor_Status_DragRect { get { return GetString("SelectInteractor_Status_DragRect", "Status drag rect"); } }
        public static string SelectInteractor_Status_Moving { get { return GetString("SelectInteractor_Status_Moving", "Status moving"); } }
        public static string SelectInteractor_Status_NoOp { get { return GetString("SelectInteractor_Status_NoOp", "Status no op"); } }
        public static string SelectInteractor_Status_Reparenting { get { return GetString("SelectInteractor_Status_Reparenting", "Status reparenting"); } }
        public static string SelectionGraphic_ChangeDescription { get { return GetString("SelectionGraphic_ChangeDescription", "Change"); } }
        public static string SelectionGraphic_MoveDescription { get { return GetString("SelectionGraphic_MoveDescription", "Move"); } }
        public static string SelectionGraphic_MoveStatusBarText { get { return GetString("SelectionGraphic_MoveStatusBarText", "Move"); } }
        public static string SelectionGraphic_MoveToolTip { get { return GetString("SelectionGraphic_MoveToolTip", "Move"); } }
        public static string ViewInteractor_CreateObjectTransactionDescription { get { return GetString("ViewInteractor_CreateObjectTransactionDescription", "Create object: {0}"); } }
        public static string ViewInteractor_RemoveObjectTransactionDescription { get { return GetString("ViewInteractor_RemoveObjectTransactionDescription", "Remove object: {0}"); } }
        public static Bitmap ZoomIn { get { return ResourceImages.CreateIcon("ZoomIn"); } }
        public static string ZoomInteractor_Status_InOp { get { return GetString("ZoomInteractor_Status_InOp", "Status in op"); } }
        public static string ZoomInteractor_Status_NoOp { get { return GetString("ZoomInteractor_Status_NoOp", "Status no op: {0}"); } }
        public static Bitmap ZoomOut { get { return ResourceImages.CreateIcon("ZoomOut"); } }
        public static Bitmap ZoomToFit { get { return ResourceImages.CreateIcon("ZoomToFit"); } }
        public static Bitmap add { get { return ResourceImages.CreateIcon("add"); } }
        public static byte[] addanchor { get { return ResourceImages.CreateCursor("addanchor"); } }
        public static byte[] addremovesel { get { return ResourceImages.CreateCursor("addremovesel"); } }
        public static Bitmap chips1 { get { return ResourceImages.CreateTexture("chips1"); } }
        public static byte[] copysel { get { return ResourceImages.CreateCursor("copysel"); } }
        public static Bitmap date { get { return ResourceImages.CreateIcon("date"); } }
        public static Bitmap document { get { return ResourceImages.CreateIcon("document"); } }
        public static Bitmap downover { get { return ResourceImages.CreateIcon("downover"); } }
        public static byte[] duplicate { get { return ResourceImages.CreateCursor("duplicate"); } }
        public static Bitmap file { get { return ResourceImages.CreateIcon("file"); } }
        public static Bitmap floor1 { get { return ResourceImages.CreateTexture("floor1"); } }
        public static Bitmap floor2 { get { return ResourceImages.CreateTexture("floor2"); } }
        public static Bitmap floor3 { get { return ResourceImages.CreateTexture("floor3"); } }
        public static Bitmap granit1 { get { return ResourceImages.CreateTexture("granit1"); } }
        public static byte[] handdown { get { return ResourceImages.CreateCursor("handdown"); } }
        public static byte[] handup { get { return ResourceImages.CreateCursor("handup"); } }
        public static Bitmap marble1 { get { return ResourceImages.CreateTexture("marble1"); } }
        public static Bitmap mesh1 { get { return ResourceImages.CreateTexture("mesh1"); } }
        public static byte[] move { get { return ResourceImages.CreateCursor("move"); } }
        public static Bitmap moveHandle { get { return ResourceImages.CreateIcon("moveHandle"); } }
        public static Bitmap movedown { get { return ResourceImages.CreateIcon("movedown"); } }
        public static Bitmap moveup { get { return ResourceImages.CreateIcon("moveup"); } }
        public static Bitmap other1 { get { return ResourceImages.CreateTexture("other1"); } }
        public static Bitmap other3 { get { return ResourceImages.CreateTexture("other3"); } }
        public static Bitmap other5 { get { return ResourceImages.CreateTexture("other5"); } }
        public static Bitmap overdown { get { return ResourceImages.CreateIcon("overdown"); } }
        public static Bitmap page { get { return ResourceImages.CreateIcon("page"); } }
        public static Bitmap pages { get { return ResourceImages.CreateIcon("pages"); } }
        public static Bitmap paper1 { get { return ResourceImages.CreateTexture("paper1"); } }
        public static Bitmap paper2 { get { return ResourceImages.CreateTexture("paper2"); } }
        public static byte[] reparent { get { return ResourceImages.CreateCursor("reparent"); } }
        public static byte[] reparentcopy { get { return ResourceImages.CreateCursor("reparentcopy"); } }
        public static byte[] rotation { get { return ResourceImages.CreateCursor("rotation"); } }
        public static byte[] rotationE { get { return ResourceImages.CreateCursor("rotationE"); } }
        public static byte[] rotationN { get { return ResourceImages.CreateCursor("rotationN"); } }
        public static byte[] rotationNE { get { return ResourceImages.CreateCursor("rotationNE"); } }
        public static byte[] rotationNW { get { return ResourceImages.CreateCursor("rotationNW"); } }
        public static byte[] rotationS { get { return ResourceImages.CreateCursor("rotationS"); } }
        public static byte[] rotationSE { get { return ResourceImages.CreateCursor("rotationSE"); } }
        public static byte[] rotationSW { get { return ResourceImages.CreateCursor("rotationSW"); } }
        public static byte[] rotationW { get { return ResourceImages.CreateCursor("rotationW"); } }
        public static Bitmap sat1 { get { return ResourceImages.CreateTexture("sat1"); } }
        public static Bitmap sky1 { get { return ResourceImages.CreateTexture("sky1"); } }
        public static Bitmap snow1 { get { return ResourceImages.CreateTexture("snow1"); } }
        public static Bitmap text { get { return ResourceImages.CreateIcon("text"); } }
        public static Bitmap time { get { return ResourceImages.CreateIcon("time"); } }
        public static Bitmap wall1 { get { return ResourceImages.CreateTexture("wall1"); } }
        public static Bitmap water1 { get { return ResourceImages.CreateTexture("water1"); } }
        public static Bitmap wood1 { get { return ResourceImages.CreateTexture("wood1"); } }
        public static Bitmap wood2 { get { return ResourceImages.CreateTexture("wood2"); } }
        public static byte[] zoominrect { get { return ResourceImages.CreateCursor("zoominrect"); } }
        public static byte[] zoomoutrect { get { return ResourceImages.CreateCursor("zoomoutrect"); } }
    }
}
