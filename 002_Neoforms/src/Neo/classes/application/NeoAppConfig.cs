/*
 * Reads and writes the current database connection, which is kept as two appSettings keys: "conn"
 * for the connection string and "connName" for its name. Named entries in the connectionStrings
 * section are handled alongside it. Writes go through Program's update and remove methods, and the
 * Set and Remove wrappers turn any exception into a false result. Reads come straight from
 * ConfigurationManager.
 */
using System.Configuration;
using System.Xml;

namespace Neo.classes.application
{
    public class NeoAppConfig : AppSettingsReader
    {
        /// <summary>
        /// Returns false instead of throwing when the update call fails, so callers must check the
        /// result to know whether the value was stored.
        /// </summary>
        public static bool SetAppSettingValue(string key, string value)
        {

            try
            {
                Program.UpdateAppSettingsKeyAndValue(key, value);
            }
            catch 
            { return false; }
            return true;

        }
        /// <summary>
        /// The collection indexer gives null for an unknown name, which makes the ActualConnection
        /// setter clear both keys.
        /// </summary>
        public static void SetActualConnectionStringByName(string name)
        {
            ActualConnection = NeoAppConfig.ConnectionStrings[name];
        }
        public static bool SetConnectionValue(string name, string connectionString)
        {

            try
            {
                Program.UpdateConnStringKeyAndValue(name, connectionString);
            }
            catch
            { return false; }
            return true;

        }
        public static bool RemoveConnection(string connName)
        {
            try
            {
                Program.RemoveConnString(connName);
            }
            catch
            { return false; }
            return true;

        }
        private static string LoadConfigDoc(XmlDocument cfgDoc)
        {
            string strPathExe = "";
            // Builds the path from the entry assembly name, so an assembly named App gives
            // App.exe.config, resolved against the current working directory.
            strPathExe = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            strPathExe = strPathExe + ".exe.config";
            cfgDoc.Load(strPathExe);
            return strPathExe;
        }
        private static void SaveConfigDoc(XmlDocument cfgDoc, string cfgDocPath)
        {
            try
            {
                XmlTextWriter cfgWriter = new XmlTextWriter(cfgDocPath, null);
                cfgWriter.Formatting = Formatting.Indented;
                // write the XML back to the file.
                cfgDoc.WriteTo(cfgWriter);
                cfgWriter.Flush();
                cfgWriter.Close();
            }
            catch
            {
                // Rethrows with the original stack trace, so write errors reach the caller.
                throw;
            }
        }
        public static ConnectionStringSettingsCollection ConnectionStrings
        {
            get
            {
                return ConfigurationManager.ConnectionStrings;
            }
        }
        public static ConnectionStringSettings ActualConnection
        {
            get
            {
                // A missing or empty connName yields null even when conn is set, and each call
                // builds a new ConnectionStringSettings object.
                if (ConfigurationManager.AppSettings["connName"] != null && ConfigurationManager.AppSettings["connName"] != "")
                {
                    return new ConnectionStringSettings(ConfigurationManager.AppSettings["connName"], ConfigurationManager.AppSettings["conn"]);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null clears both keys to empty strings, which the getter then reports as no
                // connection.
                if (value == null)
                {
                    SetAppSettingValue("conn", "");
                    SetAppSettingValue("connName", "");
                    return;
                }

                SetAppSettingValue("conn", value.ConnectionString);
                SetAppSettingValue("connName", value.Name);       
            }
        }
        public static string ActualConnectionString
        {
            get
            {
                return ConfigurationManager.AppSettings["conn"];
            }
            set
            {
                SetAppSettingValue("conn", value);
            }
        }
        public static string ActualConnectionName
        {
            get
            {
                return ConfigurationManager.AppSettings["connName"];
            }
            set
            {
                SetAppSettingValue("connName", value);
            }
        }
    }
}
