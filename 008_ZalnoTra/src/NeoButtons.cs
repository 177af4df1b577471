using System;
using System.Windows.Forms;
using System.Drawing;
using IntegraDBAccess;
using System.Collections; // for arraylist
using System.Data; // for dataset / datarow
using System.Reflection; // for fieldinfo

namespace ZalnoTra {
    /// <summary>
    /// Simple control to holds 1-n flush right buttons with tooltips
    /// </summary>
    public class NeoButtons : System.Windows.Forms.UserControl {
        /// <summary>
        /// Dispose of the control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// the buttons on the bar
        /// </summary>
        Button[] _buttons;
        /// <summary>
        /// the tooltips for the buttons (corresponding order)
        /// </summary>
        ToolTip[] _toolTips;


        /// <summary>
        /// this is the event raised if any of the global buttons are clicked
        /// </summary>
        public event EventHandler buttonClickEvent;
        
        /// <summary>
        /// designer components container
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// designer initialization of the control
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // NeoButtons
            //
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NeoButtons";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(152, 27);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NeoButtons() {
            // create the empty control 
            InitializeComponent();
        }
        /// <summary>
        /// Standard click event handler to redispatch the event to the parent control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e) {
            // The sender passed on is the clicked button, so subscribers can read its Tag.
            if (this.buttonClickEvent != null) this.buttonClickEvent((Button)sender,e);  
        }

        /// <summary>
        /// Call this method ASAP after instantiation to set the button labels and tooltips 
        /// </summary>
        /// <param name="sLabels"></param>
        /// <param name="sToolTips"></param>
        public void Initialize(string[] sLabels, string[] sToolTips) {
            // Both arrays must have the same length; otherwise nothing is built and Buttons stays
            // null. A null array throws here.
            if (sLabels.Length != sToolTips.Length) return;
            
            // create the buttons and add to site
            _buttons = new Button[sLabels.Length];
            _toolTips = new ToolTip[sLabels.Length];

            this.SuspendLayout();
            // widen the control if needed so the leftmost button is not placed at a negative x
            this.Width = Math.Max(this.Width, 75 + this.Margin.Right + (sLabels.Length - 1) * (75 + this.Padding.Horizontal));
            // Button 0 is placed rightmost and each later one a step left. With the designer width
            // 152, Margin 0 and Padding.Horizontal 10, button 0 sits at x = 152 - 75 - 0 = 77, and
            // each next one is 85 further left.
            for (int i = 0; i < sLabels.Length; i++) {
                // instantiate
                _buttons[i] = new System.Windows.Forms.Button();

                // location
                _buttons[i].Location = new Point(
                    Width - _buttons[i].Size.Width - this.Margin.Right - i * (_buttons[i].Size.Width + this.Padding.Horizontal),
                    3
                );
                _buttons[i].Name = "button" + i;
                _buttons[i].Font = this.Font; 
                _buttons[i].Size = new System.Drawing.Size(75, 23);
                // Since button 0 is rightmost, tabbing runs from right to left.
                _buttons[i].TabIndex = i;
                _buttons[i].Text = sLabels[i];
                // Handlers tell buttons apart by this tag, so duplicate labels cannot be
                // distinguished.
                _buttons[i].Tag = sLabels[i]; // this is so we can deferentiate buttons when a shared event is raised

                // tooltip (set only if the tooltips were given, otherwise just initialize to blank)
                _toolTips[i] = new System.Windows.Forms.ToolTip();
                _toolTips[i].AutoPopDelay = 5000;
                _toolTips[i].InitialDelay = 1000;
                _toolTips[i].ReshowDelay = 500;
                _toolTips[i].ShowAlways = true;
                _toolTips[i].Active = true;
                if (i >= sToolTips.Length) _toolTips[i].SetToolTip(_buttons[i], "");
                else _toolTips[i].SetToolTip(_buttons[i], sToolTips[i]);

                // misc formatting:  use visual styles back col., anchor
                _buttons[i].UseVisualStyleBackColor = true;
                // Anchoring only to the right keeps the row flush right when the control is
                // resized.
                _buttons[i].Anchor = System.Windows.Forms.AnchorStyles.Right;

                // click event to redispatch
                _buttons[i].Click += new EventHandler(Button_Click);

                // add to control
                this.Controls.Add(_buttons[i]);
            }

            // resume
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This is null until Initialize has run with matching arrays.
        /// </summary>
        public Button[] Buttons { get { return _buttons; } }
    }
}
