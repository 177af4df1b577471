using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NeoUtils;

namespace Neo.forms.application.database
{
    /// <summary>
    /// Shown at start when the "raldavo" connection does not answer: the connection list, where the
    /// server of that connection is edited, closes with OK only once the connection opens.
    /// </summary>
    public class DBSelectServer : DBConnectionList
    {
        private string DBConnection_testConnection_Title;
        private string DBConnection_testConnection_ERROR_Content;

        public DBSelectServer()
        {
            Assembly assembly = Assembly.Load("labels");
            ResourceManager rm = new ResourceManager("labels", assembly);
            DBConnection_testConnection_Title = rm.GetString("DBConnection_testConnection_Title");
            DBConnection_testConnection_ERROR_Content = rm.GetString("DBConnection_testConnection_ERROR_Content");

            this.FormClosing += new FormClosingEventHandler(DBSelectServer_FormClosing);
        }

        private void DBSelectServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && !Program.IsConnectionOK("raldavo"))
            {
                NeoMessage.ShowWarning(DBConnection_testConnection_Title, DBConnection_testConnection_ERROR_Content);
                e.Cancel = true;
            }
        }
    }
}
