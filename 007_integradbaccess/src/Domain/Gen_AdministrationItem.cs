/*
 * Defines a persisted administration item: a named entry with optional order, remarks, item code,
 * edition status, parent item and parameter type. Its string setters check the length limits in
 * Constraints. On a bad value they write an error log entry and keep the previous value instead of
 * throwing. Nested structs hold the type codes, the maximum lengths and the property-name strings
 * used to build criteria queries.
 */
using System;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Description résumée de Gen_AdministrationItem.
	/// </summary>
	[Serializable]
	public class Gen_AdministrationItem : DomainObject<int>
	{
		#region DEFINITION DE CONSTANTES
		/// <summary>
		/// Type codes for items. Most are two characters, matching ParTypeID_MAXLENGTH, while the
		/// ADMITEM_SALARY_ values and JOBOFFERTARGETGROUP are longer.
		/// </summary>
		public struct Constants
		{
			public const string INTERESTAREA						= "IA";
			public const string KNOWLEDGE_AREA						= "FA";
			
			public const string QUALIFICATION						= "ES";
			public const string ENTERPRISESECTOR					= "SC";
			public const string PROFESSIONALAREA					= "LA";
			public const string PROFESSIONALFUNCTION				= "FP";
			public const string WORKCENTER							= "CT";
			public const string LANGUAGELEVELS						= "LL";
			public const string RESULTOBJETIVE						= "RO";
			public const string RESULTTRAININGPLANACTION			= "RA";
			public const string RESULTGLOBALEVALUATION				= "RE";
			public const string FUNCTIONALAREA						= "AF";
			public const string PAYTYPE								= "TI";
			public const string NACIONALITY							= "NC";
			public const string LANGUAGESOURCE						= "LF";
			public const string GEOGRAPHICDESTINATION				= "DE";
			public const string PERIODOFDISPONIBILITY				= "AP";
			public const string LEVEL								= "WL";
			public const string RESPONSABILITYAREA					= "AR";
			public const string CRITERIA							= "DF";
			public const string OFFICIALCERTIFICATE					= "OC";
			public const string SUBDIVISION							= "SD";
			public const string TRAININGTYPE						= "TT";
			public const string TRAININGPROGRAM						= "PF";
			public const string EMPQUALIFICATIONSTATE				= "ET";
			public const string ROL									= "RL";
			public const string DIVISION							= "BU";
			public const string COUNTRYDR							= "DR";
			public const string PROFESSIONALGROUP					= "PG";
			public const string PROJECTTYPE							= "PJ";
			public const string CONVOCATORYTYPE						= "CV";
			public const string RESPONSABILITYLEVEL					= "GR";
			public const string PUBLICATIONCATEGORY					= "CB";
			public const string PUBLICATIONTYPE						= "PB";
			public const string PUBLICATIONCOUNTRY					= "PP";
			public const string CONFERENCETYPE						= "CG";
			public const string PARTICIPATIONTYPE					= "PA";
			public const string USUALHOLIDAYS						= "UH";
			public const string OTHERHOLIDAYS						= "OH";
			public const string WORKINGCALENDARDAYS					= "WD";
			public const string RECRUITMENTCONTRACT					= "RC";
			public const string RECRUITMENTWORKINGDAY				= "RJ";
			public const string RECRUITMENTOFFERLOCATION			= "OL";
			public const string RECRUITMENTCATEGORY					= "OG";
			public const string RECRUITMENTMINQUALIFICATION			= "OE";
			public const string RECRUITMENTMINEXPERIENCETIME		= "OX";
			public const string RECRUITMENTLEVEL					= "OT";
			public const string RECRUITMENTOTHERREQUIREMENTS		= "OR";
			public const string RECRUITMENTCOMPANY					= "RP";
			public const string RECRUITMENTSPECIALITY				= "SP";
			public const string DOMAININTERESTS						= "CI";
			public const string LOCALIZATION						= "LO";
			public const string DRIVINGLICENSE						= "DL";
			public const string CONTRACTHIREREASONS					= "AL";
			public const string CONTRACTFIREREASONS					= "BA";
			public const string CONTRACTTYPES						= "TC";
			public const string COSTCENTER							= "CC";
			public const string CATEGORYGROUP						= "GC";
			public const string PROFESIONALCATEGORY					= "CP";
			public const string DOCUMENTTYPE						= "TD";
			
			public const string PROJECTINDICATORINCOMES				= "II";
			public const string PROJECTINDICATOREXPENSES			= "IE";
			public const string PROJECTINDICATOROUTOFBUDGET			= "IP";
			
			public const string PROJECTINDICATORINCOMESCLIENT		= "IC";
			public const string PROJECTINDICATOREXPENSESCLIENT		= "ID";
			public const string PROJECTINDICATOROUTOFBUDGETCLIENT	= "IF";

			public const string BUDGETENTRY							= "BE";

			public const string CAREERDEVELOPMENTPROCESS			= "CD";

			public const string SALARYCONCEPT_VARIABLE				= "SV";
			public const string SALARYCONCEPT_FIXED					= "SF";

			/// <summary>
			/// These values equal their own constant names rather than short codes.
			/// </summary>
			public const string ADMITEM_SALARY_GROSS				= "ADMITEM_SALARY_GROSS";
			public const string ADMITEM_SALARY_BASE					= "ADMITEM_SALARY_BASE";
			public const string ADMITEM_SALARY_EARNED				= "ADMITEM_SALARY_EARNED";
			public const string ADMITEM_SALARY_EMPLOYEESS			= "ADMITEM_SALARY_EMPLOYEESS";
			public const string ADMITEM_SALARY_COMPANYSS			= "ADMITEM_SALARY_COMPANYSS";
			public const string ADMITEM_SALARY_EMPLOYEEIRPF			= "ADMITEM_SALARY_EMPLOYEEIRPF";
			public const string ADMITEM_SALARY_SALARYCOSTCOMPANY	= "ADMITEM_SALARY_SALARYCOSTCOMPANY";
			public const string ADMITEM_SALARY_VARIABLE				= "ADMITEM_SALARY_VARIABLE";
			public const string ADMITEM_SALARY_VARIABLE_BONUS		= "ADMITEM_SALARY_VARIABLE_BONUS";
			public const string ADMITEM_SALARY_VARIABLE_INSURANCE	= "ADMITEM_SALARY_VARIABLE_INSURANCE";
			public const string ADMITEM_SALARY_VARIABLE_OTHERS1		= "ADMITEM_SALARY_VARIABLE_OTHERS1";
			public const string ADMITEM_SALARY_VARIABLE_OTHERS2		= "ADMITEM_SALARY_VARIABLE_OTHERS2";
			
			//DALBETRO
			public const string DALBETRO_COUNTRY					= "EC";
			public const string DALBETRO_PROVINCE					= "EP";

			public const string JOBOFFERTARGETGROUP					= "JOBOFFERTARGETGROUP";
			public const string CALNERENGROUPS					= "SG";
			public const string MOBILITYMOTIVATIONS					= "MM";
			public const string LANGUAGELVEL						= "LR";
			public const string MOBILITYREJECTIONMOTIVE				= "MR";
			
			//SYREREN
			public const string PROJECT_TYPE_SYREREN					= "PT";
			/// <summary>
			/// Shares the value "PB" with PUBLICATIONTYPE, so a comparison by code cannot tell the
			/// two apart.
			/// </summary>
			public const string PROJECT_FINANCIAL_TYPE_SYREREN		= "PB";
			/// <summary>
			/// Shares the value "PA" with PARTICIPATIONTYPE, so a comparison by code cannot tell
			/// the two apart.
			/// </summary>
			public const string PROJECT_INICIATIVE_TYPE_SYREREN		= "PA";
			public const string PROJECT_SCOPE_TYPE_SYREREN			= "PS";
			public const string PROJECT_NOTIFICATION_TYPE_SYREREN		= "PC";
			public const string PROJECT_PARTICIPATION_TYPE_SYREREN	= "PM";
			public const string PROJECT_CENTER_SYREREN				= "PD";
			public const string ROL_PARTICIPANT_SYREREN				= "TR";
			public const string PROJECT_ACCOUNTINGTYPES_SYREREN		= "ER";
			public const string PROJECT_ACCOUNTINGSUBFAMILY_SYREREN	= "SE";
		}

		#endregion

		#region DEFINICIÓN DE VARIABLES
		string				_name;
		int?				_orderCode;
		string				_remarks;
		string				_itemCode;
		int?				_editionStatus;
		Gen_AdministrationItem _parent;
		Gen_AdministrationParameterType	_type;
		#endregion

		#region DEFINICIÓN DE CONSTANTES DE TYPE

		public struct ConstantsType
		{
			public const string CD_TALENT							= "TALENT";
			public const string CD_ASSESSMENT						= "ASSESSMENT";

		}
		#endregion

		#region DEFINICIÓN DE CONSTANTES DE LONGITUDES MÁXIMAS DE CAMPOS

		/// <summary>
		/// Maximum lengths enforced by the Name, Remarks and ItemCode setters. ParTypeID_MAXLENGTH
		/// is not checked anywhere in this class.
		/// </summary>
		public struct Constraints
		{
			public const int	Name_MAXLENGTH						= 255;
			public const int	ParTypeID_MAXLENGTH					=   2;
			public const int	Remarks_MAXLENGTH					= 3000;
			public const int    ItemCode_MAXLENGTH					= 20;
		}
		#endregion

		#region CONSTRUCTORES
		/// <summary>
		/// Starts Name and ItemCode as empty strings, so an item made this way never has a null
		/// Name.
		/// </summary>
		public Gen_AdministrationItem()
		{
			_name = "";
			_itemCode = "";
		}

		/// <summary>
		/// Sets only the ID, leaving Name and ItemCode null, unlike the parameterless constructor.
		/// </summary>
		public Gen_AdministrationItem(int id)
		{
			this.ID = id;
		}

		#endregion

		#region PROPIEDADES
		/// <summary>
		/// Descripción elemento administración (Max 255)
		/// </summary>
		virtual public string Name
		{
			get{ return this._name; }
			set
			{
				// Rejects null and anything over 255 characters by logging and returning, so the
				// old value stays. Assigning 300 characters logs "MAX LEN(255) Excedida: 300" and
				// leaves Name unchanged. No exception is raised, so a caller that needs to know
				// must read Name back.
				if(value==null)
				{
					string ms = "Gen_AdministrationItem.Name Asignación de NULL a campo no anulable";
					Log.Write(ms, Log.ERROR);
					return;
				}
				if(value.Length > Constraints.Name_MAXLENGTH)
				{
					string ms = "Gen_AdministrationItem.Name MAX LEN("+Constraints.Name_MAXLENGTH+") Excedida: "+value.Length;
					Log.Write(ms, Log.ERROR);
					return;
				}
				this._name = value;
			}
		}

		/// <summary>
		/// Orden de presentación de los conceptos
		/// </summary>
		virtual public int? OrderCode
		{
			get{ return this._orderCode; }
			set{ this._orderCode = value; }
		}

		/// <summary>
		/// Observaciones (Max 3.000)
		/// </summary>
		virtual public string Remarks
		{
			get{ return this._remarks; }
			set
			{
				// Accepts null, unlike Name. Only strings longer than 3000 characters are dropped,
				// with an error log entry.
				if(value!=null && value.Length > Constraints.Remarks_MAXLENGTH)
				{
					string ms = "Gen_AdministrationItem.Remarks MAX LEN("+Constraints.Remarks_MAXLENGTH+") Excedida: "+value.Length;
					Log.Write(ms, Log.ERROR);
					return;
				}
				this._remarks = value;
			}
		}


		virtual public string ItemCode
		{
			get{ return this._itemCode; }
			set
			{
				// Same rule with the 20-character limit: null is stored, while a 21-character code
				// is logged and ignored.
				if(value!=null && value.Length > Constraints.ItemCode_MAXLENGTH)
				{
					string ms = "Gen_AdministrationItem.Name MAX LEN("+Constraints.ItemCode_MAXLENGTH+") Excedida: "+value.Length;
					Log.Write(ms, Log.ERROR);
					return;
				}
				this._itemCode = value;
			}
		}


		virtual public int? EditionStatus
		{
			get{ return this._editionStatus; }
			set{ this._editionStatus = value; }
		}


		/// <summary>
		/// Parent refers to another item of the same class, so items can form a tree.
		/// </summary>
		virtual public Gen_AdministrationItem Parent
		{
			get{ return this._parent; }
			set{ this._parent = value; }
		}

		virtual public Gen_AdministrationParameterType Type
		{
			get{ return this._type; }
			set{ this._type = value; }
		}
		#endregion

		#region PROPIEDADES (NOMBRES)
		/// <summary>
		/// Property names as strings for criteria expressions. Each must match the property it
		/// names, because a property renamed without updating this value breaks such queries only
		/// at runtime.
		/// </summary>
		public struct Properties
		{
			public const string ID					= "ID";
			public const string Name				= "Name";
			public const string OrderCode			= "OrderCode";
			public const string Remarks				= "Remarks";
			public const string Parent				= "Parent";
			public const string Type				= "Type";
			public const string ItemCode			= "ItemCode";
			public const string EditionStatus		= "EditionStatus";

		}
		#endregion

		/// <summary>
		/// Hashes by ID alone, so new Gen_AdministrationItem(5) and a loaded item with ID 5 give
		/// the same hash. If ID changes while the item is held in a hash set or used as a
		/// dictionary key, it can no longer be found there.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

	}
}
