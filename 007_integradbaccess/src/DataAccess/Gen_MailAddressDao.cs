/*
 * Data access object for Gen_MailAddress entities keyed by string. It inherits the generic
 * operations from Core.GenericDao and adds one load that takes an upgrade lock; any failure in
 * that load is logged and returned as null.
 */
using System;
using NHibernate;
using System.Data.Common;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
 

namespace integradbaccess.DataAccess
{ 
	/// <summary>
	/// Type: NHibernate DAO Interface Implementation
    /// </summary>
	public class Gen_MailAddressDao: Core.GenericDao<Gen_MailAddress, string>, IGen_MailAddressDao
	{
		#region IGen_MailAddressDao Members
        public Gen_MailAddress LoadOnError(string id)
        {
            try
            {
                BurrowFramework bf = new BurrowFramework();
                ISession session = bf.GetSession();
                // LockMode.Upgrade asks NHibernate for a pessimistic row lock, so other writers
                // wait until this transaction ends.
                return (Gen_MailAddress)session.Load(typeof(Gen_MailAddress), id, LockMode.Upgrade);
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString (), 2, false);
                // Null covers every failure, so callers must check for it before use.
                return null;
            }

        }
		#endregion
	}

} //end of namespace integradbaccess.DataAccess
