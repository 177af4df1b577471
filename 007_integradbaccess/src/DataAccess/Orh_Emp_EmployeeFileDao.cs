using System;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Employee-file queries that go through the current Burrow session instead of opening a new
    /// one.
    /// </summary>
    public class Orh_Emp_EmployeeFileDao: Core.GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID>, IOrh_Emp_EmployeeFileDao
    {
        /**
         * Metodo que nos dara el ID del fichero añadido mas reciente
         * */
        public int GetFileLastID()
        {
            // Uses the session Burrow already holds, so the query runs inside the current
            // conversation's unit of work.
            BurrowFramework bf = new BurrowFramework();
            ISession session = bf.GetSession();

            ICriteria crit = session.CreateCriteria(typeof(Orh_Emp_EmployeeFile));

            // Takes the largest FileID over all files of every employee, not just one employee.
            crit.SetProjection(Projections.Max("ID.FileID"));

            Nullable<int> i = (Nullable<int>)crit.UniqueResult();

            // With no rows MAX gives null, so 0 is returned; the first file's caller therefore
            // sees 0.
            if(i == null)
                return 0;
            
            return i.Value;
        }

        /**
         * Metodo que devuelve todos los ficheros de un empleado dado.
         * Al devolver un List de Orh_Emp_EmployeeFile puedes coger uno
         * en cuestion a través de la propiedad ID, con la subpropiedad
         * FileID
         * */
        public List<Orh_Emp_EmployeeFile> GetFilesWithoutContent(int employeeID)
        {
            try
            {
                BurrowFramework bf = new BurrowFramework();
                ISession session = bf.GetSession();

                // A named query, defined in the mapping, that skips the file content column; its
                // only parameter is empID.
                IQuery query = session.GetNamedQuery("ListWithoutFileContent");
                query.SetInt32("empID", employeeID);

                // The as-cast gives null if List returns some other IList type.
                return query.List<Orh_Emp_EmployeeFile>() as List<Orh_Emp_EmployeeFile>;
            }
            catch
            {
                return null;
            }
        }
    }
}
