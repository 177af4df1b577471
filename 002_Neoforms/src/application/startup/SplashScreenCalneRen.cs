/*
 * A borderless splash form with two modes. The seconds constructor shows itself modally; a timer
 * fades it in, holds it and fades it out, and it closes when the fade-out finishes. The
 * ConnectionType constructor only prepares the layout and version text; once the caller shows the
 * form, Shown starts a background thread that selects the connection, posts status text, rewrites
 * hibernate.cfg.xml, reloads the NHibernate configuration and then closes the form on the UI
 * thread. Whether timer1 is running is what tells the two modes apart in the Shown handler.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IntegraDBAccess.Util;
using Neo.classes.application;
using Neo.Properties;
using System.Drawing;

namespace Neo.forms.application.startup
{
    public class SplashScreenCalneRen : Form
    {
        /// <summary>
        /// Any other value leaves the active connection and the config file unchanged, although the
        /// worker still reloads the configuration.
        /// </summary>
        public enum ConnectionType
        {
            RaldaVo = 1,
            Demo = 2,
        }

        /// <summary>
        /// Tick length in milliseconds for the fade timer.
        /// </summary>
        private const int TIMER_INTERVAL = 50;

        private int _nTicks;
        /// <summary>
        /// Ticks before the fade-out starts: seconds * 1000 / TIMER_INTERVAL; for example, 3
        /// seconds gives 3000 / 50 = 60 ticks, and 0 seconds starts the fade-out on the first tick.
        /// </summary>
        private int _maxNTicks;
        
        /// <summary>
        /// Opacity rises 0.05 per 50 ms tick, so a full fade-in takes about 20 ticks (one second);
        /// the fade-out at 0.1 per tick takes about 10 ticks.
        /// </summary>
        private double _dblOpacityIncrement = 0.05;
        private double _dblOpacityDecrement = 0.1;

        private ConnectionType _conType;

        /// <summary>
        /// Set once the fade-out starts, so the increment's sign is flipped only once.
        /// </summary>
        private bool _fadingOut;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Timer timer1;
        private Label label1;
        private System.Windows.Forms.Timer timer2;
        private Label label2;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxZENNETEC;

        /// <summary>
        /// Timed mode: blocks in ShowDialog until the fade-out closes the form; timer1 is started
        /// first, so the Shown handler sees it running and starts no worker.
        /// </summary>
        public SplashScreenCalneRen(int seconds)
        {
            InitializeComponent();

            //This is because on high dpi the form gets wrong size out of the designer.
            ClientSize = BackgroundImage.Size;

            _maxNTicks = seconds*1000/TIMER_INTERVAL;

            Opacity = 0;

            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();

            ShowDialog(Owner);
        }

        /// <summary>
        /// Worker mode: the form is not shown here, and the caller's Show or ShowDialog triggers
        /// Shown, which starts the worker using _conType.
        /// </summary>
        public SplashScreenCalneRen(ConnectionType conType)
        {
            InitializeComponent();

            //This is because on high dpi the form gets wrong size out of the designer.
            ClientSize = BackgroundImage.Size;
            _conType = conType;

            pictureBoxZENNETEC.Visible = false;
            // A logo.jpg next to the executable takes priority and is stretched into the logo box;
            // the spinner moves 90 px right and the status label 190 px right, both 10 px up, with
            // the label narrowed to 150 px.
            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\logo.jpg"))
            {
                pictureBoxZENNETEC.Visible = true;
                pictureBoxZENNETEC.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBoxZENNETEC.ImageLocation = System.Windows.Forms.Application.StartupPath + "\\logo.jpg";
                pictureBox1.Location = new Point(pictureBox1.Location.X + 90, pictureBox1.Location.Y - 10);
                label1.Size = new Size(150, label1.Height);
                label1.Location = new Point(label1.Location.X + 190, label1.Location.Y - 10);
            }
            else if (Program.GetInstallationCode() == "002")
            {
                pictureBox1.Image = Resources.loading_red;                
                pictureBoxZENNETEC.Visible = true;
                label1.Location = new Point(label1.Location.X + 190, label1.Location.Y - 10);
                pictureBox1.Location = new Point(pictureBox1.Location.X + 90, pictureBox1.Location.Y - 10);
                label1.Size = new Size(150, label1.Height);
            }            

            var version = Assembly.GetExecutingAssembly().GetName().Version;
            // Shows Major.Minor.Build of the executing assembly, replacing the designer text.
            label2.Text = "Versión " + version.Major + "." + version.Minor + "." + version.Build;
        }

        /// <summary>
        /// Fades in until Opacity reaches 1 and holds there; once the tick count reaches _maxNTicks
        /// the increment becomes -0.1, and when Opacity is no longer above 0 the form closes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_nTicks >= _maxNTicks && !_fadingOut)
            {
                _dblOpacityIncrement = -_dblOpacityDecrement;
                _fadingOut = true;
            }

            if (_dblOpacityIncrement > 0)
            {
                if (Opacity < 1)
                {
                    Opacity += _dblOpacityIncrement;
                }
            }
            else
            {
                if (Opacity > 0)
                {
                    Opacity += _dblOpacityIncrement;
                }
                else
                {
                    Close();
                }
            }

            // Counts every tick, including those during the fade-out, but is only compared before
            // the fade-out starts.
            _nTicks++;
        }

        private void timer2_Tick(object sender, EventArgs e) { }

        /// <summary>
        /// Runs on the background worker thread: the active connection is set before the config
        /// file is rewritten and reloaded, and the final Invoke closes the form on the UI thread,
        /// blocking the worker until that has run.
        /// </summary>
        private void DoNhibernateStuff()
        {
            if (_conType == ConnectionType.RaldaVo)
                NeoAppConfig.SetActualConnectionStringByName("raldavo");
            else if (_conType == ConnectionType.Demo)
                NeoAppConfig.SetActualConnectionStringByName("DEMO");

            UpdateLabel("Inicializando componentes...");
            Thread.Sleep(500);

            UpdateLabel("Cargando componentes...");
            Thread.Sleep(500);

            ModifyNHibernateConfigFile(_conType);

            UpdateLabel("Estableciendo conexión...");
            // Runs after ModifyNHibernateConfigFile has saved the file, so the reload reads the
            // new connection name.
            BurrowUtils.ReloadNHibernateConfigFile("");

            Invoke(new MethodInvoker(CloseAll));
        }

        public void SetLabel(string text)
        {
            label1.Text = DateTime.Now.ToString();
        }

        private delegate void StringParameterDelegate(string value);

        /// <summary>
        /// Callable from any thread: off the UI thread it posts itself with BeginInvoke and returns
        /// without waiting, and the UI thread then sets the text.
        /// </summary>
        public void UpdateLabel(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StringParameterDelegate(UpdateLabel), new object[] { text });
                return;
            }
            label1.Text = text;
        }

        /// <summary>
        /// Loads and saves the relative path "hibernate.cfg.xml", which resolves against the
        /// current working directory; it updates every matching child of the first session-factory
        /// element.
        /// </summary>
        public static void ModifyNHibernateConfigFile(ConnectionType conType)
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("hibernate.cfg.xml");
            XmlNode docNode = doc.DocumentElement;
            XmlNodeList nodeList = doc.GetElementsByTagName("session-factory");

            foreach (XmlNode node in nodeList[0].ChildNodes)
            {
                if (node.Attributes != null &&
                    node.Attributes[0].Value == "connection.connection_string_name")
                {
                    if (conType == ConnectionType.RaldaVo)
                        node.InnerText = "raldavo";
                    else if (conType == ConnectionType.Demo)
                        node.InnerText = "DEMO";
                }
            }

            doc.Save("hibernate.cfg.xml");
        }

        private void SplashScreenCalneRen_Load(object sender, EventArgs e)
        {
        }

        private void CloseAll()
        {
            Close();
        }

        private void SplashScreenCalneRen_Shown(object sender, EventArgs e)
        {
            // The worker starts on Shown so the splash is visible first. As a background thread,
            // it does not keep the process alive. The timed splash (timer1 running) has no worker.
            if (timer1.Enabled)
                return;
            new Thread(DoNhibernateStuff) { IsBackground = true }.Start();
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxZENNETEC = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();           
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZENNETEC)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1, 212);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(346, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = ".";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(343, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Versión BETA";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::Neo.Properties.Resources.loading3;
            this.pictureBox1.Location = new System.Drawing.Point(88, 211);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxZENNETEC
            // 
            this.pictureBoxZENNETEC.Image = global::Neo.Properties.Resources.dalvemex;
            this.pictureBoxZENNETEC.Location = new System.Drawing.Point(12, 192);
            this.pictureBoxZENNETEC.Name = "pictureBoxZENNETEC";
            this.pictureBoxZENNETEC.Size = new System.Drawing.Size(100, 38);
            this.pictureBoxZENNETEC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxZENNETEC.TabIndex = 3;
            this.pictureBoxZENNETEC.TabStop = false;
            this.pictureBoxZENNETEC.Visible = false;
            // 
            // SplashScreenCalneRen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Neo.Properties.Resources.splash;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(350, 235);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxZENNETEC);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreenCalneRen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SplashScreenCalneRen_Load);
            this.Shown += new System.EventHandler(this.SplashScreenCalneRen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();            
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZENNETEC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

    }
}
