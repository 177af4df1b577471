/*
 * Domain object for one employee cost record: an employee, a validity period and eight cost
 * components stored as strings. Each string setter enforces a 400-character limit from
 * Constraints. An over-long value is logged as an error and ignored, leaving the previous value in
 * place without throwing, while null is accepted. Properties lists property names as string
 * constants, and the hash code comes from ID alone.
 */
using System;


namespace integradbaccess.Domain{
	/// <summary>
	/// Type for Domain-Object Orh_Emp_EmployeeCost
	/// </summary>

	[Serializable]
	public class Orh_Emp_EmployeeCost : integradbaccess.Core.DomainObject<int>
	{
		#region Constructors
		public Orh_Emp_EmployeeCost(){
		}

		/// <summary>
		/// Sets only the ID; every other field keeps its default.
		/// </summary>
		public Orh_Emp_EmployeeCost(int id){
			this.ID = id;
		}
		#endregion

		#region Properties


		private DateTime _beginDate;
		public virtual DateTime BeginDate{
		    get { return _beginDate; }
		    set { _beginDate = value; }
		}
		
		/// <summary>
		/// EndDate is nullable, so a record may have no end, whereas BeginDate always holds a
		/// value.
		/// </summary>
		private DateTime? _endDate;
		public virtual DateTime? EndDate{
		    get { return _endDate; }
		    set { _endDate = value; }
		}
		
		/// <summary>
		/// Cost amounts are held as text, not numbers. A 401-character value exceeds
		/// GrossSalary_MAXLENGTH, so it is logged and dropped and the old value stays.
		/// </summary>
		private string _grossSalary;
		public virtual string GrossSalary{
		    get { return _grossSalary; }
		    set {
		        if (value != null && value.Length > Constraints.GrossSalary_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.GrossSalary MAX LEN(" + Constraints.GrossSalary_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	// Returning here instead of throwing means the caller gets no signal other
		        	// than the log entry.
		        	return;
		        }
		        _grossSalary = value;
		    }
		}
		
		/// <summary>
		/// Same length rule as GrossSalary, checked against its own limit constant; the properties
		/// below follow the same pattern.
		/// </summary>
		private string _variableSalary;
		public virtual string VariableSalary{
		    get { return _variableSalary; }
		    set {
		        if (value != null && value.Length > Constraints.VariableSalary_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.VariableSalary MAX LEN(" + Constraints.VariableSalary_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _variableSalary = value;
		    }
		}
		
		private string _socialSecurity;
		public virtual string SocialSecurity{
		    get { return _socialSecurity; }
		    set {
		        if (value != null && value.Length > Constraints.SocialSecurity_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.SocialSecurity MAX LEN(" + Constraints.SocialSecurity_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _socialSecurity = value;
		    }
		}
		
		private string _accidents;
		public virtual string Accidents{
		    get { return _accidents; }
		    set {
		        if (value != null && value.Length > Constraints.Accidents_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.Accidents MAX LEN(" + Constraints.Accidents_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _accidents = value;
		    }
		}
		
		private string _training;
		public virtual string Training{
		    get { return _training; }
		    set {
		        if (value != null && value.Length > Constraints.Training_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.Training MAX LEN(" + Constraints.Training_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _training = value;
		    }
		}
		
		private string _bonus;
		public virtual string Bonus{
		    get { return _bonus; }
		    set {
		        if (value != null && value.Length > Constraints.Bonus_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.Bonus MAX LEN(" + Constraints.Bonus_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _bonus = value;
		    }
		}
		
		private string _medicalInsurance;
		public virtual string MedicalInsurance{
		    get { return _medicalInsurance; }
		    set {
		        if (value != null && value.Length > Constraints.MedicalInsurance_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.MedicalInsurance MAX LEN(" + Constraints.MedicalInsurance_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _medicalInsurance = value;
		    }
		}
		
		private string _others;
		public virtual string Others{
		    get { return _others; }
		    set {
		        if (value != null && value.Length > Constraints.Others_MAXLENGTH) {
		        	string lengthMsg = "Orh_Emp_EmployeeCost.Others MAX LEN(" + Constraints.Others_MAXLENGTH
		        					+ ") Excedida: " + value.Length + "; Valor: " + value;
		        	util.Log.Write(lengthMsg, util.Log.ERROR);
		        	return;
		        }
		        _others = value;
		    }
		}
		
		/// <summary>
		/// Reference to the employee this cost belongs to. The setter does no checking.
		/// </summary>
		private Orh_Emp_Employee _employee;
		public virtual Orh_Emp_Employee Employee{
		    get { return _employee; }
		    set { _employee = value; }
		}
		
		#endregion

		#region HashCode Method
		/// <summary>
		/// Uses only ID, so any two instances with the same ID share a hash code whatever their
		/// other fields hold.
		/// </summary>
		public override int GetHashCode() {
		return ID.GetHashCode();
		}
		#endregion
		

		#region Constraints Struct
		/// <summary>
		/// These limits are read by the string setters above; changing one changes which values are
		/// kept and which are dropped.
		/// </summary>
		public struct Constraints
		{

			public const int GrossSalary_MAXLENGTH = 400;

			public const int VariableSalary_MAXLENGTH = 400;

			public const int SocialSecurity_MAXLENGTH = 400;

			public const int Accidents_MAXLENGTH = 400;

			public const int Training_MAXLENGTH = 400;

			public const int Bonus_MAXLENGTH = 400;

			public const int MedicalInsurance_MAXLENGTH = 400;

			public const int Others_MAXLENGTH = 400;
		}
		#endregion

		#region Properties Struct
		/// <summary>
		/// String constants matching the property names, usable wherever a property must be named
		/// as text.
		/// </summary>
		public struct Properties {

			public const string CostID = "CostID";
			public const string BeginDate = "BeginDate";
			public const string EndDate = "EndDate";
			public const string GrossSalary = "GrossSalary";
			public const string VariableSalary = "VariableSalary";
			public const string SocialSecurity = "SocialSecurity";
			public const string Accidents = "Accidents";
			public const string Training = "Training";
			public const string Bonus = "Bonus";
			public const string MedicalInsurance = "MedicalInsurance";
			public const string Others = "Others";
			public const string Employee = "Employee";
		}
		#endregion
	}
}
