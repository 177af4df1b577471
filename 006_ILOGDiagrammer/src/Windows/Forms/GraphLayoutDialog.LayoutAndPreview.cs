/*
 * Lets the user pick a graph or link layout from templates embedded as assembly resources, edit
 * its properties, and preview the result on either a sample graph or the caller's own container.
 * Selecting a tree node loads and clones a template, and SetLayout adopts a copy of its layout.
 * SetLayout also swaps the layout-specific tab pages and keeps a separate preview copy of the
 * layout. Preview work is deferred: UpdatePreview and RefreshLayout set a flag and restart a 100
 * ms timer, so bursts of edits run the layout once. The layout and the property values in place
 * when the dialog is shown are recorded, so Reset and Cancel can restore them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Serialization;
using Control = System.Windows.Forms.Control;
using Panel = System.Windows.Forms.Panel;
using DockStyle = System.Windows.Forms.DockStyle;

namespace ILOG.Diagrammer.Windows.Forms
{
    public partial class GraphLayoutDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the dialog in graph-layout mode rather than link-layout mode.
        /// </summary>
        public GraphLayoutDialog() : this(false)
        {
        }

        private bool _useSampleGraph = true;

        /// <summary>
        /// Deserialized templates keyed by manifest resource name, so each one is loaded and
        /// colorized at most once.
        /// </summary>
        private Hashtable _loadedContainers = new Hashtable();
        /// <summary>
        /// Layout-specific tab pages keyed by page Name; SetLayout looks them up by the layout's
        /// type name, so a page only appears if its Name matches a layout class name.
        /// </summary>
        private Hashtable _layoutTabs = new Hashtable();
        /// <summary>
        /// Sample graphs keyed by layout type name, filled lazily by GetSampleGraph.
        /// </summary>
        private Hashtable _sampleGraphs = new Hashtable();
        private bool _allowNullLayout = true;

        public GraphLayoutDialog(bool linkLayout)
        {
            InitializeComponent();
            toolTip1.Popup += new PopupEventHandler(toolTip1_Popup);

            _linkLayout = linkLayout;
            
            // Must run before the tab loop only because _linkLayout, set just above, decides which
            // resources appear in the tree.
            PopulateTree();
            // Every page other than the four fixed ones is treated as a layout-specific page.
            foreach (TabPage p in notebook.TabPages)
            {
                if (p != layoutTypePage &&
                    p != generalPage &&
                    p != advancedPage &&
                    p != regionPage)
                {
                    _layoutTabs[p.Name] = p;
                }
            }

            // Layout-specific pages and the region page start hidden; ShowTab adds them back when
            // a layout that needs them is selected.
            foreach (TabPage p in _layoutTabs.Values)
            {
                notebook.TabPages.Remove(p);
            }
            notebook.TabPages.Remove(regionPage);

            _view = new DiagramView(true, false);
            
            _view.MinimumZoom = 0;
            // With a maximum zoom of 1, ShowAll can shrink a large preview but never enlarges a
            // small one beyond its natural size.
            _view.MaximumZoom = 1f;

            _view.Dock = DockStyle.Fill;
            _view.ContentMargins = new Margins(15);
            previewPanel.Controls.Add(_view);

            // Starts as an empty group, which UpdatePreviewNow then treats as "no template".
            _previewContainer = new ILOG.Diagrammer.Graphic.Group();
            // Because this group is empty, UpdatePreviewNow falls back to the per-layout sample
            // graph until a template is selected.
            _selectedContainer = new Group();
            this.Name = string.Empty;
           
			CreateBindings();
            // initialize bindings for controls in general page
            foreach (Binding b in _bindings)
            {
                // Only bindings on the general page are initialized here, since that page is never
                // removed; bindings on the other pages are initialized by ShowTab when their page
                // is shown.
                if (generalPage.Contains(b._control))
                {
                    b.Init();
                }
            }
        }

        // ToolTipSize hack in order to enable text wrapping in tool tip
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            ToolTip toolTip = (ToolTip)sender;
            string toolTipText = toolTip.GetToolTip(e.AssociatedControl);
            if (toolTipText != null)
            {
                Graphics g = Graphics.FromHwnd(e.AssociatedWindow.Handle);
                // The text is measured at a fixed width of 200 pixels, so long tips wrap instead
                // of growing one wide line.
                SizeF size = g.MeasureString(toolTipText, SystemFonts.DefaultFont, 200); // We provide a width of 200 pixels for the containing area.
                // Adds 7 pixels each way as padding around the measured text.
                size.Width += 7;
                size.Height += 7;
                e.ToolTipSize = size.ToSize();
            }
        }

        private void PropertyValueChanged(Object s, PropertyValueChangedEventArgs e)
        {
            LayoutPropertyChanged(e.ChangedItem.PropertyDescriptor, e.OldValue);
        }

        /// <summary>
        /// While the edited layout is still the one the dialog opened with, records each property's
        /// value before its first change. Later changes to the same property keep the first value,
        /// so ResetInitialLayout restores the state from when the dialog was shown.
        /// </summary>
        private void LayoutPropertyChanged(PropertyDescriptor propertyDescriptor, object oldValue)
        {
            if (_layout == _initialLayout)
            {
                if (_initialProperties == null) _initialProperties = new Hashtable();
                if (!_initialProperties.ContainsKey(propertyDescriptor))
                {
                    try
                    {
                        _initialProperties[propertyDescriptor] = oldValue;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Any edit invalidates the preview and enables Reset.
            RefreshLayout();
            reset.Enabled = true;
        }

        private void RefreshLayout()
        {
            // The preview runs on a copy so that executing the layout does not touch the instance
            // being edited. ExecuteLayout compares by reference, so the new copy alone forces a
            // re-run.
            _previewLayout = _layout != null ? _layout.Copy() : null;
            _mustExecuteLayout = true;
            // Restarting the timer means a quick series of edits leads to a single layout run 100
            // ms after the last one.
            StartIdleTimer();
            // Bound controls and the property grid are both refreshed, because an edit made in one
            // of them must show up in the other.
            InitBoundControls();
            propertyGrid.Refresh();
        }

        [ LocalizedCategory("Behavior") ]
        [ DefaultValue(true) ]
        [ LocalizedDescription("GraphLayoutDialog_AllowNullLayoutDescription") ]
        public bool AllowNullLayout
        {
            get
            {
                return _allowNullLayout;
            }
            set
            {
                _allowNullLayout = value;
                RemoveBtn.Visible = value;
            }
        }

        [ System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        [ System.ComponentModel.Browsable(false) ]
        public ILOG.Diagrammer.GraphLayout.GraphLayout GraphLayout
        {
            get
            {
                return _layout;
            }
            set
            {
                // Clears the tree selection and its description, since an externally supplied
                // layout does not come from any template.
                treeView.SelectedNode = null;
                descriptionTextBox.Text = "";
                SetLayout(value);
            }
        }

        [ LocalizedDescription("GraphLayoutDialog_ShowAdvancedPageDescription") ]
        [ DefaultValue(true) ]
        [ LocalizedCategory("Behavior") ]
        public bool ShowAdvancedPage
        {
            get
            {
                // Visibility is derived from the page's presence in the notebook, and the setter
                // adds the page at the end.
                return notebook.TabPages.Contains(advancedPage);
            }
            set
            {
                if (value != ShowAdvancedPage)
                {
                    if (value)
                    {
                        notebook.TabPages.Add(advancedPage);
                    }
                    else
                    {
                        notebook.TabPages.Remove(advancedPage);
                    }
                }
            }
        }

        [ System.ComponentModel.Browsable(false) ]
        [ System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public GraphicContainer PreviewContainer
        {
            get
            {
                // On first read, the container is duplicated, and later reads return that copy
                // until the setter assigns a new container. The original stays in _realContainer,
                // which is handed to the layout through realContainerProperty.
                if (_previewContainer != null && !_previewContainerDuplicated)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        _previewContainer = Duplicate(_previewContainer);
                        _previewContainerDuplicated = true;
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
                return _previewContainer;
            }

            set
            {
                _previewContainer = value;
                // A new container must be duplicated again on its next read.
                _previewContainerDuplicated = false;
                _realContainer = value;
                if (_layout != null)
                {
                    _layout.SetProperty(ILOG.Diagrammer.GraphLayout.GraphLayout.realContainerProperty, _realContainer);
                }
                UpdatePreview();
            }
        }

        [ DefaultValue(true) ]
        [ LocalizedCategory("Behavior") ]
        [ LocalizedDescription("GraphLayoutDialog_UseSampleGraphDescription") ]
        public bool UseSampleGraph
        {
            get
            {
                return _useSampleGraph;
            }

            set
            {
                if (value != _useSampleGraph)
                {
                    _useSampleGraph = value;
                    UpdatePreview();
                }
            }
        }

        [ System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        [ System.ComponentModel.Browsable(false) ]
        internal bool Execute
        {
            get
            {
                return _execute;
            }
        } 

        [ DefaultValue(false) ]
        [ LocalizedDescription("GraphLayoutDialog_PropertyEditorModeDescription") ]
        [ LocalizedCategory("Appearance") ]
        internal bool PropertyEditorMode
        {
            get
            {
                // The set button's visibility doubles as the stored value of this mode.
                return setButton.Visible;
            }

            set
            {
                setButton.Visible = value;
                setAndExecuteButton.Visible = value;
                Control l = value ? (Control)setButton : (Control)okButton;
                // Places Remove to the left of the leftmost visible action button, using the gap
                // between the set and set-and-execute buttons. For example, a gap of 6,
                // okButton.Left 400 and a Remove width of 75 give x = 400 - 75 - 6 = 319.
                RemoveBtn.Location = new Point(l.Left - RemoveBtn.Width - (setAndExecuteButton.Left - setButton.Right), RemoveBtn.Top);
                okButton.Visible = !value;
                // In editor mode, Enter triggers set-and-execute instead of OK.
                this.AcceptButton = !value ? (IButtonControl)okButton : (IButtonControl)setAndExecuteButton;
            }
        }

        private void PopulateTree()
        {
            treeView.BeginUpdate();

            string[] resources = this.GetType().Assembly.GetManifestResourceNames();
            Hashtable nodes = new Hashtable();
            foreach (string res in resources)
            {
                // The prefix has four dot-separated segments, so categories[4] is the first
                // segment after it, the layout category.
                if (res.StartsWith("ILOG.Diagrammer.Resources.GraphLayout.") &&
                     !res.EndsWith(_sampleGraphResource))
                {
                    string[] categories = res.Split('.');
                    // In link mode only categories whose name ends in "Link" are kept; otherwise
                    // only those that do not.
                    if (categories.Length > 4 && _linkLayout != categories[4].EndsWith("Link")) continue;
                    string resPath = "";
                    TreeNode parent = null;
                    for (int i = 0; i < categories.Length; i++)
                    {
                        string category = categories[i];
                        // resPath accumulates the full dotted name, so nodes are keyed by their
                        // full path and resources sharing a prefix share parent nodes.
                        resPath += (resPath.Length > 0 ? "." : "") + category;
                        // An "ivn" segment is folded into the preceding one, so
                        // "…GraphLayout.X.Y.ivn" yields a node "…GraphLayout.X" with child
                        // "…GraphLayout.X.Y.ivn".
                        if (categories[i + 1] == "ivn")
                        {
                            resPath += ".ivn";
                            i++;
                        }
                        // Segments before index 4 belong to the common prefix and get no nodes.
                        if (i >= 4)
                        {
                            TreeNode node = (TreeNode)nodes[resPath];
                            if (node == null)
                            {
                                string s = GetLocalizedString(resPath, "Name");
                                node = new TreeNode(s != null ? s : category);
                                nodes[resPath] = node;
                                node.Tag = resPath;
                                if (parent != null)
                                {
                                    parent.Nodes.Add(node);
                                }
                                else
                                {
                                    treeView.Nodes.Add(node);
                                }
                            }
                            parent = node;
                        }
                    }
                }
            }

            treeView.Sort();
            treeView.EndUpdate();
            // The node opened by default when no layout is set; it is null if the default resource
            // is not in the tree.
            _firstNode = (TreeNode)nodes[_linkLayout ? _defaultLinkResource : _defaultGraphResource];
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node != null)
            {
                string resource = (string)node.Tag;
                string description = GetLocalizedString(resource, "Description");
                if (description == null)
                {
                    description = node.Text;
                }
                descriptionTextBox.Text = description;
                // A category node without its own .ivn resource stands for that category's default
                // template.
                if (!resource.EndsWith(".ivn"))
                {
                    resource = resource + "." + _defaultResource;
                }
                // Reloading is skipped when the same template is selected again, so the current
                // layout and its edits survive reselection.
                if (resource != _selectedResource)
                {
                    _selectedContainer = LoadTemplate(resource);
                    _selectedResource = resource;
                    if (_selectedContainer != null)
                    {
                        // Clones the cached template so that running the layout on it leaves the
                        // cache unchanged for later selections. The layout itself is also copied
                        // before SetLayout adopts it.
                        _selectedContainer = (GraphicContainer)_selectedContainer.Clone();
                        SetLayout((_linkLayout ? _selectedContainer.LinkLayout : _selectedContainer.GraphLayout).Copy());
                    }
                }
            }
            else
            {
                descriptionTextBox.Text = "";
            }
        }

        /// <summary>
        /// Turns a resource name into a key by removing the prefix and ".ivn" and replacing dots
        /// with underscores. It then looks up "GraphLayoutDialog_&lt;key&gt;_&lt;suffix&gt;",
        /// dropping the last underscore segment after each miss. For example, key A_B_C tries
        /// A_B_C, then A_B, then A, then returns null.
        /// </summary>
        private static string GetLocalizedString(string resourceName, string suffix)
        {
            string key = resourceName.Substring("ILOG.Diagrammer.Resources.GraphLayout.".Length);
            if (key.EndsWith(".ivn"))
            {
                key = key.Substring(0, key.Length - ".ivn".Length);
            }
            key = key.Replace('.', '_');
            for (;;)
            {
                string value = ILOG.Diagrammer.Properties.Resources.ResourceManager.GetString("GraphLayoutDialog_" + key + "_" + suffix);
                if (value != null)
                {
                    return value;
                }
                // A default-template resource with no specific name gets the generic
                // default-configuration name instead of a parent category's name.
                if (resourceName.EndsWith(_defaultResource) && suffix == "Name")
                {
                    return ILOG.Diagrammer.Properties.Resources.GraphLayoutDialog_DefaultConfiguration;
                }
                int i = key.LastIndexOf('_');
                // Stops before the key would become empty, so the bare prefix key is never
                // queried.
                if (i <= 0) break;
                key = key.Substring(0, i);
            }
            return null;
        }

        private GraphicContainer LoadTemplate(string resourceName)
        {
            // On a cache miss with no such resource, null is returned and nothing is cached, so a
            // later call tries again.
            GraphicContainer t = _loadedContainers[resourceName] as GraphicContainer;
            if (t == null)
            {
                Stream str = this.GetType().Assembly.GetManifestResourceStream(resourceName);
                if (str != null)
                {
                    DiagramXmlSerializer serializer = new DiagramXmlSerializer();
                    t = serializer.Deserialize(str) as GraphicContainer;
                    // Colorizing happens once, at load time, so all later clones share the same
                    // random colors.
                    Colorize(t);
                    _loadedContainers[resourceName] = t;
                }
            }
            return t;
        }

        private void SetLayout(ILOG.Diagrammer.GraphLayout.GraphLayout layout)
        {
            // Passing the current instance again does nothing; callers such as ResetInitialLayout
            // depend on this.
            if (layout != _layout)
            {
                string oldType = _layout != null ? _layout.GetType().Name : null;
                string newType = layout != null ? layout.GetType().Name : null;
                // Tabs are only swapped when the layout class changes; another instance of the
                // same class keeps its page and bindings.
                if (newType != oldType)
                {
                    if (oldType != null)
                    {
                        TabPage oldPage = (TabPage)_layoutTabs[oldType];
                        if (oldPage != null)
                        {
                            notebook.TabPages.Remove(oldPage);
                        }
                    }
                    if (newType != null)
                    {
                        TabPage newPage = (TabPage)_layoutTabs[newType];
                        if (newPage != null)
                        {
                            ShowTab(newPage);
                        }
                    }
                    bool regionPageAvailable = layout != null && layout.SupportsLayoutRegion();
                    // Region page presence is read from its Parent, so the page is only added or
                    // removed when its state actually has to change.
                    if (regionPageAvailable != (regionPage.Parent != null))
                    {
                        if (regionPageAvailable)
                        {
                            ShowTab(regionPage);
                        }
                        else
                        {
                            notebook.TabPages.Remove(regionPage); 
                        }
                    }
                }

                if (_layout != null)
                {
                    // Detaches the real container from the outgoing layout before adopting the new
                    // one, so only the current layout references it.
                    _layout.SetProperty(ILOG.Diagrammer.GraphLayout.GraphLayout.realContainerProperty, null);
                }
                _layout = layout;
                if (_layout != null)
                {
                    _layout.SetProperty(ILOG.Diagrammer.GraphLayout.GraphLayout.realContainerProperty, _realContainer);
                }
                _previewLayout = layout != null ? layout.Copy() : null;
                propertyGrid.SelectedObject = _layout;
                if (_layout != null)
                {
                    InitBoundControls();
                }
                UpdatePreview();
                // Recorded initial values belong to the previous layout, so they are discarded.
                _initialProperties = null;
                reset.Enabled = true;
            }
        }

        /// <summary>
        /// Initializes the page's bindings before inserting it, so its controls show the current
        /// layout's values.
        /// </summary>
        private void ShowTab(TabPage p)
        {
            foreach (Binding b in _bindings)
            {
                if (p.Contains(b._control))
                {
                    b.Init();
                }
            }
            if (this.Visible)
            {
                // Once visible, pages are inserted at fixed positions: index 2, or 3 for the
                // region page.
                notebook.TabPages.Insert((p == regionPage) ? 3 : 2, p);
            }
            else
            {
                // Before the form is shown, pages are appended, and the advanced page is moved
                // back so it stays last.
                notebook.TabPages.Remove(advancedPage);
                notebook.TabPages.Add(p);
                notebook.TabPages.Add(advancedPage);
            }
        }

        private void UpdatePreview()
        {
            // Only flags the work; IdleTimerTick performs it once the timer fires.
            _mustUpdatePreview = true;
            StartIdleTimer();
        }

        private void UpdatePreviewNow()
        {
            if (_useSampleGraph)
            {
                // In sample mode a non-empty selected template wins over the per-layout sample
                // graph. With neither a template nor a layout there is nothing to show, and the
                // radio buttons are left as they are.
                if (_selectedContainer != null && _selectedContainer.Children.Count > 0)
                {
                    _view.Content = _selectedContainer;
                }
                else if (_layout != null)
                {
                    _view.Content = GetSampleGraph(_layout);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // The property getter duplicates the caller's container on first use, so the
                // preview does not lay out the real one.
                _view.Content = PreviewContainer;
            }
            
            if (_previewLayout != null)
            {
                ExecuteLayout(); 
            }
            else
            {
                // With no layout, the view shows an empty group instead of an unlaid-out graph.
                _view.Content = new Group();
            }

            sampleGraphRadioButton.Checked = _useSampleGraph;
            currentGraphRadioButton.Checked = !_useSampleGraph;
        }
        
        private GraphicContainer GetSampleGraph(ILOG.Diagrammer.GraphLayout.GraphLayout layout)
        {
            string layoutTypeName = layout.GetType().Name;
            // Hierarchical layout has a separate sample in link mode.
            if (layoutTypeName == "HierarchicalLayout" && _linkLayout)
            {
                layoutTypeName = "HierarchicalLinkLayout";
            }
            GraphicContainer graph = (GraphicContainer)_sampleGraphs[layoutTypeName];
            if (graph == null)
            {
                string s = layoutTypeName;
                // Takes the type name without its "Layout" suffix as the resource folder, so
                // "FooLayout" loads "…GraphLayout.Foo.<sample resource>".
                s = s.Substring(0, s.Length - "Layout".Length);
                s = "ILOG.Diagrammer.Resources.GraphLayout." + s + "." + _sampleGraphResource;
                Stream str = this.GetType().Assembly.GetManifestResourceStream(s);
                DiagramXmlSerializer serializer = new DiagramXmlSerializer();
                graph = serializer.Deserialize(str) as GraphicContainer;
                Colorize(graph);
                _sampleGraphs[layoutTypeName] = graph;
            }
            return graph;
        }

        private static void Colorize(GraphicContainer graph)
        {
            // Each call seeds a new generator, so colors differ between containers and between
            // runs.
            Random r = new Random();
            foreach (GraphicObject o in graph.Children)
            {
                if (o is Basic2DShape)
                {
                    // Only direct children that are Basic2DShape are tinted: a random hue with
                    // saturation 0.2 and brightness 0.9 gives pale colors.
                    float h = (float)r.NextDouble();
                    Color c = Color.FromArgb(HSBColor.HSBtoRGB(h, 0.2f, 0.9f));
                    ((Basic2DShape)o).Stroke = new Stroke(ColorUtil.Darker(c, 0.4f), ((Basic2DShape)o).Stroke.Width);
                    PathGradientFill g = new PathGradientFill(ColorUtil.Darker(c, 0.2f), ColorUtil.Lighter(c, 0.3f));
                    g.CoordinateSpace = CoordinateSpace.ObjectBBox;
                    g.GradientShape = PathGradientShape.Ellipse;
                    // The elliptical gradient centered at (0.2, 0.2) of the shape's bounding box
                    // puts the highlight toward the upper left.
                    g.CenterPoint = new Point2D(0.2f, 0.2f);
                    ((Basic2DShape)o).Fill = g;
                }
            }
        }
        
        private void RemoveBtn_Click(object sender, System.EventArgs e)
        {
            // Removing means the dialog ends with no layout.
            this.SetLayout(null);
            this.Hide();
        }        

        /// <summary>
        /// Called every time a new tab has been selected. Moves the diagram
        /// view to the newly selected tab.
        /// </summary>
        private void notebook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab's first control is a TableLayoutPanel with a display panel at column 1, row
            // 1 and a button slot at column 1, row 0. The single diagram view and the preview
            // buttons panel are moved into the selected tab's slots.
            TableLayoutPanel p = (TableLayoutPanel)notebook.SelectedTab.Controls[0];
            // Layout is suspended from the form down to the panel, so moving the controls triggers
            // one relayout instead of several.
            this.SuspendLayout();
            notebook.SuspendLayout();
            notebook.SelectedTab.SuspendLayout();
            p.SuspendLayout();
            Panel display = (Panel)p.GetControlFromPosition(1, 1);
            _view.Parent.Controls.Remove(_view);
            display.Controls.Add(_view);
            // Clears whatever occupies the button slot, so the preview buttons panel can be placed
            // there.
            Control c = p.GetControlFromPosition(1, 0);
            if (c != null)
            {
                p.Controls.Remove(c);
            }
            if (previewButtonsPanel.Parent != null)
            {
                previewButtonsPanel.Parent.Controls.Remove(previewButtonsPanel);
            }
            p.Controls.Add(previewButtonsPanel, 1, 0);
            p.ResumeLayout();
            notebook.SelectedTab.ResumeLayout();
            notebook.ResumeLayout();
            this.ResumeLayout();           
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            UseSampleGraph = ((RadioButton)sender).Checked; 
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            UseSampleGraph = !((RadioButton)sender).Checked; 
        }

        private void GraphLayoutDialog_Shown(object sender, EventArgs e)
        {
            // Takes a snapshot of the layout at show time; Reset and Cancel restore it.
            _initialLayout = _layout;
            _initialProperties = null;
            treeView.ExpandAll();
            
            // Read before Init, because Init may select the default tree node, which sets a
            // layout.
            bool custom = _layout != null;
            Init();
            if (custom)
            {
                notebook.SelectedIndex = 2;
            }
            else
            {
                notebook.SelectedIndex = 0;
            }
            
            StartIdleTimer();
            // Subscribed only after initialization, so the setup itself records no initial
            // property values; FormClosed unsubscribes, so reopening the dialog does not add a
            // second handler.
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyValueChanged);
            _execute = false;
        }

        private void StartIdleTimer()
        {
            StopIdleTimer();
            // A new timer for each call, with the old one stopped first, so each request pushes
            // the deadline back by 100 ms.
            _idleTimer = new System.Windows.Forms.Timer();
            _idleTimer.Interval = 100;
            _idleTimer.Tick += new EventHandler(IdleTimerTick);
            _idleTimer.Start();
        }

        private void StopIdleTimer()
        {
            if (_idleTimer != null)
            {
                _idleTimer.Stop();
                _idleTimer.Dispose();
                _idleTimer = null;
            }
        }

        private void IdleTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each timer a one-shot.
                StopIdleTimer();
                this.Cursor = Cursors.WaitCursor;
                if (_mustUpdatePreview)
                {
                    // A preview update already runs the layout when there is one, so both flags
                    // are cleared.
                    UpdatePreviewNow();
                    _mustUpdatePreview = false;
                    _mustExecuteLayout = false;
                }
                else if (_mustExecuteLayout)
                {
                    ExecuteLayout();
                    _mustExecuteLayout = false;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ExecuteLayout()
        {
            if (_view.Content != null)
            { 
                _view.BeginUpdate();
                // A reference comparison: the layout is only re-run when a new preview copy has
                // been made since the last run.
                bool layoutHasChanged = (_linkLayout ? _view.Content.LinkLayout : _view.Content.GraphLayout) != _previewLayout;
                if (layoutHasChanged)
                {
                    try
                    {
                        _view.Content.BeginUpdate();
                        if (_linkLayout)
                        {
                            _view.Content.LinkLayout = _previewLayout;
                        }
                        else
                        {
                            _view.Content.GraphLayout = _previewLayout;
                        }
                        // Node and link properties are restored before laying out, so each run
                        // starts from the same state.
                        RestoreNodeLinkProperties(_view.Content); 
                        _view.Content.PerformGraphLayout();
                    }
                    finally
                    {
                        _view.Content.EndUpdate();
                    }
                }    
                // The view is not fitted while it sits on the region page, which keeps the current
                // view transform there.
                if (!regionPage.Contains(_view))
                {
                    _view.ShowAll();
                }
                Rectangle2D bounds = _view.Content.GetBounds(_view.Transform);
                // Centers the content by moving its bounds' center to the view's center. For a
                // 400x300 view and bounds at (50, 20) sized 100x60 the shift is (200-50-50,
                // 150-20-30) = (100, 100).
                _view.Translate(_view.Width / 2 - bounds.X - bounds.Width / 2, _view.Height / 2 - bounds.Y - bounds.Height / 2);               
                _view.EndUpdate();
            }
        }

        private void Init()
        {
            // The preview always reopens in sample mode.
            UseSampleGraph = true;
            if (_layout == null)
            {
                // With no layout supplied, selecting the default node triggers AfterSelect, which
                // loads that template and its layout.
                treeView.SelectedNode = _firstNode;
            }
            if (propertyGrid.SelectedObject != _layout)
            {
                propertyGrid.SelectedObject = _layout;
            }
            // Nothing has changed yet, so there is nothing to reset.
            reset.Enabled = false;
        }

        private void GraphLayoutDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancels pending preview work and drops references to containers and layouts, so a
            // closed dialog does not keep them alive. The layout keeps only a cleared
            // realContainerProperty.
            StopIdleTimer();
            _mustExecuteLayout = false;
            _mustUpdatePreview = false;
            propertyGrid.PropertyValueChanged -= new PropertyValueChangedEventHandler(PropertyValueChanged);
            propertyGrid.SelectedObject = null;
            _initialLayout = null;
            _initialProperties = null;
            _previewContainer = null;
            _realContainer = null;
            if (_layout != null)
            {
                _layout.SetProperty(ILOG.Diagrammer.GraphLayout.GraphLayout.realContainerProperty, null);
            }
            _selectedContainer = null;
            _selectedResource = null;
            _view.Content = null;
      }

        private void reset_Click(object sender, EventArgs e)
        {
            // The selected tab is saved and restored, because Init and SetLayout can add or remove
            // pages.
            int i = notebook.SelectedIndex;
            TableLayoutPanel p = (TableLayoutPanel)notebook.SelectedTab.Controls[0];
            this.SuspendLayout();
            notebook.SuspendLayout();
            notebook.SelectedTab.SuspendLayout();
            p.SuspendLayout();
            ResetInitialLayout();
            Init();
            // Cleared again after reset, so edits from here on are measured against the restored
            // state.
            _initialProperties = null;
            RefreshLayout();
            notebook.SelectedIndex = i;
            p.ResumeLayout();
            notebook.SelectedTab.ResumeLayout();
            notebook.ResumeLayout();
            this.ResumeLayout();
        }

        private void ResetInitialLayout()
        {
            // When the initial layout is still current, this assignment is a no-op in SetLayout.
            // The loop then puts the recorded first values back through the same descriptors, and
            // any value that fails to apply is skipped.
            GraphLayout = _initialLayout;
            if (_layout != null && _initialProperties != null)
            {
                foreach (PropertyDescriptor d in _initialProperties.Keys)
                {
                    try
                    {
                        d.SetValue(_layout, _initialProperties[d]);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Tells the caller that the user confirmed; the flag is cleared again each time the
            // dialog is shown.
            _execute = true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel restores the layout and property values from when the dialog was shown, so
            // the caller reading GraphLayout sees them unchanged.
            ResetInitialLayout();
        }
    }
}
