/*
 * Edits the layout constraints of a hierarchical or tree graph layout: the user can list, add,
 * remove and reorder them, edit their properties in a grid, and set their subjects from the
 * diagram selection. The layout comes from the GraphLayout property if set, otherwise from the
 * DiagramView's content. SetContext wraps it in a matching editor context and subscribes to its
 * ConstraintsChanged event. UpdateAll rebuilds a sorted snapshot whose indexes match the list box
 * items. Every edit runs between BeforeChange and AfterChange, which raise component change
 * notifications and set _updatingFromGUI so that the control ignores the events its own edits
 * cause.
 */
namespace ILOG.Diagrammer.Windows.Forms
{
    using ILOG.Diagrammer;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.GraphLayout;
    using ILOG.Diagrammer.Util;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class ConstraintEditor : UserControl
    {
        /// <summary>
        /// View whose selection mirrors a constraint's subjects; its event handlers are attached
        /// and detached in the DiagramView setter.
        /// </summary>
        private DiagramView _diagramView;
        /// <summary>
        /// Layout being edited, set only when it is a HierarchicalLayout or TreeLayout; it is the
        /// component for change notifications and is where SetContext unsubscribes
        /// ConstraintsChanged.
        /// </summary>
        private GraphLayout _layout;
        /// <summary>
        /// Layout assigned through the GraphLayout property; when non-null it takes precedence over
        /// the view content's layout.
        /// </summary>
        private GraphLayout _layoutProperty;
        /// <summary>
        /// Null when no supported layout is found, in which case UpdateAll disables the whole
        /// control.
        /// </summary>
        internal IConstraintEditorContext _context;
        /// <summary>
        /// Constraints sorted by the comparer, where entry i is list item i; GetConstraint and
        /// SelectedConstraint depend on this match.
        /// </summary>
        private IGraphLayoutConstraint[] _constraints;
        /// <summary>
        /// Last list selection, kept so it can be restored after a rebuild caused by an outside
        /// change; -1 means none.
        /// </summary>
        private int _listSelectedIndex = -1;
        private ConstraintComparer _constraintComparer;
        /// <summary>
        /// True while this control is changing constraints or the diagram selection itself, so that
        /// the events this raises do not trigger a rebuild or re-enable buttons.
        /// </summary>
        private bool _updatingFromGUI;
        private IContainer components;
        private GroupBox groupBox1;
        private Button remove;
        private Button add;
        private ListBox list;
        private Label label1;
        private GroupBox groupBox2;
        private PropertyGrid propertyGrid1;
        private ComboBox groupsCombo;
        private Label label2;
        private Button updateFromSelection;
        private Button up;
        private Button down;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox help;

        public ConstraintEditor()
        {
            this.InitializeComponent();
            // The comparer must exist before SetContext, because SetContext calls UpdateAll, which
            // sorts with it; with no view and no layout yet, the context stays null and the
            // control starts disabled.
            this._constraintComparer = new ConstraintComparer(this);
            this.SetContext();
        }

        /// <summary>
        /// When the view gets new content, the GraphLayoutChanged subscription moves from the old
        /// content to the new, and SetContext then reads the new layout.
        /// </summary>
        private void _diagramView_ContentChanged(object sender, ContentChangeEventArgs e)
        {
            if (e.OldContent != null)
            {
                e.OldContent.GraphLayoutChanged -= new EventHandler(this.Content_GraphLayoutChanged);
            }
            if (e.NewContent != null)
            {
                e.NewContent.GraphLayoutChanged += new EventHandler(this.Content_GraphLayoutChanged);
            }
            this.SetContext();
        }

        /// <summary>
        /// Reacts only to selections made by the user, not to those made by
        /// UpdateFromSelectedGroup.
        /// </summary>
        private void _diagramView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this._updatingFromGUI)
            {
                // A constraint's subject can be taken from the diagram only when at least one
                // object is selected.
                bool enabled = this._diagramView.GetSelectedObjects().Length > 0;
                this.updateFromSelection.Enabled = enabled;
                if (enabled)
                {
                    this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_SelectionChanged;
                }
            }
        }

        private void add_Click(object sender, EventArgs e)
        {
            Type[] constraintTypes = this._context.GetConstraintTypes();
            // The type chooser is shown only when there are several types; a single type is used
            // directly, and a null type skips the add.
            Type type = (constraintTypes.Length > 1) ? ConstraintTypeChooser.ChooseConstraintType(this, constraintTypes) : constraintTypes[0];
            if (type != null)
            {
                // Each constraint type needs a public parameterless constructor.
                IGraphLayoutConstraint constraint = (IGraphLayoutConstraint) type.GetConstructor(Type.EmptyTypes).Invoke(null);
                if (constraint != null)
                {
                    // The new constraint gets a priority one above the current maximum; with
                    // existing priorities 1, 2 and 3 it gets 4.
                    float priority = 0f;
                    foreach (IGraphLayoutConstraint constraint2 in this._constraints)
                    {
                        priority = Math.Max(priority, constraint2.Priority);
                    }
                    priority += 1f;
                    constraint.Priority = priority;
                    // The notifications bracket the add, and the flag stops ConstraintsChanged
                    // from rebuilding mid-change; UpdateAll then rebuilds, and SelectInList finds
                    // the new constraint by reference in the fresh snapshot.
                    this.BeforeChange();
                    this._context.AddConstraint(constraint);
                    this.AfterChange();
                    this.UpdateAll();
                    this.SelectInList(constraint);
                }
            }
        }

        private void AfterChange()
        {
            // The flag is cleared only after the changed notification, so handlers reached from it
            // still see the change as coming from this control.
            DiagramUtil.RaiseComponentChanged(this._layout, "Constraints");
            this._updatingFromGUI = false;
        }

        private void BeforeChange()
        {
            // The flag is set before the changing notification for the same reason.
            this._updatingFromGUI = true;
            DiagramUtil.RaiseComponentChanging(this._layout, "Constraints");
        }

        /// <summary>
        /// Handles constraint changes made outside this control and keeps the same list index
        /// selected if it still exists; for example, index 4 is dropped when only 3 items remain.
        /// </summary>
        private void ConstraintEditor_ConstraintsChanged(object sender, EventArgs e)
        {
            if (!this._updatingFromGUI)
            {
                // Read before UpdateAll, which clears the list items and with them the selection.
                int selectedIndex = this._listSelectedIndex;
                this.UpdateAll();
                if ((selectedIndex >= 0) && (selectedIndex < this.list.Items.Count))
                {
                    this.list.SelectedIndex = selectedIndex;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void down_Click(object sender, EventArgs e)
        {
            this.MoveUpDown(1);
        }

        /// <summary>
        /// Returns null for any index outside the snapshot, including -1 for no selection, so
        /// callers check for null instead of bounds.
        /// </summary>
        private IGraphLayoutConstraint GetConstraint(int index)
        {
            if ((index < 0) || (index >= this._constraints.Length))
            {
                return null;
            }
            return this._constraints[index];
        }

        private void groupsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateFromSelectedGroup();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstraintEditor));
            this.down = new System.Windows.Forms.Button();
            this.up = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupsCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.updateFromSelection = new System.Windows.Forms.Button();
            this.remove = new System.Windows.Forms.Button();
            this.add = new System.Windows.Forms.Button();
            this.list = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.help = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.down.AccessibleDescription = null;
            this.down.AccessibleName = null;
            resources.ApplyResources(this.down, "down");
            this.down.BackgroundImage = null;
            this.down.Font = null;
            this.down.Image = ILOG.Diagrammer.Properties.Resources.movedown;
            this.down.Name = "down";
            this.toolTip1.SetToolTip(this.down, resources.GetString("down.ToolTip"));
            this.down.UseVisualStyleBackColor = true;
            this.down.Click += new System.EventHandler(this.down_Click);
            this.up.AccessibleDescription = null;
            this.up.AccessibleName = null;
            resources.ApplyResources(this.up, "up");
            this.up.BackgroundImage = null;
            this.up.Font = null;
            this.up.Image = (System.Drawing.Image) ILOG.Diagrammer.Properties.Resources.moveup;
            this.up.Name = "up";
            this.toolTip1.SetToolTip(this.up, resources.GetString("up.ToolTip"));
            this.up.UseVisualStyleBackColor = true;
            this.up.Click += new System.EventHandler(this.up_Click);
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.groupsCombo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.updateFromSelection);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            this.groupsCombo.AccessibleDescription = null;
            this.groupsCombo.AccessibleName = null;
            resources.ApplyResources(this.groupsCombo, "groupsCombo");
            this.groupsCombo.BackgroundImage = null;
            this.groupsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupsCombo.Font = null;
            this.groupsCombo.FormattingEnabled = true;
            this.groupsCombo.Name = "groupsCombo";
            this.toolTip1.SetToolTip(this.groupsCombo, resources.GetString("groupsCombo.ToolTip"));
            this.groupsCombo.SelectedIndexChanged += new System.EventHandler(this.groupsCombo_SelectedIndexChanged);
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.updateFromSelection.AccessibleDescription = null;
            this.updateFromSelection.AccessibleName = null;
            resources.ApplyResources(this.updateFromSelection, "updateFromSelection");
            this.updateFromSelection.BackgroundImage = null;
            this.updateFromSelection.Font = null;
            this.updateFromSelection.Name = "updateFromSelection";
            this.toolTip1.SetToolTip(this.updateFromSelection, resources.GetString("updateFromSelection.ToolTip"));
            this.updateFromSelection.UseVisualStyleBackColor = true;
            this.updateFromSelection.Click += new System.EventHandler(this.updateFromSelection_Click);
            this.remove.AccessibleDescription = null;
            this.remove.AccessibleName = null;
            resources.ApplyResources(this.remove, "remove");
            this.remove.BackgroundImage = null;
            this.remove.Font = null;
            this.remove.Image = (System.Drawing.Image) ILOG.Diagrammer.Properties.Resources.Delete;
            this.remove.Name = "remove";
            this.toolTip1.SetToolTip(this.remove, resources.GetString("remove.ToolTip"));
            this.remove.UseVisualStyleBackColor = true;
            this.remove.Click += new System.EventHandler(this.remove_Click);
            this.add.AccessibleDescription = null;
            this.add.AccessibleName = null;
            resources.ApplyResources(this.add, "add");
            this.add.BackgroundImage = null;
            this.add.Font = null;
            this.add.Image = (System.Drawing.Image) ILOG.Diagrammer.Properties.Resources.add;
            this.add.Name = "add";
            this.toolTip1.SetToolTip(this.add, resources.GetString("add.ToolTip"));
            this.add.UseVisualStyleBackColor = true;
            this.add.Click += new System.EventHandler(this.add_Click);
            this.list.AccessibleDescription = null;
            this.list.AccessibleName = null;
            resources.ApplyResources(this.list, "list");
            this.list.BackgroundImage = null;
            this.list.Font = null;
            this.list.FormattingEnabled = true;
            this.list.Name = "list";
            this.toolTip1.SetToolTip(this.list, resources.GetString("list.ToolTip"));
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.propertyGrid1);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            this.propertyGrid1.AccessibleDescription = null;
            this.propertyGrid1.AccessibleName = null;
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.BackgroundImage = null;
            this.propertyGrid1.Font = null;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.ToolbarVisible = false;
            this.toolTip1.SetToolTip(this.propertyGrid1, resources.GetString("propertyGrid1.ToolTip"));
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            this.help.AccessibleDescription = null;
            this.help.AccessibleName = null;
            resources.ApplyResources(this.help, "help");
            this.help.BackgroundImage = null;
            this.help.Font = null;
            this.help.Name = "help";
            this.help.ReadOnly = true;
            this.toolTip1.SetToolTip(this.help, resources.GetString("help.ToolTip"));
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.help);
            this.Controls.Add(this.down);
            this.Controls.Add(this.up);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.remove);
            this.Controls.Add(this.add);
            this.Controls.Add(this.list);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Font = null;
            this.MinimumSize = new System.Drawing.Size(170, 250);
            this.Name = "ConstraintEditor";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the dependent controls first, then records the index for
            // ConstraintEditor_ConstraintsChanged.
            this.UpdateFromSelectedConstraint();
            this._listSelectedIndex = this.list.SelectedIndex;
        }

        /// <summary>
        /// Swaps the selected constraint with its neighbour by giving each the other's list index
        /// as its priority; UpdateAll then re-sorts and renumbers. At either end of the list the
        /// neighbour lookup returns null and nothing changes.
        /// </summary>
        private void MoveUpDown(int incr)
        {
            int index = this.list.SelectedIndex;
            int num2 = index + incr;
            IGraphLayoutConstraint constraint = this.GetConstraint(index);
            IGraphLayoutConstraint constraint2 = this.GetConstraint(num2);
            if ((constraint != null) && (constraint2 != null))
            {
                this.BeforeChange();
                constraint.Priority = num2;
                constraint2.Priority = index;
                this.AfterChange();
                this.UpdateAll();
                this.SelectInList(constraint);
            }
        }

        /// <summary>
        /// By the time this event fires, the grid has already written the new value.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            IGraphLayoutConstraint selectedConstraint = this.SelectedConstraint;
            if (selectedConstraint != null)
            {
                // The new value is read and the old one restored, so that the new value can be set
                // again inside BeforeChange/AfterChange and the notifications bracket the real
                // assignment.
                PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;
                object val = propertyDescriptor.GetValue(selectedConstraint);
                propertyDescriptor.SetValue(selectedConstraint, e.OldValue);
                this.BeforeChange();
                propertyDescriptor.SetValue(selectedConstraint, val);
                // The constraint is then removed and added back through the context with the new
                // value in place.
                this._context.RemoveConstraint(selectedConstraint);
                this._context.AddConstraint(selectedConstraint);
                this.AfterChange();
            }
        }

        /// <summary>
        /// After removal, the same index is selected, clamped to the new last item; removing the
        /// last of three items selects index 1, and removing the only item leaves nothing selected.
        /// </summary>
        private void remove_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.list.SelectedIndex;
            if (selectedIndex >= 0)
            {
                this.BeforeChange();
                this._context.RemoveConstraint(this.SelectedConstraint);
                this.AfterChange();
                // The selection is cleared before the rebuild, so the index left over from the old
                // snapshot does not point at a different constraint.
                this.list.ClearSelected();
                this.UpdateAll();
                if (selectedIndex >= this.list.Items.Count)
                {
                    selectedIndex = this.list.Items.Count - 1;
                }
                if (selectedIndex >= 0)
                {
                    this.list.SelectedIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// Matches by reference; if no entry matches, the list selection is left as it was.
        /// </summary>
        private void SelectInList(IGraphLayoutConstraint constraint)
        {
            for (int i = 0; i < this._constraints.Length; i++)
            {
                if (this._constraints[i] == constraint)
                {
                    this.list.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Detaches from the previous layout before choosing a new one, so handlers do not pile up
        /// when the layout or view changes.
        /// </summary>
        private void SetContext()
        {
            if (this._layout is HierarchicalLayout)
            {
                ((HierarchicalLayout) this._layout).ConstraintsChanged -= new EventHandler(this.ConstraintEditor_ConstraintsChanged);
            }
            else if (this._layout is TreeLayout)
            {
                ((TreeLayout) this._layout).ConstraintsChanged -= new EventHandler(this.ConstraintEditor_ConstraintsChanged);
            }
            // _layout is reset so it stays null when the found layout is neither hierarchical nor
            // tree.
            IConstraintEditorContext context = null;
            this._layout = null;
            GraphLayout graphLayout = null;
            // An explicit GraphLayout property wins; otherwise the view's content layout is used,
            // if any.
            if (this._layoutProperty != null)
            {
                graphLayout = this._layoutProperty;
            }
            else if ((this._diagramView != null) && (this._diagramView.Content != null))
            {
                graphLayout = this._diagramView.Content.GraphLayout;
            }
            if (graphLayout is HierarchicalLayout)
            {
                context = new HierarchicalConstraintEditorContext((HierarchicalLayout) graphLayout);
                ((HierarchicalLayout) graphLayout).ConstraintsChanged += new EventHandler(this.ConstraintEditor_ConstraintsChanged);
                this._layout = graphLayout;
            }
            else if (graphLayout is TreeLayout)
            {
                context = new TreeConstraintEditorContext((TreeLayout) graphLayout);
                ((TreeLayout) graphLayout).ConstraintsChanged += new EventHandler(this.ConstraintEditor_ConstraintsChanged);
                this._layout = graphLayout;
            }
            // Any other layout type leaves the context null, which disables the control in
            // UpdateAll.
            this._context = context;
            this.UpdateAll();
        }

        private void UpdateAll()
        {
            this.list.Items.Clear();
            if (this._context != null)
            {
                ICollection c = this._context.GetConstraints();
                // Copies the context's collection into a new array, so the snapshot is separate
                // from the collection it came from.
                this._constraints = new IGraphLayoutConstraint[c.Count];
                c.CopyTo(this._constraints, 0);
                Array.Sort(this._constraints, this._constraintComparer);
                for (int i = 0; i < this._constraints.Length; i++)
                {
                    IGraphLayoutConstraint constraint = this._constraints[i];
                    // Priorities are renumbered 1 to n in sorted order, so three constraints end
                    // up with 1, 2 and 3 whatever their values were before.
                    constraint.Priority = i + 1;
                    string name = constraint.GetType().Name;
                    // The display name is the resource string "ConstraintEditor_" plus the type
                    // name plus "Name".
                    name = ILOG.Diagrammer.Properties.Resources.ResourceManager.GetString("ConstraintEditor_" + name + "Name");
                    // The list format receives the zero-based index and the localized name.
                    name = string.Format(ILOG.Diagrammer.Properties.Resources.ConstraintEditor_ListFormat, i, name);
                    this.list.Items.Add(name);
                }
                base.Enabled = true;
            }
            else
            {
                base.Enabled = false;
            }
            // The list was cleared, so the buttons, subject combo, grid and help text are
            // refreshed to match.
            this.UpdateFromSelectedConstraint();
        }

        private void UpdateFromSelectedConstraint()
        {
            IGraphLayoutConstraint selectedConstraint = this.SelectedConstraint;
            // The combo lists the selected constraint's subject descriptions: one entry means one
            // subject, two mean a first and a second subject.
            this.groupsCombo.Items.Clear();
            if (selectedConstraint != null)
            {
                this.remove.Enabled = true;
                this.groupsCombo.Items.AddRange(selectedConstraint.SubjectDescriptions);
                // Setting index 0 raises SelectedIndexChanged, which calls
                // UpdateFromSelectedGroup; if it is already 0 no event fires, so the method is
                // called directly.
                if (this.groupsCombo.SelectedIndex != 0)
                {
                    this.groupsCombo.SelectedIndex = 0;
                }
                else
                {
                    this.UpdateFromSelectedGroup();
                }
                this.groupsCombo.Enabled = true;
                // Up is possible except at the first item and down except at the last.
                this.up.Enabled = this.list.SelectedIndex > 0;
                this.down.Enabled = this.list.SelectedIndex < (this.list.Items.Count - 1);
                if (this.groupsCombo.Items.Count == 1)
                {
                    this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_SelectedOneSubject;
                }
                else
                {
                    this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_SelectedTwoSubjects;
                }
            }
            else
            {
                this.remove.Enabled = false;
                this.groupsCombo.Enabled = false;
                this.up.Enabled = false;
                this.down.Enabled = false;
                this.UpdateFromSelectedGroup();
                if (this._context == null)
                {
                    this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_NoLayout;
                }
                else
                {
                    this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_Initial;
                }
            }
            this.propertyGrid1.SelectedObject = selectedConstraint;
            // Stays disabled until the user selects objects in the diagram again.
            this.updateFromSelection.Enabled = false;
        }

        /// <summary>
        /// Mirrors the chosen subject of the selected constraint into the diagram selection, or
        /// clears the selection when nothing is selected.
        /// </summary>
        private void UpdateFromSelectedGroup()
        {
            // The previous flag value is saved and restored rather than cleared, so a surrounding
            // BeforeChange stays in force.
            bool flag = this._updatingFromGUI;
            this._updatingFromGUI = true;
            IGraphLayoutConstraint selectedConstraint = this.SelectedConstraint;
            if ((selectedConstraint != null) && (this._diagramView != null))
            {
                // Combo index 0 is the first subject; any other index is the second.
                Collection<GraphicObject> subject = (this.groupsCombo.SelectedIndex == 0) ? selectedConstraint.FirstSubject : selectedConstraint.SecondSubject;
                this._diagramView.Selection.SetSelectedObjects(subject);
            }
            else if (this._diagramView != null)
            {
                this._diagramView.Selection.ClearSelection();
            }
            this._updatingFromGUI = flag;
        }

        private void up_Click(object sender, EventArgs e)
        {
            this.MoveUpDown(-1);
        }

        /// <summary>
        /// Replaces the chosen subject of the selected constraint with the objects selected in the
        /// diagram.
        /// </summary>
        private void updateFromSelection_Click(object sender, EventArgs e)
        {
            this.updateFromSelection.Enabled = false;
            IGraphLayoutConstraint selectedConstraint = this.SelectedConstraint;
            if (selectedConstraint != null)
            {
                GraphicObject[] selectedObjects = this._diagramView.GetSelectedObjects();
                // Several selected objects form a node group, which the constraint must support.
                if ((selectedObjects.Length > 1) && !selectedConstraint.SupportsNodeGroups())
                {
                    MessageBox.Show(this, ILOG.Diagrammer.Properties.Resources.ConstraintEditor_NodeGroupsNotSupported, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Nodes are checked only when the graph model is a GraphicContainerAdapter;
                    // the first object that is not a node stops the whole update with a message,
                    // and nothing is changed.
                    GraphicContainerAdapter adapter = this._layout.GetGraphModel() as GraphicContainerAdapter;
                    if (adapter != null)
                    {
                        foreach (GraphicObject obj in selectedObjects)
                        {
                            if (!adapter.IsNode(obj))
                            {
                                string str2 = string.Format(ILOG.Diagrammer.Properties.Resources.ConstraintEditor_NotANodeFormat, obj.Name);
                                MessageBox.Show(this, str2, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }
                    this.BeforeChange();
                    // The constraint is taken out of the context while its subject collection is
                    // emptied and refilled, then added back.
                    this._context.RemoveConstraint(selectedConstraint);
                    Collection<GraphicObject> objects = (this.groupsCombo.SelectedIndex == 0) ? selectedConstraint.FirstSubject : selectedConstraint.SecondSubject;
                    objects.Clear();
                    foreach (GraphicObject obj2 in selectedObjects)
                    {
                        objects.Add(obj2);
                    }
                    this._context.AddConstraint(selectedConstraint);
                    this.AfterChange();
                    if (this.groupsCombo.Items.Count == 1)
                    {
                        this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_SelectedOneSubject;
                    }
                    else
                    {
                        this.help.Text = ILOG.Diagrammer.Properties.Resources.ConstraintEditor_Help_SelectedTwoSubjects;
                    }
                }
            }
        }

        [LocalizedDescription("ConstraintEditor_DiagramViewDescription"), LocalizedCategory("Data")]
        public DiagramView DiagramView
        {
            get
            {
                return this._diagramView;
            }
            set
            {
                // Detaches from the old view and its content, reads the layout through SetContext,
                // and then subscribes to the new view, so that no handler stays on a replaced
                // view.
                if (value != this._diagramView)
                {
                    if (this._diagramView != null)
                    {
                        this._diagramView.ContentChanged -= new ContentChangeEventHandler(this._diagramView_ContentChanged);
                        if (this._diagramView.Content != null)
                        {
                            this._diagramView.Content.GraphLayoutChanged -= new EventHandler(this.Content_GraphLayoutChanged);
                        }
                        this._diagramView.SelectionChanged -= new SelectionChangedEventHandler(this._diagramView_SelectionChanged);
                    }
                    this._diagramView = value;
                    this.SetContext();
                    if (this._diagramView != null)
                    {
                        this._diagramView.ContentChanged += new ContentChangeEventHandler(this._diagramView_ContentChanged);
                        if (this._diagramView.Content != null)
                        {
                            this._diagramView.Content.GraphLayoutChanged += new EventHandler(this.Content_GraphLayoutChanged);
                        }
                        this._diagramView.SelectionChanged += new SelectionChangedEventHandler(this._diagramView_SelectionChanged);
                    }
                }
            }
        }

        [LocalizedDescription("ConstraintEditor_HelpVisibleDescription"), DefaultValue(false), LocalizedCategory("Appearance")]
        public bool HelpVisible
        {
            get
            {
                return this.help.Visible;
            }
            set
            {
                // Only shows or hides the read-only help box; its text is kept up to date either
                // way.
                this.help.Visible = value;
            }
        }

        [Browsable(false)]
        public GraphLayout GraphLayout
        {
            get
            {
                return this._layoutProperty;
            }
            set
            {
                // Setting null returns to the layout of the view's content.
                if (value != this._layoutProperty)
                {
                    this._layoutProperty = value;
                    this.SetContext();
                }
            }
        }

        /// <summary>
        /// The content replaced its layout, so the context and list are rebuilt for it.
        /// </summary>
        private void Content_GraphLayoutChanged(object sender, EventArgs e)
        {
            this.SetContext();
        }

        /// <summary>
        /// Maps the list selection to the snapshot; null when nothing is selected.
        /// </summary>
        private IGraphLayoutConstraint SelectedConstraint
        {
            get
            {
                int selectedIndex = this.list.SelectedIndex;
                return this.GetConstraint(selectedIndex);
            }
        }
    }
}
