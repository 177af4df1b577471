using System;
using System.Drawing;
using Neo.Properties;
using System.Windows.Forms;

namespace Neo.forms.application.startup
{
    /**
     * Muestra un imagen durante los primeros n segundos
     */
     public partial class SplashScreen : System.Windows.Forms.Form
     {
        #region Variables
       /// <summary>
       /// Intervalo de timer en milisegundos.
       /// </summary>
        private const int TIMER_INTERVAL = 50;

        /// <summary>
        /// With 50 ms ticks, fading in at 0.05 per tick takes 20 ticks (1 s), and fading out at 0.1
        /// per tick takes 10 ticks (0.5 s).
        /// </summary>
        private double _dblOpacityIncrement = .05;
        private double _dblOpacityDecrement = .1;

        private int _nTicks = 0;
        private int _maxNTicks;
        private bool _fadingOut = false;
        /// <summary>
        /// Temporazidor de timer
        /// </summary>
        /// 
        private Timer timer1;

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="seconds">Numero de segundos que tiene que estar visible el splash</param>
        public SplashScreen(int seconds)
        {
            // This constructor ends with ShowDialog, so it only returns after the fade-out has
            // closed the form.
            InitializeComponent();
            // Size the splash screen to the image
            ClientSize = this.BackgroundImage.Size;
            // Calculate the number of ticks in "seconds" seconds
            _maxNTicks = seconds * 1000 / TIMER_INTERVAL;
            // Initially the form is transparent
            Opacity = 0;
            // Set timer interval to TIMER_INTERVAL
            timer1.Interval = TIMER_INTERVAL;
            // Start the timer
            timer1.Start();
            // Display the form modally
            ShowDialog(Owner);
        }

        /// <summary>
        /// Constructor sin temporizador
        /// </summary>
        public SplashScreen()
        {
            // Without the timer, opacity is never changed and nothing here closes the form.
            InitializeComponent();
            // Size the splash screen to the image
            ClientSize = this.BackgroundImage.Size;
        }
        #endregion

        /// <summary>
        /// Evento tick del temporizador: aparece, espera y desaparece gradualmente.
        /// </summary>
        /// <param name="sender">Componente sobre el que se ha ejecutado el evento</param>
        /// <param name="e">Argumentos del evento</param>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The direction flips once. _fadingOut stops the increment from being reset on later
            // ticks.
            if (_nTicks >= _maxNTicks && !_fadingOut)
            {
                _dblOpacityIncrement = -_dblOpacityDecrement;
                _fadingOut = true;
            }
            if (_dblOpacityIncrement > 0)
            {
                if (Opacity < 1)
                    Opacity += _dblOpacityIncrement;
            }
            else
                if (Opacity > 0)
                    Opacity += _dblOpacityIncrement;
                else
                    // Transparent, so close the form
                    Close();

            _nTicks++;
        }
    }
}
