/*
 * Draws one node of a linked hierarchy in an ILOG diagram. The node is a rounded, gradient-filled
 * grid panel holding a photo, name, surname, job, collaborator count, a rotated vacancy banner, a
 * details image and a pair of +/- buttons. Most public properties forward straight to those inner
 * shapes, which InitializeComponent builds, so each constructor runs it before UpdateExpandButton
 * touches the buttons. A click on either button flips Expanded, which restyles the buttons and
 * then walks every node reachable through outgoing links, hiding any node that has a collapsed
 * EmployeeSymbol somewhere up its incoming links. All instances share one static drop-shadow
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Filters;
using ILOG.Diagrammer.Graphic;
using Image = ILOG.Diagrammer.Graphic.Image;
using HorizontalAlignment = ILOG.Diagrammer.Graphic.HorizontalAlignment;



namespace Garnerex.RaldaVo.Controls
{
    public class EmployeeSymbol : UserSymbol
    {
        /// <summary>
        /// Shared by every instance and built on first read of ShadowFilter, which happens when
        /// DropShadow is first set to true.
        /// </summary>
        private static Filter _shadowFilter;
        private int _jobId = 0;
        private int _employeeId;
        private IContainer components;
        private GridPanel gridPanel1;
        private Rect textBox;
        private Text text1;
        private Text text2;
        private Rect rect2;
        private Rect rect3;
        /// <summary>
        /// Both flags start true to match their DefaultValue attributes, and UpdateExpandButton
        /// reads them to choose the button visibilities.
        /// </summary>
        private bool _expanded = true;
        private bool _showButton = true;
        /// <summary>
        /// Both buttons sit in the same grid cell (row 1, column 0), so UpdateExpandButton gives
        /// VisibleWithChildren to only one of them at a time.
        /// </summary>
        internal GraphicSymbol expandButton;
        internal GraphicSymbol collapseButton;
        private Image image1;
        private Rect rectName;
        private Rect rectImage;
        private Rect rectSurname;
        private Basic2DShape rectJob;
        private Basic2DShape basic2DShapeCollaborators;
        private Line line1;
        private Line line2;
        private Rect rectVacancy;
        private Image imgDetails;


        /// <summary>
        /// Raised by imgDetails_MouseClick with the details image as sender, and only when a
        /// handler is attached.
        /// </summary>
        public event ObjectMouseEventHandler imgDetailsClick;


        public EmployeeSymbol()
        {
            this.InitializeComponent();
            this.UpdateExpandButton();
        }

        /// <summary>
        /// When editable is false, the details image is set to VisibleWithoutChildren instead of
        /// keeping its designer visibility.
        /// </summary>
        public EmployeeSymbol(bool editable)
        {
            this.InitializeComponent();
            this.UpdateExpandButton();
            if (!editable)
            {
                imgDetails.Visibility = Visibility.VisibleWithoutChildren;
            }
        }


        public string FullNameToolTip
        {
            get
            {
                return rectName.ToolTip;
            }
            set
            {
                rectName.ToolTip = value;
                rectSurname.ToolTip = value;
                image1.ToolTip = value;
            }
        }
        public string EmployeeName
        {
            get
            {
                return rectName.Text;
            }
            set
            {
                rectName.Text = value; ;
            }
        }
        public string CollaboratorsNumber
        {
            get
            {
                return basic2DShapeCollaborators.Text;
            }
            set
            {
                basic2DShapeCollaborators.Text = value;
                // The tooltip adds a fixed suffix to the value, so "7" gives the tooltip "7
                // colaboradores".
                basic2DShapeCollaborators.ToolTip = value + " colaboradores";
            }
        }
        public string EmployeeSurname
        {
            get
            {
                return rectSurname.Text;
            }
            set
            {
                // Surnames of up to 15 characters are shown whole, and longer ones are cut to 15
                // characters plus "...", so a 20-character surname shows as 18 characters. A null
                // value throws on Length.
                if (value.Length < 16)
                    rectSurname.Text = value;
                else
                    rectSurname.Text = value.Substring(0, 15) + "...";
            }
        }
        public string JobName
        {
            get
            {
                return rectJob.Text;
            }
            set
            {
                rectJob.Text = value;
                rectJob.ToolTip = value;
            }
        }
        public Bitmap Photo 
        {
            // The getter returns null when SystemImage holds an image that is not a Bitmap.
            get { return image1.SystemImage as Bitmap; }
            set { image1.SystemImage = value; }
        }
        public Visibility VacancyVisibility
        {
            get 
            {
                return rectVacancy.Visibility;
            }
            set
            {
                rectVacancy.Visibility = value;
            }
        }
        public string VacancyText
        {
            get
            {
                return rectVacancy.Text;
            }
            set
            {
                rectVacancy.Text = value;
            }
        }
        public Visibility ImgDetailsVisibility
        {
            get
            {
                return imgDetails.Visibility;
            }
            set
            {
                imgDetails.Visibility = value;
            }
        }
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool Expanded
        {
            get
            {
                return this._expanded;
            }
            set
            {
                // Assigning the current value does nothing, which avoids a full walk of the
                // subtree in UpdateGraph.
                if (this._expanded != value)
                {
                    this._expanded = value;
                    this.UpdateExpandButton();
                    // The buttons are restyled first, then every descendant's visibility is
                    // recomputed from the new state.
                    this.UpdateGraph();
                }
            }
        }
        [Category("Behavior"), DefaultValue(true)]
        public bool ShowButton
        {
            get
            {
                return this._showButton;
            }
            set
            {
                // Only the buttons change here, and descendant visibility is left as it was.
                if (this._showButton != value)
                {
                    this._showButton = value;
                    this.UpdateExpandButton();
                }
            }
        }
        [Category("Appearance")]
        public Fill Background
        {
            get
            {
                return this.gridPanel1.Background;
            }
            set
            {
                this.gridPanel1.Background = value;
            }
        }
        [DefaultValue("")]
        public override string Text
        {
            get
            {
                return this.textBox.Text;
            }
            set
            {
                this.textBox.Text = value;
            }
        }
        [Category("Appearance")]
        public Font Font
        {
            get
            {
                return this.textBox.TextAppearance.Font;
            }
            set
            {
                // A non-mutable TextAppearance cannot be edited, so it is replaced by a copy that
                // carries the new font. Otherwise the font is changed in place.
                if (!this.textBox.TextAppearance.Mutable)
                {
                    this.textBox.TextAppearance = new TextAppearance(this.textBox.TextAppearance, value);
                }
                else
                {
                    this.textBox.TextAppearance.Font = value;
                }
            }
        }
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool DropShadow
        {
            get
            {
                // Any filter on the panel makes this report true, not only the shared shadow.
                return this.gridPanel1.IsFiltered;
            }
            set
            {
                if (value)
                {
                    this.gridPanel1.Filter = this.ShadowFilter;
                }
                else
                {
                    this.gridPanel1.Filter = null;
                }
            }
        }
        public int JobID
        {
            get { return _jobId; }
            set { _jobId = value; }
        }
        public int EmployeeID
        {
            get { return _employeeId; }
            set { _employeeId = value; }
        }
        public Visibility CollapseButonVisible
        {
            get
            {
                return collapseButton.Visibility;
            }
            set
            {
                collapseButton.Visibility = value;
            }
        }
        public Visibility CollaboratorsInfoVisible
        {
            get
            {
                return basic2DShapeCollaborators.Visibility;
            }
            set
            {
                basic2DShapeCollaborators.Visibility = value;
            }
        }
        /// <summary>
        /// Returns false so the base class does not draw Text itself, because Text is kept in the
        /// inner textBox.
        /// </summary>
        public override bool IsDrawingText
        {
            get
            {
                return false;
            }
        }
        public string ExpandTooltip
        {
            get
            {
                return expandButton.ToolTip;
            }
            set
            {
                expandButton.ToolTip = value;
            }
        }
        public string CollapseTooltip
        {
            get
            {
                return collapseButton.ToolTip;
            }
            set
            {
                collapseButton.ToolTip = value;
            }
        }
        public string DetailsTooltip
        {
            get
            {
                return imgDetails.ToolTip;
            }
            set
            {
                imgDetails.ToolTip = value;
            }
        }

        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            // Starts from the text box's preferred size, adds its margins, then the expand
            // button's margins when the button is shown, then 10 in each direction. For example,
            // 120x148 becomes 130x158 after the 5-unit margins, 140x168 with the button, and
            // 150x178 in the end. The button's own size is never added.
            Size2D size = this.textBox.GetPreferredSize(proposedSize);
            size = this.gridPanel1.GetMargins(this.textBox).Inflate(size);
            if (this.ShowButton)
            {
                size = this.gridPanel1.GetMargins(this.expandButton).Inflate(size);
            }
            size.Width += 10;
            size.Height += 10;
            return size;
        }
        private void UpdateExpandButton()
        {
            // With the button hidden, both glyphs are hidden and the cursor is reset, in case a
            // hover had set it to the hand.
            if (!this._showButton)
            {
                this.expandButton.Visibility = Visibility.Hidden;
                this.collapseButton.Visibility = Visibility.Hidden;
                this.Cursor = Cursors.Default;
            }
            else
            {
                // An expanded node draws the collapseButton ("-") contents, and a collapsed node
                // draws the expandButton ("+") contents.
                if (this._expanded)
                {
                    this.expandButton.Visibility = Visibility.VisibleWithoutChildren;
                    this.collapseButton.Visibility = Visibility.VisibleWithChildren;
                }
                else
                {
                    this.expandButton.Visibility = Visibility.VisibleWithChildren;
                    this.collapseButton.Visibility = Visibility.VisibleWithoutChildren;
                }
            }
        }

        internal Filter ShadowFilter
        {
            get
            {
                // Builds the chain once: source alpha, blurred by 4 on each axis, alpha scaled
                // linearly by 0.5, offset by 5,5, then merged with the source graphic. The shadow
                // is listed first, so the graphic is drawn over it.
                if (_shadowFilter == null)
                {
                    _shadowFilter = new Filter();
                    FeGaussianBlur gb = new FeGaussianBlur();
                    FeSourceAlpha sa = new FeSourceAlpha();
                    FeComponentTransfer ct = new FeComponentTransfer();
                    FeOffset os = new FeOffset();
                    FeMerge me = new FeMerge();
                    FeSourceGraphic sg = new FeSourceGraphic();
                    gb.DeviationX = 4;
                    gb.DeviationY = 4;
                    gb.In = sa;
                    ct.FeFuncA.Slope = 0.5f;
                    ct.FeFuncA.Type = FeComponentTransferFuncType.Linear;
                    ct.In = gb;
                    os.Dx = 5;
                    os.Dy = 5;
                    os.In = ct;
                    me.Inputs.Add(os);
                    me.Inputs.Add(sg);
                    _shadowFilter.Effects.Add(gb);
                    _shadowFilter.Effects.Add(ct);
                    _shadowFilter.Effects.Add(os);
                    _shadowFilter.Effects.Add(me);
                    _shadowFilter.FilterRegion = new Rectangle2D(-0.1f, -0.1f, 1.25f, 1.25f); // need space for shadow
                }
                return _shadowFilter;
            }
        }
        /// <summary>
        /// Follows incoming links upward through each link's start-anchor owner and returns true at
        /// the first collapsed EmployeeSymbol found. Links with no start anchor, or whose owner is
        /// another type, are skipped, and a node with no incoming links yields false.
        /// </summary>
        private bool HasACollapsedAncestor(EmployeeSymbol target)
        {
            ReadOnlyCollection<ILink> source = target.GetLinks(LinkType.Incoming);
            if (source.Count == 0)
            {
                return false;
            }
            foreach (ILink link in source)
            {
                EmployeeSymbol symbol = link.StartAnchor != null ? link.StartAnchor.Owner as EmployeeSymbol : null;
                if ((symbol != null) && (!symbol.Expanded || this.HasACollapsedAncestor(symbol)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The whole ancestry is checked rather than only this node, so expanding one node does not
        /// reveal a descendant that sits below another node that is still collapsed.
        /// </summary>
        private void UpdateVisibility(EmployeeSymbol target)
        {
            if (this.HasACollapsedAncestor(target))
            {
                target.Visibility = Visibility.Hidden;
            }
            else
            {
                target.Visibility = Visibility.VisibleWithChildren;
            }
        }
        /// <summary>
        /// Adds every node reachable through outgoing links, depth first. A node reached by two
        /// paths is added twice, and the cast in the loop throws if an outgoing node is not an
        /// EmployeeSymbol.
        /// </summary>
        private void GetSubNodes(List<GraphicObject> objs, EmployeeSymbol target)
        {
            ReadOnlyCollection<GraphicObject> source = target.GetNodes(LinkType.Outgoing);
            if (source.Count != 0)
            {
                objs.AddRange(source);
                foreach (EmployeeSymbol symbol in source)
                {
                    this.GetSubNodes(objs, symbol);
                }
            }
        }
        /// <summary>
        /// Collects the subtree below this node, then sets each node to Hidden or
        /// VisibleWithChildren according to its own ancestry.
        /// </summary>
        private void UpdateGraph()
        {
            List<GraphicObject> objs = new List<GraphicObject>();
            this.GetSubNodes(objs, this);
            foreach (EmployeeSymbol symbol in objs)
            {
                this.UpdateVisibility(symbol);
            }
        }

        /// <summary>
        /// Wired to MouseDown on both buttons. BeginUpdate and EndUpdate group the toggle, the
        /// subtree visibility changes and the collaborator badge change into one view update.
        /// </summary>
        private void collapseButton_MouseClick(object sender, ObjectMouseEventArgs e)
        {
            if (this.ShowButton)
            {
                e.View.BeginUpdate();
                this.Expanded = !this.Expanded;
                if (this.Expanded)
                {
                    // The collaborator count badge draws its contents only while the node is
                    // collapsed, when the children it counts are hidden.
                    this.CollaboratorsInfoVisible = Visibility.VisibleWithoutChildren;
                }
                else
                {
                    this.CollaboratorsInfoVisible = Visibility.VisibleWithChildren;
                }
                e.View.EndUpdate();
            }
        }
        /// <summary>
        /// Selection events are dispatched only for this symbol or objects nested inside it.
        /// </summary>
        protected override bool ShouldDispatchSelectionEvents(GraphicObject child)
        {
            return (child == this || child.IsDescendantOf(this));
        }
        /// <summary>
        /// The hover handlers for both buttons and the details image set the hand cursor on enter
        /// and the default cursor on leave.
        /// </summary>
        private void collapseButton_MouseEnter(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void collapseButton_MouseLeave(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void expandButton_MouseEnter(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void expandButton_MouseLeave(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void image2_MouseEnter(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void image2_MouseLeave(object sender, ObjectEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The details image forwards its click, with the original sender and arguments, to
        /// imgDetailsClick subscribers.
        /// </summary>
        private void imgDetails_MouseClick(object sender, ObjectMouseEventArgs e)
        {
            if (imgDetailsClick != null)
            {
                imgDetailsClick(sender, e);
            }

        }

        /// <summary>
        /// Disposes the component container if one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests every inner shape. The panel has one 115-wide column, a fixed 65 row
        /// and a star-sized row holding the buttons, and both buttons' MouseDown events go to
        /// collapseButton_MouseClick. The two gray lines are added to the symbol itself rather than
        /// to the panel. The symbol is fixed at a 130x180 default size and cannot be moved, resized
        /// or rotated.
        /// </summary>
        private void InitializeComponent()
        {
            LinearGradientFill linearGradientFill1 = new LinearGradientFill();
            GridElement gridElement1 = new GridElement();
            GridElement gridElement2 = new GridElement();
            GridElement gridElement3 = new GridElement();
            Stroke stroke1 = new Stroke();
            SolidFill solidFill1 = new SolidFill();
            Stroke stroke2 = new Stroke();
            SolidFill solidFill2 = new SolidFill();
            TextAppearance textAppearance1 = new TextAppearance();
            Stroke stroke3 = new Stroke();
            SolidFill solidFill3 = new SolidFill();
            TextAppearance textAppearance2 = new TextAppearance();
            TextAppearance textAppearance3 = new TextAppearance();
            Stroke stroke4 = new Stroke();
            TextAppearance textAppearance4 = new TextAppearance();
            TextAppearance textAppearance5 = new TextAppearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeSymbol));
            this.textBox = new Rect();
            this.gridPanel1 = new GridPanel();
            this.expandButton = new GraphicSymbol();
            this.rect3 = new Rect();
            this.text1 = new Text();
            this.collapseButton = new GraphicSymbol();
            this.rect2 = new Rect();
            this.text2 = new Text();
            this.rectName = new Rect();
            this.image1 = new Image();
            this.rectImage = new Rect();
            this.rectSurname = new Rect();
            this.rectJob = new Basic2DShape();
            this.basic2DShapeCollaborators = new Basic2DShape();
            this.rectVacancy = new Rect();
            this.imgDetails = new Image();
            this.line1 = new Line();
            this.line2 = new Line();
            ((ISupportInitialize)this.gridPanel1).BeginInit();
            ((ISupportInitialize)this.expandButton).BeginInit();
            ((ISupportInitialize)this.collapseButton).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // textBox
            // 
            this.textBox.AutoSize = true;
            this.gridPanel1.SetColumn(this.textBox, 0);
            this.gridPanel1.SetMargins(this.textBox, new Margins(5F, 5F, 5F, 5F));
            this.textBox.Name = "textBox";
            this.textBox.Rectangle = new Rectangle2D(5F, 5F, 120F, 148F);
            this.gridPanel1.SetRow(this.textBox, 0);
            this.textBox.Stroke = null;
            // 
            // gridPanel1
            // 
            linearGradientFill1.EndColor = SystemColors.InactiveCaptionText;
            linearGradientFill1.P2 = new Point2D(0F, 1F);
            linearGradientFill1.StartColor = Color.White;
            this.gridPanel1.Background = linearGradientFill1;
            this.gridPanel1.Border = new Stroke(Color.Silver, 2F);
            gridElement1.Size = 115F;
            this.gridPanel1.Columns.Add(gridElement1);
            this.gridPanel1.CornerRadius = new CornerRadius(10F, 10F, 10F, 10F);
            this.gridPanel1.MinimumSize = new Size2D(60F, 40F);
            this.gridPanel1.Name = "gridPanel1";
            this.gridPanel1.Objects.Add(this.textBox);
            this.gridPanel1.Objects.Add(this.expandButton);
            this.gridPanel1.Objects.Add(this.collapseButton);
            this.gridPanel1.Objects.Add(this.rectName);
            this.gridPanel1.Objects.Add(this.image1);
            this.gridPanel1.Objects.Add(this.rectImage);
            this.gridPanel1.Objects.Add(this.rectSurname);
            this.gridPanel1.Objects.Add(this.rectJob);
            this.gridPanel1.Objects.Add(this.basic2DShapeCollaborators);
            this.gridPanel1.Objects.Add(this.rectVacancy);
            this.gridPanel1.Objects.Add(this.imgDetails);
            this.gridPanel1.Rectangle = new Rectangle2D(416F, 164F, 130F, 180F);
            gridElement2.Size = 65F;
            gridElement3.Size = 22F;
            gridElement3.UnitType = GridUnitType.Star;
            this.gridPanel1.Rows.Add(gridElement2);
            this.gridPanel1.Rows.Add(gridElement3);
            // 
            // expandButton
            // 
            this.gridPanel1.SetColumn(this.expandButton, 0);
            this.gridPanel1.SetHorizontalAlignment(this.expandButton, HorizontalAlignment.Center);
            this.gridPanel1.SetMargins(this.expandButton, new Margins(5F, 5F, 5F, 5F));
            this.expandButton.Name = "expandButton";
            this.expandButton.Objects.Add(this.rect3);
            this.expandButton.Objects.Add(this.text1);
            this.gridPanel1.SetRow(this.expandButton, 1);
            this.expandButton.Transform = new Transform(1F, 0F, 0F, 1F, -381F, -96.99997F);
            this.gridPanel1.SetVerticalAlignment(this.expandButton, VerticalAlignment.Center);
            this.expandButton.MouseEnter += new ObjectEventHandler(this.expandButton_MouseEnter);
            this.expandButton.MouseLeave += new ObjectEventHandler(this.expandButton_MouseLeave);
            this.expandButton.MouseDown += new ObjectMouseEventHandler(this.collapseButton_MouseClick);
            // 
            // rect3
            // 
            this.rect3.Fill = new SolidFill(Color.WhiteSmoke);
            this.rect3.Name = "rect3";
            this.rect3.Rectangle = new Rectangle2D(410F, 260F, 12F, 12F);
            solidFill1.Color = Color.Black;
            solidFill1.Freeze();
            stroke1.Fill = solidFill1;
            stroke1.Width = 0F;
            this.rect3.Stroke = stroke1;
            this.rect3.Transform = new Transform(1F, 0F, 0F, 1F, 30F, -1.525879E-05F);
            // 
            // text1
            // 
            this.text1.Font = new Font("Microsoft Sans Serif", 12F);
            this.text1.HorizontalAlignment = HorizontalTextAlignment.Left;
            this.text1.Name = "text1";
            this.text1.Text = "+";
            this.text1.TextLocation = new Point2D(446F, 265.9678F);
            this.text1.Transform = Transform.Identity;
            this.text1.VerticalAlignment = VerticalTextAlignment.Center;
            // 
            // collapseButton
            // 
            this.gridPanel1.SetColumn(this.collapseButton, 0);
            this.gridPanel1.SetHorizontalAlignment(this.collapseButton, HorizontalAlignment.Center);
            this.gridPanel1.SetMargins(this.collapseButton, new Margins(5F, 5F, 5F, 5F));
            this.collapseButton.Name = "collapseButton";
            this.collapseButton.Objects.Add(this.rect2);
            this.collapseButton.Objects.Add(this.text2);
            this.gridPanel1.SetRow(this.collapseButton, 1);
            this.collapseButton.Transform = new Transform(1F, 0F, 0F, 1F, -341F, -87F);
            this.gridPanel1.SetVerticalAlignment(this.collapseButton, VerticalAlignment.Center);
            this.collapseButton.MouseEnter += new ObjectEventHandler(this.collapseButton_MouseEnter);
            this.collapseButton.MouseLeave += new ObjectEventHandler(this.collapseButton_MouseLeave);
            this.collapseButton.MouseDown += new ObjectMouseEventHandler(this.collapseButton_MouseClick);
            // 
            // rect2
            // 
            this.rect2.Fill = new SolidFill(Color.WhiteSmoke);
            this.rect2.Name = "rect2";
            this.rect2.Rectangle = new Rectangle2D(400F, 250F, 12F, 12F);
            solidFill2.Color = Color.Black;
            solidFill2.Freeze();
            stroke2.Fill = solidFill2;
            stroke2.Width = 0F;
            this.rect2.Stroke = stroke2;
            // 
            // text2
            // 
            this.text2.Font = new Font("Microsoft Sans Serif", 12F);
            this.text2.HorizontalAlignment = HorizontalTextAlignment.Left;
            this.text2.Name = "text2";
            this.text2.Text = "-";
            this.text2.TextLocation = new Point2D(406F, 254.9338F);
            this.text2.Transform = Transform.Identity;
            this.text2.VerticalAlignment = VerticalTextAlignment.Center;
            // 
            // rectName
            // 
            this.rectName.Name = "rectName";
            this.rectName.Rectangle = new Rectangle2D(9.999991F, 87.99999F, 112F, 12.00001F);
            this.rectName.Stroke = null;
            textAppearance1.Font = new Font("Arial", 8F, FontStyle.Bold);
            textAppearance1.HorizontalAlignment = HorizontalTextAlignment.Center;
            this.rectName.TextAppearance = textAppearance1;
            // 
            // image1
            // 
            this.image1.ImageUri = new Uri("", UriKind.Relative);
            this.image1.Name = "image1";
            this.image1.Rectangle = new Rectangle2D(14F, 16F, 52.00002F, 60F);
            // 
            // rectImage
            // 
            this.rectImage.Name = "rectImage";
            this.rectImage.Rectangle = new Rectangle2D(10F, 12F, 60.00002F, 67.99999F);
            solidFill3.Color = Color.Black;
            solidFill3.Freeze();
            stroke3.Fill = solidFill3;
            stroke3.Width = 0.5F;
            this.rectImage.Stroke = stroke3;
            // 
            // rectSurname
            // 
            this.rectSurname.Name = "rectSurname";
            this.rectSurname.Rectangle = new Rectangle2D(9.999999F, 99.99999F, 118F, 12.00001F);
            this.rectSurname.Stroke = null;
            textAppearance2.Font = new Font("Arial", 8F, FontStyle.Bold);
            textAppearance2.HorizontalAlignment = HorizontalTextAlignment.Center;
            this.rectSurname.TextAppearance = textAppearance2;
            // 
            // rectJob
            // 
            this.rectJob.ControlValue = 0.5F;
            this.rectJob.Name = "rectJob";
            this.rectJob.Rectangle = new Rectangle2D(9.99998F, 120F, 118F, 36.00001F);
            this.rectJob.Stroke = null;
            textAppearance3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textAppearance3.HorizontalAlignment = HorizontalTextAlignment.Center;
            this.rectJob.TextAppearance = textAppearance3;
            // 
            // basic2DShapeCollaborators
            // 
            this.basic2DShapeCollaborators.ControlValue = 0.5F;
            this.basic2DShapeCollaborators.Fill = new SolidFill(Color.WhiteSmoke);
            this.basic2DShapeCollaborators.Name = "basic2DShapeCollaborators";
            this.basic2DShapeCollaborators.Rectangle = new Rectangle2D(88.00002F, 164F, 33.99994F, 19.63693F);
            stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            stroke4.Fill = new SolidFill(Color.Gray);
            this.basic2DShapeCollaborators.Stroke = stroke4;
            textAppearance4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.basic2DShapeCollaborators.TextAppearance = textAppearance4;
            // 
            // rectVacancy
            // 
            this.rectVacancy.Fill = new SolidFill(Color.Red);
            this.rectVacancy.Name = "rectVacancy";
            this.rectVacancy.Rectangle = new Rectangle2D(41.62578F, 420.0536F, 90.50968F, 17.66238F);
            this.rectVacancy.Text = "VACANTE";
            textAppearance5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            textAppearance5.Foreground = new SolidFill(Color.White);
            this.rectVacancy.TextAppearance = textAppearance5;
            this.rectVacancy.Transform = new Transform(0.7071075F, -0.7071059F, 0.7071059F, 0.7071075F, 347.5884F, -338.4569F);
            // 
            // imgDetails
            // 
            this.imgDetails.Name = "imgDetails";
            this.imgDetails.Rectangle = new Rectangle2D(80.00001F, 52F, 28F, 28F);
            this.imgDetails.SystemImage = ((System.Drawing.Image)(resources.GetObject("imgDetails.SystemImage")));
            this.imgDetails.MouseClick += new ObjectMouseEventHandler(this.imgDetails_MouseClick);
            this.imgDetails.MouseEnter += new ObjectEventHandler(this.image2_MouseEnter);
            this.imgDetails.MouseLeave += new ObjectEventHandler(this.image2_MouseLeave);
            // 
            // line1
            // 
            this.line1.EndPoint = new Point2D(417.3643F, 284.3643F);
            this.line1.Name = "line1";
            this.line1.StartPoint = new Point2D(545F, 284.36F);
            this.line1.Stroke = new Stroke(Color.Gray);
            // 
            // line2
            // 
            this.line2.EndPoint = new Point2D(417.1822F, 318.0021F);
            this.line2.Name = "line2";
            this.line2.StartPoint = new Point2D(544.8178F, 317.9978F);
            this.line2.Stroke = new Stroke(Color.Gray);
            // 
            // EmployeeSymbol
            // 
            this.CanMove = false;
            this.CanResize = false;
            this.CanRotate = false;
            this.ChildResizeMode = ResizeMode.Scale;
            this.DefaultSize = new Size2D(130F, 180F);
            this.KeepAspectRatio = false;
            this.Objects.Add(this.gridPanel1);
            this.Objects.Add(this.line1);
            this.Objects.Add(this.line2);
            ((ISupportInitialize)this.gridPanel1).EndInit();
            ((ISupportInitialize)this.expandButton).EndInit();
            ((ISupportInitialize)this.collapseButton).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
