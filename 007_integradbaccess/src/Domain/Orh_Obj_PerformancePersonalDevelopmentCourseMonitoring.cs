/*
 * Records one follow-up entry for a course in a personal development plan, with the date it took
 * place, remarks and the course it belongs to. No setter validates its input.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Monitorización de un curso del plan de desarrollo individual
	/// </summary>
	[Serializable]
	public class Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring : integradbaccess.Core.DomainObject<int>
	{
		#region Constructors
		public Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring()
		{
		}

		public Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		public struct Properties
		{
			public const string MonId = "MonId";
			public const string Date = "Date";
			public const string Remarks = "Remarks";
			public const string Course = "Course";
		}

		/// <summary>
		/// Date is non-nullable, so a new entry reads DateTime.MinValue until a date is assigned.
		/// </summary>
		private DateTime _date;
		public virtual DateTime Date
		{
			get { return _date; }
			set { _date = value; }
		}

		/// <summary>
		/// Remarks are stored as given, with no length check.
		/// </summary>
		private string _remarks;
		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}

		private Orh_Obj_PerformancePersonalDevelopmentCourse _course;
		public virtual Orh_Obj_PerformancePersonalDevelopmentCourse Course
		{
			get { return _course; }
			set
			{
				_course = value;
			}
		}
		#endregion

		#region Equals y HashCode
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

	}
}
