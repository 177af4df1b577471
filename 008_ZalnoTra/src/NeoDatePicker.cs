namespace ZalnoTra
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Control de tipo picker de fecha
    /// </summary>
    public partial class NeoDatePicker : UserControl
    {
        private const int _minHeight = 23;

        #region Eventos

        /// <summary>
        /// Evento que lanza un mensaje cuando se produce un cambio en el valor seleccionado por el componente
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Evento que lanza un mensaje cuando se intenta ingresar un carácter.
        /// </summary>
        public event KeyPressEventHandler KeyPressed;

        #endregion

        /// <summary>
        /// Constructor de la Clase.
        /// </summary>
        public NeoDatePicker()
        {
            this.InitializeComponent();

            // Stretch the picker over the width left beside the label, e.g. 404 - 90 = 314 with
            // the designer sizes; docked right, it ends at the control's right edge.
            this.dateTime.Width = this.Width - this.lblDatePicker.Width;
        }

        /// <summary>
        /// Evento que captura los cambios realizados sobre la selección del valor de la fecha
        /// </summary>
        private void dateTime_ValueChanged(object sender, EventArgs e)
        {
            // Putting back the short format undoes SetBlankDate, so any value change shows the
            // date again and IsBlankDate turns false.
            this.dateTime.Format = DateTimePickerFormat.Short;

            if (this.Changed != null)
            {
                // The sender passed on is the inner picker, not this control.
                this.Changed(sender, e);
            }
        }

        /// <summary>
        /// Evento que captura los cambios del tamaño del objeto y cambia proporcionalmente su apariencia.
        /// </summary>
        private void NeoDatePicker_Resize(object sender, EventArgs e)
        {
            // Height is fixed at 23 whatever size the form or designer asks for; only the width is
            // free.
            this.Height = NeoDatePicker._minHeight;
            this.dateTime.Width = this.Width - this.lblDatePicker.Width;
        }

        /// <summary>
        /// Evento que captura la tecla presionada sobre el control de fecha.
        /// </summary>
        private void dateTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.KeyPressed != null)
            {
                // The same event args reach the subscribers, so setting Handled there also affects
                // the inner picker.
                this.KeyPressed(sender, e);
            }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el texto del control.
        /// </summary>
        public string Label
        {
            // Never returns null.
            get { return this.lblDatePicker.Text ?? ""; }
            set { this.lblDatePicker.Text = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el ancho del control label.
        /// </summary>
        public int LabelWidth
        {
            get { return this.lblDatePicker.Width; }

            set
            {
                this.lblDatePicker.Width = value;
                // Recompute from the new label width; the overall control width does not change.
                this.dateTime.Width = this.Width - this.lblDatePicker.Width;
            }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el estado del control.
        /// </summary>
        public bool DateEnabled
        {
            get { return this.dateTime.Enabled; }
            set { this.dateTime.Enabled = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar la habilitación de visualización del checkbox del control.
        /// </summary>
        public bool ShowCheckBox
        {
            get { return this.dateTime.ShowCheckBox; }
            set { this.dateTime.ShowCheckBox = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor seteado en el control.
        /// </summary>
        public DateTime Value
        {
            get { return this.dateTime.Value; }
            // A different date raises ValueChanged, which clears a blank display; a value outside
            // MinDate..MaxDate throws.
            set { this.dateTime.Value = value; }
        }

        /// <summary>
        /// Método que se encarga de establecer valor vacio (el que no afecta al binding) en el control.
        /// </summary>
        public void SetBlankDate()
        {
            // A custom format of a single space shows no text, while Value keeps its previous
            // date; the blank state is only visual.
            this.dateTime.Format = DateTimePickerFormat.Custom;
            this.dateTime.CustomFormat = " ";
        }

        /// <summary>
        /// Método que se encarga de verificar si el valor actual del control es vacio.
        /// </summary>
        public bool IsBlankDate()
        {
            // Any custom format counts as blank, so this format must be used only by SetBlankDate.
            return this.dateTime.Format == DateTimePickerFormat.Custom;
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el estado del control.
        /// </summary>
        public bool Checked
        {
            get { return this.dateTime.Checked; }
            // When the check box is shown, unchecked means the user chose no date.
            set { this.dateTime.Checked = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor maximo de selección del control.
        /// </summary>
        public DateTime MaxDate
        {
            get { return this.dateTime.MaxDate; }
            // MaxDate below MinDate throws.
            set { this.dateTime.MaxDate = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor minimo de selección del control.
        /// </summary>
        public DateTime MinDate
        {
            get { return this.dateTime.MinDate; }
            set { this.dateTime.MinDate = value; }
        }
    }
}
