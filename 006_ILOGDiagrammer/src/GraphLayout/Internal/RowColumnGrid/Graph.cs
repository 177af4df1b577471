using System;
using System.Collections;
using ILOG.Diagrammer;

namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
/** 
 * This class is the root class for any graph layout. The graph layout class
 * defines how nodes and arcs of a graph are arranged. Subclasses implement
 * various ways to arrange nodes and arcs (or not to do).
 *
 * <p> This class provides a common interface to setup and invoke graph layout:
 * {@link #Attach attach(IGraphModel)} ,
 * {@link #Layout Layout(bool)}, 
 * {@link #Detach detach()}.
 *
 * <p> This graph layout provider is intended to be used by the
 * {@link Layout} graph layout.
 *
 * @see GraphLayout
 * @see Layout
 */
internal abstract class Graph
{
    /**
     * A predefined node comparator meaning that no special order applies.
     * This option may improve the performance of the layout.
     */
    public static readonly System.Collections.IComparer NO_ORDERING = null;

    /** 
     * A predefined node comparator that sorts nodes depending on the drawing
     * direction. That is, sorting is done by width (respectively height)
     * when the drawing direction is horizontal (respectively vertical).
     * Bigger nodes come first. This node comparator is sufficient in most
     * cases and is the default one.
     */
    public static readonly PredefinedNodeComparator AUTOMATIC_ORDERING = CreateDummyComparator();
        
    /** 
     * A predefined node comparator that sorts nodes depending on their height.
     * Bigger nodes come first.
     */
    public static readonly PredefinedNodeComparator DESCENDING_HEIGHT = CreateDummyComparator();
   
    /** 
     * A predefined node comparator that sorts nodes depending on their height.
     * Smaller nodes come first.
     */
    public static readonly PredefinedNodeComparator ASCENDING_HEIGHT = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their width.
     * Smaller nodes come first.
     */
    public static readonly PredefinedNodeComparator ASCENDING_WIDTH = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their width.
     * Bigger nodes come first.
     */
    public static readonly PredefinedNodeComparator DESCENDING_WIDTH = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their area.
     * Smaller nodes come first.
     */
    public static readonly PredefinedNodeComparator ASCENDING_AREA = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their area.
     * Bigger nodes come first.
     */
    public static readonly PredefinedNodeComparator DESCENDING_AREA = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their index.
     * Nodes with smaller index come first.
     */
    public static readonly PredefinedNodeComparator ASCENDING_INDEX = CreateDummyComparator();

    /** 
     * A predefined node comparator that sorts nodes depending on their index.
     * Nodes with greater index come first.
     */
    public static readonly PredefinedNodeComparator DESCENDING_INDEX = CreateDummyComparator();

    /**
     * The name of the attach property used by {@link Layout}. It defines
     * at what point the graph layout object has been
     * {@link #Attach attached} to a grid.
     */
    protected internal static readonly string ATTACH_PROPERTY = "ilvGraphOnMatrixAttach";
    
    /**
     * The graph layout to which this graph layout belongs. 
     */
    private GraphLayout _graphLayout = null;

    /**
     * The current {@link IGraphModel graph model} that is being layout out.
     */
    private IGraphModel _graphModel = null;

    /**
     * The current layout mode.
     */
    private int _layoutMode;

   /** 
     * The current alignment decision for all nodes in horizontal direction.
     */
    private int _globalHorizAlignment;

    /** 
     * The current alignment decision for all nodes in vertical direction.
     */
    private int _globalVertAlignment;
   
    /**
     * The current incremental layout mode for all nodes. If this value is
     * true, the positions of the nodes are not changed at the beginning of the layout. 
     *
     * Defaulted to false.
     */
    private bool _incrementalMode = false;

    /**
     * The maximum dimension for a graph area. That is, the cumulative height
     * of a column must be less than or equal to the maximum height, 
     * or the cumulative width of a row must be less than or equal to 
     * the maximum width.
     */
    private float _maxDimension;

    /** 
     * The maximum number of nodes per row or column.
     */
    private int _maxNumberOfNodesPerRowOrColumn;

    /**
     * The position from which the layout will start.
     */
    private InternalPoint _position = null;

