using System;
using System.Windows.Forms;
using System.Security.Permissions;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Windows.Forms
{
    //
    // Contains the advanced fill UI page on the FillDialog.
    //

    [SecurityPermission(SecurityAction.Assert, Unrestricted=true)]
    class AdvancedFillEditorPage : FillEditorPage
    {
        #region Member variables
        /// <summary>
        /// Breaks the loop between the property grid, the type combo and the Fill property, each of
        /// which updates the others.
        /// </summary>
        private bool _updating = false;
        private ComboBox _combo = new ComboBox();
        private PropertyGrid _propertyGrid = new PropertyGrid();
        #endregion

        public AdvancedFillEditorPage() : this((Fill)new SolidFill())
        {
        }
        
        public AdvancedFillEditorPage(Fill fill) :
            base(Resources.FillDialogAdvancedPage, typeof(Fill))
        {
            Fill = fill;

            _combo.Dock = DockStyle.Top;
            _combo.DropDownStyle = ComboBoxStyle.DropDownList;
            _combo.SelectedValueChanged += new EventHandler(_combo_SelectedValueChanged);
            // The combo is filled after the handler is attached; adding items does not select one,
            // so no fill is created here.
            InitializeCombo();

            _propertyGrid.SelectedObject = Fill;
            _propertyGrid.Dock = DockStyle.Fill;
            _propertyGrid.ToolbarVisible = false;
            _propertyGrid.CommandsVisibleIfAvailable = false;
            _propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyChanged);
            
            Controls.Add(_propertyGrid);
            // The combo is added last so that, with docking, it takes the top edge and the grid
            // fills the remaining space.
            Controls.Add(_combo);
        }

        private void _combo_SelectedValueChanged(object sender, EventArgs e)
        {
            // Picking a type replaces the fill with a fresh default instance of that type,
            // discarding the current settings.
            Type type = (Type)_combo.SelectedItem;
            if (type != null) Fill = (Fill)Activator.CreateInstance(type);
        }

        private void InitializeCombo()
        {
            _combo.Items.AddRange(new object[] { typeof(SolidFill), typeof(HatchFill), typeof(TextureFill), typeof(LinearGradientFill), typeof(PathGradientFill) });
            _combo.DisplayMember = "Name";
        }

        protected void PropertyChanged(object sender, PropertyValueChangedEventArgs args)
        {
            if (!_updating)
            {
                _updating = true;
                // The grid edits the selected object in place; reassigning it raises the
                // fill-changed notification for listeners.
                Fill = (Fill)_propertyGrid.SelectedObject;
                _updating = false;
            }
        }

        protected override void OnFillChanged(EventArgs e)
        {
            if (!_updating)
            {
                _updating = true;
                _propertyGrid.SelectedObject = Fill;
                // Keeps the combo in step with the fill type; the flag prevents this selection
                // from creating a new fill through the combo handler.
                _combo.SelectedItem = Fill.GetType();
                _updating = false;
            }
        }
    }
}
