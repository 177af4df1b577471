/*
 * Reads and writes administration items: typed entries that can form a parent and child tree.
 * Reads go through named NHibernate queries on the Burrow session. Inserts, updates, dependency
 * checks and one table listing call stored procedures through SqlHelper, using the connection
 * string from the "conn" app setting. Every named query, and three of the five procedures, receive
 * the same "passw" value next to their other parameters. Most reads catch every exception, log it
 * and return an empty list or null, so an empty result can mean no data or a failure. The write
 * and dependency methods catch only SqlException, mail its message and return a marker value.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using NHibernate.Transform;
using integradbaccess.Domain;
using integradbaccess.Core;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using integradbaccess.util;
namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Implementación de IGen_AdministrationItemDao con NHibernate.
    /// </summary>
    public class Gen_AdministrationItemDao : GenericDao<Gen_AdministrationItem, int>, IGen_AdministrationItemDao
    {

        /// <summary>
        /// Devuelve una lista de los AdministrationItems del tipo indicado.
        /// </summary>
        /// <param name="admItemTypeConstant">Tipo de los que se quieren obtener.</param>
        /// <returns></returns>
        public List<Gen_AdministrationItem> ListByType(string admItemTypeConstant)
        {
            // Named queries are looked up by name in the NHibernate mappings, so renaming
            // "ListByType" or its strType and passw parameters must be done in the mapping too.
            IQuery query;
            try
            {
                BurrowFramework BurrowFw = new BurrowFramework();
                query = BurrowFw.GetSession().GetNamedQuery("ListByType");
                query.SetString("strType", admItemTypeConstant);
                // passw is bound on every named query in this class; if a query doesn't declare
                // it, NHibernate throws, and the catch below turns that into an empty list.
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                return query.List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
            }
            catch (Exception e)
            {
                // Any failure is logged together with the type key, and an empty list comes back,
                // the same result as a type that has no items.
                string message = "Gen_AdministrationItemDao.ListByType admItemConstant=" + admItemTypeConstant + "  " + e.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Gen_AdministrationItem>();
            }
        }

        public List<Gen_AdministrationItem> ListByTypeRootNodes(string admItemTypeConstant)
        {
            IQuery query;
            try
            {
                BurrowFramework BurrowFw = new BurrowFramework();
                // Takes the same parameters as ListByType; which items count as root nodes is
                // decided inside the named query.
                query = BurrowFw.GetSession().GetNamedQuery("ListByTypeRootNodes");
                query.SetString("strType", admItemTypeConstant);
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                return query.List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.ListByType admItemConstant=" + admItemTypeConstant + "  " + e.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Gen_AdministrationItem>();
            }
        }

        public List<Gen_AdministrationItem> ListByTypeChildrenNodes(string admItemTypeConstant, int admItemID)
        {
            IQuery query;
            try
            {
                BurrowFramework BurrowFw = new BurrowFramework();
                query = BurrowFw.GetSession().GetNamedQuery("ListByTypeChildrenNodes");
                query.SetString("strType", admItemTypeConstant);
                // parentID narrows the result to the children of the item with this ID, still
                // within the strType type.
                query.SetInt32("parentID", admItemID);
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                return query.List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.ListByType admItemConstant=" + admItemTypeConstant + "  " + e.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Gen_AdministrationItem>();
            }
        }

        /// <summary>
        /// Devuelve el AdministrationItem que tiene el tipo y el nombre especificado o null en caso de que no exista.
        /// </summary>
        /// <param name="type">Tipo del item buscado.</param>
        /// <param name="admItemName">Nombre del item buscado.</param>
        /// <returns></returns>
        public Gen_AdministrationItem LoadByTypeByName(string type, string admItemName)
        {
            IQuery query;
            try
            {
                query = (new BurrowFramework()).GetSession().GetNamedQuery("LoadByTypeByName");
                query.SetString("strType", type);
                query.SetString("strName", admItemName);
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                List<Gen_AdministrationItem> list = query.List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
                // Exactly one match is expected; zero rows, for example an unknown name, gives
                // null.
                if (list.Count == 0)
                {
                    return null;
                }
                else
                {
                    // Two or more rows are treated as an error: the count is logged and null is
                    // returned. A caller therefore sees the same null for duplicates, a missing
                    // item and, in the catch below, a failed query.
                    if (list.Count > 1)
                    {
                        Log.Write(String.Format("Gen_AdministrationItemDao.LoadByTypeByName devolvió varios objetos no únicos. list.Count={0}", list.Count.ToString()), Log.ERROR);
                        return null;
                    }
                    else
                    {
                        return list[0];
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.LoadByTypeByName type=" + type + "  name=" + admItemName + " " + e.ToString();
                Log.Write(message, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Este método devuelve todos los ADmnistrationItems que estén en algunas de las constantTypes de entrada.
        /// </summary>
        /// <param name="constantTypes"></param>
        /// <returns></returns>
        public List<Gen_AdministrationItem> ListByTypes(List<String> constantTypes)
        {
            try
            {
                // hago la lista a mano.
                // se podría hacer con un join de NHIBERNATE.
                List<Gen_AdministrationItem> il = new List<Gen_AdministrationItem>();
                // The filter runs in memory over every item that ListDecrypted loads, keeping
                // those whose Type.ID is in constantTypes. For example, ["A","B"] keeps items
                // typed A or B. If ListDecrypted fails it returns an empty list, so this method
                // returns empty too. A null constantTypes throws on the first item and is caught
                // here.
                foreach (Gen_AdministrationItem ai in ListDecrypted())
                {
                    if (constantTypes.Contains(ai.Type.ID))
                    {
                        il.Add(ai);
                    }
                }
                return il;

            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.ListByTypes  " + e.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Gen_AdministrationItem>();
            }
        }

        /// <summary>
        /// Este método devuelve todos los AdmnistrationItems
        /// </summary>
        /// <returns></returns>
        public List<Gen_AdministrationItem> ListDecrypted()
        {
            IQuery query;
            try
            {
                BurrowFramework BurrowFw = new BurrowFramework();
                // Loads all items with no filter; ListByTypes builds its result from this full
                // list.
                query = BurrowFw.GetSession().GetNamedQuery("ListDecrypted");
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                return query.List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.ListDecrypted " + e.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Gen_AdministrationItem>();
            }
        }

        /// <summary>
        /// Insert a determinado Item administrativo
        /// </summary>
        /// <param name="admItem">Item administrativo</param>
        /// <returns></returns>
        public int InsertEncryptedOrNot(Gen_AdministrationItem admItem)
        {
            // Optional fields get defaults so the procedure never receives null for them. A null
            // Parent sends parent ID 0, a null OrderCode sends 0, and a null Remarks or ItemCode
            // sends an empty string.
            int parentID = 0;
            int orderCode = 0;
            string remarks = "";
            string itemCode = "";

            if (admItem.Parent != null)
            {
                parentID = admItem.Parent.ID;
            }

            if (admItem.OrderCode != null)
            {
                orderCode = (int)admItem.OrderCode;
            }

            if (admItem.Remarks != null)
            {
                remarks = admItem.Remarks;
            }

            if (admItem.ItemCode != null)
            {
                itemCode = admItem.ItemCode;
            }

            try
            {
                // SqlHelper passes the values by position, so their order must match the
                // parameters of I_AdministrationItem_Add; the returned scalar is converted to the
                // new item's ID. Type must be set, because reading admItem.Type.ID on a null Type
                // throws NullReferenceException, which the SqlException handler doesn't catch.
                int ID = Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_AdministrationItem_Add", parentID, admItem.Name, admItem.Type.ID, remarks, orderCode, itemCode, "ENCRYPTION_PASSWORD_PLACEHOLDER"));
                Log.Write("DEBUG: Gen_AdministrationItemDao.InsertEncryptedOrNot: " + ID.ToString(), Log.DEBUG);
                return ID;
            }
            catch (SqlException ex)
            {

                // On a SqlException its message is mailed and -1 is returned as the failure
                // marker.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Actualizar un item administrativo en concreto
        /// </summary>
        /// <param name="admItem">Item a actualizar</param>
        /// <returns></returns>
        public bool UpdateEncryptedOrNot(Gen_AdministrationItem admItem)
        {
            int parentID = 0;
            int orderCode = 0;
            string remarks = "";
            string itemCode = "";

            if (admItem.Parent != null)
            {
                parentID = admItem.Parent.ID;
            }

            if (admItem.OrderCode != null)
            {
                orderCode = (int)admItem.OrderCode;
            }

            if (admItem.Remarks != null)
            {
                remarks = admItem.Remarks;
            }

            if (admItem.ItemCode != null)
            {
                itemCode = admItem.ItemCode;
            }

            try
            {
                // The item's ID goes first, followed by the same values in the same order as the
                // insert; the order must match the parameters of I_AdministrationItem_Update.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_AdministrationItem_Update", admItem.ID, parentID, admItem.Name, admItem.Type.ID, remarks, orderCode, itemCode, "ENCRYPTION_PASSWORD_PLACEHOLDER");
                Log.Write("DEBUG: Gen_AdministrationItemDao.UpdateEncryptedOrNot: " + admItem.ID.ToString(), Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {

                // The message is mailed and false is returned, so callers can't assume the row
                // changed.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Obtener un Administration Item en concreto
        /// </summary>
        /// <param name="admItemID">ID del Item administrativo</param>
        /// <returns></returns>
        public Gen_AdministrationItem GetEncryptedOrNot(int admItemID)
        {
            IQuery query;
            try
            {
                BurrowFramework BurrowFw = new BurrowFramework();
                query = BurrowFw.GetSession().GetNamedQuery("GetEncryptedOrNot");
                query.SetInt32("admItemID", admItemID);
                query.SetString("passw", "ENCRYPTION_PASSWORD_PLACEHOLDER");
                // Only the first row is returned. If the ID matches nothing, indexing the empty
                // list throws, and the catch logs the error and returns null.
                return ((List<Gen_AdministrationItem>)query.List<Gen_AdministrationItem>())[0];
            }
            catch (Exception e)
            {
                string message = "Gen_AdministrationItemDao.GetEncryptedOrNot admItemID=" + admItemID + " " + e.ToString();
                Log.Write(message, Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Verifica si un item administrativo tiene dependencias en la base de datos (y por lo tanto no se puede eliminar)
        /// </summary>
        /// <param name="admItemID">ID del item a comprobar</param>
        /// <returns></returns>
        public bool HasDependencies(int admItemID)
        {
            try
            {
                // Only a scalar equal to 1 counts as having dependencies; 0 or any other number
                // gives false, and a null scalar converts to 0.
                int result = Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_AdministrationItem_HasDependencies", admItemID));
                Log.Write("DEBUG: Gen_AdministrationItemDao.HasDependencies: " + admItemID.ToString(), Log.DEBUG);
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException ex)
            {

                // A failed check answers true, so code that blocks deletion while dependencies
                // exist also blocks it when the check can't run.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                return true;
            }

        }

        public bool HasDependenciesProjects(int admItemID)
        {
            try
            {
                // Same rule as HasDependencies, but it calls
                // I_AdministrationItem_HasDependenciesProjects; a SqlException here likewise
                // answers true.
                int result = Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_AdministrationItem_HasDependenciesProjects", admItemID));
                Log.Write("DEBUG: Gen_AdministrationItemDao.HasDependenciesProjects: " + admItemID.ToString(), Log.DEBUG);
                if (result == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException ex)
            {

                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                return true;
            }

        }



        /// <summary>
        /// Este método devuelve todos los items administrativos en una tabla
        /// </summary>
        /// <param name="constantTypes">Lista con los tipos administrativos</param>
        /// <returns></returns>
        public DataTable ListByTypesSimple(List<String> constantTypes)
        {
            try
            {
                String strTypes = "";

                // The type keys are joined with commas for the procedure, which also receives ','
                // as the separator. For example, ["A","B"] builds "A,B,", and the trailing comma
                // is removed to give "A,B".
                foreach (String type in constantTypes)
                {
                    strTypes += type + ",";
                }

                // With an empty list strTypes is "", so there is no trailing comma to remove.
                if (strTypes.Length > 0)
                    strTypes = strTypes.Remove(strTypes.Length - 1);

                // The rows come back in the DataSet's first table, which is returned as it is.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_AdministrationItem_ListByTypes", strTypes, ',', "ENCRYPTION_PASSWORD_PLACEHOLDER");

                if (ds.Tables[0] != null)
                {
                    Log.Write("Gen_AdministrationItem.ListByTypesSimple", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; it is logged rather than mailed, and the
                // method returns null.
                Log.Write("Gen_AdministrationItem.ListByTypesSimple" + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Método que devuelve la lista de Item Admin del tipo indicado cuyo nombre coincide con el dado como filtro.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<Gen_AdministrationItem> ListByTypeLikeName(string type, string name)
        {
            // Unlike the other reads, this method has no try/catch, so session or query errors
            // reach the caller. The type is matched through a Gen_AdministrationParameterType
            // built from the key alone, which NHibernate compares by identifier. MatchMode.Exact
            // adds no % wildcards, so the whole name must match unless name carries wildcard
            // characters of its own.
            return new BurrowFramework()
                    .GetSession().CreateCriteria(typeof(Gen_AdministrationItem))
                        .Add(Restrictions
                            .Eq("Type", new Gen_AdministrationParameterType(type)))
                        .Add(Expression.Like("Name", name, MatchMode.Exact))
                        .List<Gen_AdministrationItem>() as List<Gen_AdministrationItem>;
        }



    }
}
