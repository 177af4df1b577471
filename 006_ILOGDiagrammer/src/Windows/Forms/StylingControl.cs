/*
 * Lists the Fill and Stroke properties of the selected objects, plus those found one level down
 * inside their browsable properties, and edits the chosen one with a fill panel or a compact
 * stroke chooser. SetTarget stores the selection and primary target, hooks the component change
 * service and marks the control dirty, and the list is rebuilt on the next application idle while
 * the control is visible. Selecting an entry calls EditValue, which swaps immutable style values
 * for clones and loads the value into the matching editor. Editor events write cloned values back
 * to every selected object through PropertyListItem, wrapped in designer transactions when a
 * designer host exists. The _internal flag makes editor events caused by the control's own
 * assignments return without writing back.
 */
#region StylingControl

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A user control to style Stroke, Line, Fill and Text objects.
    /// </summary>
    [ToolboxItem(false)]
    public partial class StylingControl : UserControl
    {

        /// <summary>
        /// Primary target: chooses which PropertyItem inside an entry feeds the editors, and
        /// supplies the designer services through its site.
        /// </summary>
        object _target;
        /// <summary>
        /// Designer transaction kept open between StartTransaction and EndTransaction; null when
        /// none is open, and at most one is open at a time.
        /// </summary>
        DesignerTransaction _currentTransaction;

        /// <summary>
        /// List entry being edited; cleared at the start of every rebuild and set again by the
        /// list's selection handler.
        /// </summary>
        PropertyListItem _selectedItem;
        ICollection _selection;
        /// <summary>
        /// Pending-rebuild flag; change it only through IsDirty so the Application.Idle
        /// subscription stays in step with it.
        /// </summary>
        bool _dirty;

        /// <summary>
        /// Change service the control is subscribed to; assign it through ComponentChangeService so
        /// the old subscription is removed first.
        /// </summary>
        private IComponentChangeService _changeService;
        /// <summary>
        /// True while the control itself pushes a value into an editor, so the editor's change
        /// handlers ignore the events that assignment raises.
        /// </summary>
        bool _internal;

        public StylingControl()
        {
            InitializeComponent();

            // Fill panel events feed the transaction handlers and the fill write-back handlers
            // below.
            fillPanel.UserActionStart += new EventHandler(OnUserActionStart);
            fillPanel.UserActionEnd += new EventHandler(OnUserActionEnd);
            fillPanel.SelectedFillPageChanged += new EventHandler(OnSelectedFillPageChanged);
            fillPanel.PageFillChanged += new EventHandler(page_FillChanged);

            compactStrokeChooser1.StrokeChange += new EventHandler(compactStrokeChooser1_StrokeChange);
            compactStrokeChooser1.UserActionStart += new EventHandler(compactStrokeChooser1_UserActionStart);
            compactStrokeChooser1.UserActionEnd += new EventHandler(compactStrokeChooser1_UserActionEnd);

            // Both editors stay hidden until an entry is selected and EditValue shows the one
            // matching its property type.
            SetPanelsVisible(false);
        }

        /// <summary>
        /// Method to change the target of the control.
        /// </summary>
        /// <param name="target">The new target.</param>
        /// <param name="primaryTarget">The newly active (usually the last) target in the projections list.</param>
        public void SetTarget(ICollection target, Object primaryTarget)
        {
            // No rebuild happens here: OnTargetChanged only marks the control dirty, and OnIdle
            // rebuilds later.
            _selection = target;
            _target = primaryTarget;
            // Trigger target changed handler.
            OnTargetChanged(EventArgs.Empty);
        }

        // --------------------------------------------------------------------------
        private void ComponentChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // Reloads the editor when a change elsewhere, for example in another designer view,
            // touches the property being edited.
            if (_selectedItem == null)
            {
                return;
            }
            // FindItem matches the component as the item's instance or outer instance; the
            // descriptor check is a reference comparison against the changed member.
            PropertyItem pitem = _selectedItem.FindItem(e.Component);
            if (pitem != null && pitem.Descriptor == e.Member)
            {
                EditValue(_selectedItem);
            }
        }
        #region Properties

        /// <summary>
        /// Returns the selection being displayed by the control.
        /// </summary>
        [Browsable(false)]
        public ICollection Target
        {
            get { return _selection; }
        }

        /// <summary>
        /// Returns the active target being displayed by the control.
        /// </summary>
        [Browsable(false)]
        public Object PrimaryTarget
        {
            get { return _target; }
        }

        /// <summary>
        /// Going from false to true subscribes OnIdle to Application.Idle and going back
        /// unsubscribes it; the equality check keeps the handler subscribed at most once.
        /// </summary>
        private bool IsDirty
        {
            get { return _dirty; }
            set
            {
                if (value != _dirty)
                {
                    _dirty = value;
                    if (value)
                    {
                        System.Windows.Forms.Application.Idle += OnIdle;
                    }
                    else
                    {
                        System.Windows.Forms.Application.Idle -= OnIdle;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler called when Windows forms apps are idle.
        /// </summary>
        private void OnIdle(object sender, EventArgs e)
        {
            // A hidden control stays dirty and subscribed, so the rebuild happens on the first
            // idle after it becomes visible again.
            if (IsDirty && Visible)
            {
                // Passing true selects the first entry of the rebuilt list.
                UpdateList(true);
            }
        }

        /// <summary>
        /// Event handler called when the target changes.  This method
        /// will hookup ComponetChange events to the designer service so 
        /// the control can update its property list.
        /// </summary>
        private void OnTargetChanged(EventArgs args)
        {
            //
            // Get the ChangeService if available.
            //
            IComponent comp = PrimaryTarget as IComponent;
            // Null unless the primary target is a sited component; then no change notifications
            // arrive and DesignerHost is null too.
            ComponentChangeService = comp != null && comp.Site != null ? comp.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService : null;
            IsDirty = true;
        }

        [Browsable(false)]
        private ListBox PropertiesList
        {
            get { return propertiesList; }
        }

        /// <summary>
        /// Null when the primary target has no site; StartTransaction then opens nothing and edits
        /// are applied without a transaction.
        /// </summary>
        private IDesignerHost DesignerHost
        {
            get
            {
                IComponent comp = PrimaryTarget as IComponent;
                if (comp == null || comp.Site == null)
                {
                    return null;
                }
                return comp.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
            }
        }

        private IComponentChangeService ComponentChangeService
        {
            get
            {
                return _changeService;
            }
            set
            {
                if (_changeService != null)
                {
                    ComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentChangeService_ComponentChanged);
                }
                _changeService = value;
                if (_changeService != null)
                {
                    ComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentChangeService_ComponentChanged);
                }
            }
        }

        /// <summary>
        /// A property representing the Fill object that this StylingControl is controlling.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Fill Fill
        {
            get
            {
                return this.fillPanel.Fill;
            }
            set
            {
                // The flag is raised around the assignment so the panel's events are ignored, and
                // the finally clears it even if the setter throws.
                _internal = true;
                try
                {
                    this.fillPanel.Fill = value;
                }
                finally
                {
                    _internal = false;
                }
            }
        }

        /// <summary>
        /// A property representing the Stroke object that this StylingControl is controlling.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Diagrammer.Stroke Stroke
        {
            get
            {
                return compactStrokeChooser1.Stroke;
            }
            set
            {
                _internal = true;
                try
                {
                    compactStrokeChooser1.Stroke = value;
                }
                finally
                {
                    _internal = false;
                }
            }
        }

        private bool NoSelection
        {
            // True when the list has no selected entry; the fill and transaction handlers do
            // nothing then.
            get { return (PropertiesList.SelectedIndex == -1); }
        }

        #endregion

        #region Styling UI construction

        /// <summary>
        /// Rebuilds the list from the current selection; resetSelection true selects the first
        /// entry, false selects the previously selected index again.
        /// </summary>
        private void UpdateList(bool resetSelection)
        {
            // Clearing the flag first unsubscribes from Application.Idle, so a rebuild is not
            // repeated on every idle.
            IsDirty = false;
            SetPanelsVisible(false);
            int oldSelected = PropertiesList.SelectedIndex;
            // Setting the selection below raises SelectedIndexChanged, which assigns _selectedItem
            // again and reloads the editor.
            _selectedItem = null;
            PropertiesList.BeginUpdate();
            // Each old entry is disposed before the items are cleared, which empties its
            // PropertyItem list.
            foreach (PropertyListItem item in PropertiesList.Items)
            {
                item.Dispose();
            }
            PropertiesList.Items.Clear();

            if (_selection != null)
            {

                PropertyListItem[] items;
                try
                {
                    // Property types are compared with ==, so only properties declared exactly as
                    // Fill or Stroke are listed, not subclasses.
                    items = GetStyleProperties(_selection, new Type[] { typeof(Fill), typeof(Stroke) });
                }
                finally
                {
                    // Resets the shared depth counter so the next rebuild starts at the top level
                    // even if reflection threw midway.
                    recursiveLevel = 0;
                }
                if (items.Length == 0)
                {
                    fillPanel.ResetPages();
                    compactStrokeChooser1.Reset();
                }
                else
                {
                    // Entries are ordered by their description text.
                    Array.Sort(items, PropertyListItem.Comparer);
                    PropertiesList.Items.AddRange(items);
                    if (!resetSelection && oldSelected != -1)
                    {
                        // Used after a stroke edit, which calls UpdateList(false), so the same row
                        // stays selected and the chooser keeps showing that property.
                        PropertiesList.SetSelected(oldSelected, true);
                    }
                    if (resetSelection && PropertiesList.Items.Count > 0)
                    {
                        PropertiesList.SetSelected(0, true);
                    }
                }
            }
            else
            {
                fillPanel.ResetPages();
                compactStrokeChooser1.Reset();
            }

            PropertiesList.EndUpdate();
        }

        /// <summary>
        /// Gathers PropertyItems for each non-null object, then builds one entry per property for a
        /// single object, or only entries shared by all objects when several are selected.
        /// </summary>
        private PropertyListItem[] GetStyleProperties(ICollection selection, Type[] propertyType)
        {
            if (selection != null)
            {
                List<List<PropertyItem>> props = new List<List<PropertyItem>>(selection.Count);
                foreach (Object sel in selection)
                {
                    if (sel != null)
                    {
                        List<PropertyItem> csl = new List<PropertyItem>();
                        PropertyItem[] cp = GetStyleProperties(sel, propertyType, null, null);
                        csl.AddRange(cp);
                        props.Add(csl);

                    }
                }
                // Null objects are skipped, so a selection holding only nulls gives an empty list.
                if (props.Count == 0)
                {
                    return new PropertyListItem[0];
                }
                else if (props.Count == 1)
                {
                    List<PropertyItem> csl = props[0];
                    PropertyListItem[] csla = new PropertyListItem[csl.Count];
                    for (int i = 0; i < csl.Count; i++)
                    {
                        PropertyItem crit = csl[i];
                        PropertyListItem critReplacement = new PropertyListItem(crit.Description);
                        critReplacement.Add(crit);
                        csla[i] = critReplacement;
                    }
                    return csla;
                }
                else
                {
                    List<PropertyListItem> validPropList = new List<PropertyListItem>();
                    int propsCount = props.Count;
                    // Each item of object i is matched against the objects after it by description
                    // and property type, and an entry is kept only when the matches reach the
                    // number of objects. Example: three shapes all expose "Fill", but only two
                    // expose "Line.Stroke"; "Fill" collects 3 items and is kept, "Line.Stroke"
                    // collects 2 and is dropped.
                    for (int i = 0; i < propsCount - 1; i++)
                    {
                        List<PropertyItem> propsList = props[i];
                        for (int j = 0; j < propsList.Count; j++)
                        {
                            PropertyItem pitem = propsList[j];
                            List<PropertyItem> imageValidPropList = new List<PropertyItem>();
                            imageValidPropList.Add(pitem);
                            String imageDescription = pitem.Description;
                            for (int k = i + 1; k < props.Count; k++)
                            {
                                List<PropertyItem> nLevelPropList = props[k];
                                for (int m = 0; m < nLevelPropList.Count; m++)
                                {
                                    PropertyItem pitemComp = nLevelPropList[m];

                                    if (imageDescription.Equals(pitemComp.Description) &&
                                        pitem.Descriptor.PropertyType == pitemComp.Descriptor.PropertyType)
                                    {
                                        imageValidPropList.Add(pitemComp);
                                    }
                                }
                            }
                            if (imageValidPropList.Count == propsCount)
                            {
                                PropertyListItem pitemReplacement = new PropertyListItem(imageDescription);
                                pitemReplacement.Add(imageValidPropList);
                                validPropList.Add(pitemReplacement);
                            }
                        }
                    }
                    return validPropList.ToArray();
                }
            }
            return new PropertyListItem[0];
        }

        /// <summary>
        /// Collects every browsable, writable property of one of the wanted types on the instance,
        /// then looks one level into the value of each browsable property. Example: a shape whose
        /// Line property holds an object with a Stroke property yields "Line.Stroke", with that
        /// object as instance, the Line descriptor as parent and the shape as outer instance.
        /// </summary>
        private PropertyItem[] GetStyleProperties(Object instance, Type[] propertyType, PropertyDescriptor parent, object outerInstance)
        {
            List<PropertyItem> props = new List<PropertyItem>();
            if (instance != null)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(instance);
                foreach (PropertyDescriptor p in pdc)
                {
                    for (int i = 0; i < propertyType.Length; i++)
                    {
                        if (p.PropertyType == propertyType[i] &&
                             p.IsBrowsable &&
                             !p.IsReadOnly)
                        {
                            // Nested items are described as "Parent.Child" using display names;
                            // these strings are what the multi-selection match compares.
                            String item = parent != null ? parent.DisplayName + "." + p.DisplayName : p.DisplayName;
                            props.Add(new PropertyItem(p, instance, parent, outerInstance, item));
                        }
                    }
                    // The depth counter allows exactly one nested level; a null property value
                    // simply yields no nested items.
                    if (p.IsBrowsable && recursiveLevel < 1)
                    {
                        recursiveLevel++;
                        try
                        {
                            PropertyItem[] subProps = GetStyleProperties(p.GetValue(instance), propertyType, p, instance);
                            props.AddRange(subProps);
                        }
                        finally
                        {
                            recursiveLevel--;
                        }
                    }
                }
            }

            return props.ToArray();
        }

        /// <summary>
        /// A cleared selection sets _selectedItem to null and leaves the editors as they are.
        /// </summary>
        private void propertiesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = propertiesList.SelectedIndex;
            PropertyListItem item = (index != -1) ? propertiesList.SelectedItem as PropertyListItem : null;
            _selectedItem = item;
            if (item != null)
            {
                EditValue(item);
            }
        }

        private void SetPanelsVisible(bool visible)
        {
            fillPanel.Visible = visible;
            compactStrokeChooser1.Visible = visible;
        }

        /// <summary>
        /// Owner-drawn rows show only the entry's description at the row's top-left corner.
        /// </summary>
        private void propertiesList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
            {
                return;
            }
            PropertyListItem item = propertiesList.Items[e.Index] as PropertyListItem;
            if (item == null)
            {
                return;
            }

            using (Brush b = new SolidBrush(e.ForeColor))
            {
                e.DrawBackground();
                string txt = item.ToString();
                e.Graphics.DrawString(txt, e.Font, b, e.Bounds.Location);
                // The focus rectangle is drawn only when the state is exactly Focus, not when
                // Focus is combined with other flags such as Selected.
                if (e.State == DrawItemState.Focus)
                {
                    e.DrawFocusRectangle();
                }
            }
        }

        #endregion

        #region stroke chooser event handling
        private void compactStrokeChooser1_UserActionEnd(object sender, EventArgs e)
        {
            OnUserActionEnd(sender, e);
        }
        private void compactStrokeChooser1_UserActionStart(object sender, EventArgs e)
        {
            OnUserActionStart(sender, e);
        }
        /// <summary>
        /// Writes a clone of the chooser's stroke to every object in the entry, opening a
        /// transaction first if none is open; the transaction stays open until the chooser's user
        /// action ends.
        /// </summary>
        private void compactStrokeChooser1_StrokeChange(object sender, EventArgs e)
        {
            if (_internal)
            {
                return;
            }
            if (_selectedItem != null)
            {
                OnUserActionStart(sender, e);
                Stroke cur = compactStrokeChooser1.Stroke;
                Stroke strokeValue = (cur != null) ? (Stroke)cur.Clone() : null;
                _selectedItem.SetValue(strokeValue);
                // The rebuild recreates the PropertyItems from the new values while keeping the
                // current row selected.
                UpdateList(false);
            }
        }
        #endregion

        #region fill page selection and value change event handling

        /// <summary>
        /// Event handler for when the active fill page is changed.
        /// </summary>
        private void OnSelectedFillPageChanged(object sender, EventArgs e)
        {
            if (_internal)
            {
                return;
            }
            if (_selectedItem != null)
            {
                // A page switch is one complete action: a transaction is opened if needed and
                // committed at once.
                if (_currentTransaction == null)
                {
                    StartTransaction();
                }
                Fill temp = fillPanel.Fill;
                Fill fillValue = (temp != null) ? (Fill)temp.Clone() : null;
                _selectedItem.SetValue(fillValue);
                EndTransaction();
            }
        }
        /// <summary>
        /// Event handler for when the fill value in one of the pages is changed.
        /// </summary>
        private void page_FillChanged(object sender, EventArgs e)
        {
            // Uses the list's selected entry rather than _selectedItem; the transaction it opens
            // is left open for OnUserActionEnd to commit.
            if (_internal || NoSelection)
            {
                return;
            }
            if (_currentTransaction == null)
            {
                StartTransaction();
            }
            PropertyListItem temp1 = (PropertyListItem)propertiesList.SelectedItem;
            Fill temp2 = fillPanel.Fill;
            Fill fillValue = (temp2 != null) ? (Fill)temp2.Clone() : null;
            temp1.SetValue(fillValue);
            _internal = true;
            try
            {
                // SetValue stores a separate clone for each object, so the panel is refreshed with
                // the clone now held by the primary target; the flag keeps RefreshFill from
                // re-entering this handler.
                fillValue = (Fill)temp1.GetValue(PrimaryTarget);
                fillPanel.RefreshFill(fillValue);
            }
            finally
            {
                _internal = false;
            }
        }

        #endregion

        // --------------------------------------------------------------------------
        private void ItemValueChanged(object sender, EventArgs e)
        {
            // Reloads the editor for the entry being edited.
            EditValue(_selectedItem);
        }

        // --------------------------------------------------------------------------
        private void EditValue(PropertyListItem item)
        {
            // Get the PropertyItem for the item just selected
            Type t = item.PropertyType;
            // Fill branch: hides the stroke chooser and shows the fill panel after loading the
            // value.
            if (t == typeof(Fill))
            {
                compactStrokeChooser1.Visible = false;
                // Picks the PropertyItem belonging to the primary target; the other items of a
                // multi-selection only receive written values.
                PropertyItem pitem = item.FindItem(PrimaryTarget);
                // For a nested property, an immutable intermediate style object is swapped for a
                // mutable clone as the item's instance; the Value setter later assigns that clone
                // to the outer object through the parent descriptor.
                if (pitem.Parent != null)
                {
                    object io = pitem.Parent.GetValue(pitem.OuterInstance);
                    StyleBase so = io as StyleBase;
                    if (so != null && !so.Mutable)
                    {
                        so = (StyleBase)so.Clone();
                        pitem.ReplaceInstance(so);
                    }
                }
                Fill fillValue = (Fill)pitem.Value;
                // An immutable fill is cloned and assigned to every item through its reflection
                // setter, so the panel edits a mutable copy.
                if (fillValue != null && !fillValue.Mutable)
                {
                    fillValue = (Fill)fillValue.Clone();
                    pitem.ReplaceValue(fillValue);
                }
                // Assigning through the Fill property raises _internal, so the panel events caused
                // by loading are not written back.
                Fill = fillValue;
                fillPanel.Visible = true;
            }
            else if (t == typeof(Stroke))
            {
                // Stroke branch: same steps as the fill branch, with the stroke chooser as the
                // editor.
                fillPanel.Visible = false;
                PropertyItem pitem = item.FindItem(PrimaryTarget);
                if (pitem.Parent != null)
                {
                    object io = pitem.Parent.GetValue(pitem.OuterInstance);
                    StyleBase so = io as StyleBase;
                    if (so != null && !so.Mutable)
                    {
                        so = (StyleBase)so.Clone();
                        pitem.ReplaceInstance(so);
                    }
                }
                Stroke strokeValue = (Stroke)pitem.Value;
                if (strokeValue != null && !strokeValue.Mutable)
                {
                    strokeValue = (Stroke)strokeValue.Clone();
                    pitem.ReplaceValue(strokeValue);
                }
                Stroke = strokeValue;
                compactStrokeChooser1.Visible = true;
            }
        }

        #region Transaction handling

        /// <summary>
        /// Event handler for when an interactive sequence ends that may have caused
        /// a style value to change.
        /// </summary>
        private void OnUserActionEnd(object sender, EventArgs e)
        {
            // Commits the transaction opened when the interaction started, grouping all changes of
            // one drag or edit together.
            if (NoSelection)
            {
                return;
            }
            EndTransaction();
        }

        /// <summary>
        /// Event handler for when an interactive sequence starts that may cause
        /// a style value to change.
        /// </summary>
        private void OnUserActionStart(object sender, EventArgs e)
        {
            // Keeps a single transaction open across all change events of one interaction.
            if (NoSelection || _currentTransaction != null)
            {
                return;
            }
            StartTransaction();
        }

        private void StartTransaction()
        {
            IDesignerHost dh = DesignerHost;
            if (dh != null)
            {
                // Fill and stroke edits both use this transaction description.
                _currentTransaction = dh.CreateTransaction("Change Color");
            }
        }
        private void EndTransaction()
        {
            if (_currentTransaction != null)
            {
                // Cleared after commit so the next interaction opens a new transaction.
                _currentTransaction.Commit();
                _currentTransaction = null;
            }
        }

        #endregion

        // --------------------------------------------------------------------------
        private sealed class PropertyListItem : IDisposable
        {
            /// <summary>
            /// One list entry: the PropertyItems of the same property across all selected objects,
            /// shown under one description.
            /// </summary>
            private String _description;
            private List<PropertyItem> _items = new List<PropertyItem>();

            /// <summary>
            /// Orders entries by their ToString text with String.Compare; a null sorts first and
            /// the same reference compares equal.
            /// </summary>
            internal static IComparer Comparer = new PropertyListItemComparer();

            private class PropertyListItemComparer : IComparer
            {
                public int Compare(object x, object y)
                {
                    if (x == y)
                    {
                        return 0;
                    }
                    else if (x == null)
                    {
                        return -1;
                    }
                    else if (y == null)
                    {
                        return 1;
                    }
                    else return System.String.Compare(x.ToString(), y.ToString());
                }
            }

            public PropertyListItem(String description)
            {
                _description = description;
            }

            public void Dispose()
            {
                // Walks backwards so removing items from _items does not shift the indices still
                // to visit.
                int count = _items.Count;
                while (--count >= 0)
                {
                    PropertyItem pitem = _items[count];
                    Remove(pitem);
                    pitem.Dispose();
                }
            }

            public void Add(PropertyItem item)
            {
                _items.Add(item);
            }

            public void Add(ICollection list)
            {
                foreach (PropertyItem pitem in list)
                {
                    Add(pitem);
                }
            }

            public void Remove(PropertyItem item)
            {
                _items.Remove(item);
            }

            public override string ToString()
            {
                return _description;
            }

            /// <summary>
            /// Returns the first item whose instance or outer instance is the given object by
            /// reference, or null when none matches.
            /// </summary>
            public PropertyItem FindItem(Object instance)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    PropertyItem item = _items[i];
                    if (item.AppliesTo(instance))
                    {
                        return item;
                    }
                }
                return null;
            }

            public object GetValue(Object instance)
            {
                PropertyItem item = FindItem(instance);
                return item.Value;
            }

            /// <summary>
            /// Each item gets its own clone, so three selected objects end up with three separate
            /// style instances rather than one shared instance.
            /// </summary>
            public void SetValue(Object value)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    _items[i].Value = PropertyItem.CloneValue(value);
                }
            }

            /// <summary>
            /// Assigns through reflection only: unlike SetValue there is no previous-value restore,
            /// no descriptor call and no write to the parent.
            /// </summary>
            public void ReplaceValue(Object value)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    _items[i].InvokeSetter(value);
                }
            }

            public void ReplaceParentValue(Object value)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    PropertyItem item = _items[i];
                    item.ReplaceInstance(value);
                }
            }

            /// <summary>
            /// Read from the first item; entries are never built empty, and in a multi-selection
            /// all items were matched on the same property type.
            /// </summary>
            public Type PropertyType
            {
                get
                {
                    PropertyItem item = _items[0];
                    return item.Descriptor.PropertyType;
                }
            }
        }

        // --------------------------------------------------------------------------
        private sealed class PropertyItem : IDisposable
        {
            /// <summary>
            /// One property on one object; for a nested property, _instance is the intermediate
            /// object, _parent its descriptor and _outerInstance the object that owns it.
            /// </summary>
            private PropertyDescriptor _pdesc;
            private PropertyDescriptor _parent;
            private Object _instance;
            private Object _outerInstance;
            private String _description;
            /// <summary>
            /// Clone of the value seen at construction or of the last value set successfully; the
            /// Value setter puts it back before assigning.
            /// </summary>
            private Object _previousValue;

            public PropertyItem(PropertyDescriptor pdesc, Object instance, PropertyDescriptor parent, Object outerInstance, String description)
            {
                _pdesc = pdesc;
                _instance = instance;
                _outerInstance = outerInstance;
                _parent = parent;
                _description = description;
                Object val = _pdesc.GetValue(_instance);
                _previousValue = CloneValue(val);
            }

            public void Dispose()
            {
            }

            public PropertyDescriptor Descriptor
            {
                get
                {
                    return _pdesc;
                }
            }

            public PropertyDescriptor Parent
            {
                get
                {
                    return _parent;
                }
            }

            public Object Instance
            {
                get
                {
                    return _instance;
                }
            }

            public Object OuterInstance
            {
                get
                {
                    return _outerInstance;
                }
            }

            public String Description
            {
                get
                {
                    return _description;
                }
            }
            public override string ToString()
            {
                return _description;
            }

            public void ReplaceInstance(Object newInstance)
            {
                _instance = newInstance;
            }


            public void InvokeParentSetter(Object value)
            {
                if (_parent != null && _outerInstance != null)
                {
                    InvokeSetter(_parent.Name, _outerInstance, value);
                }
            }

            public void InvokeSetter(Object value)
            {
                InvokeSetter(_pdesc.Name, _instance, value);
            }
            /// <summary>
            /// Looks up the public property by name on the runtime type and calls its setter; any
            /// exception thrown by the setter is caught and ignored.
            /// </summary>
            private static void InvokeSetter(String pname, Object instance, Object value)
            {
                PropertyInfo pi = instance.GetType().GetProperty(pname);
                MethodInfo mi = pi.GetSetMethod();
                try
                {
                    mi.Invoke(instance, new object[] { value });
                }
                catch (Exception)
                {
                }
            }


            /// <summary>
            /// For a nested property the intermediate object is read again from the outer object
            /// rather than taken from _instance.
            /// </summary>
            public Object Value
            {
                get
                {
                    Object ins = _instance;
                    if (_parent != null)
                    {
                        ins = _parent.GetValue(_outerInstance);
                    }
                    return _pdesc.GetValue(ins);
                }
                set
                {
                    // The property is first reset to _previousValue, so the descriptor assignment
                    // goes from the recorded old value to the new one. For a nested property, a
                    // clone of the intermediate object taken beforehand is reassigned to the outer
                    // object through reflection, then the modified object is assigned through the
                    // parent descriptor. Exceptions are ignored, and _previousValue changes only
                    // when the descriptor assignment succeeds.
                    Object ins = _instance;
                    InvokeSetter(_pdesc.Name, ins, _previousValue);
                    Object prev = null;
                    if (_parent != null)
                    {
                        prev = CloneValue(ins);
                    }

                    try
                    {
                        _pdesc.SetValue(ins, value);
                        _previousValue = CloneValue(value);
                        if (_parent != null)
                        {
                            InvokeParentSetter(prev);
                            _parent.SetValue(_outerInstance, ins);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            public void ReplaceValue(Object value)
            {
                InvokeSetter(value);
            }
            public Object GetCloneValue()
            {
                return CloneValue(Value);
            }

            /// <summary>
            /// ICloneable values are cloned; any other value, null included, is returned as it is.
            /// </summary>
            internal static Object CloneValue(Object val)
            {
                ICloneable clone = val as ICloneable;
                if (clone != null)
                {
                    return clone.Clone();
                }
                return val;
            }

            /// <summary>
            /// Reference comparison against either the direct instance or the outer instance.
            /// </summary>
            internal bool AppliesTo(Object instance)
            {
                return (_instance == instance || _outerInstance == instance);
            }

            /// <summary>
            /// Two items are equal when they share the same descriptor reference, whatever their
            /// instances; GetHashCode follows the same descriptor.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                PropertyItem pitem = obj as PropertyItem;
                if (pitem == null)
                {
                    return false;
                }
                return _pdesc == pitem.Descriptor;
            }
            public override int GetHashCode()
            {
                if (_pdesc == null)
                {
                    return base.GetHashCode();
                }
                else
                {
                    return _pdesc.GetHashCode();
                }
            }

        }
        /// <summary>
        /// Depth counter shared by the recursive GetStyleProperties calls; values below 1 allow one
        /// more nested level.
        /// </summary>
        private int recursiveLevel = 0;

    }
}
#endregion
