/*
 * Data-access object for R_Rec_FlexRetPeriod_FlexRetProduct rows. It is keyed by that class's
 * nested composite DomainObjectID, and all behaviour comes from GenericDao.
 */
using System.Data.SqlClient;
using JallaRa ;
using NHibernate;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class R_Rec_FlexRetPeriod_FlexRetProductDao: GenericDao<R_Rec_FlexRetPeriod_FlexRetProduct, R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID>, IR_Rec_FlexRetPeriod_FlexRetProductDao
    {
		public R_Rec_FlexRetPeriod_FlexRetProductDao()
		{}	
		
	}  // END CLASS DEFINITION R_Rec_FlexRetPeriod_FlexRetProductDao
}
