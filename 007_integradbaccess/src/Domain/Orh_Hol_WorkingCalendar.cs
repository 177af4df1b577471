using System;
using integradbaccess.Core;
using NHibernate;


namespace integradbaccess.Domain
	{
		/// <summary>
		/// Entidad Orh_Hol_WorkingCalendar
		/// </summary>
	[System.Serializable]
	public class Orh_Hol_WorkingCalendar : DomainObject<int>
	{
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad Orh_Hol_WorkingCalendar
		/// </summary>
		public Orh_Hol_WorkingCalendar()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public Orh_Hol_WorkingCalendar(int id) {
				// The id is the single integer primary key of the calendar.
				this.ID = id;
		}

		#endregion
		
			#region Constraints Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Hol_WorkingCalendar
			/// </summary>
		public struct Constraints 
		{
			#region MAXLENGTH Properties
					/// <summary>
					/// Valor máximo de campo CalendarName, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int CalendarName_MAXLENGTH=256;
			#endregion
		}
		#endregion

		#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Hol_WorkingCalendar
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad CalendarID
				/// </summary>
			public const string CalendarID = "CalendarID";
				/// <summary>
				/// Propiedad CalendarName
				/// </summary>
			public const string CalendarName = "CalendarName";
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
		private string _calendarName;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad CalendarName not nullable
			/// </summary>
		public virtual string CalendarName {
			get { return _calendarName; }
			set {
					// A null name is logged and skipped, and the old value stays. No exception
					// reaches the caller.
					if (value==null) {
						string msgError="Orh_Hol_WorkingCalendar.CalendarName Asignación de NULL a campo no anulable";
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
					// The limit is 256, not 255, and must equal CalendarName_MAXLENGTH. For
					// example, 256 characters are accepted and 257 are dropped.
					if (value.Length>256) {
						string msgError = string.Concat(@"Orh_Hol_WorkingCalendar.CalendarName MAX LEN(", 256 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_calendarName = value; 
			}
		}
		#endregion
		
	}
}
