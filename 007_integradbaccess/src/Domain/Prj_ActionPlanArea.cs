/*
 * Describes an action plan area that can nest under a parent area, forming a tree through
 * ParentArea and the Children list, with a responsible employee and a one-letter status. Name is
 * required and limited to 100 characters, while Notes is optional up to 2000. A rejected value is
 * logged through Log.Write and not stored, and hashing uses only ID.
 */
using System;
using System.Collections.Generic;
using integradbaccess.util;



namespace integradbaccess.Domain {
    /// <summary>
    /// Clase Prj_ActionPlanArea
    /// </summary>
	[Serializable]
	public class Prj_ActionPlanArea : integradbaccess.Core.DomainObject<int>   {
		#region Attributes
		private string _name;
		private string _notes;
		private char? _status;
		/// <summary>
		/// ParentArea and Children are set independently; assigning a parent does not add this area
		/// to that parent's Children list.
		/// </summary>
		private Prj_ActionPlanArea _parentArea;
		private Orh_Emp_Employee _responsible;
		private IList<Prj_ActionPlanArea> _children = new List<Prj_ActionPlanArea>();
		#endregion
		#region Constants
        public struct Constants {
            public struct STATUS{
                /// <summary>
                /// The active code here is 'E', not the 'A' used by the employee status set.
                /// </summary>
                public const char ACTIVE  ='E';
				public const char HISTORIC  ='H';
				public const char REJECTED  ='X';}}
		#endregion
		#region Constraints
		public struct Constraints {
			public const int Name_MAXLENGTH = 100;
			public const int Notes_MAXLENGTH = 2000;}
		#endregion
		#region Properties
		public struct Properties {
			public const string ID = "ID";
			public const string Name = "Name";
			public const string ParentArea = "ParentArea";
			public const string Notes = "Notes";
			public const string Status = "Status";
			public const string Children = "Children";
			/// <summary>
			/// The member is named Resposible, but its value is "Responsible", which matches the
			/// property name.
			/// </summary>
			public const string Resposible = "Responsible";
		}
		#endregion		
		/// <summary>
		/// Constructor Principal
		/// </summary>
		public Prj_ActionPlanArea() : base() {}
		/// <summary>
		/// Construtor sobrecargado
		/// </summary>
		/// <param name="id">Asigna Id</param>
		public Prj_ActionPlanArea(int id) : base()  {
			base.ID = id;
		}
		
		/// <summary>
		/// Getter-Setter del campo Name
		/// </summary>
		public virtual string Name {
			get { return _name; }
			set { 
				if (value == null) {
					string mssg = "Prj_ActionPlanArea.Name Asignación de NULL a campo no anulable";
					Log.Write(mssg, Log.ERROR);
					return;
				}
				// A 101-character name is refused and the old name stays; exactly 100 characters
				// are stored.
				if (value.Length > Constraints.Name_MAXLENGTH) {
					string mssg = "Prj_ActionPlanArea.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_name = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Notes
		/// </summary>
		public virtual string Notes {
			get { return _notes; }
			set { 
				// Notes accepts null, which clears any earlier text.
				if (value != null && value.Length > Constraints.Notes_MAXLENGTH) {
					string mssg = "Prj_ActionPlanArea.Notes MAX LEN(" + Constraints.Notes_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_notes = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Status
		/// </summary>
		public virtual char? Status {
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// Getter-Setter del campo ParentArea
		/// </summary>
		public virtual Prj_ActionPlanArea ParentArea {
			get { return _parentArea; }
			set { _parentArea = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Children
		/// </summary>
		public virtual IList<Prj_ActionPlanArea> Children  {
            // Returns a fresh empty list when the field is null, so callers can add children
            // without checking for null first.
            get { if (_children == null) { _children = new List<Prj_ActionPlanArea>(); } return _children;}
 			set { _children = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Responsible
		/// </summary>
		public virtual Orh_Emp_Employee Responsible {
			get { return _responsible; }
			set { _responsible = value; }
		}

		public override int GetHashCode() {
			return ID.GetHashCode();
		}
	} // Fin Clase Principal
} // Fin Namespace	
