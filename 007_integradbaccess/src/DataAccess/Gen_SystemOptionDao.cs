using System;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;


namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Implementación de la interfaz NH con los métodos propios de la clase a tratar
	/// que no provengan de la interfaz básica.
	/// </summary>
	public class Gen_SystemOptionDao : GenericDao<Gen_SystemOption, string>, IGen_SystemOptionDao
	{
        /// <summary>
        /// Carga la opción bloqueándola para actualización.
        /// Si se produce un error lo registra y devuelve null.
        /// </summary>
        public Gen_SystemOption LoadOnError(string id)
        {
            try
            {
                // LockMode.Upgrade asks the database for a row lock held until the transaction
                // ends, so concurrent updaters of the same option wait.
                return (Gen_SystemOption)new BurrowFramework().GetSession().Load(typeof(Gen_SystemOption), id, LockMode.Upgrade);
            }
            catch(Exception e)
            {
                // Every exception, including a missing option, is logged and turned into null.
                Log.Write(e.ToString(), Log.ERROR, false);
                return null;
            }
        }


        /// <summary>
        /// Devuelve si la opción el parámetro existe
        /// y adicionalmente si su valor es igual a sysvalue
        /// </summary>
        public bool EqualValue(string systemoption, string sysvalue)
        {
            // Load is the base DAO method. If it throws for a missing ID instead of returning
            // null, the null check does not help.
            Gen_SystemOption so = Load(systemoption);
            // The comparison is ordinal and case sensitive, and a null Value equals only a null
            // sysvalue.
            if (so != null && so.Value == sysvalue)
                return true;
            return false;
        }

	}
}