    /** 
     * The current node box interface. 
     */
    private Diagrammer.GraphLayout.INodeBoxProvider _nodeBoxInterface = null;

    /**
     * Whether the y-axis is inverted.
     */
    private bool _invertedCoords = false;
    
    /**
     * The bounding box cache. It maps node objects to {@link InternalRect}.
     */
    private Hashtable _bboxCache = null;
    
    /// <summary>
    /// Sorters for the predefined orders, created once per instance in the constructor.
    /// </summary>
    private ArrayStableSort _sortByAscendingIndex;
    private ArrayStableSort _sortByDescendingIndex;
    private ArrayStableSort _sortByDescendingWidth;
    private ArrayStableSort _sortByAscendingWidth;
    private ArrayStableSort _sortByDescendingHeight;
    private ArrayStableSort _sortByAscendingHeight;
    private ArrayStableSort _sortByDescendingArea;
    private ArrayStableSort _sortByAscendingArea;

    /**
     * The original comparator.
     */
    private System.Collections.IComparer _originalComparator;

    /**
     * All predefined comparators.
     */
    private static readonly PredefinedNodeComparator[] ALL_PREDEFINED_COMPARATORS = 
    new PredefinedNodeComparator[] { 
        AUTOMATIC_ORDERING, 
        DESCENDING_HEIGHT,
        ASCENDING_HEIGHT,
        ASCENDING_WIDTH,
        DESCENDING_WIDTH,
        ASCENDING_AREA,
        DESCENDING_AREA,
        ASCENDING_INDEX,
        DESCENDING_INDEX,
        DESCENDING_INDEX
    };

    /// <summary>
    /// Static field initializers run in text order before this body, so the array already holds the
    /// comparator instances. Declaring the array above the comparator fields would fill it with
    /// nulls.
    /// </summary>
    static Graph() {
        InitPredefinedNodeComparators(ALL_PREDEFINED_COMPARATORS);
    }    

    /**
     * This constructor is protected, and automatically called by subclasses.
     */
    protected internal Graph(GraphLayout graphLayout)
    {
        // One sorter is created per predefined order and reused for every sort. Each sorter holds
        // this instance so it can read the cached boxes.
        _graphLayout = graphLayout;
       
        _sortByAscendingIndex = new SortNodesByIndex(this, true);
        _sortByDescendingIndex = new SortNodesByIndex(this, false);
        _sortByDescendingWidth = new SortNodesByWidth(this, false);
        _sortByAscendingWidth = new SortNodesByWidth(this, true);
        _sortByDescendingHeight = new SortNodesByHeight(this, false);
        _sortByAscendingHeight = new SortNodesByHeight(this, true);
        _sortByDescendingArea = new SortNodesByArea(this, false);
        _sortByAscendingArea = new SortNodesByArea(this, true);
    }

    /**
     * Performs the actual layout of the attached graph model.
     */
    protected internal abstract void DoLayout(bool redraw);

    /**
     * Tests whether the layout may continue.
     */
    protected internal abstract bool MayContinue();

    /**
     * Called each time a layout step has been performed.
     */
    protected internal abstract void LayoutStepPerformed();

    /**
     * Returns the individual horizontal alignment of the given node.
     */
    protected internal abstract int GetHorizontalIndividualAlignment(Object node);

    /**
     * Returns the individual vertical alignment of the given node.
     */
    protected internal abstract int GetVerticalIndividualAlignment(Object node);

    /**
     * Tests whether the given layout mode is supported.
     */
    protected internal abstract bool IsSupportedLayoutMode(int mode);

    /**
     * Returns the index of the given node.
     */
    protected internal abstract int GetNodeIndex(Object node);
    
    /**
     * Disposes this graph layout.
     */
    public virtual void Dispose() {
        // Dispose detaches the model first, then drops the remaining references.
        Detach();
        _graphLayout = null; 
        _position = null; 
        _nodeBoxInterface = null;
    }

