using System;
using NHibernate;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
/// <summary>
/// Clase que encapsula las operaciones de accesos a datos de la 
/// table con nombre : ORH_JOB_LOCKEDFIELD
/// </summary>
public class Orh_Job_LockedFieldDao: GenericDao<Orh_Job_LockedField, Orh_Job_LockedField.DomainObjectID>, IOrh_Job_LockedFieldDao 
{
    #region IOrh_Job_LockedFieldDao Members

    /// <summary>
    /// Indica si hay algún Job bloqueado para el proceso adecuado
    /// </summary>
    /// <param name="cGenericJobID">El trabajo genérico que se debe bloquear</param>
    /// <param name="ctypeOfLock">El añadido del tipo del bloqueo para indicar que proceso hay que bloquear</param>
    /// <returns>true is el proceso está bloqueado false en caso contrario</returns>
    public bool IsLockedByGenericJob(int cGenericJobID, string ctypeOfLock)
    {
        int bloqueado;

        try
        {
            // Relies on the named query IsLockedByGenericJob being defined in the mappings with
            // the parameters genericJobID and lock.
            IQuery query = new BurrowFramework().GetSession().GetNamedQuery("IsLockedByGenericJob");
            query.SetInt32("genericJobID", cGenericJobID);
            query.SetString("lock", ctypeOfLock);

            // The query must return a single integer count; any value of one or more means locked.
            bloqueado = query.UniqueResult<int>();
            
            if (bloqueado>=1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception e)
        {
            // Any failure is logged and reported as locked, so an error never lets the process go
            // ahead on a field that may be locked.
            string strMessage = "Orh_Job_LockedFieldDao.IsLockedByGenericJob. cGenericJobID=" + cGenericJobID + ", ctypeOfLock=" + ctypeOfLock + " " + e.ToString();
            Log.Write(strMessage, Log.ERROR);
            return true;
        }
    }

    #endregion
}
}
