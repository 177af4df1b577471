/*
 * Lists Orh_Rec_FlexRetProduct records filtered by one of status, type or periodicity. A null
 * argument drops the filter, and the inherited List() returns every product.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Rec_FlexRetProduct.
	/// </summary>
	/// <seealso cref="Orh_Rec_FlexRetProduct"/>
	public class Orh_Rec_FlexRetProductDao : GenericDao<Orh_Rec_FlexRetProduct, int>, IOrh_Rec_FlexRetProductDao
	{
		
		public List<Orh_Rec_FlexRetProduct> ListByStatus(Orh_Rec_FlexRetProduct.ProductStatus? status)
		{
			if (status == null) return List();
			// Restrictions.Eq names the mapped property as a string, so renaming Status on the
			// entity requires changing this literal as well.
			return ListByCriteria(Restrictions.Eq("Status", status.Value));
		}
		
		public List<Orh_Rec_FlexRetProduct> ListByType(Orh_Rec_FlexRetProduct.ProductType? type)
		{
			if (type == null) return List();
			return ListByCriteria(Restrictions.Eq("Type", type.Value));
		}
		
		public List<Orh_Rec_FlexRetProduct> ListByPeriodicity(Orh_Rec_FlexRetProduct.ProductPeriodicity? periodicity)
		{
			if (periodicity == null) return List();
			return ListByCriteria(Restrictions.Eq("Periodicity", periodicity.Value));
		}
		
	}
}