    /**
     * Attaches this graph layout, specifing its graph model. If a previous
     * {@link IGraphModel graph model} has been attached, it is first
     * {@link #Detach detach}ed.
     *
     * @param graphModel the {@link IGraphModel graph model} to
     * be layout out.
     * @see #Detach
     */     
    public virtual void Attach(IGraphModel graphModel) {
        // The previous model is always detached first, even when the same model is attached again.
        Detach();
        this._graphModel = graphModel;
    }

    /**
     * Detaches the graph model attached to this graph layout.
     *
     * <p> It is possible to {@link #Attach attach} this graph 
     * layout after {@link #Detach detach} is called. 
     *
     * @see #Attach
     */
    public virtual void Detach() 
    {
        _graphModel = null;
    }
 
    /**
     * Invokes the graph layout, specifying if redrawing is allowed during the
     * layout. This method must not be called before {@link #Attach attach} is
     * called.
     *
     * @param redraw whether the graph layout can redraw the graph while laying
     * it out. If this value is false, then any nodes/arcs position will not
     * update until the layout is done.
     */
    public void Layout(bool redraw) {
        // The box cache is built before DoLayout so every GetNodeBox call during the layout reads
        // boxes as they were when the layout started, not as they are after earlier moves. The
        // finally block drops the cache even if DoLayout throws. Outside Layout the cache is null,
        // so GetNodeBox and the sorters that use it work only from within DoLayout.
        try {
            UpdateBBoxCache();  
            DoLayout(redraw);
        }
        finally {
            CleanBBoxCache();
        }
    }

    internal virtual void UpdateIncremental() {
    }

    /**
     * This method is invoked during construction of this graph layout object
     * by the this {@link GraphLayout}. This method permits to transfer some
     * global graph layout options from the layout to this graph layout.
     *
     * @param layoutRegion {@link #SetPosition(InternalPoint) setPosition} from the
     * corresponding bounding box.
     */
    public virtual void TransferLayoutOptions(InternalRect layoutRegion) {
        // Only the origin of the region is used. Its size is ignored here.
        SetPosition(new InternalPoint(layoutRegion.X, layoutRegion.Y));
    }
  
    /**
     * Returns the current {@link IGraphModel graph model} attached
     * to this graph layout, or <CODE>null</CODE> if no graph model
     * is attached.
     *
     * @see #Attach
     */
    public IGraphModel GetGraphModel() {
        return _graphModel;
    }

    /**
     * Returns the {@link GraphLayout graph layout} to which this
     * graph layout has been attached.
     */
    public virtual GraphLayout GetLayout() {
        return _graphLayout;
    }

    /** 
     * Sets whether to lay out the graph incrementally. After the
     * graph is first layed out in the normal mode<it>(that is, all nodes
     * are assigned with a new location and size)</it>, one can specifically
     * modify the graph and do the incremental layout to get the new graph
     * layout. By doing the incremental layout, those nodes and links in
     * the unchanged part of the graph is not moved or resized by the
     * layout manager<it>(postprocessing does not count in this rule)</it> 
     * to preserve the user's preference. The performance of incremental
     * layout is close to that of the normal layout if most of the
     * nodes/links in the graph are changed,it can be significantly faster
     * if few of the nodes/links is changed.
     * 
     * <p>Note that the result of the incremental layout is not guaranteed
     * the same as that of the normal one, mostly because all new nodes/links
     * are not assigned with some random location, so different location
     * assignment may come up with different result.</p>
     */
    public void SetIncrementalMode(bool enable) {
        _incrementalMode = enable;
    }

    /**
     * Tests whether the graph layout is in the incremental mode.
     *
     * @see #SetIncrementalMode(bool) setIncrementalMode
     */
    public bool IsIncrementalMode() {
        return _incrementalMode;
    }

    /**
     * Sets the alignment decision for all nodes in horizontal direction.
     * It can be individual alignment (where the information is specified
     * by user in {@link Node}).
     * 
     * <p> The alignment option only works for special layout modes<it>(the
     * various graph layout directions are supported in relative mode,while
     * only grid and serpentine layout are supported in absolute
     * mode)</it>. The actual working layout modes for the automatic
     * alignment is defined in each concrete graph layout implementation.
     * 
     * <p> Not all the possible alignment modes are supported yet.
     *
     * @see #GetGlobalHorizontalAlignment()
     * @see #SetGlobalVerticalAlignment(int)
     * @see #GetGlobalVerticalAlignment()
     * @see #GetHorizontalIndividualAlignment(Object)
     * and
     * @see #GetVerticalIndividualAlignment(Object)
     */
    public void SetGlobalHorizontalAlignment(int alignment) {
        this._globalHorizAlignment = alignment;
    } 

