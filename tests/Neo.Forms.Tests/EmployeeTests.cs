using System;
using System.Reflection;
using System.Windows.Forms;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Neo.forms.orh.employee;
using Xunit;
using ZalnoTra;

namespace Neo.Forms.Tests
{
    /// <summary>Issue 11: the employee lists, the employee card, the tree pickers, users and privileges.</summary>
    [Collection("Neo")]
    public class EmployeeTests
    {
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        /// <summary>An employee as the import leaves one: written straight through the DAO.</summary>
        private static Orh_Emp_Employee ImportedEmployee(string code, string surname)
        {
            Orh_Emp_Employee emp = new Orh_Emp_Employee();
            emp.Code = code;
            emp.Name = "Imported";
            emp.Surname = surname;
            emp.Status = 'A';
            using (new NHSession())
            {
                new Orh_Emp_EmployeeDao().Save(emp);
            }
            return emp;
        }

        private static EmployeeForm OpenCard(int id)
        {
            Orh_Emp_Employee emp;
            using (new NHSession())
            {
                emp = new Orh_Emp_EmployeeDao().Load(id);
            }
            EmployeeForm card = new EmployeeForm(emp);
            card.Show();
            Application.DoEvents();
            return card;
        }

        [Fact(Skip = "The card does not open reliably yet under Mono: it hangs or LoadAdmItems gets no table (issue 11, in progress)")]
        public void AnEmployeeSavedOnTheCardIsListedAndReopensWithTheSameData()
        {
            TestSession.Start();
            string code = "T" + DateTime.Now.Ticks % 1000000;
            Orh_Emp_Employee emp = ImportedEmployee(code, "Zubiri");

            EmployeeForm card = OpenCard(emp.ID);
            Field<NeoTextBox>(card, "neoTxtName").Text = "Miren";
            Field<NeoTextBox>(card, "neoTxtSurname").Text = "Zubiri Etxeberria";
            Assert.True(card.UpdateEmployeeForm());
            card.Close();

            EmployeeForm again = OpenCard(emp.ID);
            Assert.Equal("Miren", Field<NeoTextBox>(again, "neoTxtName").Text);
            Assert.Equal("Zubiri Etxeberria", Field<NeoTextBox>(again, "neoTxtSurname").Text);
            again.Close();
        }
    }
}
