/*
 * Models a recompence group that belongs to a performance period and can nest, with an optional
 * Parent and a Children list of the same type. Type and Stage are plain integers whose expected
 * values are listed in Constants, but their setters store any integer. Name and LastUpdateEmployee
 * are length-checked against Constraints; failures are logged via util.Log and the old value is
 * kept. Children is rebuilt as an empty list whenever it is read while null.
 */
using System;
using System.Collections.Generic;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class RALRINIA_Orh_Rec_RecompenceGroup : DomainObject<System.Int32>
	{
		public struct Constants {
			/// <summary>
			/// Stage values step by tens, each followed by one for its finished step, e.g.
			/// EXECUTION 10 then EXECUTION_FINISHED 11, then COMUNICATION 20 and 21, ending at
			/// CLOSED 30.
			/// </summary>
			public struct STAGE {
				public const int CREATION = 0;
				public const int EXECUTION = 10;
				public const int EXECUTION_FINISHED = 11;
				public const int COMUNICATION = 20;
				public const int COMUNICATION_FINISHED = 21;
				public const int CLOSED = 30;
			}
			
			public struct TYPE {
				public const int BUDGET_PLANIFICATION = 0;
				public const int SALARY_REVIEW = 1;
				public const int VARIABLE_RETRIBUTION = 2;
			}
		}
		
		
		#region Atributos
		
		private System.String _name;
		
		/// <summary>
		/// Defaults to 0, which equals TYPE.BUDGET_PLANIFICATION until another value is set.
		/// </summary>
		private System.Int32 _type;
		
		/// <summary>
		/// Defaults to 0, which equals STAGE.CREATION, so a new group reads as that stage unless
		/// set.
		/// </summary>
		private System.Int32 _stage;
		
		private System.String _lastUpdateEmployee;
		
		private System.Nullable<System.DateTime> _lastUpdateDate;
		
		private RALRINIA_Orh_Rec_RecompenceGroup _parent;
		
		/// <summary>
		/// Initialised here so a new group reads an empty list rather than null.
		/// </summary>
		private IList<RALRINIA_Orh_Rec_RecompenceGroup> _children = new List<RALRINIA_Orh_Rec_RecompenceGroup>();
		
		private Orh_Obj_PerformancePeriod _period;

		#endregion
		
		
		#region Constructores
		
		public RALRINIA_Orh_Rec_RecompenceGroup()
		{
			
		}
		
		public RALRINIA_Orh_Rec_RecompenceGroup(System.Int32 id): this()
		{
			ID = id;
		}

		#endregion
		
		
		#region Propiedades		
		public virtual System.String Name {
			get { return _name;  }
			set {
				if (value == null) {
					String m = "RALRINIA_Orh_Rec_RecompenceGroup.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "RALRINIA_Orh_Rec_RecompenceGroup.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		public virtual System.Int32 Type {
			get { return _type;  }
			set { _type = value; }
		}
		
		public virtual System.Int32 Stage {
			get { return _stage;  }
			set { _stage = value; }
		}
		
		public virtual System.String LastUpdateEmployee {
			get { return _lastUpdateEmployee;  }
			set {
				if (value != null && value.Length > Constraints.LastUpdateEmployee_MAXLENGTH) {
					String m = "RALRINIA_Orh_Rec_RecompenceGroup.LastUpdateEmployee MAX LEN(" + Constraints.LastUpdateEmployee_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_lastUpdateEmployee = value;
				}
			}
		}
		
		public virtual System.Nullable<System.DateTime> LastUpdateDate {
			get { return _lastUpdateDate;  }
			set { _lastUpdateDate = value; }
		}
		
		public virtual RALRINIA_Orh_Rec_RecompenceGroup Parent {
			get { return _parent;  }
			set { _parent = value; }
		}
		
		public virtual IList<RALRINIA_Orh_Rec_RecompenceGroup> Children {
			// Re-creates an empty list if the setter was given null, so callers can add to
			// Children without a null check.
			get {
				if (_children == null)
				{
					_children = new List<RALRINIA_Orh_Rec_RecompenceGroup>();
				}
				return _children;
			}
			// Replaces the list reference as given; Parent of the listed groups is not changed to
			// point back here.
			set { _children = value; }
		}
		public virtual Orh_Obj_PerformancePeriod Period {
			get { return _period;  }
			set { _period = value; }
		}
		
		#endregion
		
		
		#region Constantes
		public struct Constraints {
			/// <summary>
			/// Name may hold up to 400 characters and LastUpdateEmployee up to 300; longer values
			/// are dropped by the setters.
			/// </summary>
			public const int Name_MAXLENGTH = 400;
			
			public const int LastUpdateEmployee_MAXLENGTH = 300;
		}
		
		public struct Properties {
			public const string ID = "ID";
			public const string Name = "Name";
			public const string Type = "Type";
			public const string Stage = "Stage";
			public const string LastUpdateEmployee = "LastUpdateEmployee";
			public const string LastUpdateDate = "LastUpdateDate";
			public const string Parent = "Parent";
			public const string Children = "Children";
			public const string Period = "Period";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
