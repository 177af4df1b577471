namespace ZalnoTra
{
    using System;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;

    public partial class NeoTimePicker : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Applied on every resize, so the designer height of 22 becomes 23 at run time.
        /// </summary>
        private const int _minHeight = 23;

        public NeoTimePicker()
        {
            InitializeComponent();
            // The editor takes the width left beside the label; since the label sizes itself to
            // its text, the split depends on the label text.
            this.ultraDateTimeEditor1.Width = this.Width - this.lblTimePicker.Width;
        }


        #region Eventos

        /// <summary>
        /// Evento que captura los cambios del tamaño del objeto y cambia proporcionalmente su apariencia.
        /// </summary>
        private void NeoDatePicker_Resize(object sender, EventArgs e)
        {
            this.Height = NeoTimePicker._minHeight;
            // Recompute with the label's current width; the height has already been forced above.
            this.ultraDateTimeEditor1.Width = this.Width - this.lblTimePicker.Width;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el texto del control.
        /// </summary>
        public string Label
        {
            get { return this.lblTimePicker.Text ?? ""; }
            set { this.lblTimePicker.Text = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el ancho del control label.
        /// </summary>
        public int LabelWidth
        {
            get { return this.lblTimePicker.Width; }

            set
            {
                this.lblTimePicker.Width = value;
                // Recompute from the new label width; the overall control width does not change.
                this.ultraDateTimeEditor1.Width = this.Width - this.lblTimePicker.Width;
            }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar la habilitación de visualización de los botones de spin del control.
        /// </summary>
        public ButtonDisplayStyle ShowSpinButtons
        {
            get
            {
                return this.ultraDateTimeEditor1.SpinButtonDisplayStyle;
            }
            set
            {
                this.ultraDateTimeEditor1.SpinButtonDisplayStyle = value;
            }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor seteado en el control.
        /// </summary>
        public DateTime Value
        {
            get
            {
                // An empty editor gives null, which converts to DateTime.MinValue instead of
                // failing.
                return Convert.ToDateTime(this.ultraDateTimeEditor1.Value);
            }
            set
            {
                // The mask shows only hours and minutes, but the date part is stored with the
                // value.
                this.ultraDateTimeEditor1.Value = value;
            }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor maximo de selección del control.
        /// </summary>
        public DateTime MaxDate
        {
            get { return this.ultraDateTimeEditor1.MaxDate; }
            // The limits are full DateTime values, so their date part counts even though only the
            // time is shown.
            set { this.ultraDateTimeEditor1.MaxDate = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor minimo de selección del control.
        /// </summary>
        public DateTime MinDate
        {
            get { return this.ultraDateTimeEditor1.MinDate; }
            set { this.ultraDateTimeEditor1.MinDate = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor minimo de incremento de minutos del control.
        /// </summary>
        public int SpinIncrementMinutes
        {
            get { return this.ultraDateTimeEditor1.SpinIncrement.Minutes; }
            // Only takes effect when the spin buttons are shown through ShowSpinButtons.
            set { this.ultraDateTimeEditor1.SpinIncrement.Minutes = value; }
        }

        /// <summary>
        /// Propiedad que se encarga de obtener y modificar el valor minimo de incremento de horas del control.
        /// </summary>
        public int SpinIncrementHours
        {
            get { return this.ultraDateTimeEditor1.SpinIncrement.Hours; }
            set { this.ultraDateTimeEditor1.SpinIncrement.Hours = value; }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que captura la seleccion completa del dato mediante clic.
        /// </summary>
        private void ultraDateTimeEditor1_Click(object sender, EventArgs e)
        {
            ((UltraDateTimeEditor)sender).SelectAll();
        }

        /// <summary>
        /// Evento que captura la seleccion completa del dato mediante el evento enter.
        /// </summary>
        private void ultraDateTimeEditor1_Enter(object sender, EventArgs e)
        {
            ((UltraDateTimeEditor)sender).SelectAll();
        }

        #endregion
    }
}