    /**
     * Gets the alignment decision for all nodes in horizontal direction.
     *
     * @see #SetGlobalHorizontalAlignment(int)
     * @see #SetGlobalVerticalAlignment(int)
     * @see #GetGlobalVerticalAlignment()
     * @see #GetHorizontalIndividualAlignment(Object)
     * and
     * @see #GetVerticalIndividualAlignment(Object)
     */
    public int GetGlobalHorizontalAlignment() {
        return _globalHorizAlignment;
    }

    /**
     * Sets the alignment decision for all nodes in vertical direction.
     *
     * @see #SetGlobalHorizontalAlignment(int)
     * @see #GetGlobalHorizontalAlignment()
     * @see #GetGlobalVerticalAlignment()
     * @see #GetHorizontalIndividualAlignment(Object)
     * and
     * @see #GetVerticalIndividualAlignment(Object)
     */
    public void SetGlobalVerticalAlignment(int alignment) {
        this._globalVertAlignment = alignment;
    } 

    /**
     * Gets the alignment decision for all nodes in vertical direction.
     *
     * @see #SetGlobalHorizontalAlignment(int)
     * @see #GetGlobalHorizontalAlignment()
     * @see #SetGlobalVerticalAlignment(int)
     * @see #GetHorizontalIndividualAlignment(Object)
     * and
     * @see #GetVerticalIndividualAlignment(Object)
     */
    public int GetGlobalVerticalAlignment() {
        return _globalVertAlignment;
    }

    /**
     * Gets the individual alignment decision for the given
     * <CODE>node</CODE> in horizontal direction
     * by inspecting the <CODE>node</CODE> object if the current {@link
     * #getGlobalHorizontalAlignment() global horizontal alignment decision} is individual.
     * Otherwise, the global alignment decision is returned.
     */
    protected internal virtual int GetHorizontalAlignment(Object node)
    {
        int globalAlignment = GetGlobalHorizontalAlignment();
        // The value 99 selects the per-node alignment from the subclass. Any other value applies
        // to all nodes as it is.
        if(globalAlignment!=99)
            return globalAlignment;   
        return GetHorizontalIndividualAlignment(node);
    }
 
    /**
     * Gets the individual alignment decision for the given
     * <CODE>node</CODE> in vertical direction
     * by inspecting the <CODE>node</CODE> object if the current {@link
     * #getGlobalVerticalAlignment() global vertical alignment decision} is individual.
     * Otherwise, the global alignment decision is returned.
     */
    protected internal virtual int GetVerticalAlignment(Object node)
    {
        int globalAlignment = GetGlobalVerticalAlignment();
        // The value 99 selects the per-node alignment from the subclass. Any other value applies
        // to all nodes as it is.
        if(globalAlignment!=99)
            return globalAlignment;   
        return GetVerticalIndividualAlignment(node);
    }
 
    /** 
     * Sets the upper left corner of the bounding box in which the graph
     * should be drawn.
     *
     * @param point the upper left corner.
     *
     * @see #GetPosition()
     * @see #GetPositionX()
     * @see #GetPositionY()
     * @see #SetMaxDimension(float)
     */
    public void SetPosition(InternalPoint point) {
        _position = point;
    }

    /** 
     * @see #SetPosition(InternalPoint)
     */
    public InternalPoint GetPosition() {
        return _position;
    }

    /**
     * Returns the X coordinate to use when laying out the graph.
     */
    public float GetPositionX() {
        // Inverted coordinates swap the axes so that layout code can be written for one direction
        // only. Example: position (5, 20) inverted gives X 20 and Y 5.
        return (!_invertedCoords) ? _position.X : _position.Y;
    }

