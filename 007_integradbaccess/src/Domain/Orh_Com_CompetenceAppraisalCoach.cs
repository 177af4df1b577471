/*
 * Persistent entity with an int id and no other fields. Its hash is the id's hash, and Properties
 * names the ID path for queries.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class Orh_Com_CompetenceAppraisalCoach : DomainObject<int>
   {

      #region Constructors

      public Orh_Com_CompetenceAppraisalCoach() { }

      public Orh_Com_CompetenceAppraisalCoach(int id)
      {
         ID = id;
      }
      #endregion
  
      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      public struct Properties
      {

         public const string ID = "ID";
      }
   }
}
