using System;
using integradbaccess.Core;
using NHibernate;

namespace integradbaccess.Domain
	{
		/// <summary>
		/// Entidad Orh_Rec_FlexRetStatusChange
		/// </summary>
	[System.Serializable]
	public class Orh_Rec_FlexRetStatusChange : DomainObject<int>
	{
		/// <summary>
		/// Enum with possible statuses
		/// </summary>
		public enum ChangeStatus
		{
				/// <summary>
				/// Solicitud pendiente
				/// </summary>
			Pending = 1,
				/// <summary>
				/// Solicitud en curso
				/// </summary>
			InProcess = 2,
				/// <summary>
				/// Solicitud procesada
				/// </summary>
			Processed = 3,
				/// <summary>
				/// Solicitud cancelada
				/// </summary>
			Cancelled=4,
		}
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad Orh_Rec_FlexRetStatusChange
		/// </summary>
		public Orh_Rec_FlexRetStatusChange()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public Orh_Rec_FlexRetStatusChange(int id) {
				// The id is the single integer primary key of this status-change row.
				this.ID = id;
		}

		#endregion
		
			#region Constraints Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Rec_FlexRetStatusChange
			/// </summary>
		public struct Constraints 
		{
			#region MAXLENGTH Properties
					/// <summary>
					/// Valor máximo de campo EmpName, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int EmpName_MAXLENGTH=255;
			#endregion
		}
		#endregion

		#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Rec_FlexRetStatusChange
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad ID
				/// </summary>
			public const string ID = "ID";
				/// <summary>
				/// Propiedad Status
				/// </summary>
			public const string Status = "Status";
				/// <summary>
				/// Propiedad Date
				/// </summary>
			public const string Date = "Date";
				/// <summary>
				/// Propiedad EmpName
				/// </summary>
			public const string EmpName = "EmpName";
				/// <summary>
				/// Propiedad Process
				/// </summary>
			public const string Process = "Process";
		}
		#endregion

			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

		
		#region Private Calculated Fields
		/// <summary>
		/// Explicit enum values start at 1, so an unset field holds 0, which matches no named
		/// status.
		/// </summary>
		private ChangeStatus _status;
		private System.DateTime _date;
		private string _empName;
		/// <summary>
		/// The flexible-pay process that this change belongs to.
		/// </summary>
		private Orh_Rec_FlexRetProcess _process;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad Status not nullable
			/// </summary>
		public virtual ChangeStatus Status {
			get { return _status; }
			set { _status = value; }
		}
		/// <summary>
			/// Propiedad Date not nullable
			/// </summary>
		public virtual System.DateTime Date {
			get { return _date; }
			set { _date = value; }
		}
		/// <summary>
			/// Propiedad EmpName not nullable
			/// </summary>
		public virtual string EmpName {
			get { return _empName; }
			set {
					// Null is logged and ignored rather than thrown, so the field keeps its
					// previous value. On a new instance that value is still null.
					if (value==null) {
						string msgError="Orh_Rec_FlexRetStatusChange.EmpName Asignación de NULL a campo no anulable";
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
					// The 255 limit must match EmpName_MAXLENGTH. For example, a 256-character
					// name is logged and dropped.
					if (value.Length>255) {
						string msgError = string.Concat(@"Orh_Rec_FlexRetStatusChange.EmpName MAX LEN(", 255 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_empName = value; 
			}
		}
		/// <summary>
			/// Propiedad Process not nullable
			/// </summary>
		public virtual Orh_Rec_FlexRetProcess Process {
			// Not checked for null here, even though the field is described as not nullable.
			get { return _process; }
			set { _process = value; }
		}
		#endregion
		
	}
}
