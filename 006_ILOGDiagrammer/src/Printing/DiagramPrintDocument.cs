using System;
using System.Drawing;
using System.Drawing.Design;
using ILOG.Diagrammer.Design;
using System.Drawing.Printing;
using ILOG.Diagrammer.Util;
using System.ComponentModel;

namespace ILOG.Diagrammer.Printing
{
    /// <summary>
    /// Represents a print document based on a GraphicContainer.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class DiagramPrintDocument : ExtendedPrintDocument
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public DiagramPrintDocument()
            : this((GraphicContainer)null)
        {
        }

        /// <summary>
        /// Creates a new instance, printing all the graphic objects within the
        /// <see cref="GraphicContainer"/>.
        /// </summary>
        /// <param name="contents">The <see cref="GraphicContainer"/> that holds the graphic objects to print.</param>
        public DiagramPrintDocument(GraphicContainer contents)
            : this(contents, Rectangle2D.Empty)
        {
            // The content-plus-area constructor sets _printAll to false;
            // this sets it back to true for this overload.
            _printAll = true;
        }

        private GraphicContainer _content;
        private Rectangle2D _contentsPrintArea = Rectangle2D.Empty;
        private bool _printAll = true;
        private ContentAlignment _contentAlignment = ContentAlignment.MiddleCenter;
        private int _columns = 1;
        private int _rows = 1;
        private bool _autoZoom = false;
        private float _zoom = 1f;
        private bool _initialized = false;
        private bool _printToPreview = false;
        private Rectangle2D _realContentPrintArea = Rectangle2D.Empty;
        private int _realColumns = 1;
        private int _realRows = 1;
        private Point2D _alignmentOffset;
        private float _pageScale;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="contents">The <see cref="GraphicContainer"/> holding the graphic objects to print.</param>
        /// <param name="area">The area to print.</param>
        public DiagramPrintDocument(GraphicContainer contents, Rectangle2D area)
        {
            _content = contents;
            _contentsPrintArea = area;
            _printAll = false;
            MustPrintFrame = true;
        }

        /// <summary>
        /// Gets or sets the number of columns.
        /// </summary>
        /// <value>The number of columns.</value>
        /// <remarks>
        /// <para>
        /// The number of columns is used only when the 
        /// <see cref="DiagramPrintDocument.AutoZoom"/> property is set to
        /// <see langword="false"/>.
        /// </para>
        /// </remarks>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_ColumnsDescription")]
        public int Columns
        {
            get { return _columns; }
            set 
            {
                if (value <= 0) 
                    throw new ArgumentOutOfRangeException("value","value must be greater than 0");
                _columns = value; 
            }
        }

