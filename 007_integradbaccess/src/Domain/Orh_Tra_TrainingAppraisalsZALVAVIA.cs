/*
 * Holds one training appraisal linked to an employee's membership in a training group. It has
 * eleven employee-side scores, LevelE_1a to LevelE_3c, an overall score and one responsible-side
 * score. Each side also has remarks, three dates and a status, and the record adds its own status
 * and a count of anonymous appraisals. Only the two remarks setters validate: a string over 2000
 * characters is reported through Log.Write at ERROR level and dropped, keeping the previous text,
 * while null is stored. Every other property, scores and dates included, is a nullable
 * pass-through, so unanswered items read as null and no range is enforced.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Tra_TrainingAppraisalsZALVAVIA : DomainObject<int>
	{

		/// <summary>
		/// STATUS applies to the record as a whole, while STATUS_EMPLOYEE and STATUS_RESPONSIBLE
		/// apply to each side and share the same letters N, B and F.
		/// </summary>
		public struct Constants
		{
			/// <summary>
			/// Values for Status; the setter takes any char or null.
			/// </summary>
			public struct STATUS
			{
				public const char ACTIVE = 'A';
				public const char HISTORIC = 'H';
			}
			public struct STATUS_EMPLOYEE
			{
				public const char NOTBEGIN = 'N';
				public const char BEGIN = 'B';
				public const char FINISHED = 'F';
			}
			/// <summary>
			/// Same codes as STATUS_EMPLOYEE, so comparing a responsible status against either
			/// struct gives the same result.
			/// </summary>
			public struct STATUS_RESPONSIBLE
			{
				public const char NOTBEGIN = 'N';
				public const char BEGIN = 'B';
				public const char FINISHED = 'F';
			}
		}
		/// <summary>
		/// The two remarks setters repeat this limit as the literal 2000 and do not read these
		/// constants.
		/// </summary>
		public struct Constraints
		{
		
			public const int EmployeeRemarks_MAXLENGTH = 2000;
			public const int ResponsibleRemarks_MAXLENGTH = 2000;
		}

		public struct Properties
		
		{
			public const string ID = "ID";
			public const string EmployeeID = "EmployeeID";
			public const string LevelE_1a = "LevelE_1a";
			public const string LevelE_1b = "LevelE_1b";
			public const string LevelE_1c = "LevelE_1c";
			public const string LevelE_1d = "LevelE_1d";
			public const string LevelE_2a = "LevelE_2a";
			public const string LevelE_2b = "LevelE_2b";
			public const string LevelE_2c = "LevelE_2c";
			public const string LevelE_2d = "LevelE_2d";
			public const string LevelE_3a = "LevelE_3a";
			public const string LevelE_3b = "LevelE_3b";
			public const string LevelE_3c = "LevelE_3c";
			public const string LevelGlobal = "LevelGlobal";
			public const string EmployeeRemarks = "EmployeeRemarks";
			public const string EmployeeBeginDate = "EmployeeBeginDate";
			public const string EmployeeDate = "EmployeeDate";
			public const string EmployeeEndDate = "EmployeeEndDate";
			public const string EmployeeStatus = "EmployeeStatus";
			public const string LevelR_1 = "LevelR_1";
			public const string ResponsibleRemarks = "ResponsibleRemarks";
			public const string ResponsibleBeginDate = "ResponsibleBeginDate";
			public const string ResponsibleDate = "ResponsibleDate";
			public const string ResponsibleEndDate = "ResponsibleEndDate";
			public const string ResponsibleStatus = "ResponsibleStatus";
			public const string Status = "Status";
			public const string AnonymousAppraisalsNumber = "AnonymousAppraisalsNumber";
			public const string Responsible = "Responsible";
			public const string R_TrainingGroup_Employee = "R_TrainingGroup_Employee";
		}

        
		public Orh_Tra_TrainingAppraisalsZALVAVIA()
		{
		}
		
		public Orh_Tra_TrainingAppraisalsZALVAVIA( int id )
		{
			this.ID = id;
		}
		
		/// <summary>
		/// A plain employee number, held alongside the R_TrainingGroup_Employee link; the class
		/// does not keep the two in step.
		/// </summary>
		private Nullable<int> _employeeID;
		public virtual Nullable<int> EmployeeID 
		{
			set
			{
				
				_employeeID = value;
				
			}
			get
			{
				return _employeeID;
			}
		}
		
		/// <summary>
		/// Scores are nullable doubles, so an item not yet scored reads as null, and no scale is
		/// enforced.
		/// </summary>
		private Nullable<double> _levelE_1a;
		public virtual Nullable<double> LevelE_1a 
		{
			set
			{
				
				_levelE_1a = value;
				
			}
			get
			{
				return _levelE_1a;
			}
		}
		
		private Nullable<double> _levelE_1b;
		public virtual Nullable<double> LevelE_1b 
		{
			set
			{
				
				_levelE_1b = value;
				
			}
			get
			{
				return _levelE_1b;
			}
		}
		
		private Nullable<double> _levelE_1c;
		public virtual Nullable<double> LevelE_1c 
		{
			set
			{
				
				_levelE_1c = value;
				
			}
			get
			{
				return _levelE_1c;
			}
		}
		
		private Nullable<double> _levelE_1d;
		public virtual Nullable<double> LevelE_1d 
		{
			set
			{
				
				_levelE_1d = value;
				
			}
			get
			{
				return _levelE_1d;
			}
		}
		
		/// <summary>
		/// Second group of employee scores, with four items like the first.
		/// </summary>
		private Nullable<double> _levelE_2a;
		public virtual Nullable<double> LevelE_2a 
		{
			set
			{
				
				_levelE_2a = value;
				
			}
			get
			{
				return _levelE_2a;
			}
		}
		
		private Nullable<double> _levelE_2b;
		public virtual Nullable<double> LevelE_2b 
		{
			set
			{
				
				_levelE_2b = value;
				
			}
			get
			{
				return _levelE_2b;
			}
		}
		
		private Nullable<double> _levelE_2c;
		public virtual Nullable<double> LevelE_2c 
		{
			set
			{
				
				_levelE_2c = value;
				
			}
			get
			{
				return _levelE_2c;
			}
		}
		
		private Nullable<double> _levelE_2d;
		public virtual Nullable<double> LevelE_2d 
		{
			set
			{
				
				_levelE_2d = value;
				
			}
			get
			{
				return _levelE_2d;
			}
		}
		
		/// <summary>
		/// The third group has three items, a to c.
		/// </summary>
		private Nullable<double> _levelE_3a;
		public virtual Nullable<double> LevelE_3a 
		{
			set
			{
				
				_levelE_3a = value;
				
			}
			get
			{
				return _levelE_3a;
			}
		}
		
		private Nullable<double> _levelE_3b;
		public virtual Nullable<double> LevelE_3b 
		{
			set
			{
				
				_levelE_3b = value;
				
			}
			get
			{
				return _levelE_3b;
			}
		}
		
		private Nullable<double> _levelE_3c;
		public virtual Nullable<double> LevelE_3c 
		{
			set
			{
				
				_levelE_3c = value;
				
			}
			get
			{
				return _levelE_3c;
			}
		}
		
		/// <summary>
		/// The overall score is stored as set; nothing here derives it from the item scores.
		/// </summary>
		private Nullable<double> _levelGlobal;
		public virtual Nullable<double> LevelGlobal 
		{
			set
			{
				
				_levelGlobal = value;
				
			}
			get
			{
				return _levelGlobal;
			}
		}
		
		private string _employeeRemarks;
		public virtual string EmployeeRemarks 
		{
			set
			{
				if (value != null)
				{
					// Example: 2001 characters logs the length and text and leaves EmployeeRemarks
					// unchanged; 2000 is accepted.
					if (value.Length > 2000)
					{
						string o = "Orh_Tra_TrainingAppraisalsZALVAVIA.EmployeeRemarks" + " MAX LEN(" + 2000 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_employeeRemarks = value;
					}
				}
				else
				{
					_employeeRemarks = value;
				}
			}
			get
			{
				return _employeeRemarks;
			}
		}
		
		/// <summary>
		/// The three employee dates are independent nullable values, and no order between them is
		/// checked.
		/// </summary>
		private Nullable<DateTime> _employeeBeginDate;
		public virtual Nullable<DateTime> EmployeeBeginDate 
		{
			set
			{
				
				_employeeBeginDate = value;
				
			}
			get
			{
				return _employeeBeginDate;
			}
		}
		
		private Nullable<DateTime> _employeeDate;
		public virtual Nullable<DateTime> EmployeeDate 
		{
			set
			{
				
				_employeeDate = value;
				
			}
			get
			{
				return _employeeDate;
			}
		}
		
		private Nullable<DateTime> _employeeEndDate;
		public virtual Nullable<DateTime> EmployeeEndDate 
		{
			set
			{
				
				_employeeEndDate = value;
				
			}
			get
			{
				return _employeeEndDate;
			}
		}
		
		/// <summary>
		/// Nullable char; STATUS_EMPLOYEE holds its codes, but null or any other char is stored
		/// too.
		/// </summary>
		private Nullable<char> _employeeStatus;
		public virtual Nullable<char> EmployeeStatus 
		{
			set
			{
				
				_employeeStatus = value;
				
			}
			get
			{
				return _employeeStatus;
			}
		}
		
		/// <summary>
		/// The only responsible-side score, in the same nullable double form as the employee
		/// scores.
		/// </summary>
		private Nullable<double> _levelR_1;
		public virtual Nullable<double> LevelR_1 
		{
			set
			{
				
				_levelR_1 = value;
				
			}
			get
			{
				return _levelR_1;
			}
		}
		
		private string _responsibleRemarks;
		public virtual string ResponsibleRemarks 
		{
			set
			{
				if (value != null)
				{
					// Same 2000-character rule as EmployeeRemarks.
					if (value.Length > 2000)
					{
						string o = "Orh_Tra_TrainingAppraisalsZALVAVIA.ResponsibleRemarks" + " MAX LEN(" + 2000 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_responsibleRemarks = value;
					}
				}
				else
				{
					_responsibleRemarks = value;
				}
			}
			get
			{
				return _responsibleRemarks;
			}
		}
		
		private Nullable<DateTime> _responsibleBeginDate;
		public virtual Nullable<DateTime> ResponsibleBeginDate 
		{
			set
			{
				
				_responsibleBeginDate = value;
				
			}
			get
			{
				return _responsibleBeginDate;
			}
		}
		
		private Nullable<DateTime> _responsibleDate;
		public virtual Nullable<DateTime> ResponsibleDate 
		{
			set
			{
				
				_responsibleDate = value;
				
			}
			get
			{
				return _responsibleDate;
			}
		}
		
		/// <summary>
		/// The responsible dates follow the same pattern as the employee dates, with no ordering
		/// check.
		/// </summary>
		private Nullable<DateTime> _responsibleEndDate;
		public virtual Nullable<DateTime> ResponsibleEndDate 
		{
			set
			{
				
				_responsibleEndDate = value;
				
			}
			get
			{
				return _responsibleEndDate;
			}
		}
		
		/// <summary>
		/// Nullable char; STATUS_RESPONSIBLE holds its codes, and the setter does not check them.
		/// </summary>
		private Nullable<char> _responsibleStatus;
		public virtual Nullable<char> ResponsibleStatus 
		{
			set
			{
				
				_responsibleStatus = value;
				
			}
			get
			{
				return _responsibleStatus;
			}
		}
		
		/// <summary>
		/// Record-level status; STATUS holds its codes, and the setter does not check them.
		/// </summary>
		private Nullable<char> _status;
		public virtual Nullable<char> Status 
		{
			set
			{
				
				_status = value;
				
			}
			get
			{
				return _status;
			}
		}
		
		/// <summary>
		/// Nullable count with no range check.
		/// </summary>
		private Nullable<int> _anonymousAppraisalsNumber;
		public virtual Nullable<int> AnonymousAppraisalsNumber 
		{
			set
			{
				
				_anonymousAppraisalsNumber = value;
				
			}
			get
			{
				return _anonymousAppraisalsNumber;
			}
		}
		
		/// <summary>
		/// The responsible person as an employee entity, separate from the numeric EmployeeID.
		/// </summary>
		private Orh_Emp_Employee _responsible;
		public virtual Orh_Emp_Employee Responsible 
		{
			set
			{
				_responsible = value;
			}
			get
			{
				return _responsible;
			}
		}
		
		/// <summary>
		/// Link to the training group membership this appraisal belongs to, assigned without
		/// checks.
		/// </summary>
		private R_Tra_TrainingGroup_Employee _r_TrainingGroup_Employee;
		public virtual R_Tra_TrainingGroup_Employee R_TrainingGroup_Employee 
		{
			set
			{
				_r_TrainingGroup_Employee = value;
			}
			get
			{
				return _r_TrainingGroup_Employee;
			}
		}
		

		/// <summary>
		/// The hash is the integer ID itself.
		/// </summary>
		public override int GetHashCode()
        {
            return this.ID;
        }
	}
}