    /**
     * Returns the Y coordinate to use when laying out the graph.
     */
    public float GetPositionY() {
        return (!_invertedCoords) ? _position.Y : _position.X;
    }
    
    
    /**
     * Sets the maximum dimension for a graph area. That is, the cumulative
     * height of a column must be less than or equal to the maximum height, 
     * or the cumulative width of a row must be less than or equal to 
     * the maximum width. For sake of simplicity, width and height refer to 
     * the graph layout direction.
     *
     * @param dim the maximum value to reach before creating a new row (for
     * {@link GraphLayout#VERTICAL_DIRECTION vertical direction})
     * or column (for {@link GraphLayout#HORIZONTAL_DIRECTION horizontal
     * direction})
     * .
     * @see #GetMaxDimension()
     * @see #GetPosition()
     * @see #GetPositionX()
     * @see #GetPositionY()
     * @see #SetPosition(InternalPoint)
     */
    public void SetMaxDimension(float dim) {
        _maxDimension = dim;
    }

    /**
     * Sets the maximum number of nodes per row or column.
     */
    public void SetMaxNumberOfNodesPerRowOrColumn(int nNodes) {
        _maxNumberOfNodesPerRowOrColumn = nNodes;
    }

    /**
     * Returns the maximum number of nodes per row or column.
     */
    public int GetMaxNumberOfNodesPerRowOrColumn() {
        return _maxNumberOfNodesPerRowOrColumn;
    }

    /**
     * Sets the {@link INodeBoxProvider node interface}. It permits to
     * make any node work out of the box.
     *
     * @param nodeBoxInterface the node interface to set.
     * <CODE>null</CODE> to restore the default interface.
     * @see #GetNodeBoxInterface()
     */
    public void SetNodeBoxInterface(Diagrammer.GraphLayout.INodeBoxProvider nodeBoxInterface) {
        // can be null
        this._nodeBoxInterface = nodeBoxInterface;
    }

    /**
     * Gets the current {@link INodeBoxProvider node interface}.
     *
     * @return the current node interface, or
     * <CODE>null</CODE> if no special node interface is used.
     * @see #SetNodeBoxInterface(Diagrammer.GraphLayout.INodeBoxProvider)
     */
    public virtual Diagrammer.GraphLayout.INodeBoxProvider GetNodeBoxInterface() {
        return _nodeBoxInterface;
    }

    /**
     * Returns the maximum dimension for a graph area. That is, the cumulative
     * height of a column must be less than or equal to the maximum height, 
     * or the cumulative width of a row must be less than or equal to 
     * the maximum width. For sake of simplicity, width and height refer to 
     * the graph layout direction.
     *
     * @see #SetMaxDimension(float)
     */
    public float GetMaxDimension() {
        return _maxDimension;
    }

    /**
     * Tests whether a node is fixed or not using {@link
     * GraphLayout#GetFixed(Object) graph layout}. A fixed node cannot
     * be layout out so that it preserves its X{@link
     * GraphLayout#SetX(Object, double) x}/Y{@link 
     * GraphLayout#SetY(Object, double) y} location and size.
     *
     * @return true if the node is fixed.
     */
    public bool IsFixed(Object node) {
        return GetLayout().GetFixed(node);
    }

    /**
     * Moves the specified node of the graph to an absolute location.
     */
    protected internal void MoveNode(object node, float x, float y, bool redraw)
    {
        IGraphModel model = this.GetGraphModel();
        InternalRect r = GraphModelUtil.BoundingBox(model, node);

        // With a node box provider, the requested x and y place the provider's box, which may be
        // offset from the model bounding box. The offset is added so the model box moves by the
        // same amount. Example: model box X 10, provider box X 14, target x 100 gives a model move
        // to x 96.
        if(_nodeBoxInterface!=null) {
            InternalRect r2 = TranslateUtil.GetBox(_nodeBoxInterface, model, node);
            x += r.X - r2.X;
            y += r.Y - r2.Y;
        }

        // Moves smaller than 1e-05 on both axes are skipped to avoid needless model updates.
        // LayoutStepPerformed is still called for every node, moved or not.
        if(Math.Abs(r.X-x) > 1e-05 || Math.Abs(r.Y-y) > 1e-05) 
            model.MoveNode(node, x, y);

        LayoutStepPerformed();
    }

