/*
 * Runs a property's UITypeEditor outside a property grid, with one object serving as both the
 * editor service and the type descriptor context the editor receives. EditValue looks up the named
 * property and builds an instance bound to the component and that property. It hands that instance
 * to the editor and writes back the result if it is a different object. While the editor runs,
 * GetService answers the context and editor-service interfaces with this instance and forwards
 * every other request to the supplied provider.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace ILOG.Diagrammer.Design {
    internal class EditorService : IWindowsFormsEditorService, ITypeDescriptorContext {


        /// <summary>
        /// Filled on the first read of ChangeService; while the provider returns null, each read
        /// asks the provider again.
        /// </summary>
        private IComponentChangeService _componentChangeSvc;
        private PropertyDescriptor _targetProperty;
        private IComponent _component;
        private IServiceProvider _serviceProvider;

        internal EditorService(IServiceProvider serviceProvider,
            IComponent component, PropertyDescriptor prop) {
            _serviceProvider = serviceProvider;
            _component = component;
            _targetProperty = prop;
        }

        public static object EditValue(IServiceProvider serviceProvider,
            IComponent component, string property) {
            // The collection indexer yields null for an unknown name, which is reported as
            // MissingMemberException.
            PropertyDescriptor propDesc = TypeDescriptor.GetProperties(component)[property];
            if (propDesc == null)
                throw new System.MissingMemberException();

            EditorService svc = new EditorService(
                serviceProvider, component, propDesc);
            UITypeEditor editor =
                propDesc.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            object oldVal = propDesc.GetValue(component);
            object newVal = editor.EditValue(svc, svc, oldVal);
            // Objects are compared by reference, so an editor returning the same instance leaves
            // the property untouched, while a freshly boxed value type is written back even when
            // equal.
            if (newVal != oldVal) {
                // If SetValue throws CheckoutException, the property keeps its old value but
                // newVal is still returned to the caller.
                try {
                    propDesc.SetValue(component, newVal);
                }
                catch (CheckoutException) {
                    // else throws exception. Ignore it.
                }
            }

            return newVal;
        }

        #region ITypeDescriptorContext Members

        /// <summary>
        /// Old and new values are passed as null, so listeners learn only which member changed.
        /// </summary>
        void ITypeDescriptorContext.OnComponentChanged() {
            if (_component != null)
                ChangeService.OnComponentChanged(
                    _component, _targetProperty, null, null);
        }

        bool ITypeDescriptorContext.OnComponentChanging() {
            try {
                if (_component != null)
                    ChangeService.OnComponentChanging(_component, _targetProperty);
            }
            catch (CheckoutException er) {
                // Only a checkout the user canceled becomes false, telling the editor not to
                // proceed; other checkout failures propagate, and with no component the result is
                // true.
                if (er == CheckoutException.Canceled) {
                    return false;
                }
                else {
                    throw;
                }
            }
            return true;
        }

        #endregion

        #region IServiceProvider Members

        object IServiceProvider.GetService(Type serviceType) {
            // Answering both interfaces with this instance lets the editor reach the same context
            // it was given.
            if ((serviceType == typeof(ITypeDescriptorContext)) ||
                (serviceType == typeof(IWindowsFormsEditorService)))
                return this;
            else if (_serviceProvider != null)
                return _serviceProvider.GetService(serviceType);

            return null;
        }

        #endregion

        #region IWindowsFormsEditorService Members

        /// <summary>
        /// Drop-down requests are ignored, so an editor relying on DropDownControl shows nothing
        /// and continues at once.
        /// </summary>
        void IWindowsFormsEditorService.CloseDropDown() {
        }

        void IWindowsFormsEditorService.DropDownControl(Control control) {
        }

        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog) {
            // The dialog owner is picked in this order: the root designer as IDropDownOwner, then
            // IUIService, then the owner's DropDownOwner window, then the component itself.
            IDesignerHost designerHost = (IDesignerHost)((IServiceProvider)this).GetService(typeof(IDesignerHost));
            IDropDownOwner ddo = null;
            if (designerHost != null) {
                // try to get owner from the root component first...
                ddo = designerHost.GetDesigner(designerHost.RootComponent) as IDropDownOwner;
            }
            if (ddo == null) {
                // otherwise try the UI service...
                IUIService UISvc = (IUIService)((IServiceProvider)this).GetService(typeof(IUIService));
                if (UISvc != null) {
                    // try to get active UI form
                    return UISvc.ShowDialog(dialog);
                }
            }
            if (ddo != null) {
                System.Windows.Forms.IWin32Window dialogOwner = ddo.DropDownOwner;
                if (dialogOwner != null)
                    return dialog.ShowDialog(dialogOwner);
            }
            // The cast yields null when the component is not a window.
            return dialog.ShowDialog(_component as System.Windows.Forms.IWin32Window);
        }

        #endregion
        #region Internal Propertys

        private IComponentChangeService ChangeService {
            get {
                if (_componentChangeSvc == null) {
                    _componentChangeSvc = (IComponentChangeService)((IServiceProvider)this).GetService(typeof(IComponentChangeService));
                }
                return _componentChangeSvc;
            }
        }

        #endregion
        #region ITypeDescriptorContext Members

        IContainer ITypeDescriptorContext.Container {
            get {
                // Without a designer host there is no container, so null is returned.
                IDesignerHost host = (IDesignerHost)((IServiceProvider)this).GetService(typeof(IDesignerHost));
                if (host == null)
                    return null;
                return host.Container;
            }
        }

        object ITypeDescriptorContext.Instance {
            get {
                return _component;
            }
        }

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor {
            get {
                return _targetProperty;
            }
        }

        #endregion
    }
}
