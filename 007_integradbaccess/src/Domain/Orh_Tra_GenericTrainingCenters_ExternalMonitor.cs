/*
 * Holds an external monitor's contact and qualification details as a domain object keyed by an
 * int. Each string setter validates its value before storing it. On a bad value the setter writes
 * an error to the log and returns, so the field keeps its old value and nothing is thrown. Surname
 * and Name refuse null, while the other fields accept null and only check length. The Constraints
 * struct repeats each limit as a public constant, and Properties provides property-name strings.
 */
using System;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Abstract Monitor externo
    /// </summary>    
    [Serializable]
    public class Orh_Tra_GenericTrainingCenters_ExternalMonitor : DomainObject<int>
    {

        /// <summary>
        /// All fields start as null. Surname and Name stay null until a valid non-null value is
        /// assigned, because their setters reject null.
        /// </summary>
        private string _surname;
        private string _name;
        private string _remarks;
        private string _idCard;
        private string _email;
        private string _qualifications;
        private string _phoneNumber;
        #region Constructors


        public Orh_Tra_GenericTrainingCenters_ExternalMonitor()
        {
        }

        /// <summary>
        /// Sets only the identifier on the base type; every other field is still null afterwards.
        /// </summary>
        public Orh_Tra_GenericTrainingCenters_ExternalMonitor(int id)
        {
            base.ID = id;
        }


		#endregion


        #region Domain properties

        /// <summary>
        /// Null is logged and ignored, and so is any value longer than 50 characters, so the
        /// previous surname survives. A 51-character string leaves _surname unchanged, while a
        /// 50-character one is stored.
        /// </summary>
        public virtual string Surname
        {
            get { return _surname; }

            set
            {
                if (value == null)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Surname Asignación de NULL a" +
                        " campo no anulable";
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    // Returning here means the caller's assignment has no effect and no error is
                    // raised. The log is the only trace of the rejection.
                    return;
                }

                // This 50 is a separate literal and must be kept equal to
                // Constraints.Surname_MAXLENGTH.
                if (value.Length > 50)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Surname MAX LEN(" + 50
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message,Log.ERROR);
                    return;
                }

                _surname = value;

            
            }
        }

        /// <summary>
        /// Follows the same rule as Surname: null is rejected, the limit is 50, and a rejected
        /// value is logged while the old name is kept.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }

            set
            {
                if (value == null)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Name Asignación de NULL a" +
                        " campo no anulable";
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }

                if (value.Length > 50)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Name MAX LEN(" + 50
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message,Log.ERROR);
                    return;
                }

                _name = value;

            
            }
        }


        public virtual string Remarks
        {
            get { return _remarks; }
            set
            {
                // Null is allowed and clears the field. Only a non-null value over 2000 characters
                // is rejected.
                if (value != null && value.Length > 2000)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Remarks MAX LEN(" + 2000
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }
                _remarks = value;


            
            }
        }

        public virtual string IdCard
        {
            get { return _idCard; }
            set
            {
                // The limit is 10 characters. An 11-character value is logged with its full text
                // and then discarded.
                if (value != null && value.Length > 10)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.IdCard MAX LEN(" + 10
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }
                _idCard = value;

            }
        }

        public virtual string Email
        {
            get { return _email; }
            set
            {
                // Only the length is checked, up to 150 characters; the address format itself is
                // not validated.
                if (value != null && value.Length > 150)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Email MAX LEN(" + 150
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }
                _email = value;

            }
        }

        public virtual string Qualifications
        {
            get { return _qualifications; }
            set
            {
                // The limit is 500 characters, mirrored by Constraints.Qualifications_MAXLENGTH.
                if (value != null && value.Length > 500)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.Qualifications MAX LEN(" 
                            + 500
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }
                _qualifications = value;


            
            }
        }

        public virtual string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                // The limit is 20 characters. The content is not checked, so any characters up to
                // that length are stored.
                if (value != null && value.Length > 20)
                {
                    string message = "Orh_Tra_GenericTrainingCenters_ExternalMonitor.PhoneNumber MAX LEN(" + 20
                            + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(message, Log.ERROR);
                    return;
                }
                _phoneNumber = value;

            }
        }

	#endregion // Domain properties



	#region Object Members

	/// <summary>
	/// Codigo Hash.
	/// </summary>
	/// <returns></returns>
	public override int GetHashCode()
	{
		// The hash depends only on ID, so two instances with the same ID hash alike whatever their
		// other fields hold.
		return ID.GetHashCode();
	}

	#endregion



        #region Constraints

        /// <summary>
        /// Public copies of the setter limits. The setters do not read these constants, so each
        /// literal in a setter must change together with its constant here.
        /// </summary>
        public struct Constraints
            {
                public const int Surname_MAXLENGTH = 50;
                public const int Name_MAXLENGTH = 50;
                public const int Remarks_MAXLENGTH = 2000;
                public const int IdCard_MAXLENGTH = 10;
                public const int Email_MAXLENGTH = 150;
                public const int Qualifications_MAXLENGTH = 500;
                public const int PhoneNumber_MAXLENGTH = 20;

            } 

        #endregion

        #region Properties names

        /// <summary>
        /// public struct Properties, dictionary of string. Define
        /// a name for the Domain Object attribute.
        /// P.e: Orh_Tra_GenericTrainingCenters_ExternalMonitor.Properties.FirstName="FirstName"
        /// </summary>
        public struct Properties
        {
                  /// <summary>
                  /// Each value equals the name of its constant.
                  /// </summary>
                  public const string itorId = "itorId";
                  public const string Surname = "Surname";
                  public const string Name = "Name";
                  public const string Remarks = "Remarks";
                  public const string IdCard = "IdCard";
                  public const string Email = "Email";
                  public const string Qualifications = "Qualifications";
                  public const string PhoneNumber = "PhoneNumber";

        } 

	#endregion
    }
}
