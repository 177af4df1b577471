using System;
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

namespace integradbaccess.DataAccess {
	public class Gen_MailSentMessageDao : GenericDao<Gen_MailSentMessage, int>, IGen_MailSentMessageDao {

		/// <summary>
		/// Busca un mail enviado que coincida con el código del mail tipo escrito, y el ID del empleado escrito en su cuerpo.
		/// 
		/// Operar con precaución. Esta función es extremadamente simple, y la forma de configurar o escribir los mails evolucionará con el tiempo.
		/// </summary>
		public Boolean FindSentMessageByMailConstantByEmployeeInSubject(String code, Orh_Emp_Employee emp)
		{
			Boolean rtn = false;

			Gen_MailConstant mailConstant = (new Gen_MailConstantDao()).LoadByCode(code);
			// Matching depends on the exact HTML fragment written into the body; any change in how
			// mails format this line stops older or newer mails from matching.
			string identifiersTag = "<b>DNI:</b> " + emp.CardID + "<br>";

			ICriteria crit = (new BurrowFramework()).GetSession().CreateCriteria(typeof(Gen_MailSentMessage))
				.Add(Restrictions.Eq("MailConstant", mailConstant)
						&& Restrictions.Like("Body", identifiersTag, MatchMode.Anywhere));
			// The result is cast with "as", so if the list is not a List it becomes null and the
			// method returns false.
			List<Gen_MailSentMessage> list = crit.List<Gen_MailSentMessage>() as List<Gen_MailSentMessage>;

			if (list != null && list.Count > 0)
			{
				rtn = true;
			}

			return rtn;
		}

	}

	/// <summary>
	///		IGen_MailSentMessageDao: GenericCRUDDao autogenerado para la aplicación
	/// </summary>
	public interface IGen_MailSentMessageDao : IGenericDao<Gen_MailSentMessage,int> {}
}
