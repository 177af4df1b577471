/*
 * Shows the configured database connections in a fixed-size dialog and lets the user open, add,
 * copy or delete them. The constructor builds the controls, loads localized strings from a
 * "labels" resource assembly into private fields and then copies them onto the controls, so
 * InitializeLabels must run before LoadI18N. InitializeConnections rebuilds the list from the
 * connectionStrings section through NeoAppConfig, reading SERVER and DATABASE out of each
 * connection string. It runs again after every delete, copy or add and whenever a DBConnection
 * dialog closes. Editing and creating happen in modal DBConnection dialogs, while deletes and
 * copies go straight through NeoAppConfig.
 */
using System;
using NeoUtils;
using System.Data;
using System.Text;
using System.Drawing;
using System.Resources;
using Neo.Properties;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;

using Neo.classes.application;
using System.Reflection;
using Neo.classes;
using System.Configuration.Assemblies;
using integradbaccess;
using integradbaccess.util;

namespace Neo.forms.application.database
{
    public class DBConnectionList : Form
    {
        #region Componentes
        /// <summary>
        /// Owns the image list and the tooltip, so Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listConnections;
        private System.Windows.Forms.ColumnHeader connHeader;
        private ZalnoTra.NeoHeaderStrip neoHeaderStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnView;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnAccept;
        private ZalnoTra.NeoTitle neoTitle;
        private System.Windows.Forms.ColumnHeader serverHeader;
        private System.Windows.Forms.ColumnHeader instanceHeader;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Releases the container only when called with disposing true, then lets Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts for the title, columns and buttons set here are replaced at construction by
        /// LoadI18N, and the form text by Program.AppName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBConnectionList));
            this.listConnections = new System.Windows.Forms.ListView();
            this.connHeader = new System.Windows.Forms.ColumnHeader();
            this.serverHeader = new System.Windows.Forms.ColumnHeader();
            this.instanceHeader = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAccept = new System.Windows.Forms.Button();
            this.neoHeaderStrip1 = new ZalnoTra.NeoHeaderStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnView = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.neoTitle = new ZalnoTra.NeoTitle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoHeaderStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listConnections
            // 
            this.listConnections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.connHeader,
            this.serverHeader,
            this.instanceHeader});
            this.listConnections.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listConnections.FullRowSelect = true;
            this.listConnections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listConnections.Location = new System.Drawing.Point(11, 92);
            this.listConnections.Margin = new System.Windows.Forms.Padding(10);
            this.listConnections.Name = "listConnections";
            this.listConnections.Size = new System.Drawing.Size(532, 222);
            this.listConnections.SmallImageList = this.imageList;
            this.listConnections.TabIndex = 2;
            this.listConnections.UseCompatibleStateImageBehavior = false;
            this.listConnections.View = System.Windows.Forms.View.Details;
            this.listConnections.DoubleClick += new System.EventHandler(this.listConnections_DoubleClick);
            // 
            // connHeader
            // 
            this.connHeader.Text = "lblConnHeader";
            this.connHeader.Width = 160;
            // 
            // serverHeader
            // 
            this.serverHeader.Text = "lblServerHeader";
            this.serverHeader.Width = 180;
            // 
            // instanceHeader
            // 
            this.instanceHeader.Text = "lblInstanceHeader";
            this.instanceHeader.Width = 180;
            // 
            // imageList
            // 
            this.imageList.Images.Add(global::Neo.Properties.Resources._16_DATABASE);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "data.png");
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnAccept.Location = new System.Drawing.Point(468, 324);
            this.btnAccept.Margin = new System.Windows.Forms.Padding(10);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // neoHeaderStrip1
            // 
            this.neoHeaderStrip1.AutoSize = false;
            this.neoHeaderStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.neoHeaderStrip1.ForeColor = System.Drawing.Color.Black;
            this.neoHeaderStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.neoHeaderStrip1.HeaderStyle = ZalnoTra.AreaHeaderStyle.Small;
            this.neoHeaderStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnView,
            this.btnDelete,
            this.btnAdd});
            this.neoHeaderStrip1.Location = new System.Drawing.Point(0, 60);
            this.neoHeaderStrip1.Name = "neoHeaderStrip1";
            this.neoHeaderStrip1.Size = new System.Drawing.Size(553, 22);
            this.neoHeaderStrip1.TabIndex = 1;
            this.neoHeaderStrip1.TabStop = true;
            this.neoHeaderStrip1.Text = "neoHeaderStrip1";
            // 
            // btnCopy
            // 
            this.btnCopy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCopy.Image = global::Neo.Properties.Resources._16_COPY;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(68, 19);
            this.btnCopy.Text = "btnCopy";
            this.btnCopy.ToolTipText = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnView
            // 
            this.btnView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnView.Image = global::Neo.Properties.Resources._16_PENCIL;
            this.btnView.ImageTransparentColor = System.Drawing.Color.White;
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(59, 19);
            this.btnView.Text = "lblView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDelete.Image = global::Neo.Properties.Resources._16_DELETE;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(68, 19);
            this.btnDelete.Text = "lblDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAdd.Image = global::Neo.Properties.Resources._16_ADD1;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(56, 19);
            this.btnAdd.Text = "lblAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // neoTitle
            // 
            this.neoTitle.BackColor = System.Drawing.Color.White;
            this.neoTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle.Location = new System.Drawing.Point(0, 0);
            this.neoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle.Name = "neoTitle";
            this.neoTitle.Size = new System.Drawing.Size(553, 60);
            this.neoTitle.Subtitle = "lblSubtitle";
            this.neoTitle.TabIndex = 4;
            this.neoTitle.TabStop = false;
            this.neoTitle.Title = "lblTitle";
            this.neoTitle.TitleImage = ((System.Drawing.Image)(resources.GetObject("neoTitle.TitleImage")));
            // 
            // DBConnectionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(553, 357);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.neoHeaderStrip1);
            this.Controls.Add(this.listConnections);
            this.Controls.Add(this.neoTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(561, 391);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(561, 391);
            this.Name = "DBConnectionList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lblDBConnections";
            this.neoHeaderStrip1.ResumeLayout(false);
            this.neoHeaderStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The order matters: the controls must exist before LoadI18N writes to them, and the label
        /// fields must be filled before LoadI18N reads them.
        /// </summary>
        public DBConnectionList()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            this.Text = Program.AppName;
            
            InitializeConnections();

            // Gives the list keyboard focus once it has been filled.
            listConnections.Select();
            string registro = Program.GetAppSettingsValue("TYPE");
            // The copy button is hidden in every case, so btnCopy_Click is only reachable if other
            // code shows it again.
            btnCopy.Visible = false;
            // When the decrypted TYPE setting equals this fixed value, add and delete are hidden
            // and only viewing and accepting remain; otherwise the title image is removed instead.
            if ("raldaVo" == RijndaelMethod.Decrypt(registro, ""))
            {
                btnAdd.Visible = false;
                btnDelete.Visible = false;
            }
            else
            {
                neoTitle.TitleImage = null;
            }
        }

        #region Etiquetas de internacionalización
        private string DBConnectionList_title;

        private string DBConnectionList_neoTitle_Title;
        private string DBConnectionList_neoTitle_Subtitle;

        private string DBConnectionList_list_column0;
        private string DBConnectionList_list_column1;
        private string DBConnectionList_list_column2;

        private string DBConnectionList_strBtn_btnAdd;
        private string DBConnectionList_strBtn_btnDelete;
        private string DBConnectionList_strBtn_btnView;
        private string DBConnectionList_btn_btnAccept;
        private string DBConnectionList_strBtn_btnCopy;

        private string DBConnectionList_strBtn_btnAdd_Short;
        private string DBConnectionList_strBtn_btnCopy_Short;
        private string DBConnectionList_strBtn_btnDelete_Short;
        private string DBConnectionList_strBtn_btnView_Short;
        private string DBConnectionList_btn_btnAccept_Short;
        
        private string DBConnectionList_delConfim_Title;
        private string DBConnectionList_delConfim_Content;
        #endregion


        #region Initialize
        /// <summary>
        /// Kept as a field, although it is only read inside InitializeLabels.
        /// </summary>
        ResourceManager rm;
        private void InitializeLabels()
        {
            // Assembly.Load throws if the labels assembly cannot be found, so construction fails
            // there. GetString returns null for a missing key, which leaves that field null.
            Assembly assembly = Assembly.Load("labels");
            rm = new ResourceManager("labels", assembly);
            if (rm != null)
            {
                DBConnectionList_title = rm.GetString("DBConnectionList_title");

                DBConnectionList_neoTitle_Title = rm.GetString("DBConnectionList_neoTitle_Title");
                DBConnectionList_neoTitle_Subtitle = rm.GetString("DBConnectionList_neoTitle_Subtitle");

                DBConnectionList_list_column0 = rm.GetString("DBConnectionList_list_column0");
                DBConnectionList_list_column1 = rm.GetString("DBConnectionList_list_column1");
                DBConnectionList_list_column2 = rm.GetString("DBConnectionList_list_column2");

                DBConnectionList_strBtn_btnAdd = rm.GetString("DBConnectionList_strBtn_btnAdd");
                DBConnectionList_strBtn_btnDelete = rm.GetString("DBConnectionList_strBtn_btnDelete");
                DBConnectionList_strBtn_btnView = rm.GetString("DBConnectionList_strBtn_btnView");
                DBConnectionList_btn_btnAccept = rm.GetString("DBConnectionList_btn_btnAccept");
                
                DBConnectionList_delConfim_Title = rm.GetString("DBConnectionList_delConfim_Title");
                DBConnectionList_delConfim_Content = rm.GetString("DBConnectionList_delConfim_Content");

                DBConnectionList_strBtn_btnCopy = rm.GetString("DBConnectionList_strBtn_btnCopy");

                DBConnectionList_strBtn_btnAdd_Short = rm.GetString("DBConnectionList_strBtn_btnAdd_Short");
                DBConnectionList_strBtn_btnCopy_Short = rm.GetString("DBConnectionList_strBtn_btnCopy_Short");
                DBConnectionList_strBtn_btnDelete_Short = rm.GetString("DBConnectionList_strBtn_btnDelete_Short");
                DBConnectionList_strBtn_btnView_Short = rm.GetString("DBConnectionList_strBtn_btnView_Short");
                DBConnectionList_btn_btnAccept_Short = rm.GetString("DBConnectionList_btn_btnAccept_Short");
                

            }

        }

        /// <summary>
        /// The short strings become the visible button text and the long ones the tooltip.
        /// btnAccept is a plain Button, so its long text is attached through toolTip1. Column
        /// indexes 0 to 2 follow the AddRange order: connection, server, instance.
        /// </summary>
        private void LoadI18N()
        {
            neoTitle.Title = DBConnectionList_neoTitle_Title;
            neoTitle.Subtitle = DBConnectionList_neoTitle_Subtitle;

            btnAdd.Text = DBConnectionList_strBtn_btnAdd_Short;
            btnAdd.ToolTipText = DBConnectionList_strBtn_btnAdd;
            btnCopy.Text = DBConnectionList_strBtn_btnCopy_Short;
            btnCopy.ToolTipText = DBConnectionList_strBtn_btnCopy;

            listConnections.Columns[0].Text = DBConnectionList_list_column0;
            listConnections.Columns[1].Text = DBConnectionList_list_column1;
            listConnections.Columns[2].Text = DBConnectionList_list_column2;

            btnDelete.Text = DBConnectionList_strBtn_btnDelete_Short;
            btnDelete.ToolTipText = DBConnectionList_strBtn_btnDelete;

            btnView.Text = DBConnectionList_strBtn_btnView_Short;
            btnView.ToolTipText = DBConnectionList_strBtn_btnView;

            btnAccept.Text = DBConnectionList_btn_btnAccept_Short;
            toolTip1.SetToolTip(btnAccept, DBConnectionList_btn_btnAccept);           

        }
        #endregion

        #region Eventos
        /// <summary>
        /// Only the first selected item is opened, by its connection name. The FormClosed hook
        /// reloads the list once the modal dialog closes.
        /// </summary>
        private void listConnections_DoubleClick(object sender, EventArgs e)
        {
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                DBConnection db = new DBConnection(((ListView)sender).SelectedItems[0].Text);
                db.FormClosed += new FormClosedEventHandler(dbConn_FormClosed);
                db.ShowDialog(this);
            }
        }

        /// <summary>
        /// With nothing selected, the dialog opens only when the list holds exactly one connection;
        /// otherwise the click does nothing. With several selected, the first one is used.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (listConnections.SelectedItems.Count == 0)
            {
                if (listConnections.Items.Count == 1)
                {
                    DBConnection db = new DBConnection(listConnections.Items[0].Text);
                    db.FormClosed += new FormClosedEventHandler(dbConn_FormClosed);
                    db.ShowDialog(this);
                }
            }
            else
            {
                DBConnection db = new DBConnection(listConnections.SelectedItems[0].Text);
                db.FormClosed += new FormClosedEventHandler(dbConn_FormClosed);
                db.ShowDialog(this);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The question is asked once for all selected items together.
            DialogResult result = NeoMessage.ShowQuestion(DBConnectionList_delConfim_Title, DBConnectionList_delConfim_Content);
            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem item in listConnections.SelectedItems)
                {
                    //borramos la conexion seleccionada
                    NeoAppConfig.RemoveConnection(item.Text);
                    // If the deleted entry is the active connection, the active connection is
                    // cleared so nothing keeps pointing at a removed entry. The null check comes
                    // first so the name comparison is skipped when nothing is active.
                    if (NeoAppConfig.ActualConnection != null && NeoAppConfig.ActualConnectionName == item.Text)
                    {
                        NeoAppConfig.ActualConnection = null;
                    }
                }
                //una vez eliminada la conexion, cargamos la lista de conexiones
                InitializeConnections();
            }
        }

        /// <summary>
        /// DBConnection without a name opens an empty dialog for a new connection. The list is
        /// reloaded by dbConn_FormClosed and again after ShowDialog returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DBConnection db = new DBConnection();
            db.FormClosed += new FormClosedEventHandler(dbConn_FormClosed);
            db.ShowDialog(this);
            //Con la conexión recien creada volvemos a cargar la lista de conexiones
            InitializeConnections();
        }

        /// <summary>
        /// Copies the selected connection string under the first free numeric suffix. Example: for
        /// "Main" with "Main1" and "Main2" already defined, i stops at 3 and "Main3" is written.
        /// The suffix starts at 1, and only the connection string is copied.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            int i = 1;
            String connName = listConnections.SelectedItems[0].Text;
            ConnectionStringSettings settings = NeoAppConfig.ConnectionStrings[connName];
            while (NeoAppConfig.ConnectionStrings[connName + i] != null)
            {
                i++;
            }
            NeoAppConfig.SetConnectionValue(connName + i, settings.ConnectionString);
            InitializeConnections();
        }

        /// <summary>
        /// Reloads for every close reason, including cancel, because the dialog may already have
        /// saved a change.
        /// </summary>
        private void dbConn_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Cuando se cierre el formulario de conexiones, si se ha añadido o modificado una,
            //seguramente este cargada la nueva con lo que deberemos recargar la lista.
            InitializeConnections();
        }
        #endregion

        /// <summary>
        /// Public so other code can refresh the list. RefreshSection makes the next read come from
        /// the configuration file, so entries written by NeoAppConfig or a DBConnection dialog show
        /// up.
        /// </summary>
        public void InitializeConnections()
        {
            //Borramos todos los elementos que se halla en la lista
            listConnections.Items.Clear();
            //Leemos las conexiones del fichero de configuración
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            //Recorremos las conexiones
            foreach (ConnectionStringSettings cnn in NeoAppConfig.ConnectionStrings)
            {
                // When Program.CompanyName equals this fixed value, only the entry named "raldavo"
                // is listed; for any other company every entry passes.
                if (cnn.Name == "raldavo"|| Program.CompanyName != "CALNEREN")
                {
                    //Variables para rellenar la lista con la infomación de las conexiones
                    String dataSource, initCatalog;
                    // Empty defaults mean a string without SERVER or DATABASE shows blank cells.
                    dataSource = initCatalog = "";

                    //Comprobamos que pertenezca al fichero de configuración
                    if (cnn.ElementInformation.IsPresent)
                    {
                        // Only entries whose element is present in the loaded configuration file
                        // reach here, so inherited entries such as machine-level defaults are
                        // skipped.
                        ListViewItem item = listConnections.Items.Add(cnn.Name);
                        //Array con cada uno de las parámetros de la conexion (separados por ';')
                        string[] parametros = cnn.ConnectionString.Split(';');
                        //Recorremos  estos paŕametros
                        foreach (string param in parametros)
                        {
                            //Comprobamos que exista un igual en el paŕametro (Ej: DATABASE=DALBETRO2008)
                            if (param.IndexOf('=') >= 0)
                            {
                                //Nombre del paramtro
                                String key = param.Substring(0, param.IndexOf('='));
                                //Valor del paramtro
                                String value = param.Substring(param.IndexOf('=') + 1);
                                // Keys are compared in upper case, so "server" also matches, but
                                // they are not trimmed, so " Server" does not. Other names such as
                                // "Data Source" are ignored. Example:
                                // "Server=db01;Database=Sales;User Id=x" gives "db01" and "Sales".
                                // The value keeps everything after the first '=', so
                                // "Password=a=b" gives "a=b".
                                switch (key.ToUpper())
                                {
                                    case "SERVER":
                                        //Guardamos el servidor
                                        dataSource = value;
                                        break;
                                    case "DATABASE":
                                        //Guardamos la base de datos
                                        initCatalog = value;
                                        break;
                                    default:
                                        //No guardamos el resto de información
                                        break;
                                }
                            }
                        }
                        //Guardamos la información de la conexión en la lista
                        item.SubItems.Add(dataSource);
                        // Sub-items fill columns 1 and 2 in this order, server then database.
                        item.SubItems.Add(initCatalog);
                        // Index 0 is the only image in imageList.
                        item.ImageIndex = 0;
                        //Selecionamos la conexión 
                        if (NeoAppConfig.ActualConnection != null && NeoAppConfig.ActualConnection.Equals(cnn))
                        {
                            // Preselects the active connection, matched with Equals against the
                            // settings object, so reopening the dialog shows which connection is
                            // in use.
                            item.Selected = true;
                        }
                    }
                }
            }
            //Ordenar la lista
            listConnections.Sorting = SortOrder.Ascending;
            // Sorts by item text, the connection name. Setting Sorting also keeps items added
            // later in order.
            listConnections.Sort();
        }
    }
}
