using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IntegraDBAccess.Util;
using Neo.classes.application;

namespace Neo.forms.application.startup
{
    /// <summary>
    /// Splash screen of the Integra start: on Shown it points NHibernate at the chosen connection on a
    /// worker thread and closes when that finishes.
    /// </summary>
    public class SplashScreenGeneric : Form
    {
        private string _connName;

        private System.ComponentModel.IContainer components;

        private Label label1;
        private Label label2;
        private PictureBox pictureBox1;

        public SplashScreenGeneric(string connName)
        {
            InitializeComponent();

            //This is because on high dpi the form gets wrong size out of the designer.
            ClientSize = BackgroundImage.Size;
            _connName = connName;

            var version = Assembly.GetExecutingAssembly().GetName().Version;
            label2.Text = "Versión " + version.Major + "." + version.Minor + "." + version.Build;
        }

        private void DoNhibernateStuff()
        {
            NeoAppConfig.SetActualConnectionStringByName(_connName);

            UpdateLabel("Inicializando componentes...");
            Thread.Sleep(500);

            UpdateLabel("Cargando componentes...");
            ModifyNHibernateConfigFile(_connName);

            UpdateLabel("Estableciendo conexión...");
            BurrowUtils.ReloadNHibernateConfigFile2(_connName);

            Invoke(new MethodInvoker(CloseAll));
        }

        private delegate void StringParameterDelegate(string value);

        public void UpdateLabel(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StringParameterDelegate(UpdateLabel), new object[] { text });
                return;
            }
            label1.Text = text;
        }

        public static void ModifyNHibernateConfigFile(string connName)
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(System.Windows.Forms.Application.StartupPath + "\\hibernate.cfg.xml");
            XmlNodeList nodeList = doc.GetElementsByTagName("session-factory");

            foreach (XmlNode node in nodeList[0].ChildNodes)
            {
                if (node.Attributes != null &&
                    node.Attributes[0].Value == "connection.connection_string_name")
                {
                    node.InnerText = connName;
                }
            }

            doc.Save(System.Windows.Forms.Application.StartupPath + "\\hibernate.cfg.xml");
        }

        private void CloseAll()
        {
            Close();
        }

        private void SplashScreenGeneric_Shown(object sender, EventArgs e)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(343, 13);
            this.label2.TabIndex = 1;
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
            // SplashScreenGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Neo.Properties.Resources.splash;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(350, 235);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreenGeneric";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.SplashScreenGeneric_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
