/*
 * Persistent entity linking an Orh_Com_Competence to an Orh_Com_LearningPlan, with a description,
 * optional progress and compromise date, and a char type. The properties are virtual get/set pairs
 * with no validation, which lets NHibernate proxy them. Nested structs hold named char codes and
 * the property-name strings used to build queries.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
   [Serializable]
   public class Orh_Com_LearningPlanCompetence : DomainObject<int>
   {
      #region Constants
      /// <summary>
      /// Named char codes. Type is also a char, but its setter accepts any value, not only these.
      /// </summary>
      public struct Constants
      {
         public struct TypeCareerDevelopment
         {
            public const char STRENGTH = 'S';
            public const char DEVELOPMENTNEED = 'D';
         }
      }
      #endregion  

      #region Constructors

      public Orh_Com_LearningPlanCompetence() { }

      public Orh_Com_LearningPlanCompetence(int id)
      {
         ID = id;
      }
      #endregion
  
      #region Getters & Setters

      private string _description;

      public virtual string Description
      {
         get { return _description; }
         set { _description = value; }
      }

      /// <summary>
      /// Nullable, so an unset progress is kept as null rather than 0.
      /// </summary>
      private Nullable<int> _progress;

      public virtual Nullable<int> Progress
      {
         get { return _progress; }
         set { _progress = value; }
      }

      private Nullable<DateTime> _compromiseDate;

      public virtual Nullable<DateTime> CompromiseDate
      {
         get { return _compromiseDate; }
         set { _compromiseDate = value; }
      }

      /// <summary>
      /// A char defaults to '\0' until it is set, which matches neither code above.
      /// </summary>
      private char _type;

      public virtual char Type
      {
         get { return _type; }
         set { _type = value; }
      }

      private Orh_Com_Competence _competence;

      public virtual Orh_Com_Competence Competence
      {
         get { return _competence; }
         set { _competence = value; }
      }

      private Orh_Com_LearningPlan _learningPlan;

      public virtual Orh_Com_LearningPlan LearningPlan
      {
         get { return _learningPlan; }
         set { _learningPlan = value; }
      }

      #endregion

      /// <summary>
      /// The hash follows the id only, so it changes if the id is assigned after the object has
      /// been put in a hashed collection.
      /// </summary>
      public override int GetHashCode()
      {
         return ID.GetHashCode();
      }

      /// <summary>
      /// Property names as strings, for building criteria without literals scattered through
      /// callers.
      /// </summary>
      public struct Properties
      {
         public const string LearningPlanCompetenceID = "LearningPlanCompetenceID";
         public const string Description = "Description";
         public const string Progress = "Progress";
         public const string CompromiseDate = "CompromiseDate";
         public const string Type = "Type";
         public const string Competence = "Competence";
         public const string LearningPlan = "LearningPlan";
      }
   }
}