        /// <summary>
        /// Gets or sets the number of rows.
        /// </summary>
        /// <value>The number of rows.</value>
        /// <remarks>
        /// <para>
        /// The number of rows is used only when the 
        /// <see cref="DiagramPrintDocument.AutoZoom"/> property is set to
        /// <see langword="false"/>.
        /// </para>
        /// </remarks>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_RowsDescription")]
        public int Rows
        {
            get { return _rows; }
            set 
            {
                if (value <= 0) 
                    throw new ArgumentOutOfRangeException("value", "value must be greater than 0");
                _rows = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all the 
        /// <see cref="GraphicObject">GraphicObjects</see> are printed.
        /// </summary>
        /// <value>A value indicating whether all the 
        /// <see cref="GraphicObject">GraphicObjects</see> are printed.</value>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_PrintAllDescription")]
        [DefaultValue(true)]
        public bool PrintAll
        {
            get { return _printAll; }
            set { _printAll = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="GraphicContainer"/> that holds the 
        /// <see cref="GraphicObject">GraphicObjects</see> to print.
        /// </summary>
        /// <value>The <see cref="GraphicContainer"/> that holds the 
        /// <see cref="GraphicObject">GraphicObjects</see> to print.</value>
        [DefaultValue(null)]
        [LocalizedCategory("Data")]
        [LocalizedDescription("DiagramPrintDocument_ContentDescription")]
        public GraphicContainer Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Gets or sets the printable area of the 
        /// <see cref="Content"/> when <see cref="PrintAll"/> is set to 
        /// <see langword="false"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This value is used only when the <see cref="PrintAll"/> property
        /// is set to <see langword="false"/>.
        /// </para>
        /// </remarks>
        /// <value>The printable area of the content.</value>
        [LocalizedCategory("Data")]
        [LocalizedDescription("DiagramPrintDocument_ContentPrintAreaDescription")]
        public Rectangle2D ContentPrintArea
        {
            get { return _contentsPrintArea; }
            set { _contentsPrintArea = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the printed 
        /// <see cref="Content"/> is
        /// scaled according to the size of the printable area.
        /// </summary>
        /// <value>
        /// A value indicating whether the printed content is scaled (zoomed in or out) to 
        /// print all the content on a single sheet.
        /// </value>
        /// <remarks>
        /// <para>
        /// When this property is set to <see langword="true"/>, it overrides the 
        /// values stored into the <see cref="Zoom"/> properties.
        /// </para>
        /// </remarks>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_AutoZoomDescription")]
        [DefaultValue(false)]
        public bool AutoZoom
        {
            get { return _autoZoom; }
            set { _autoZoom = value; }
        }

        /// <summary>
        /// Gets or sets the value that represents the zoom factor of the printed 
        /// <see cref="Content"/>.
        /// </summary>
        /// <value>The zoom factor used to print the content.</value>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_ZoomDescription")]
        [DefaultValue(1.0f)]
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        /// <summary>
        /// Gets or sets the content alignment to use within the printable area.
        /// </summary>
        /// <value>
        /// A <see cref="ContentAlignment"/> value indicating how the 
        /// <see cref="Content"/> should be presented relatively to 
        /// the printable area.
        /// </value>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("DiagramPrintDocument_ContentAlignmentDescription")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment ContentAlignment
        {
            get { return _contentAlignment; }
            set { _contentAlignment = value; }
        }

        /// <summary>
        /// Gets the actual number of printed rows.
        /// </summary>
        /// <value>
        /// The actual number of rows this document will print. 
        /// </value>
        /// <remarks>
        /// <para>
        /// This value represents the number of rows that will/have been printed by this document.
        /// The value may differs from the value of <see cref="Rows"/> property for there are 
        /// multiple settings that may change this value.
        /// </para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PrintedRows
        {
            get 
            {
                // PrintedRows and PrintedColumns are only valid after the first page has computed
                // the layout in InitializeAreas; before that, reading them throws.
                if (!_initialized)
                    throw new NotImplementedException();

                return _realRows; 
            }
        }

        /// <summary>
        /// Gets the actual number of printed columns.
        /// </summary>
        /// <value>
        /// The actual number of columns this document will print. 
        /// </value>
        /// <remarks>
        /// <para>
        /// This value represents the number of columns that will/have been printed by this document.
        /// The value may differs from the value of <see cref="Columns"/> property for there are 
        /// multiple settings that may change this value.
        /// </para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PrintedColumns
        {
            get 
            {
                if (!_initialized)
                    throw new NotImplementedException();

                return _realColumns; 
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Each print run recomputes the layout, because page settings and properties may have
            // changed since the last run.
            _initialized = false;
            _printToPreview = e.PrintAction == PrintAction.PrintToPreview;
        }

        private void InitializeAreas()
        {
            if (!_initialized)
            {
                _initialized = true;

                // The print area is measured in content coordinates at identity, including style
                // extents, when everything is printed.
                _realContentPrintArea = _printAll ? _content.GetStyledBounds(Transform.Identity) : _contentsPrintArea;

                if (AutoZoom)
                {
                    _realColumns = Columns;
                    _realRows = Rows;
                }
                else
                {
                    // With a fixed zoom, the page count follows from the scaled content size. For
                    // example, content 1000 wide at zoom 1.5 on pages 600 wide needs
                    // ceil(1500/600) = 3 columns. At least one page is used in each direction.
                    Transform t = new Transform(Zoom, Zoom, new Point2D());
                    SizeF psize = t.TransformRectangle(_realContentPrintArea).Size;
                    SizeF csize = ClientPrintingArea.Size;

                    _realColumns = Math.Max(1, (int) Math.Ceiling(psize.Width / csize.Width));
                    _realRows = Math.Max(1,(int) Math.Ceiling(psize.Height / csize.Height));
                }
                // The page count must be set before printing continues, so that the base document
                // knows how many pages to request.
                SetPages(_realColumns * _realRows);
                
                Rectangle2D crect = ClientPrintingArea;
                crect.Width *= _realColumns;
                crect.Height *= _realRows;

                if (AutoZoom)
                {
                    // AutoZoom fits the area into the whole columns×rows grid while keeping the
                    // aspect ratio, so ScaleX is the uniform scale.
                    Transform t = new Transform(_realContentPrintArea, crect, true);
                    _pageScale = t.ScaleX;
                }
                else
                    _pageScale = Zoom;

                Rectangle2D pnrect = _realContentPrintArea;
                pnrect.Width *= _pageScale;
                pnrect.Height *= _pageScale;

                // The offset aligns the scaled content within the full grid. For example, with
                // MiddleCenter, a grid 1200 wide and content 900 wide, the offset is 150.
                Point2D cp = GeometryUtil.GetPointFromAlignment(crect, _contentAlignment);
                
                pnrect.Offset(crect.X - pnrect.X, crect.Y - pnrect.Y);
                Point2D pnp = GeometryUtil.GetPointFromAlignment(pnrect,_contentAlignment);
                _alignmentOffset = new Point2D(cp.X - pnp.X, cp.Y - pnp.Y);

                OnInitialized(EventArgs.Empty);
            }
        }

        protected override void OnPrintPageContent(PrintPageEventArgs ppea)
        {
            base.OnPrintPageContent(ppea);

            InitializeAreas();

            using (DrawingContext ctx = new DrawingContext(ppea.Graphics, Content))
            {
                ctx.IsPrinting = true;

                // Preview always lays pages out left to right, then down. This matches
                // FormatPageIndex, which renumbers preview pages into the down-then-over sequence.
                bool orderOverThenDown = IsOverThenDownOrder || _printToPreview;
                // In down-then-over order, pages fill each column first: the column is PageIndex /
                // rows and the row is PageIndex % rows.
                int xindex = orderOverThenDown ? PageIndex % _realColumns : PageIndex / _realRows;
                int yindex = orderOverThenDown ? PageIndex / _realColumns : PageIndex % _realRows;

                float tX = ClientPrintingArea.Width * xindex;
                float tY = ClientPrintingArea.Height * yindex;

                Rectangle2D r = _realContentPrintArea;

                // The transform is built in order: move the area's origin to 0, scale it, shift it
                // by this page's tile offset within the grid, then apply the alignment offset.
                Transform t = new Transform(new Point2D(-r.X, -r.Y));
                t = t.Scale(_pageScale, _pageScale);
                t = t.Translate(ClientPrintingArea.X - tX, ClientPrintingArea.Y - tY);
                t = t.Translate(_alignmentOffset.X, _alignmentOffset.Y);

                ctx.PushTransform(t);
                // The clip is given in content coordinates under the pushed transform, so nothing
                // outside the print area is drawn.
                ctx.PushClip(_realContentPrintArea);

                _content.PaintContent(ctx);
            }
        }

        private EventHandler _initializedHandlers;
        /// <summary>
        /// Occurs when the document is initialized.
        /// </summary>
        [Browsable(false)]
        [LocalizedDescription("DiagramPrintDocument_InitializedDescription")]
        public event EventHandler Initialized
        {
            add 
            {
                _initializedHandlers += value; 
            }
            remove 
            {
                _initializedHandlers -= value; 
            }
        }

        /// <summary>
        /// Occurs when the document is initialized.
        /// </summary>
        /// <param name="args">The event arguments.</param>
        protected virtual void OnInitialized(EventArgs args)
        {
            if ( _initializedHandlers != null )
                _initializedHandlers(this,args);
        }

        /// <summary>
        /// Inheriting classes provide the format of the page index printed in the outpout page.
        /// </summary>
        /// <returns>The formatted string representing the page index.</returns>
        protected internal override string FormatPageIndex()
        {
            if (!_printToPreview || IsOverThenDownOrder)
                return base.FormatPageIndex();

            // In preview, pages come in over-then-down order, but the printed number follows
            // down-then-over. For example, with 2 columns and 3 rows, index 1 (x=1, y=0) is
            // labeled 4.
            int x = PageIndex % _realColumns;
            int y = PageIndex / _realColumns;
            return (x * _realRows + y + 1).ToString();
        }
    }
}
