/*
 * Reads user privilege rows and applies privilege and access changes in bulk. The two readers
 * build NHibernate criteria on parts of the composite key in the current Burrow session. The bulk
 * method calls a stored procedure with three list strings. On a SqlException it logs the error,
 * sends it by mail through MailSend and returns false.
 */
using System;
using System.Collections.Generic;
using IntegraDBAccess.Core;

using integradbaccess.Domain;
using NHibernate;
using NHibernate.Burrow;
using System.Configuration;
using System.Data.SqlClient;
using integradbaccess.util;



namespace integradbaccess.DataAccess
{
	public class R_Gen_User_PrivilegeDao : integradbaccess.Core.GenericDao<R_Gen_User_Privilege, R_Gen_User_Privilege.DomainObjectID>, IR_Gen_User_PrivilegeDao
	{
		/// <summary>
		/// Returns every privilege row whose ID.UserId equals userID.
		/// </summary>
		public List<R_Gen_User_Privilege> GetPrivilegesByUser(int userID)
		{
			NHibernate.ISession session = new BurrowFramework().GetSession();
			return session.CreateCriteria(typeof(R_Gen_User_Privilege))
                .Add(NHibernate.Criterion.Restrictions.Eq("ID.UserId", userID))
				.List<R_Gen_User_Privilege>() as List<R_Gen_User_Privilege>;
		}

		public R_Gen_User_Privilege GetByUserByPrivilegeName(int userID, String privilegeName)
		{
			NHibernate.ISession session = new BurrowFramework().GetSession();
			List<R_Gen_User_Privilege> listaRes = session.CreateCriteria(typeof(R_Gen_User_Privilege))
				.Add(NHibernate.Criterion.Restrictions.Eq("ID.UserId", userID))
				.Add(NHibernate.Criterion.Restrictions.Eq("ID.PrivilegeName", privilegeName))
				.List<R_Gen_User_Privilege>() as List<R_Gen_User_Privilege>;

			// Both key parts are matched, and the first row is returned, or null when there is
			// none.
			if(listaRes.Count > 0)
				return listaRes[0];
			else
				return null;
		}

        /// <summary>
        /// Passes the three ID lists as given, without parsing them here. The scalar result is
        /// converted to bool, and a null scalar converts to false.
        /// </summary>
        public bool SetUsersMassivePrivilegesAndAccess(string usersIDList, string privilegesIDList, string centersIDList)
        {
            try
            {
                bool result = Convert.ToBoolean(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_R_Gen_User_Privilege_SetMassivePrivilegesAndAccess", usersIDList, privilegesIDList, centersIDList));
                Log.Write("Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveWithEmpList: users=" + usersIDList + " privileges=" + privilegesIDList + " centers=" + centersIDList, Log.DEBUG);
                return result;
            }
            catch (SqlException e)
            {
                String message = "Orh_Sch_EmployeeScheduleRequestDao.DeleteEmployeeSchedulingMassiveWithEmpList: users=" + usersIDList + " privileges=" + privilegesIDList + " centers=" + centersIDList + "; " + e.ToString();
                Log.Write(message, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(message);
                return false;
            }
        }
	}
}