    /** 
     * Sets the given layout mode. 
     *
     * @exception ArgumentException if the given mode is wrong
     * @see #GetLayoutMode()
     */
    public virtual void SetLayoutMode(int mode)
    {
        // The mode is validated before it is stored. On an unsupported mode the exception leaves
        // the previous mode unchanged.
        if (!IsSupportedLayoutMode(mode)) 
            throw new ArgumentException("unsupported layout mode: " + mode);
        _layoutMode = mode;
    }
 
    /** 
     * Gets the current layout mode. 
     *
     * @see #SetLayoutMode(int)
     */
    public virtual int GetLayoutMode()
    {
        return _layoutMode;
    }

    /**
     * Initializes predefined node comparators by kind.
     */
    private static void InitPredefinedNodeComparators(PredefinedNodeComparator[] comparators) {
        for (int i=0; i<comparators.Length; i++) {
            PredefinedNodeComparator.StoreType(comparators[i]);
        }
    }

    private static PredefinedNodeComparator CreateDummyComparator() {
        return new PredefinedNodeComparator();
    }

    /** 
     * Sets the optional node comparator to sort nodes depending on custom criterion. 
     *
     * All nodes are sorted while doing the layout so that, for instance, bigger
     * nodes come first or highlighted nodes appear at the end.
     * The reason why it's optional is that nodes don't be necessarily comparable.
     *
     * @param comparator if {@link #AUTOMATIC_ORDERING},
     * the bigger nodes come first. If it's {@link #NO_ORDERING}, no sort is done;
     * otherwise it defines at runtime how to sort nodes.
     *
     * @see #NO_ORDERING
     * @see #AUTOMATIC_ORDERING
     */
    public void SetNodeComparator(System.Collections.IComparer comparator)
    {
        _originalComparator = comparator;
    }
    
    /** 
     * Returns the current node comparator.
     *
     * @see #SetNodeComparator(Comparator)
     */
    public virtual System.Collections.IComparer GetNodeComparator()
    {
        return _originalComparator;
    }

    /** 
     * This method stably sorts the given nodes using {@link
     * #GetNodeComparator() current node comparator}.
     */
    protected internal virtual void SortNodes(System.Collections.ArrayList vectNodes)
    {
        ArrayStableSort sorter = GetNodeSorter();
        if (sorter != null ) 
            SortNodesVector(sorter, vectNodes); 
    }
       
    private ArrayStableSort GetNodeSorter()
    {
        System.Collections.IComparer comparator = GetNodeComparator();
        // Comparators are matched by reference. The predefined ones only serve as keys for the
        // sorters built in the constructor. Any other comparator gets a new wrapper on each call,
        // and null (NO_ORDERING) means the list is left as it is.
        if (comparator == NO_ORDERING)
            return null;
        else if(comparator == AUTOMATIC_ORDERING) 
            return IsInvertedCoords() ? 
                   _sortByDescendingWidth : _sortByDescendingHeight;
        else if(comparator == DESCENDING_HEIGHT) 
            return _sortByDescendingHeight;
        else if(comparator == ASCENDING_HEIGHT) 
            return _sortByAscendingHeight;
        else if(comparator == ASCENDING_WIDTH) 
            return _sortByAscendingWidth;
        else if(comparator == DESCENDING_WIDTH) 
            return _sortByDescendingWidth;
        else if(comparator == ASCENDING_AREA) 
            return _sortByAscendingArea;
        else if(comparator == DESCENDING_AREA) 
            return _sortByDescendingArea;
        else if(comparator == ASCENDING_INDEX) 
            return _sortByAscendingIndex;
        else if(comparator == DESCENDING_INDEX) 
            return _sortByDescendingIndex;
        else
            return comparator!=null ? new SortNodesByComparator(this, comparator) : null;
    }
 
    /**
     * Sets whether the y-axis is inverted.
     */
    public void SetInvertedCoords(bool inverted)
    {
        _invertedCoords = inverted;
    }

    /**
     * Tests whether the y-axis is inverted.
     *
     * @see #SetInvertedCoords(bool) setInvertedCoords
     */
    public bool IsInvertedCoords()
    {
        return _invertedCoords;
    }

