/*
 * Persistent link entity between an Orh_Hol_WorkingCalendar and a work center
 * Gen_AdministrationItem, identified by the pair of both ids. The nested DomainObjectID holds that
 * pair with value equality and an XOR hash, and the entity's hash defers to it. Properties names
 * the associations and, under CompositeID, the dotted key paths for criteria.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class R_Hol_WorkingCalendar_WorkCenter: DomainObject<R_Hol_WorkingCalendar_WorkCenter.DomainObjectID>
   {

      #region Constructors

      public R_Hol_WorkingCalendar_WorkCenter() { }

      public R_Hol_WorkingCalendar_WorkCenter(DomainObjectID id)
      {
         ID = id;
      }
      #endregion

      #region Getters & Setters

      /// <summary>
      /// Taken from the key object, not from the WorkingCalendar or WorkCenter associations.
      /// </summary>
      public virtual int WorkingCalendarID { get { return id.WorkingCalendarID; } }

      public virtual int WorkCenterID { get { return id.WorkCenterID; } }

      private Orh_Hol_WorkingCalendar _workingCalendar;

      public virtual Orh_Hol_WorkingCalendar WorkingCalendar
      {
         get { return _workingCalendar; }
         set { _workingCalendar = value; }
      }

      private Gen_AdministrationItem _workCenter;

      public virtual Gen_AdministrationItem WorkCenter
      {
         get { return _workCenter; }
         set { _workCenter = value; }
      }

      #endregion

      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      [Serializable]
      public class DomainObjectID
      {

         private int _workingCalendarID;

         private int _workCenterID;
#region Constructors
         public DomainObjectID() { }

         public DomainObjectID(int WorkingCalendarID, int WorkCenterID)
         {
         this._workingCalendarID = WorkingCalendarID;
         this._workCenterID = WorkCenterID;
         }
#endregion

         /// <summary>
         /// The setters are protected, so outside code sets both key parts through the two-argument
         /// constructor.
         /// </summary>
         public int WorkingCalendarID
         {
            get { return _workingCalendarID; }
            protected set { _workingCalendarID = value; }
         }

         public int WorkCenterID
         {
            get { return _workCenterID; }
            protected set { _workCenterID = value; }
         }

         /// <summary>
         /// Equal only when both ids match. A DomainObjectID nested in another entity class is a
         /// different type, so the as-cast yields null and the result is false.
         /// </summary>
         public override bool Equals(object obj)
         {
            if (obj == (object)this)
               return true;

            if (obj == null)
               return false;

            DomainObjectID other = obj as DomainObjectID;
            if (other == null)
               return false;

            if (this.WorkingCalendarID != other.WorkingCalendarID)
               return false;

            if (this.WorkCenterID != other.WorkCenterID)
               return false;

            return true;
         }

         /// <summary>
         /// Example: calendar 4 and center 4 give 4 ^ 4 = 0, as does any pair of equal ids. Such
         /// keys share a hash while Equals still separates them.
         /// </summary>
         public override int GetHashCode()
         {
            int result = this.WorkingCalendarID.GetHashCode();

            result = result ^ this.WorkCenterID.GetHashCode();

            return result;

         }
      }

      public struct Properties
      {

         public const string ID = "ID";
         public const string WorkingCalendar = "WorkingCalendar";
         public const string WorkCenter = "WorkCenter";

         public struct CompositeID
         {
            public const string WorkingCalendarID = "ID.WorkingCalendarID";
            public const string WorkCenterID = "ID.WorkCenterID";
         }
      }


   }
}
