using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.orh.recompence.FlexibleRetribution;
using Neo.forms.orh.tree;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>Working-hours scheduling, presence control and flexible retribution, through their forms.</summary>
    [Collection("Neo")]
    public class SchedulingTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void FlexRetPeriodWithAProductSavedInAddEditComesBack()
        {
            TestSession.Start();
            Orh_Rec_FlexRetProduct product = new Orh_Rec_FlexRetProduct();
            product.Name = "Seguro medico";
            product.Type = Orh_Rec_FlexRetProduct.ProductType.Common;
            product.Periodicity = Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth;
            product.Status = Orh_Rec_FlexRetProduct.ProductStatus.Active;
            using (new NHSession())
            {
                new Orh_Rec_FlexRetProductDao().Save(product);
                NHSession.FlushSession();
            }

            // As FlexRetPeriodsForm.AddNewPeriod opens it.
            FlexRetPeriodsAddEdit form = new FlexRetPeriodsAddEdit();
            form.Text = "Nuevo periodo";
            form.Show();
            try
            {
                ((TextBox)Field(form, "tbNotes")).Text = "Periodo de prueba";
                typeof(FlexRetPeriodsAddEdit).GetMethod("TreeDialog_FlexRetProductsAccepted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, new TreeDialog.FlexRetProductsAcceptEventArgs(new List<Orh_Rec_FlexRetProduct> { product }) });
                form.SaveChanges();

                int periodID = ((Orh_Rec_FlexRetPeriod)Field(form, "currentPeriod")).ID;
                using (new NHSession())
                {
                    Orh_Rec_FlexRetPeriod period = new Orh_Rec_FlexRetPeriodDao().Load(periodID);
                    Assert.Equal("Periodo de prueba", period.Remarks);
                    Assert.NotNull(new R_Rec_FlexRetPeriod_FlexRetProductDao().Load(
                        new R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID(periodID, product.ID)));
                }
            }
            finally
            {
                form.Close();
            }
        }
    }
}
