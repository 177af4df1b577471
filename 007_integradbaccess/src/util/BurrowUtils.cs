using NHibernate.Cfg;
using NHibernate.Burrow;

namespace IntegraDBAccess.Util
{
    public class BurrowUtils
    {
        /// <summary>
        /// Método que recarga la configuración de acceso a la BD.
        /// </summary>
        /// <param name="sectionName">Nombre de la sección de configuración</param>
        public static void ReloadNHibernateConfigFile(string sectionName)
        {
            // The result is discarded, so a null or empty sectionName does not stop the reload.
            string.IsNullOrEmpty(sectionName);

            BurrowFramework bf = new BurrowFramework();
            IFrameworkEnvironment env = bf.BurrowEnvironment;
            // cfg is never used here. The reload is done by ShutDown, Start and then
            // RebuildSessionFactories.
            Configuration cfg = env.GetNHConfig("PersistenceUnit");
            env.ShutDown();
            env.Start();
            env.RebuildSessionFactories();
        }


        /// <summary>
        /// Método que recarga la configuración de acceso a la BD indicada.
        /// </summary>
        /// <param name="connectionName">Nombre de la cadena de conexión del fichero de configuración de la aplicación</param>
        public static void ReloadNHibernateConfigFile2(string connectionName)
        {
            BurrowFramework bf = new BurrowFramework();
            IFrameworkEnvironment env = bf.BurrowEnvironment;


            Configuration cfg = env.GetNHConfig("PersistenceUnit");

            // The new connection string name is set on this Configuration object before ShutDown
            // and Start. Whether Start reads it back depends on Burrow.
            cfg.Properties["connection.connection_string_name"] = connectionName;

            //borra la cache asociada con bf.BurrowEnvironment
            env.ShutDown();

            //lee del application config, y dependiendo de lo que ponga configura esas conexiones de nuevo y las añade en la caché
            env.Start();

            //deja por defecto la conexión deseada (pero da igual)
            env.RebuildSessionFactories();
        }
    }
}
