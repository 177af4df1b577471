using System;
using integradbaccess.util;



namespace integradbaccess.Domain {
    /// <summary>
    /// Clase orh_DevelopmentPlanDalbetroHistoric
    /// </summary>
	[Serializable]
	public class Orh_Dev_DevelopmentPlanDalbetroHistoric : integradbaccess.Core.DomainObject<int>   {
		#region Attributes
		private double _empLevel;
		private double _jobLevel;
		/// <summary>
		/// Period is a plain int with no range check. Zero and negative values are stored.
		/// </summary>
		private int _period;
		private string _jobName;
		private bool _develop;
		private Orh_Emp_Employee _employee;
		private Orh_Com_Competence _competence;
		#endregion
		#region Constraints
		public struct Constraints {
			public const int JobName_MAXLENGTH = 200;
		}
		#endregion
		#region Properties
		public struct Properties {
			public const string ID = "ID";
			public const string EmpLevel = "EmpLevel";
			public const string JobLevel = "JobLevel";
			public const string Period = "Period";
			public const string JobName = "JobName";
			public const string Develop = "Develop";
			public const string Employee = "Employee";
			public const string Competence = "Competence";
		}
		#endregion		
		/// <summary>
		/// Constructor Principal
		/// </summary>
		public Orh_Dev_DevelopmentPlanDalbetroHistoric() : base() {}
		/// <summary>
		/// Construtor sobrecargado
		/// </summary>
		/// <param name="id">Asigna Id</param>
		public Orh_Dev_DevelopmentPlanDalbetroHistoric(int id) : base()  {
			base.ID = id;
		}
		
		/// <summary>
		/// Getter-Setter del campo EmpLevel
		/// </summary>
		public virtual double EmpLevel {
			get { return _empLevel; }
			set { _empLevel = value; }
		}

		/// <summary>
		/// Getter-Setter del campo JobLevel
		/// </summary>
		public virtual double JobLevel {
			get { return _jobLevel; }
			set { _jobLevel = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Period
		/// </summary>
		public virtual int Period {
			get { return _period; }
			set { _period = value; }
		}

		/// <summary>
		/// Getter-Setter del campo JobName
		/// </summary>
		public virtual string JobName {
			get { return _jobName; }
			set { 
				if (value == null) {
					string mssg = "Orh_Dev_DevelopmentPlanDalbetroHistoric.JobName Asignación de NULL a campo no anulable";
					Log.Write(mssg, Log.ERROR);
					return;
				}
				if (value.Length > Constraints.JobName_MAXLENGTH) {
					string mssg = "Orh_Dev_DevelopmentPlanDalbetroHistoric.JobName MAX LEN(" + Constraints.JobName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_jobName = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Develop
		/// </summary>
		public virtual bool Develop {
			get { return _develop; }
			set { _develop = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Employee
		/// </summary>
		public virtual Orh_Emp_Employee Employee {
			get { return _employee; }
			set { _employee = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Competence
		/// </summary>
		public virtual Orh_Com_Competence Competence {
			get { return _competence; }
			set { _competence = value; }
		}

		public override int GetHashCode() {
			return ID.GetHashCode();
		}
	} // Fin Clase Principal
} // Fin Namespace	