    /**
     * Returns the cached bounding box of the node. The cache is filled by
     * the method {@link #Layout(bool) Layout(bool)}
     * before the {@link #DoLayout(bool) doLayout(bool)} method.
     *
     * @param node the node for which the bounding box is retrieved.
     *
     * @see #CleanBBoxCache()
     */
    protected internal virtual InternalRect GetNodeBox(Object node)
    {
        // The Hashtable indexer returns null for a node absent from the cache, for example one
        // added to the model after the cache was filled.
        return (InternalRect)_bboxCache[node];
    }   
 
    /**
     * This method fills the bounding box cache with the node
     * interface if provided, or by using the {@link
     * GraphModelUtil#BoundingBox(IGraphModel,Object) graph model}.
     */
    private void UpdateBBoxCache()
    {
        // The capacity of 500 only sizes the table. The cache is rebuilt on every Layout call, and
        // each node's box comes from the provider if one is set, otherwise from the model.
        _bboxCache = new Hashtable(500);
        IJavaStyleEnumerator e = TranslateUtil.Collection2JavaStyleEnum(GetGraphModel().Nodes);
        Object node = null;
        InternalRect r = null;
        while(e.HasMoreElements()) {
            node = e.NextElement();
            r = ComputeNodeBox(node);
            _bboxCache[node] = r;
        }
    }

    private void CleanBBoxCache() {
        _bboxCache = null;
    }

    private InternalRect ComputeNodeBox(Object node) {
        return (_nodeBoxInterface!=null) ? 
                  TranslateUtil.GetBox(_nodeBoxInterface, _graphModel, node) 
                : GraphModelUtil.BoundingBox(_graphModel, node );
    }
   
    /**
     * Returns the width of the node <CODE>w.r.t.</CODE>
     * the graph layout direction.
     */
    protected internal float GetNodeWidth(Object node) {  
        // The width and height getters below swap the box axes the same way GetPositionX and
        // GetPositionY do.
        return !_invertedCoords ? GetNodeBox(node).Width :
                                  GetNodeBox(node).Height;
    }

    /**
     * Returns the height of the node <CODE>w.r.t.</CODE>
     * the graph layout direction.
     */
    protected internal float GetNodeHeight(Object node) {
        return !_invertedCoords ? GetNodeBox(node).Height :
                                  GetNodeBox(node).Width;
    }

    /**
     * Returns the X coordinate
     * <CODE>w.r.t.</CODE> the graph layout direction 
     * inside a {@link InternalRect rectangle}.
     */
    protected internal float GetX(InternalRect rect) {
        return !_invertedCoords ? rect.X :
                                  rect.Y;
    }

    /**
     * Returns the Y coordinate
     * <CODE>w.r.t.</CODE> the graph layout direction 
     * inside a {@link InternalRect rectangle}.
     */
    protected internal float GetY(InternalRect rect) {
        return !_invertedCoords ? rect.Y :
                                  rect.X;
    }

    /**
     * Returns the width of a rectangle w.r.t. the graph layout direction.
     */
    protected internal float GetWidth(InternalRect rect) {
        return !_invertedCoords ? rect.Width :
                                  rect.Height;
    }

    /**
     * Returns the height of a rectangle w.r.t. the graph layout direction.
     */
    protected internal float GetHeight(InternalRect rect) {
        return !_invertedCoords ? rect.Height :
                                  rect.Width;
    }

    /**
     * Gets the node to use for read-only access in the node layout interface.
     * This is useful when we add fake nodes in the graph layout, but
     * want to hide them from the user.
     */
    protected internal virtual Object GetGraphNode(Object node) {
        return node;
    }

    /**
     * This method stably sorts the given vector using the given sorter.
     */
    protected internal static void SortNodesVector(ArrayStableSort sorter, System.Collections.ArrayList vectNodes) {  
        // The nodes are copied out, sorted and put back into the same ArrayList, so callers
        // holding that list see the new order. An empty list stays empty.
        int n = vectNodes.Count;
        Object[] objects = new Object[n];
        vectNodes.CopyTo(objects);
        sorter.Sort(objects);
        vectNodes.Clear();
        for(int i=0; i<n; i++) {
            vectNodes.Add(objects[i]);
        }  
    }
  

