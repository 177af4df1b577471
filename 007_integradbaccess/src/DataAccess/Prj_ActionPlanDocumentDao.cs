/*
 * Reads project action-plan documents through stored procedures, run with SqlHelper on the
 * connection string held in the "conn" app setting, and returns the first result table of each
 * call as a DataTable. ListByFilter builds on ListByFilterTable: it reads a document ID from each
 * returned row and loads the full entity for it through a new Prj_ActionPlanDocumentDao. The table
 * methods log a SqlException and return null; other exception types are not caught by them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using NHibernate;
using integradbaccess.Core;
using integradbaccess.Domain;
using System.Data.SqlClient;
using System.Configuration;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
public class Prj_ActionPlanDocumentDao : GenericDao<Prj_ActionPlanDocument, int>, IPrj_ActionPlanDocumentDao {
    
	//Nueva Forma de listar los Documentos de la sección Documentación del Módulo de Proyectos, para mostrar los cálculos horarios
	public DataTable GetPrj_ActionPlanDocuments_ListAllDocumentsByProject(int projectID, bool canSeeAllDocs)
	{
		try
		{
			// Arguments are passed by position, so their order has to match the parameter order of
			// the stored procedure.
			DataSet dstResult = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_Prj_ActionPlanDocuments_ListAllDocumentsByProject", projectID,canSeeAllDocs);
			if (dstResult.Tables[0] != null)
			{
				Log.Write("Projects.ProjectSectionDocuments.GetPrj_ActionPlanDocuments_ListAllDocumentsByProject ",Log.DEBUG);
				return dstResult.Tables[0];
			}
			return null;
		}
		catch (SqlException e) 
		{
			Log.Write("Projects.ProjectSectionDocuments.GetPrj_ActionPlanDocuments_ListAllDocumentsByProject"+e.ToString(),Log.ERROR);
			return null;
		}
	}

    // Ver documentos: listar filtrado. Se trabaja con DataTable por ser capaz de paginar
    #region Metodos para >> Ver Documentos

    /// <summary>
    /// Obtiene listado de documentos que satisfagan el filtro.
    /// </summary>
    /// <param name="areaID"></param>
    /// <param name="typeDoc"></param>
    /// <param name="beginDate"></param>
    /// <param name="endDate"></param>
    /// <param name="keyword"></param>
    /// <param name="employee"></param>
    /// <param name="getAllDocuments">si es true, obtendrá todos los documentos del proyecto. Es false, obtendrá los documentos
    /// que el empleado pueda ver</param>
    /// <returns></returns>
    public DataTable ListByFilterTable(int? areaID, int? typeDoc, DateTime? beginDate, DateTime? endDate,
                                    string keyword, int? employee, bool getAllDocuments)
    {
        try
        {
            object oAreaID = null;
            // Each filter left without a value is sent as DBNull.Value, so the procedure receives
            // SQL NULL for it instead of a default number or date.
            if (areaID.HasValue) oAreaID = areaID.Value; else oAreaID = System.DBNull.Value;

            object oTypeID = null;
            if (typeDoc.HasValue) oTypeID = typeDoc.Value; else oTypeID = System.DBNull.Value;

            object oBeginDate = null;
            if (beginDate.HasValue) oBeginDate = beginDate.Value; else oBeginDate = System.DBNull.Value;

            object oEndDate = null;
            if (endDate.HasValue) oEndDate = endDate.Value; else oEndDate = System.DBNull.Value;

            object oEmployee = null;
            if (employee.HasValue) oEmployee = employee.Value; else oEmployee = System.DBNull.Value;

            // Turns the keyword into a LIKE pattern: "*" becomes "%" and the whole is wrapped in
            // "%", so "plan*v2" becomes "%plan%v2%" and an empty keyword becomes "%%". A null
            // keyword throws NullReferenceException here, which the SqlException handler does not
            // catch.
            keyword = "%" + keyword.Replace('*', '%') + "%";

            // The seven values go in this fixed order, ending with getAllDocuments, which picks
            // between all of the project's documents and only those the employee may see.
            DataSet dstResult = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanDocument_ListByFilter", oAreaID,
                                                          oTypeID, oBeginDate, oEndDate, keyword, oEmployee, getAllDocuments);

            if (dstResult.Tables[0] != null)
            {
                return dstResult.Tables[0];
            }
            Log.Write("Prj_ActionPlanDocument.ListByFilterTable. Return null", Log.DEBUG);
            return null;
        }
        catch (SqlException e)
        {
            Log.Write("Prj_ActionPlanWorkTimeDao.ListByFilterTable " + e.ToString(), Log.ERROR);
            return null;
        }
    }

    public List<Prj_ActionPlanDocument> ListByFilter(int? areaID, int? typeDoc, DateTime? beginDate,
                                    DateTime? endDate, string keyword, int? employee, bool getAllDocuments)
    {
        // A null table, from a SqlException in ListByFilterTable, leaves the result as an empty
        // list rather than null.
        DataTable dtbTable = ListByFilterTable(areaID, typeDoc, beginDate, endDate, keyword, employee, getAllDocuments);
        List<Prj_ActionPlanDocument> oAssets = new List<Prj_ActionPlanDocument>();
        if (dtbTable != null)
        {
            foreach (DataRow odrRow in dtbTable.Rows)
            {
                // The first column of each row is taken as the document ID and loaded with its own
                // Load call, so a table of N rows costs N more database reads.
                oAssets.Add(new Prj_ActionPlanDocumentDao().Load(Convert.ToInt32(odrRow[0])));
            }
        }
        Log.Write("Prj_ActionPlanDocument.ListByFilter ", Log.DEBUG);
        return oAssets;
    }

    #endregion

    /// <summary>
    /// Same pattern as the project listing above, but the procedure takes only the project ID, with
    /// no visibility flag.
    /// </summary>
    public DataTable GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(int projectID)
    {
        try
        {
            DataSet dstResult = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
            "I_Prj_ActionPlanDocuments_ListAllDocumentsByProjectExtended", projectID);
            if (dstResult.Tables[0] != null)
            {
                Log.Write("Projects.ProjectSectionDocuments.GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended ", Log.DEBUG);
                return dstResult.Tables[0];
            }
            return null;
        }
        catch (SqlException e)
        {
            Log.Write("Projects.ProjectSectionDocuments.GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended projectID=" + projectID + e.ToString(), Log.ERROR);
            return null;
        }
    }
}
}
