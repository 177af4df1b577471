/*
 * Reads RALRINIA_Orh_Rec_SalaryReviewInstance data, mostly through stored procedures run with
 * SqlHelper against the connection string in the appSettings entry "conn". Each procedure call
 * passes an id followed by a fixed string, and the group grid call also passes a caller text.
 * Table methods return the first result table or null, and budget methods return the first cell of
 * the first row as a Double or 0. A SqlException is logged and swallowed, while other exceptions
 * propagate. One method instead runs a named query in the current Burrow NHibernate session.
 */
using System;
using System.Collections.Generic;
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
   public class RALRINIA_Orh_Rec_SalaryReviewInstanceDao : GenericDao<RALRINIA_Orh_Rec_SalaryReviewInstance, int>, ITUI_Orh_Rec_SalaryReviewInstanceDao
   {
      /// <summary>
      /// Arguments go to the procedure in this order: groupID, the fixed string, then udefinedText
      /// unchanged. A null result means a SqlException was logged.
      /// </summary>
      public DataTable GetRALRINIASalaryReviewInstanceByGroupDescendantDataTable(int groupID, string udefinedText)
      {
         string connectionString = System.Configuration.ConfigurationManager.AppSettings["conn"];

         try
         {
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_RALRINIASalaryReviewInstance_ListByGroupDescendantDataTable",
                                                groupID,
                                                "<DATABASE_KEY_PLACEHOLDER>",
                                                udefinedText);
            if (ds.Tables[0] != null)
            {
               Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetRALRINIASalaryReviewInstanceByGroupDescendantDataTable groupID="+groupID.ToString(), Log.DEBUG);
               return ds.Tables[0];
            }
            else
               return null;
         }
         catch (SqlException ex)
         {
            Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetRALRINIASalaryReviewInstanceByGroupDescendantDataTable :groupID="+groupID.ToString()+" "+ ex.ToString(), Log.ERROR);
            return null;
         }
      }

      /// <summary>
      /// Returns the first column of the first row as the group's total. Example: a cell holding
      /// 1500.50 gives 1500.5. A NULL cell gives 0, and so does a SqlException, so 0 does not tell
      /// an empty budget from a failed call.
      /// </summary>
      public Double GetTotalBudgetForSalaryReview(int groupID)
      {
         string connectionString = System.Configuration.ConfigurationManager.AppSettings["conn"];

         try
         {
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_RALRINIASalaryReviewInstance_GetTotalBudgetForSalaryReview",
                                                groupID,
                                                "<DATABASE_KEY_PLACEHOLDER>");
            Double totalBudget = 0;
            if ((ds.Tables[0] != null) && (!ds.Tables[0].Rows[0].ItemArray[0].Equals(DBNull.Value)))
            {
               totalBudget = Convert.ToDouble(ds.Tables[0].Rows[0].ItemArray[0]);
               Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetTotalBudgetForSalaryReview groupID=" + groupID.ToString(), Log.DEBUG);
               return totalBudget;
            }
            else
               return 0;
         }
         catch (SqlException ex)
         {
            Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetTotalBudgetForSalaryReview :groupID=" + groupID.ToString() + " " + ex.ToString(), Log.ERROR);
            return 0;
         }
      }

      /// <summary>
      /// Mirrors GetTotalBudgetForSalaryReview with the used-budget procedure: a NULL cell or a
      /// SqlException both give 0.
      /// </summary>
      public Double GetUsedBudgetForSalaryReview(int groupID)
      {
         string connectionString = System.Configuration.ConfigurationManager.AppSettings["conn"];

         try
         {
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_RALRINIASalaryReviewInstance_GetUsedBudgetForSalaryReview",
                                                groupID,
                                                "<DATABASE_KEY_PLACEHOLDER>");
            Double usedBudget = 0;
            if ((ds.Tables[0] != null) && (!ds.Tables[0].Rows[0].ItemArray[0].Equals(DBNull.Value)))
            {
               usedBudget = Convert.ToDouble(ds.Tables[0].Rows[0].ItemArray[0]);
               Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetUsedBudgetForSalaryReview groupID=" + groupID.ToString(), Log.DEBUG);
               return usedBudget;
            }
            else
               return 0;
         }
         catch (SqlException ex)
         {
            Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetUsedBudgetForSalaryReview :groupID=" + groupID.ToString() + " " + ex.ToString(), Log.ERROR);
            return 0;
         }
      }

      /// <summary>
      /// Keyed by a single instanceID instead of a group. It returns the procedure's first table,
      /// and null means a SqlException was logged.
      /// </summary>
      public DataTable GetRALRINIASalaryReviewInstanceDataByInstance(int instanceID)
      {
         string connectionString = System.Configuration.ConfigurationManager.AppSettings["conn"];

         try
         {
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_RALRINIASalaryReviewInstance_ListDataByInstance",
                                                instanceID,
                                                "<DATABASE_KEY_PLACEHOLDER>");
            if (ds.Tables[0] != null)
            {
               Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetRALRINIASalaryReviewInstanceDataByInstance instanceID=" + instanceID.ToString(), Log.DEBUG);
               return ds.Tables[0];
            }
            else
               return null;
         }
         catch (SqlException ex)
         {
            Log.Write("RALRINIA_Orh_Rec_SalaryReviewInstanceDao.GetRALRINIASalaryReviewInstanceDataByInstance :instanceID=" + instanceID.ToString() + " " + ex.ToString(), Log.ERROR);
            return null;
         }
      }

      /// <summary>
      /// Runs the mapped named query LoadSalaryReviewInstancesByGroup in the session Burrow
      /// provides, binding the group's ID as a string to the "group" parameter. Nothing is caught,
      /// so query errors reach the caller, and a null group throws when its ID is read.
      /// </summary>
      public IList<RALRINIA_Orh_Rec_SalaryReviewInstance> ListInstancesIdByGroup(RALRINIA_Orh_Rec_RecompenceGroup group)
      {
         return new BurrowFramework().GetSession()
           .GetNamedQuery("LoadSalaryReviewInstancesByGroup")
           .SetString("group", group.ID.ToString())
           .List<RALRINIA_Orh_Rec_SalaryReviewInstance>();
      }

   }
}
