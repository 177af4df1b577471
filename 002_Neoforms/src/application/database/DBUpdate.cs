/*
 * Shows a borderless, top-most splash form that, once displayed, backs up the database of the
 * "raldavo" connection and then runs the embedded Database script against the "raldavo" and "DEMO"
 * connections before closing itself. BackupDataBase and RunScript each open their own connection
 * from the named connection string, show any SqlException in a message box and return true in that
 * case, false otherwise. Both methods drive the shared progress bar. The Shown handler runs all
 * three steps in order whatever each returns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Configuration;

namespace Neo.forms.application.database
{
    public class DBUpdate : Form
    {
        private IContainer components = null;
        private UltraGroupBox ultraGroupBox1;
        private PictureBox pictureBox1;
        private UltraProgressBar ultraProgressBar1;
        private Label label2;
        private Label label1;

        public DBUpdate()
            : base()
        {
            InitializeComponent();
        }

        #region Propietary Region

        private void DBUpdate_Shown(object sender, EventArgs e)
        {
            // All the work runs synchronously on the UI thread, so the form is shown and repainted
            // explicitly; otherwise it might not be drawn until the update ends.
            Visible = true;
            Refresh();
            label1.Text = "Realizando copia de seguridad.....";
            // No messages are pumped during the backup, so the new label text only appears because
            // of this repaint.
            Refresh();
            Boolean bResult = BackupDataBase("raldavo");
            bResult = RunScript(Neo.Properties.Resources.Database.ToString(),  "raldavo");
            bResult = RunScript(Neo.Properties.Resources.Database.ToString(), "DEMO");
            Close();
        }

        /// <summary>
        /// Advances the bar by a fixed 15. BackupDataBase calls it six times, for 90 in total,
        /// whatever the real progress.
        /// </summary>
        private void simulateMove()
        {
            this.ultraProgressBar1.IncrementValue(15);
            this.ultraProgressBar1.Refresh();
        }

        private Boolean BackupDataBase(string connName)
        {
            SqlConnection myConnection = null;
            string sBackupPath = "";
            Boolean result = false;

            try
            {
                myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings[connName].ConnectionString);
                Program.ConnectionDataStruct connectionStruct = Program.GetConnectionDataStruct(connName);

                myConnection.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;

                simulateMove();

                // Reads the instance's SQLPath value from its SETUP registry key through
                // xp_regread; the Backup folder under that path becomes the target directory.
                cmd = new SqlCommand(" DECLARE @sRegistryValue nvarchar(4000), @RC int  EXEC @RC=master.dbo.xp_regread N'HKEY_LOCAL_MACHINE', @sRegistryKey, N'SQLPath', @sRegistryValue OUT, N'no output'  SELECT @sRegistryValue", myConnection);
                // The instance part of SERVER\INSTANCE names the registry key; a server without
                // one (host,port) gives its whole name.
                cmd.Parameters.AddWithValue("@sRegistryKey", @"SOFTWARE\Microsoft\Microsoft SQL Server\" + connectionStruct.SERVER.Substring(connectionStruct.SERVER.IndexOf('\\') + 1) + @"\SETUP");
                sBackupPath = cmd.ExecuteScalar().ToString() + @"\Backup\";

                simulateMove();

                DateTime now = DateTime.Now;
                // Month and day are zero-padded, so month 3 and day 5 give the year followed by
                // "0305_raldaVo.bak". There is at most one name per day.
                string fileName = now.Year + ((now.Month < 10L) ? "0" : "") + now.Month + ((now.Day < 10L) ? "0" : "") + now.Day + "_raldaVo.bak";

                //Fichero existente
                cmd.Parameters.Clear();
                cmd.CommandText = @"EXEC xp_fileExist @sFilePath";
                cmd.Parameters.AddWithValue("@sFilePath", sBackupPath + fileName);
                // xp_fileExist returns 0 when the file is absent, so the backup only runs if no
                // file of that name exists yet; a second run on the same day skips it.
                int fe = Convert.ToInt32(cmd.ExecuteScalar());
                simulateMove();
                if (fe == 0)
                {
                    // @sFilePath is still bound from the existence check, so BACKUP writes to the
                    // same path. Only @sDatabase, the connection's current database, is added.
                    cmd.CommandText = "BACKUP DATABASE @sDatabase TO DISK = @sFilePath WITH FORMAT";
                    cmd.Parameters.AddWithValue("@sDatabase", myConnection.Database);
                    cmd.ExecuteNonQuery();
                }

                simulateMove();
                Thread.Sleep(500);
                simulateMove();
                Thread.Sleep(500);
                simulateMove();

                myConnection.Close();

            }
            catch (SqlException exMessage)
            {
                MessageBox.Show(exMessage.Number.ToString() + " " + exMessage.Message.ToString());
                result = true;
            }
            finally
            {
                // Reached after an exception too, so a connection left open by a failed command is
                // closed here.
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// strFile is script text, not a path. Each batch runs in order on one connection with a
        /// 180-second timeout. The first SqlException ends the loop, and batches already run are
        /// not undone by this method.
        /// </summary>
        public Boolean RunScript(string strFile, string connName)
        {
            // Batches split on a line that is "GO" alone, followed by CRLF or the end of the script,
            // ignoring case, so a script with LF-only line endings stays one batch.
            string[] commandTextArray = System.Text.RegularExpressions.Regex.Split(strFile, @"^GO(?:\r\n|\z)", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            int count = commandTextArray.Length;
            ultraProgressBar1.Value = 0;
            // The maximum counts empty pieces too. "A\r\nGO\r\nB\r\nGO" splits into "A", "B" and a
            // trailing empty piece, giving a maximum of 3 but only 2 steps.
            ultraProgressBar1.Maximum = count;
            ultraProgressBar1.Minimum = 0;
            ultraProgressBar1.Step = 1;

            SqlConnection myConnection = null;
            Boolean result = false;

            try
            {
                myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings[connName].ConnectionString);
                myConnection.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;
                cmd.CommandTimeout = 180;

                foreach (string commandText in commandTextArray)
                {
                    if (commandText.Length > 0)
                    {
                        cmd.CommandText = commandText;
                        cmd.ExecuteNonQuery();
                        ultraProgressBar1.PerformStep();
                    }
                }

                myConnection.Close();

            }
            catch (SqlException exMessage)
            {
                MessageBox.Show(exMessage.Number.ToString() + " " + exMessage.Message.ToString());
                result = true;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
            }
            return result;
        }

        #endregion


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Steps by the bar's current Step value and repaints immediately.
            ultraProgressBar1.PerformStep();
            ultraProgressBar1.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the splash controls; the Shown handler wired near the end is what starts the
        /// whole update.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance contentAppearance = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new UltraGroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.ultraProgressBar1 = new UltraProgressBar();
            ((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            contentAppearance.BackColor = Color.White;
            contentAppearance.BackColor2 = Color.AliceBlue;
            contentAppearance.BackGradientStyle = GradientStyle.Vertical;
            this.ultraGroupBox1.ContentAreaAppearance = contentAppearance;
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.pictureBox1);
            this.ultraGroupBox1.Controls.Add(this.ultraProgressBar1);
            this.ultraGroupBox1.Dock = DockStyle.Fill;
            this.ultraGroupBox1.Location = new Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new Size(292, 266);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(15, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(271, 48);
            this.label2.TabIndex = 3;
            this.label2.Text = "La base de datos de raldavo está siendo actualizada. El proceso durará unos minutos";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 234);
            this.label1.Name = "label1";
            this.label1.Size = new Size(193, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Actualizando Base de Datos....";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Neo.Properties.Resources.logo_login;
            this.pictureBox1.Location = new Point(35, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(220, 31);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Location = new Point(12, 208);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new Size(259, 23);
            this.ultraProgressBar1.TabIndex = 0;
            this.ultraProgressBar1.Text = "[Formatted]";
            // 
            // DBUpdate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DBUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DBUpdate";
            this.TopMost = true;
            this.Shown += new EventHandler(this.DBUpdate_Shown);
            ((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
