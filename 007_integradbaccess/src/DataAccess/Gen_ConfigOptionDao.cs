using System;

using IntegraDBAccess.Core;
using integradbaccess.util;
using integradbaccess.Core;
using integradbaccess.Domain;

using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Type for DAO Gen_ConfigOptionDao
	/// </summary>
	public class Gen_ConfigOptionDao : GenericDao<Gen_ConfigOption, int>
													, IGen_ConfigOptionDao
	{
	}

}
