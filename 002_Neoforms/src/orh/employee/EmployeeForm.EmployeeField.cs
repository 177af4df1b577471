/*
 * Holds the employee record whose ID the training and language tabs use to load and save their
 * grid rows.
 */
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.employee
{
  public
     partial class EmployeeForm : Form
  {
    private Orh_Emp_Employee _empleado;
  }
}
