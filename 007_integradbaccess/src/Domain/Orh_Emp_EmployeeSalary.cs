/*
 * Persistent entity holding one salary concept value for an Orh_Emp_Employee over a date range,
 * with a required begin date and an optional end date. The ConceptValue setter enforces the
 * 400-character limit in Constraints by logging and dropping values that are too long, without
 * throwing. Properties gives query path strings, including SalaryConcept.ID for filtering on the
 * concept's id.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class Orh_Emp_EmployeeSalary: DomainObject<int>
   {

      #region Constructors

      public Orh_Emp_EmployeeSalary() { }

      public Orh_Emp_EmployeeSalary(int id)
      {
         ID = id;
      }
      #endregion
  
      #region Getters & Setters

      private DateTime _beginDate;

      public virtual DateTime BeginDate
      {
         get { return _beginDate; }
         set { _beginDate = value; }
      }

      /// <summary>
      /// Nullable, unlike BeginDate, so a salary row may have no end date.
      /// </summary>
      private Nullable<DateTime> _endDate;

      public virtual Nullable<DateTime> EndDate
      {
         get { return _endDate; }
         set { _endDate = value; }
      }

      private string _conceptValue;

      /// <summary>
      /// MaxLength = 400;
      /// </summary>
      /// <value></value>
      public virtual string ConceptValue
      {
         get { return _conceptValue; }
         // Null is accepted. A value longer than ConceptValue_MAXLENGTH is logged at ERROR with
         // its length and text and then discarded, so the field keeps its previous value. Example:
         // a 401-character string logs "MAX LEN(400) Excedida: 401" and is not stored, while a
         // 400-character string is stored.
         set
         {
            if ((value != null) && (value.Length > Constraints.ConceptValue_MAXLENGTH))
            {
               string msgContraintError = "Orh_Emp_EmployeeSalary.ConceptValue MAX LEN(" + Constraints.ConceptValue_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
               util.Log.Write(msgContraintError, util.Log.ERROR);
            }
            else
               _conceptValue = value;
         }
      }

      private Orh_Emp_Employee _employee;

      public virtual Orh_Emp_Employee Employee
      {
         get { return _employee; }
         set { _employee = value; }
      }

      private Gen_AdministrationItem _salaryConcept;

      public virtual Gen_AdministrationItem SalaryConcept
      {
         get { return _salaryConcept; }
         set { _salaryConcept = value; }
      }

      #endregion

      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      public struct Properties
      {

         public const string ID = "ID";
         public const string BeginDate = "BeginDate";
         public const string EndDate = "EndDate";
         public const string ConceptValue = "ConceptValue";
         public const string Employee = "Employee";
         public const string SalaryConcept = "SalaryConcept";
         /// <summary>
         /// Dotted path into the SalaryConcept association, so criteria can filter on its id.
         /// </summary>
         public const string SalaryConceptID = "SalaryConcept.ID";
      }

      /// <summary>
      /// Holds the length checked by the ConceptValue setter and quoted in its log message.
      /// </summary>
      public struct Constraints
      {
         public const int ConceptValue_MAXLENGTH = 400;
      }
   }
}
