/*
 * Runs reporting stored procedures and hands back their first result table as a DataTable. Every
 * method follows the same path: it reads the connection string from the "conn" app setting and
 * calls SqlHelper.ExecuteDataset with a procedure name and any arguments. It then logs a DEBUG
 * line and returns Tables[0]. On a SqlException it logs an ERROR line and returns null, so callers
 * must treat null as a failed query. The class keeps no state, so the methods can be called in any
 * order and on any instance.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

using JallaRa;
using Microsoft.Win32;
using System.Web.UI;
using System.Web;

using integradbaccess.util;
using integradbaccess.Domain;



namespace IntegraDBAccess.DataAccess.calneren
{
	public class Assistant
	{
		/// <summary>
		/// The constructor does nothing; each method reads the connection string fresh on every
		/// call, so a configuration change is picked up without recreating the object.
		/// </summary>
		public Assistant()
		{			
			
		}


		/// <summary>
		/// Passes currentDate as the procedure's single argument. A caller gets either the first
		/// table or null.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistantGetSectionPeopleInfo(DateTime currentDate)
		{ 
			try
			{
				// The connection string is looked up by the key "conn" on every call; the
				// procedure name must match the database exactly.
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetSectionPeopleInfo", currentDate);  
				// When Tables[0] is present, the method returns it even if it holds zero rows, so
				// an empty result reaches the caller as an empty table, not as null.
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.I_RaldaVoAssistant_GetSectionPeopleInfo"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				// Null from here looks the same to the caller as null from the catch block below,
				// so a null result alone does not tell the two cases apart.
				return null;
			}
			catch (SqlException ex)
			{
				// Only SqlException is caught; any other exception propagates to the caller. The
				// date is logged in its default ToString form, unlike the methods that use
				// ToShortDateString.
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.I_RaldaVoAssistant_GetSectionPeopleInfo {0} {1}", currentDate, ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Calls the procedure with no arguments. Log entries for this class use the
		/// "Orh_Emp_EmployeeDao." prefix, so search the logs under that name.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistantGetSectionJobsInfo()
		{
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetSectionJobsInfo");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistantGetSectionJobsInfo"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistantGetSectionJobsInfo {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Runs the no-argument jobs-without-mission procedure. The result is the first table, or
		/// null on a SqlException.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetJobsWithoutMission()
		{
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetJobsWithoutMission");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutMission"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutMission {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// The spelling "Responsabilities" is part of the procedure name, so it has to stay as
		/// written for the call to resolve.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetJobsWithoutResponsabilities()
		{
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetJobsWithoutResponsabilities");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutResponsabilities"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutResponsabilities {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Runs the no-argument section-competences procedure, with the same first-table or null
		/// contract as the other methods.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistantGetSectionCompetencesInfo()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetSectionCompetencesInfo");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistantGetSectionCompetencesInfo"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistantGetSectionCompetencesInfo {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Returns the first table from the jobs-without-competences procedure, or null after
		/// logging a SqlException.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetJobsWithoutCompetences()
		{
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetJobsWithoutCompetences");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutCompetences"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetJobsWithoutCompetences {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Returns the first table from the employees-without-competences procedure, or null after
		/// logging a SqlException.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutCompetences()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutCompetences");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutCompetences"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutCompetences {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutPersonalDataComplete()
		{ 
			try
			{
				// The procedure name ends in "Completed" while the method name ends in "Complete";
				// renaming either side must keep the string as the database has it.
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutPersonalDataCompleted");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutPersonalDataComplete"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutPersonalDataComplete {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Like the personal-data method, but it runs the professional-data procedure.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutProfessionalDataComplete()
		{ 
			try
			{
				// The procedure name here also ends in "Completed", unlike the method name.
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutProfessionalDataCompleted");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutProfessionalDataComplete"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutProfessionalDataComplete {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Both dates are passed to the procedure in the order currentDate, limitDate. Swapping
		/// them at the call site changes which procedure parameter gets which value.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesFinishContractSoon(DateTime currentDate, DateTime limitDate)
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesFinishContractSoon", currentDate, limitDate);  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesFinishContractSoon"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				// The error line records both dates with ToShortDateString, so for example a call
				// for 1 March and 31 March logs the two short dates followed by the exception
				// text.
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesFinishContractSoon {0} {1} {2}", currentDate.ToShortDateString(), limitDate.ToShortDateString(), ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Passes currentDate as the single argument. The date appears in the error log as a short
		/// date.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutOpenContract(DateTime currentDate)
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutOpenContract", currentDate);  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutOpenContract"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutOpenContract {0} {1}", currentDate.ToShortDateString(), ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// No-argument query for employees without qualifications; the result is the first table or
		/// null.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutQualifications()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutQualifications");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutQualifications"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutQualifications {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// No-argument query for employees without languages; the result is the first table or
		/// null.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutLanguages()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutLanguages");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutLanguages"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutLanguages {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// No-argument query for employees without external experience; the result is the first
		/// table or null.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutExternalExperience()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutExternalExperience");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutExternalExperience"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutExternalExperience {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Takes currentDate as the procedure's only argument.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutSalary(DateTime currentDate)
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutSalary", currentDate);  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutSalary"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				// Unlike the other dated methods, this error line logs only the exception text,
				// not currentDate.
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutSalary {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// The log lines here keep the procedure's "I_" prefix, while most other methods log the
		/// method name without it.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutWorkCenter()
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutWorkCenter");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.I_RaldaVoAssistant_GetEmployeesWithoutWorkCenter"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.I_RaldaVoAssistant_GetEmployeesWithoutWorkCenter {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// This public method name carries the "I_" prefix of its procedure, so callers must use it
		/// in that form.
		/// </summary>
		public System.Data.DataTable I_RaldaVoAssistant_GetWorkCentersWithoutEmployees()
		{
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetWorkCentersWithoutEmployees");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetWorkCentersWithoutEmployees"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetWorkCentersWithoutEmployees {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Uses the I_RaldaVo_ procedure, not one of the Assistant-prefixed ones.
		/// </summary>
		public System.Data.DataTable RaldaVo_GetCompetencesReport()
		{ 
			try
			{
				// Runs without arguments and follows the same first-table or null pattern as the
				// rest of the class.
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVo_GetCompetencesReport");  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVo_GetCompetencesReport"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVo_GetCompetencesReport {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// Passes currentDate as the only argument. A SqlException is logged without the date and
		/// yields null.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesWithoutCosts(DateTime currentDate)
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesWithoutCosts", currentDate);  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutCosts"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesWithoutCosts {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


		/// <summary>
		/// periodYear is passed as an int, not a DateTime; the procedure receives the year value
		/// exactly as given.
		/// </summary>
		public System.Data.DataTable RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod(int periodYear)
		{ 
			try
			{
				System.Data.DataSet ds = integradbaccess.util.SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod", periodYear);  
				if(ds.Tables[0] != null) {
					integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod"), integradbaccess.util.Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException ex)
			{
				integradbaccess.util.Log.Write(string.Format("Orh_Emp_EmployeeDao.RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod {0}", ex.ToString()), integradbaccess.util.Log.ERROR);
				return null;
			}
		}


	}  // END CLASS DEFINITION Assistant
}
