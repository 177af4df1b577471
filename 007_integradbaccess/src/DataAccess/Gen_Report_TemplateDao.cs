/*
 * Looks up a stored report template by its Name property and returns the template text.
 */
using System.Collections.Generic;
using integradbaccess.Domain;


namespace integradbaccess.DataAccess
{
	public class Gen_Report_TemplateDao : integradbaccess.Core.GenericDao<Gen_Report_Template, int>, IGen_Report_TemplateDao
	{
        public string GetRaportTemplate(string templateName)
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Name", templateName);
            // Load gets a one-entry property map, so the lookup matches on Name equal to
            // templateName. A fresh DAO instance performs the load.
            Gen_Report_Template reportTemplate = new Gen_Report_TemplateDao().Load(properties);
            return reportTemplate.Template;
        }
    }
}
