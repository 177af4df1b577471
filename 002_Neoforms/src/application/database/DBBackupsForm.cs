/*
 * Lists, creates, deletes and restores SQL Server backup files (.bak) for the database named in
 * the app settings, showing them in a grid with hidden full paths. All file work in the active
 * path goes through the server: xp_regread finds the install folder, xp_cmdshell lists and deletes
 * files while it is briefly switched on, xp_fileexist checks existence, and BACKUP/RESTORE write
 * and read them, so every path is as the server sees it. The constructor loads labels, then
 * RefreshAll runs InitializeData2 to set the shared path fields and fill _auxFileTable, and
 * LoadGrid2 binds that table. The grid's add, delete and undo toolbar events drive backup,
 * deletion and restore, each followed by a refresh or, after a restore, exiting the application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using NeoUtils;

namespace Neo.forms.application.database
{
    public partial class DBBackupsForm : Form
    {

        /// <summary>
        /// Server-side backup folder; it ends with a backslash because file names are appended to
        /// it directly in DoBackup and in the row paths.
        /// </summary>
        private string _backupPathFolder = "";
        private string _currentConnectionName = "";
        /// <summary>
        /// Connection string used by every server call; set by InitializeData or InitializeData2,
        /// so one of them must run before DoBackup, DoRestore or the file helpers.
        /// </summary>
        private string _currentConnection = "";
        /// <summary>
        /// Rebuilt on each InitializeData2 call and bound to the grid by LoadGrid2.
        /// </summary>
        private DataTable _auxFileTable;
        /// <summary>
        /// SQL Server install folder read from the registry; DoRestore places the restored .mdf and
        /// .ldf under its Data subfolder.
        /// </summary>
        private string _sqlServerPath = "";

        /// <summary>
        /// Column keys shared by the DataTables and the grid; Path stays hidden but delete and
        /// restore read the file location from it.
        /// </summary>
        public struct Columns
        {
            public const string Date = "Date";
            public const string Name = "Name";
            public const string Path = "Path";
            public const string Size = "Size";
        }

        public DBBackupsForm()
        {
            InitializeComponent();
            // Labels must load before RefreshAll, because InitializeData2 reads the column
            // captions from these fields.
            this.LoadI18N();

            this.Icon = Neo.Properties.Resources._16_BACKUPS_ICO;

            RefreshAll();
        }

        /// <summary>
        /// Sets the connection fields and reads the install path like InitializeData2, but points
        /// the backup folder at a RALDAVO subfolder and has no catch, so failures propagate to the
        /// caller.
        /// </summary>
        private void InitializeData()
        {
            SqlConnection connection = null;
            _currentConnectionName = Program.GetAppSettingsValue("connName");
            _currentConnection = ConfigurationManager.ConnectionStrings[_currentConnectionName].ConnectionString;
            Program.ConnectionDataStruct conn = Program.GetConnectionDataStruct(_currentConnectionName);
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = connection;
                sqlCmd = new SqlCommand(" DECLARE @sRegistryValue nvarchar(4000), @RC int  EXEC @RC=master.dbo.xp_regread N'HKEY_LOCAL_MACHINE', @regKey, N'SQLPath', @sRegistryValue OUT, N'no output'  SELECT @sRegistryValue", connection);
                // Expects SERVER in "host\instance" form; for "HOST\SQLEXPRESS" the key becomes
                // SOFTWARE\Microsoft\Microsoft SQL Server\SQLEXPRESS\SETUP. Without a backslash
                // the [1] index throws.
                sqlCmd.Parameters.AddWithValue("@regKey", "SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + conn.SERVER.Split('\\')[1] + "\\SETUP");

                // The SELECT always returns one row; ExecuteScalar gives the SQLPath value read
                // from that key.
                _sqlServerPath = sqlCmd.ExecuteScalar().ToString();
                _backupPathFolder = _sqlServerPath + "\\Backup\\RALDAVO\\";
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }

        /// <summary>
        /// Reads the folder with System.IO, so the path is resolved on the machine running the
        /// form, not on the server; the folder is created when missing.
        /// </summary>
        private void LoadGrid()
        {
            if (!Directory.Exists(_backupPathFolder))
            {
                Directory.CreateDirectory(_backupPathFolder);
            }
            DirectoryInfo directory = new System.IO.DirectoryInfo(_backupPathFolder);
            // Only .bak files directly in the folder are listed; subfolders are not searched.
            FileInfo[] files = directory.GetFiles("*.bak", SearchOption.TopDirectoryOnly);

            DataTable dt = new DataTable();
            dt.Columns.Add(Columns.Date, typeof(DateTime));
            dt.Columns.Add(Columns.Name);
            dt.Columns.Add(Columns.Path);
            dt.Columns.Add(Columns.Size);

            dt.Columns[Columns.Name].Caption = this.DBBackupsForm_lbl_column_Name;
            dt.Columns[Columns.Date].Caption = this.DBBackupsForm_lbl_column_Date;
            dt.Columns[Columns.Size].Caption = this.DBBackupsForm_lbl_column_Size;

            DataRow row;
            foreach (FileInfo file in files)
            {
                row = dt.NewRow();
                // The Date column holds the file's creation time rather than a time parsed from
                // its name.
                row[Columns.Date] = file.CreationTime;
                row[Columns.Name] = file.Name;
                // The byte length is divided by 1024 and formatted with group separators and an
                // "MB" suffix.
                row[Columns.Size] = Convert.ToDouble(file.Length / 1024.0).ToString("#,## MB");
                row[Columns.Path] = file.FullName;
                dt.Rows.Add(row);
            }

            this.neoUltraGrid1.DataSource = dt;
            this.neoUltraGrid1.SetHiddenColumns(new string[] { Columns.Path }, true);
            // All four columns are read-only; the grid only selects rows for the toolbar actions.
            this.neoUltraGrid1.SetColumnsActivation(new string[] { Columns.Date, Columns.Name, Columns.Path, Columns.Size }, Activation.NoEdit, true);

            this.neoUltraGrid1.Column(Columns.Date).Width = 130;
            // Display format only; the column keeps its DateTime value.
            this.neoUltraGrid1.Column(Columns.Date).Format = "dd/MM/yyyy HH:mm:ss";
            this.neoUltraGrid1.Column(Columns.Name).Width = 250;
            this.neoUltraGrid1.Column(Columns.Size).Width = 50;

            // The last visible column stretches to fill the remaining grid width.
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        /// <summary>
        /// Lists the backups through the SQL Server service rather than System.IO, so the folder
        /// and the files are the ones the server sees. Any exception here is shown and leaves the
        /// grid with the files listed so far, none when the server refuses the listing.
        /// </summary>
        private void InitializeData2()
        {
            SqlConnection connection = null;
            _currentConnectionName = Program.GetAppSettingsValue("connName");
            // Runs before the try, so an unknown connection name throws out of RefreshAll and the
            // constructor instead of being shown in a message box.
            _currentConnection = ConfigurationManager.ConnectionStrings[_currentConnectionName].ConnectionString;
            // Supplies SERVER for the registry key and DATABASE for filtering backup names.
            Program.ConnectionDataStruct conn = Program.GetConnectionDataStruct(_currentConnectionName);
            _auxFileTable = new DataTable();

            // The table and captions are built before the try, so the grid still binds to an empty
            // table with headings if the server calls fail.
            _auxFileTable.Columns.Add(Columns.Date, typeof(DateTime));
            _auxFileTable.Columns.Add(Columns.Name);
            _auxFileTable.Columns.Add(Columns.Path);
            _auxFileTable.Columns.Add(Columns.Size);

            _auxFileTable.Columns[Columns.Name].Caption = this.DBBackupsForm_lbl_column_Name;
            _auxFileTable.Columns[Columns.Date].Caption = this.DBBackupsForm_lbl_column_Date;
            _auxFileTable.Columns[Columns.Size].Caption = this.DBBackupsForm_lbl_column_Size;
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = connection;
                sqlCmd = new SqlCommand(" DECLARE @sRegistryValue nvarchar(4000), @RC int  EXEC @RC=master.dbo.xp_regread N'HKEY_LOCAL_MACHINE', @regKey, N'SQLPath', @sRegistryValue OUT, N'no output'  SELECT @sRegistryValue", connection);
                sqlCmd.Parameters.AddWithValue("@regKey", "SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + conn.SERVER.Split('\\')[1] + "\\SETUP");

                _sqlServerPath = sqlCmd.ExecuteScalar().ToString();
                // Plain Backup folder under the install path, matching where DoBackup writes.
                _backupPathFolder = _sqlServerPath + "\\Backup\\";
                
                //Habilitamos el procedimiento extendido: xp_cmdshell
                sqlCmd = new SqlCommand("EXEC sp_configure 'show advanced options',1  RECONFIGURE  EXEC sp_configure 'xp_cmdshell',1  RECONFIGURE ", connection);
                // xp_cmdshell is an advanced option, so 'show advanced options' is turned on
                // first; both are turned back off in reverse order once the listing is done.
                sqlCmd.ExecuteNonQuery();

                string strSQL = "";
                strSQL += "DECLARE @Directory varchar(256) ";
                strSQL += "DECLARE @Path varchar(256) ";
                strSQL += "DECLARE @Command varchar(1024) ";


                strSQL += " SET @Directory=@directoryValue";
                // Builds dir "<folder>" /A-D /B: /A-D leaves out directories and /B prints bare
                // file names, one per output row.
                strSQL += " SET @Path= 'dir \"'+ @Directory+ '\"' ";
                strSQL += " SET @Command =  @Path+' /A-D  /B'";
                strSQL += "  EXEC MASTER.dbo.xp_cmdshell @Command";

                sqlCmd = new SqlCommand(strSQL, connection);
                sqlCmd.Parameters.AddWithValue("@directoryValue", _backupPathFolder);
                SqlDataReader rdr = sqlCmd.ExecuteReader();
                string currentDBName = "";

                using (rdr)
                {
                    // Matches the yyMMdd_HHmmss_ prefix DoBackup writes. The trailing NULL row
                    // xp_cmdshell returns becomes an empty string and never matches.
                    string regularExpression = @"^\d\d\d\d\d\d_\d\d\d\d\d\d_";
                    Regex re = new Regex(regularExpression);

                    while (rdr.Read())
                    {
                        string currentString = rdr.GetValue(0).ToString().Trim();
                        if (re.Matches(currentString).Count > 0)
                        {
                            string currentFileName = currentString.Replace(".bak", "");
                            // The prefix is 14 characters, so Substring(14) is the database part.
                            // For "123456_654321_Sales.bak" this gives "Sales", compared
                            // case-insensitively with the configured DATABASE. Backups of other
                            // databases in the folder are skipped.
                            if (currentFileName.Length > 14 && currentFileName.Substring(14).ToLower() == conn.DATABASE.Trim().ToLower())
                            {
                                DataRow row = _auxFileTable.NewRow();
                                row[Columns.Name] = currentString;
                                row[Columns.Path] = _backupPathFolder + currentString;
                                // Keeps the database part of the last match in its original casing
                                // for the second listing's file pattern. If nothing matched, it
                                // stays empty and the pattern becomes "*_.bak".
                                currentDBName = currentFileName.Substring(14);
                                _auxFileTable.Rows.Add(row);
                            }
                        }
                    }
                }

                // The second listing uses dir's default format, which adds date, time and size to
                // each name, and fills those columns for the rows already found.
                strSQL = "";
                strSQL += "DECLARE @AuxTable table(filename nvarchar(500)) ";
                strSQL += "DECLARE @Directory varchar(256) ";
                strSQL += "DECLARE @Command varchar(1024) ";

                strSQL += " SET @Directory=@directoryValue";
                strSQL += " SET @Command= 'dir \"'+ @Directory+ '\"' ";
                strSQL += "  INSERT INTO @AuxTable EXEC MASTER.dbo.xp_cmdshell @Command";
                // Keeps only lines whose first two characters sort between '00' and '99', the
                // lines that begin with a date. Header and summary lines start with spaces and are
                // removed.
                strSQL += "  DELETE FROM @AuxTable where  (substring(filename,1,2) < '00') or  (substring(filename,1,2) > '99') or (filename is NULL)";
                strSQL += " SELECT filename FROM @AuxTable ";

                sqlCmd = new SqlCommand(strSQL, connection);
                sqlCmd.Parameters.AddWithValue("@directoryValue", _backupPathFolder + "*_" + currentDBName + ".bak");
                rdr = sqlCmd.ExecuteReader();
                using (rdr)
                {
                    string regularExpression = @"^\d\d\d\d\d\d_\d\d\d\d\d\d_";
                    Regex re = new Regex(regularExpression);

                    while (rdr.Read())
                    {
                        string currentString = rdr.GetValue(0).ToString().Trim();
                        // The first 17 characters are taken as dir's date and time text. Storing
                        // the string into the DateTime column converts it, and text that does not
                        // convert throws into the catch below.
                        string currentDate = currentString.Substring(0, 17);

                        // After the date, the line is split on single spaces: [0] is the size and
                        // [1] the name. A name containing spaces is cut at the first one and then
                        // finds no row.
                        string currentSize = currentString.Substring(17).TrimStart().Split(' ')[0];
                        string currentFile = currentString.Substring(17).TrimStart().Split(' ')[1];

                        // Quotes are doubled for the DataTable filter syntax. Rows whose name has
                        // no match here keep empty Date and Size.
                        DataRow[] rows = _auxFileTable.Select("Name='" + currentFile.Replace("'", "''") + "'");
                        if (rows.Length == 1)
                        {
                            rows[0][Columns.Date] = currentDate;
                            // Dots are removed as thousands separators before parsing. For
                            // example, "52.428.800" becomes 52428800, divided by 1024000 gives
                            // 51.2, shown as "51.20 MB".
                            rows[0][Columns.Size] = Convert.ToDouble(Convert.ToInt64(currentSize.Replace(".", "")) / 1024000.0).ToString("0.00 MB");
                        }
                    }
                }
                sqlCmd = new SqlCommand("EXEC sp_configure 'xp_cmdshell',0  RECONFIGURE EXEC sp_configure 'show advanced options',0", connection);
                sqlCmd.ExecuteNonQuery();

            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }

        private void LoadGrid2()
        {

            // Relies on InitializeData2 having created _auxFileTable; the layout matches
            // LoadGrid's.
            this.neoUltraGrid1.DataSource = _auxFileTable;
            this.neoUltraGrid1.SetHiddenColumns(new string[] { Columns.Path }, true);
            this.neoUltraGrid1.SetColumnsActivation(new string[] { Columns.Date, Columns.Name, Columns.Path, Columns.Size }, Activation.NoEdit, true);

            this.neoUltraGrid1.Column(Columns.Date).Width = 130;
            this.neoUltraGrid1.Column(Columns.Date).Format = "dd/MM/yyyy HH:mm:ss";
            this.neoUltraGrid1.Column(Columns.Name).Width = 250;
            this.neoUltraGrid1.Column(Columns.Size).Width = 50;

            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        /// <summary>
        /// Writes a full backup named yyMMdd_HHmmss_&lt;database&gt;.bak into _backupPathFolder,
        /// the same pattern the listing filters on. Only SqlException is caught and shown; other
        /// exceptions reach the add handler.
        /// </summary>
        private void DoBackup()
        {
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = connection;

                string fileName;

                DateTime timeNow = DateTime.Now;
                // Uses the database from the open connection. A backup taken when the clock reads
                // 09:30:00 gets the 093000 time part.
                fileName = timeNow.ToString("yyMMdd_HHmmss") + "_" + connection.Database + ".bak";

                // The name goes inside brackets with ] doubled, because an identifier cannot be a
                // parameter. The disk path is passed as @diskPath, and WITH FORMAT overwrites any
                // existing media on that file.
                sqlCmd.CommandText = "BACKUP DATABASE [" + connection.Database.Replace("]", "]]") + "] TO DISK = @diskPath WITH FORMAT";
                sqlCmd.Parameters.AddWithValue("@diskPath", _backupPathFolder + fileName);

                // Allows up to 180 seconds instead of the 30-second default, since backups of
                // large databases run long.
                sqlCmd.CommandTimeout = 180;
                sqlCmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (SqlException sqlException)
            {
                MessageBox.Show(sqlException.Number.ToString() + " " + sqlException.Message.ToString());
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }

        /// <summary>
        /// Restores the connection's database from filePath in a single batch and returns false
        /// only when a SqlException is raised. The caller exits the application on true.
        /// </summary>
        private bool DoRestore(string filePath)
        {
            SqlConnection connection = null;
            bool result = true;
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                cmd.CommandTimeout = 180; 
                // Data files are moved to <install>\Data\<db>.mdf and .ldf. The MOVE clauses
                // assume logical file names "<db>" and "<db>_LOG", and a different logical name
                // makes RESTORE fail.
                string mdfValue = _sqlServerPath + "\\Data\\" + connection.Database + ".mdf";
                string ldfValue = _sqlServerPath + "\\Data\\" + connection.Database + ".ldf";
                string dbName = "[" + connection.Database.Replace("]", "]]") + "]";
                string dbLiteral = connection.Database.Replace("'", "''");

                // Switching to master keeps the session out of the database being replaced, and
                // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions so
                // RESTORE can take exclusive access.
                cmd.CommandText += "USE MASTER ";
                cmd.CommandText += "ALTER DATABASE " + dbName + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE ";
                // Literals are built into the text with single quotes doubled; WITH REPLACE lets
                // the restore overwrite the existing database.
                cmd.CommandText += "RESTORE DATABASE " + dbName + " FROM DISK='" + filePath.Replace("'", "''") + "' WITH REPLACE ";
                cmd.CommandText += ",MOVE '" + dbLiteral + "' TO '" + mdfValue.Replace("'", "''") + "' ";
                cmd.CommandText += ",MOVE '" + dbLiteral + "_LOG' TO '" + ldfValue.Replace("'", "''") + "' ";
                // Returns the database to multi-user access once the restore finishes.
                cmd.CommandText += "ALTER DATABASE " + dbName + " SET MULTI_USER WITH ROLLBACK IMMEDIATE ";

                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (SqlException sqlException)
            {
                result = false;
                MessageBox.Show(sqlException.Number.ToString() + " " + sqlException.Message.ToString());
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Asks the server through xp_fileexist, so the path is checked as the server sees it.
        /// Returns false when the file is missing, when no row comes back, or after a SqlException
        /// has been shown.
        /// </summary>
        private bool DBFileExists(string path)
        {
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                string strSQL = "";
                strSQL += "DECLARE @Directory varchar(1024) ";
                strSQL += " SET @Directory=@pathValue";
                // xp_fileexist returns one row whose first column is 1 when the path is an
                // existing file.
                strSQL += "  EXEC MASTER.dbo.xp_fileexist @Directory";
                cmd.CommandText = strSQL;
                cmd.Parameters.AddWithValue("@pathValue", path);

                SqlDataReader rdr = cmd.ExecuteReader();
                using (rdr)
                {
                    while (rdr.Read()) //Sólo debería de devolver una fila
                    {
                        // Returning inside the using still disposes the reader, and the finally
                        // block closes the connection.
                        if (rdr.GetValue(0).ToString() == "1")
                            return true;
                        return false;
                    }
                }


                connection.Close();
            }
            catch (SqlException sqlException)
            {
                MessageBox.Show(sqlException.Number.ToString() + " " + sqlException.Message.ToString());
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }


            return false;
        }

        /// <summary>
        /// Runs del "&lt;path&gt;" on the server through xp_cmdshell, enabling the option around
        /// the call the same way InitializeData2 does.
        /// </summary>
        private bool DBDeleteFile(string path)
        {
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(_currentConnection);
                connection.Open();

                //Habilitamos el procedimiento extendido: xp_cmdshell
                SqlCommand sqlCmdEnable = new SqlCommand("EXEC sp_configure 'show advanced options', 1  RECONFIGURE  EXEC sp_configure 'xp_cmdshell', 1  RECONFIGURE ", connection);
                sqlCmdEnable.Connection = connection;
                sqlCmdEnable.ExecuteNonQuery();

                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = connection;
                string strSQL = "";
                strSQL += "DECLARE @Directory varchar(1024) ";
                strSQL += "DECLARE @Command varchar(1024) ";
                strSQL += " SET @Directory=@pathValue";
                strSQL += " SET @Command= 'del \"'+ @Directory+ '\"' ";
                strSQL += "  EXEC MASTER.dbo.xp_cmdshell @Command";
                sqlCmd.CommandText = strSQL;
                sqlCmd.Parameters.AddWithValue("@pathValue", path);

                // The command output rows are discarded by ExecuteNonQuery.
                sqlCmd.ExecuteNonQuery();

                //Deshabilitamos el procedimiento extendido: xp_cmdshell
                sqlCmdEnable = new SqlCommand("EXEC sp_configure 'xp_cmdshell',0  RECONFIGURE EXEC sp_configure 'show advanced options',0", connection);
                sqlCmdEnable.ExecuteNonQuery();
                
                connection.Close();
            }
            catch (SqlException sqlException)
            {
                MessageBox.Show(sqlException.Number.ToString() + " " + sqlException.Message.ToString());
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
            }


            return false;
        }

        /// <summary>
        /// Re-reads the connection settings and registry path, then rebuilds and rebinds the table;
        /// every action calls it afterwards so the grid reflects the folder's new state.
        /// </summary>
        private void RefreshAll()
        {
            this.InitializeData2();
            this.LoadGrid2();
        }

        private void neoUltraGrid1_addEvent(object sender, EventArgs e)
        {
            // Runs only after a Yes answer. The wait cursor covers both the backup and the
            // re-listing.
            if (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, this.DBBackupsForm_str_strBackupQuestion) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                this.DoBackup();
                RefreshAll();
                this.Cursor = Cursors.Default;
            }
        }

        private void neoUltraGrid1_deleteEvent(object sender, EventArgs e)
        {
            // Does nothing without a selection. Each selected file is checked on the server before
            // deletion, and the grid is refreshed once after the loop.
            if (this.neoUltraGrid1.GetSelectedRows().Count > 0)
            {
                if (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, this.DBBackupsForm_str_strSureToDelete) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;

                    foreach (UltraGridRow row in this.neoUltraGrid1.GetSelectedRows())
                    {
                        string filePath = row.Cells[Columns.Path].Value.ToString();
                        if (DBFileExists(filePath))
                        {
                            DBDeleteFile(filePath);
                        }

                    }
                    RefreshAll();

                    this.Cursor = Cursors.Default;
                }

            }
        }

        private void neoUltraGrid1_undoEvent(object sender, EventArgs e)
        {

            List<UltraGridRow> rows = this.neoUltraGrid1.GetSelectedRows();
            // Restore requires exactly one selected row; none or several only show the info
            // message.
            if (rows.Count > 1 || rows.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, this.DBBackupsForm_str_strMustSelectABackup);
            }
            else
            {
                if (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, this.DBBackupsForm_str_strRestoreQuestion) == DialogResult.Yes)
                {
                    string filePath = rows[0].Cells[Columns.Path].Value.ToString();
                    if (!DBFileExists(filePath))
                    {
                        // The message text uses $1 as the placeholder for the path.
                        NeoMessage.ShowInfo(Program.AppName, this.DBBackupsForm_str_strFileNotExists.Replace("$1",filePath));
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                        bool result = this.DoRestore(rows[0].Cells[Columns.Path].Value.ToString());
                        this.Cursor = Cursors.Default;
                        if (result)
                        {
                            NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.DBBackupsForm_str_strRestoreOK);
                            // After a successful restore the whole application closes rather than
                            // only this form.
                            Application.Exit();
                        }
                    }
                }
            }
        }

        #region i18n

        /// <summary>
        /// Created from the assembly named "labels"; Assembly.Load throws if that assembly cannot
        /// be found.
        /// </summary>
        private ResourceManager rm = null;

        // Botones
        private string DBBackupsForm_btnRestore = null;
        private string DBBackupsForm_btnRestore_Tooltip = null;
        private string DBBackupsForm_btnAdd = null;
        private string DBBackupsForm_btnAdd_Tooltip = null;

        //Mensajes de alerta
        private string DBBackupsForm_str_strMustSelectABackup = null;
        private string DBBackupsForm_str_strRestoreQuestion = null;
        private string DBBackupsForm_str_strRestoreOK = null;
        private string DBBackupsForm_str_strSureToDelete = null;
        private string DBBackupsForm_str_strBackupQuestion = null;

        // Columnas del grid
        private string DBBackupsForm_lbl_column_Date = null;
        private string DBBackupsForm_lbl_column_Name = null;
        private string DBBackupsForm_lbl_column_Size = null;
        
        //Labels
        private string DBBackupsForm_lbl_Title = null;
        private string DBBackupsForm_lbl_Subtitle = null;
        private string DBBackupsForm_str_strFileNotExists = null;


        /// <summary>
        /// Fills the label fields from resources; keys missing from the resources leave their
        /// fields null.
        /// </summary>
        private void InitializeLabels()
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.Load("labels");

            rm = new ResourceManager("labels", thisExe);

            if (rm != null)
            {
                this.DBBackupsForm_btnRestore = rm.GetString("DBBackupsForm_btnRestore");
                this.DBBackupsForm_btnRestore_Tooltip = rm.GetString("DBBackupsForm_btnRestore_Tooltip");
                this.DBBackupsForm_btnAdd = rm.GetString("DBBackupsForm_btnAdd");
                this.DBBackupsForm_btnAdd_Tooltip = rm.GetString("DBBackupsForm_btnAdd_Tooltip");
                
                //Mensajes de alerta
                this.DBBackupsForm_str_strMustSelectABackup = rm.GetString("DBBackupsForm_str_strMustSelectABackup");
                this.DBBackupsForm_str_strRestoreQuestion = rm.GetString("DBBackupsForm_str_strRestoreQuestion");
                this.DBBackupsForm_str_strRestoreOK = rm.GetString("DBBackupsForm_str_strRestoreOK");
                this.DBBackupsForm_str_strSureToDelete = rm.GetString("DBBackupsForm_str_strSureToDelete");
                this.DBBackupsForm_str_strBackupQuestion = rm.GetString("DBBackupsForm_str_strBackupQuestion");

                // Columnas del grid
                this.DBBackupsForm_lbl_column_Date = rm.GetString("DBBackupsForm_lbl_column_Date");
                this.DBBackupsForm_lbl_column_Name = rm.GetString("DBBackupsForm_lbl_column_Name");
                this.DBBackupsForm_lbl_column_Size = rm.GetString("DBBackupsForm_lbl_column_Size");
                
                //Labels
                this.DBBackupsForm_lbl_Title = rm.GetString("DBBackupsForm_lbl_Title");
                this.DBBackupsForm_lbl_Subtitle = rm.GetString("DBBackupsForm_lbl_Subtitle");
                this.DBBackupsForm_str_strFileNotExists = rm.GetString("DBBackupsForm_str_strFileNotExists");


            }
        }

        /// <summary>
        /// The toolbar's built-in Undo and Add buttons are relabelled as Restore and Backup,
        /// matching the undoEvent and addEvent handlers wired in the designer.
        /// </summary>
        private void LoadI18N()
        {
            this.InitializeLabels();

            //Labels
            this.Text = this.DBBackupsForm_lbl_Title;
            this.neoTitle1.Title = this.DBBackupsForm_lbl_Title;
            this.neoTitle1.Subtitle = this.DBBackupsForm_lbl_Subtitle;
            
            // Botones
            this.neoUltraGrid1.toolBar.Items["btnUndo"].Text = this.DBBackupsForm_btnRestore;
            this.neoUltraGrid1.toolBar.Items["btnUndo"].ToolTipText = this.DBBackupsForm_btnRestore_Tooltip;
            
            this.neoUltraGrid1.toolBar.Items["btnAdd"].Text = this.DBBackupsForm_btnAdd;
            this.neoUltraGrid1.toolBar.Items["btnAdd"].ToolTipText = this.DBBackupsForm_btnAdd_Tooltip;
        }

        #endregion i18n 
    }
}
