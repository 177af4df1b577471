/*
 * Persistent entity keyed by a composite of type id and order, holding a required name, a
 * Gen_AdministrationItem type and an Orh_Emp_EmployeeCareerDevelopmentMasterStage. The nested
 * DomainObjectID carries the two key parts and defines value equality and hashing over them, and
 * the entity's own GetHashCode reuses that hash. The Name setter refuses null and names over 200
 * characters by logging, without throwing. Properties lists the query paths, and CompositeID gives
 * the dotted paths into the key.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType: DomainObject<R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType.DomainObjectID>
   {

      #region Constructors

      public R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType() { }

      public R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType(DomainObjectID id)
      {
         ID = id;
      }
      #endregion

      #region Getters & Setters

      /// <summary>
      /// Read-only views of the key parts, read through the inherited id field rather than stored
      /// separately. To change them, assign a new DomainObjectID.
      /// </summary>
      public virtual int TypeID { get { return id.TypeID; } }

      public virtual int Order { get { return id.Order; } }

      private string _name;

      /// <summary>
      /// MaxLength = 200; Required = true
      /// </summary>
      /// <value></value>
      public virtual string Name
      {
         get { return _name; }
         // A rejected value only logs at ERROR and leaves _name unchanged, so the caller gets no
         // signal. Example: null logs the not-nullable message and returns; a 201-character name
         // logs "MAX LEN(200) Excedida: 201"; a 200-character name is stored.
         set
         {
            if (value == null)
            {
               string msgNullValueError = "R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType.Name Asignación de NULL a campo no anulable";
               util.Log.Write(msgNullValueError, util.Log.ERROR);
               return;
            }
            if (value.Length > Constraints.Name_MAXLENGTH)
            {
               string msgContraintError = "R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
               util.Log.Write(msgContraintError, util.Log.ERROR);
            }
            else
               _name = value;
         }
      }

      private Gen_AdministrationItem _type;

      public virtual Gen_AdministrationItem Type
      {
         get { return _type; }
         set { _type = value; }
      }

      private Orh_Emp_EmployeeCareerDevelopmentMasterStage _masterStage;

      public virtual Orh_Emp_EmployeeCareerDevelopmentMasterStage MasterStage
      {
         get { return _masterStage; }
         set { _masterStage = value; }
      }

      #endregion

      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      /// <summary>
      /// Composite key with value semantics. Two instances with the same TypeID and Order are
      /// equal, which NHibernate relies on to match composite ids to the same row.
      /// </summary>
      [Serializable]
      public class DomainObjectID
      {

         private int _typeID;

         private int _order;
#region Constructors
         public DomainObjectID() { }

         public DomainObjectID(int TypeID, int Order)
         {
         this._typeID = TypeID;
         this._order = Order;
         }
#endregion

         public int TypeID
         {
            get { return _typeID; }
            set { _typeID = value; }
         }

         public int Order
         {
            get { return _order; }
            set { _order = value; }
         }

         /// <summary>
         /// Checks reference identity first, then null and type, then each key part in turn.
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

            if (this.TypeID != other.TypeID)
               return false;

            if (this.Order != other.Order)
               return false;

            return true;
         }

         /// <summary>
         /// XOR of the two int hashes, which for int are the values themselves. Example: TypeID 3
         /// and Order 5 give 3 ^ 5 = 6. TypeID 5 and Order 3 also give 6, and Equals then tells
         /// them apart.
         /// </summary>
         public override int GetHashCode()
         {
            int result = this.TypeID.GetHashCode();

            result = result ^ this.Order.GetHashCode();

            return result;

         }
      }

      public struct Properties
      {

         public const string ID = "ID";
         public const string Name = "Name";
         public const string Order = "Order";
         public const string Type = "Type";
         public const string MasterStage = "MasterStage";

         /// <summary>
         /// Dotted paths that reach inside the composite key in criteria.
         /// </summary>
         public struct CompositeID
         {
            public const string TypeID = "ID.TypeID";
            public const string Order = "ID.Order";
         }
      }
      public struct Constraints
      {
         public const int Name_MAXLENGTH = 200;
      }


   }
}
