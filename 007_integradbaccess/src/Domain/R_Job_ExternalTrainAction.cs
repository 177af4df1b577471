/*
 * Persistent entity tying an external training action to an Orh_Job_Job, keyed by the pair of
 * train action id and job id in the nested DomainObjectID. It records an optional compulsory flag
 * and remarks capped at 400 characters, and the Remarks setter logs and discards longer text
 * instead of throwing. The key class gives value equality and an XOR hash used by the entity's
 * GetHashCode, and Properties lists the query paths.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class R_Job_ExternalTrainAction: DomainObject<R_Job_ExternalTrainAction.DomainObjectID>
   {

      #region Constructors

      public R_Job_ExternalTrainAction() { }

      public R_Job_ExternalTrainAction(DomainObjectID id)
      {
         ID = id;
      }
      #endregion

      #region Getters & Setters

      /// <summary>
      /// Read from the key object. Because the key's setters are public, changing that object
      /// changes these values too.
      /// </summary>
      public virtual int TrainActionId { get { return id.TrainActionId; } }

      public virtual int JobId { get { return id.JobId; } }

      /// <summary>
      /// Nullable, so an unset compulsory status stays distinct from false.
      /// </summary>
      private Nullable<bool> _isCompulsory;

      public virtual Nullable<bool> IsCompulsory
      {
         get { return _isCompulsory; }
         set { _isCompulsory = value; }
      }

      private string _remarks;

      /// <summary>
      /// MaxLength = 400;
      /// </summary>
      /// <value></value>
      public virtual string Remarks
      {
         get { return _remarks; }
         // Null is accepted. Text over 400 characters is logged at ERROR and dropped. Example: a
         // 450-character remark logs "MAX LEN(400) Excedida: 450" and _remarks keeps its previous
         // value.
         set
         {
            if ((value != null) && (value.Length > Constraints.Remarks_MAXLENGTH))
            {
               string msgContraintError = "R_Job_ExternalTrainAction.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
               util.Log.Write(msgContraintError, util.Log.ERROR);
            }
            else
               _remarks = value;
         }
      }

      private Gen_AdministrationItem _administrationItem;

      public virtual Gen_AdministrationItem AdministrationItem
      {
         get { return _administrationItem; }
         set { _administrationItem = value; }
      }

      private Orh_Job_Job _job;

      public virtual Orh_Job_Job Job
      {
         get { return _job; }
         set { _job = value; }
      }

      #endregion

      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      [Serializable]
      public class DomainObjectID
      {

         private int _trainActionId;

         private int _jobId;
#region Constructors
         public DomainObjectID() { }

         public DomainObjectID(int TrainActionId, int JobId)
         {
         this._trainActionId = TrainActionId;
         this._jobId = JobId;
         }
#endregion

         public int TrainActionId
         {
            get { return _trainActionId; }
            // Changing a key part after the entity is in a hashed collection changes its hash.
            set { _trainActionId = value; }
         }

         public int JobId
         {
            get { return _jobId; }
            set { _jobId = value; }
         }

         /// <summary>
         /// Checks run in order: reference identity, null, type, then each key part.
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

            if (this.TrainActionId != other.TrainActionId)
               return false;

            if (this.JobId != other.JobId)
               return false;

            return true;
         }

         /// <summary>
         /// Example: TrainActionId 12 and JobId 10 give 12 ^ 10 = 6.
         /// </summary>
         public override int GetHashCode()
         {
            int result = this.TrainActionId.GetHashCode();

            result = result ^ this.JobId.GetHashCode();

            return result;

         }
      }

      public struct Properties
      {

         public const string ID = "ID";
         public const string IsCompulsory = "IsCompulsory";
         public const string Remarks = "Remarks";
         public const string AdministrationItem = "AdministrationItem";
         public const string Job = "Job";

         /// <summary>
         /// Dotted paths into the composite key, used to filter criteria on either id.
         /// </summary>
         public struct CompositeID
         {
            public const string TrainActionId = "ID.TrainActionId";
            public const string JobId = "ID.JobId";
         }
      }

      /// <summary>
      /// Holds the length checked by the Remarks setter and quoted in its log message.
      /// </summary>
      public struct Constraints
      {
         public const int Remarks_MAXLENGTH = 400;
      }


   }
}
