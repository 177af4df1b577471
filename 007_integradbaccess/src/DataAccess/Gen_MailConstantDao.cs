/*
 * Looks up mail templates by their Code column and prepares them for sending. Both lookups return
 * the first matching row or null. LoadByCodeOnError queries through its own Burrow session and
 * logs and swallows any exception, while LoadByCode goes through the inherited ListByCriteria.
 * InitializeMailConstant loads a template through LoadByCode, reads two system options, and
 * replaces the $appName and $pathOptima placeholders in the subject and body before returning the
 * same object.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate.Criterion;
using integradbaccess.Domain;
using NHibernate.Burrow;
using NHibernate;
using Iesi.Collections;


namespace integradbaccess.DataAccess
{
    public class Gen_MailConstantDao :GenericDao<Gen_MailConstant, int>, IGen_MailConstantDao
    {
        #region Load Methods

        /// <summary>
        /// Carrega un Gen_MailConstant mitjançant el seu codi 
        /// </summary>
        /// <param name="code"></param>
        /// <returns>si tot va bé, retorna el registre</returns>
        public Gen_MailConstant LoadByCodeOnError(string code)
        {
            List<Gen_MailConstant> constantList = new List<Gen_MailConstant>();
            // Exact match on the mapped Code property. No ordering is added, so when codes are
            // duplicated, the database decides which row comes first.
            ICriterion restrict1 = Expression.Eq("Code", code);
            try
            {
                ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Gen_MailConstant));
                crit.Add(restrict1);
                constantList = crit.List<Gen_MailConstant>() as List<Gen_MailConstant>;

            }
            catch (Exception ex)
            {
                // Any failure, including a session or query error, ends up as an empty list, so
                // callers get null both when nothing matches and when the query failed.
                Log.Write(ex.ToString(), 2, false);
                constantList = new List<Gen_MailConstant>();
            }

            if (constantList.Count > 0)
                return constantList[0];
            else
                return null;

        }

        /// <summary>
        /// Lohgea un Gen_MailConstant mitjançant el seu codi 
        /// </summary>
        /// <param name="code"></param>
        /// <returns>si tot va bé, retorna el registre</returns>
        public Gen_MailConstant LoadByCode(string code)
        {

            List<Gen_MailConstant> constantList = new List<Gen_MailConstant>();
            ICriterion restrict1 = Expression.Eq("Code", code);
            // There is no try/catch here, so any exception that ListByCriteria lets through
            // reaches the caller.
            constantList = ListByCriteria(new ICriterion[] { restrict1 });

            if (constantList.Count > 0)
                return constantList[0];
            else
                return null;
        }

        #endregion

        #region Envio Emails
        /// <summary>
        /// Inicializa los campos de un Gen_MailConstant, substituyendo por valores de Integra
        /// </summary>
        /// <param name="MailConstantID"></param>
        /// <returns></returns>
        public Gen_MailConstant InitializeMailConstant(string MailConstantID)
        {
            // A template with this code must exist. LoadByCode returns null otherwise, and the
            // Subject access below then throws.
            Gen_MailConstant mConstant=new Gen_MailConstantDao().LoadByCode(MailConstantID);
            Gen_SystemOption sOption = new Gen_SystemOptionDao().Load("WEB_SYS_APPLICATIONNAME");
            // An empty or null option falls back to Integra, so 'Welcome to $appName' becomes
            // 'Welcome to Integra'. The fallback is written onto the loaded option object itself.
            if (string.IsNullOrEmpty(sOption.Value))
            {
                sOption.Value = "Integra";
            }

            mConstant.Subject =
                mConstant.Subject.Replace("$appName", sOption.Value);
            mConstant.Body =
                mConstant.Body.Replace("$appName", sOption.Value);

            // This option has no fallback. string.Replace with a null new value removes the
            // placeholder instead of inserting text.
            Gen_SystemOption sOption2 = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

            mConstant.Subject =
                mConstant.Subject.Replace("$pathOptima", sOption2.Value);
            mConstant.Body =
               mConstant.Body.Replace("$pathOptima", sOption2.Value);

            return mConstant;
        }
        #endregion
    }
}
