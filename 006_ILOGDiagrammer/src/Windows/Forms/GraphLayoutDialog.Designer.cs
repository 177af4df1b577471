using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.Windows.Forms
{
    public partial class GraphLayoutDialog
    {
        /// <summary>Resource name of each layout folder's sample graph.</summary>
        private const string _sampleGraphResource = "SampleGraph.ivn";
        /// <summary>Resource name of the configuration a layout folder opens with.</summary>
        private const string _defaultResource = "Default.ivn";
        /// <summary>Tree entries selected first in the node-layout and link-layout dialogs.</summary>
        private const string _defaultGraphResource = "ILOG.Diagrammer.Resources.GraphLayout.Tree";
        private const string _defaultLinkResource = "ILOG.Diagrammer.Resources.GraphLayout.LongLink";

        /// <summary>
        /// Creates the dialog's controls. Every page of the notebook holds a two-column table:
        /// the page's settings on the left, the preview buttons (row 0) and the preview display
        /// (row 1) on the right, where notebook_SelectedIndexChanged moves the shared view.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            foreach (FieldInfo f in typeof(GraphLayoutDialog).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(this) != null)
                    continue;
                if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(DiagramView))
                {
                    Control c = (Control)Activator.CreateInstance(f.FieldType);
                    c.Name = f.Name;
                    f.SetValue(this, c);
                }
            }
            helpProvider1 = new HelpProvider();
            toolTip1 = new ToolTip(components);
            SuspendLayout();

            Text = "Graph Layout";
            ClientSize = new Size(760, 540);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;

            notebook.Dock = DockStyle.Fill;
            InitPage(layoutTypePage, "Layout", tableLayoutPanel1, previewPanel, treeView, descriptionTextBox);
            treeView.HideSelection = false;
            treeView.AfterSelect += treeView_AfterSelect;
            descriptionTextBox.Multiline = true;
            descriptionTextBox.ReadOnly = true;
            descriptionTextBox.Height = 80;
            InitPage(generalPage, "General", tableLayoutPanel7, panel10, preserveFixedNodes, preserveFixedLinks, autoLayout, linkClipping, linkConnectionBoxProvider);
            InitPage(advancedPage, "Advanced", tableLayoutPanel2, advancedPreviewPanel, propertyGrid);
            propertyGrid.PropertyValueChanged += PropertyValueChanged;
            InitPage(regionPage, "Layout Region", tableLayoutPanel13, panel22, layoutRegionModeCombo, x, y, width, height);
            InitLayoutPage(TreeLayout, tableLayoutPanel3, panel2, "tree");
            InitLayoutPage(RandomLayout, tableLayoutPanel4, panel4, "random");
            InitLayoutPage(GridLayout, tableLayoutPanel5, panel6, "grid");
            InitLayoutPage(ForceDirectedLayout, tableLayoutPanel8, panel12, "forceDirected");
            InitLayoutPage(LongLinkLayout, tableLayoutPanel9, panel14, "longLink");
            InitLayoutPage(ShortLinkLayout, tableLayoutPanel11, panel18, "shortLink");
            InitLayoutPage(HierarchicalLayout, tableLayoutPanel12, panel20, "hierarchical");
            notebook.SelectedIndexChanged += notebook_SelectedIndexChanged;

            previewButtonsPanel.AutoSize = true;
            previewButtonsPanel.Dock = DockStyle.Fill;
            sampleGraphRadioButton.Text = "Sample graph";
            sampleGraphRadioButton.AutoSize = true;
            sampleGraphRadioButton.Click += radioButton1_Click;
            currentGraphRadioButton.Text = "Current graph";
            currentGraphRadioButton.AutoSize = true;
            currentGraphRadioButton.Click += radioButton2_Click;
            previewButtonsPanel.Controls.Add(sampleGraphRadioButton);
            previewButtonsPanel.Controls.Add(currentGraphRadioButton);
            tableLayoutPanel1.Controls.Add(previewButtonsPanel, 1, 0);

            System.Windows.Forms.Panel buttons = new System.Windows.Forms.Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            int left = ClientSize.Width - 8;
            foreach (Button b in new Button[] { cancelButton, okButton, setAndExecuteButton, setButton, RemoveBtn, reset })
            {
                b.Size = new Size(100, 25);
                left -= b.Width + 6;
                b.Location = new Point(left, 8);
                b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttons.Controls.Add(b);
            }
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Click += cancelButton_Click;
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += okButton_Click;
            setAndExecuteButton.Text = "Set and Execute";
            setAndExecuteButton.DialogResult = DialogResult.OK;
            setAndExecuteButton.Click += okButton_Click;
            setAndExecuteButton.Visible = false;
            setButton.Text = "Set";
            setButton.DialogResult = DialogResult.OK;
            setButton.Visible = false;
            RemoveBtn.Text = "Remove";
            RemoveBtn.Click += RemoveBtn_Click;
            reset.Text = "Reset";
            reset.Click += reset_Click;
            CancelButton = cancelButton;
            AcceptButton = okButton;

            Controls.Add(notebook);
            Controls.Add(buttons);
            Shown += GraphLayoutDialog_Shown;
            FormClosed += GraphLayoutDialog_FormClosed;
            ResumeLayout(false);
        }

        /// <summary>A layout's page: the bound fields whose names start with prefix.</summary>
        private void InitLayoutPage(TabPage page, TableLayoutPanel table, System.Windows.Forms.Panel display, string prefix)
        {
            ArrayList controls = new ArrayList();
            foreach (FieldInfo f in typeof(GraphLayoutDialog).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Control c = f.GetValue(this) as Control;
                if ((c is ComboBox || c is NumericUpDown || c is CheckBox) && f.Name.StartsWith(prefix, StringComparison.Ordinal))
                    controls.Add(c);
            }
            InitPage(page, page.Name.Replace("Layout", string.Empty), table, display, (Control[])controls.ToArray(typeof(Control)));
        }

        private void InitPage(TabPage page, string text, TableLayoutPanel table, System.Windows.Forms.Panel display, params Control[] settings)
        {
            page.Text = text;
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.RowCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            FlowLayoutPanel left = new FlowLayoutPanel();
            left.FlowDirection = FlowDirection.TopDown;
            left.WrapContents = false;
            left.AutoScroll = true;
            left.Dock = DockStyle.Fill;
            foreach (Control c in settings)
            {
                if (c is TreeView || c is PropertyGrid)
                {
                    c.Size = new Size(280, 300);
                }
                else if (!(c is CheckBox) && !(c is TextBoxBase))
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Text = c.Name;
                    left.Controls.Add(label);
                }
                if (c is CheckBox)
                {
                    c.Text = c.Name;
                    ((CheckBox)c).AutoSize = true;
                }
                if (c is ComboBox)
                    ((ComboBox)c).DropDownStyle = ComboBoxStyle.DropDownList;
                if (c is NumericUpDown)
                {
                    ((NumericUpDown)c).Maximum = 100000;
                    ((NumericUpDown)c).Minimum = -100000;
                    ((NumericUpDown)c).DecimalPlaces = 1;
                }
                if (c is TextBoxBase)
                    c.Width = 280;
                left.Controls.Add(c);
            }
            table.Controls.Add(left, 0, 0);
            table.SetRowSpan(left, 2);
            display.Dock = DockStyle.Fill;
            display.BorderStyle = BorderStyle.FixedSingle;
            table.Controls.Add(display, 1, 1);
            page.Controls.Add(table);
            notebook.TabPages.Add(page);
        }

        /// <summary>Shows the current layout's values in the bound fields of the pages on display.</summary>
        private void InitBoundControls()
        {
            if (_bindings == null)
                return;
            foreach (Binding b in _bindings)
                if (notebook.Contains(b._control))
                    b.Init();
        }

        /// <summary>A copy of the container, so that previewed layouts leave the caller's objects alone.</summary>
        private static GraphicContainer Duplicate(GraphicContainer container)
        {
            return (GraphicContainer)container.Clone();
        }

        /// <summary>
        /// The first preview run records the nodes and links as they are; every later run puts
        /// them back to that record first, so that each previewed layout starts from the same graph.
        /// </summary>
        private static void RestoreNodeLinkProperties(GraphicContainer container)
        {
            if (GraphicContainerAdapter.GetGraphState(container) == 0)
            {
                GraphicContainerAdapter.SetGraphState(container, 1);
            }
            else
            {
                GraphicContainerAdapter.SetGraphState(container, 0);
                GraphicContainerAdapter.SetGraphState(container, 1);
            }
        }
    }
}