    //
    // Utility methods
    //
    private abstract class BasicSortNodes : ArrayStableSort {
        /**
         * Descending (false) or ascending order (true) ?
         */
        protected internal bool _ascending = false;

        internal BasicSortNodes(bool ascending) {
            this._ascending = ascending;
        }

        protected internal abstract override bool Compare(Object o1, Object o2);
    }

    private sealed class SortNodesByIndex : BasicSortNodes
    {
        Graph __outerThis;
        /**
         * The real index of node1
         */
        private int _index1;
        /**
         * The real index of node2
         */
        private int _index2;

        internal SortNodesByIndex(Graph input__outerThis, bool ascending) : base (ascending)
        {
            __outerThis = input__outerThis;
        }

        /// <summary>
        /// Negative indices are handled before the plain comparison so they are not ordered as
        /// ordinary small numbers.
        /// </summary>
        protected internal override bool Compare(Object node1, Object node2) {
            _index1 = __outerThis.GetNodeIndex(node1);
            _index2 = __outerThis.GetNodeIndex(node2);
            if(_index1 < 0)
                return _ascending?_index2 < 0:_index2 <= 0;
            if(_index2 < 0)
                return !_ascending;
            return _ascending ? (_index1<=_index2):(_index1>_index2);
        }
    }

    private abstract class SortNodesByDimension : BasicSortNodes {
        
        private const float THREASHOLD = 0.01f;
        private float _diff;
        
        protected internal abstract float GetNodeDimension(Object node);
        internal SortNodesByDimension(bool ascending) : base (ascending)
        {
        }

        protected internal override bool Compare(Object node1, Object node2)
        {
            _diff = GetNodeDimension(node1) - GetNodeDimension(node2);
            // Differences below 0.01 count as equal, so float noise in the boxes does not reorder
            // nodes of the same size. Example: heights 20.004 and 20 are treated as equal.
            if(Math.Abs(_diff) < THREASHOLD)
                return true;
            return _ascending?(_diff<=0):(_diff>0);
        }
    }

    private sealed class SortNodesByHeight : SortNodesByDimension
    {
        Graph __outerThis;

        internal SortNodesByHeight(Graph input__outerThis, bool ascending) : base (ascending)
        {
            __outerThis = input__outerThis;
        }

        protected internal override float GetNodeDimension(Object node) {
            return __outerThis.GetNodeBox(node).Height;
        }
    }

    private sealed class SortNodesByWidth : SortNodesByDimension
    {
        Graph __outerThis;

        internal SortNodesByWidth(Graph input__outerThis, bool ascending) : base (ascending)
        {
            __outerThis = input__outerThis;
        }

        protected internal override float GetNodeDimension(Object node) {
            return __outerThis.GetNodeBox(node).Width;
        }
    }

    private sealed class SortNodesByArea : SortNodesByDimension
    {
        Graph __outerThis;

        internal SortNodesByArea(Graph input__outerThis, bool ascending) : base (ascending)
        {
            __outerThis = input__outerThis;
        }

        protected internal override float GetNodeDimension(Object node) {
            // Area uses the direction-relative width and height. The product is the same whether
            // or not the axes are inverted.
            return __outerThis.GetNodeWidth(node)*__outerThis.GetNodeHeight(node);
        }
    }

    private class SortNodesByComparator : ArrayStableSort
    {
        Graph __outerThis;
        /** 
         * The comparator to use.
         */   
        private System.Collections.IComparer _comparator;

        internal SortNodesByComparator(Graph input__outerThis, System.Collections.IComparer comparator)
        {
            __outerThis = input__outerThis;
            _comparator = comparator;
        }

        protected internal override bool Compare(Object node1, Object node2) {
            // The user comparator receives nodes mapped by GetGraphNode, so a subclass can hide
            // the fake nodes it adds.
            node1 = __outerThis.GetGraphNode(node1);
            node2 = __outerThis.GetGraphNode(node2);
            // Equal nodes return true, like the ascending cases of the predefined sorters.
            return _comparator.Compare(node1, node2) <= 0;
        }
    }

} // end of class Graph
} // end of namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
