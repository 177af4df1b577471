using System;
using integradbaccess.Core;
using integradbaccess.util;


namespace integradbaccess.Domain {
	/// <summary>
	/// Implementación de Orh_Emp_EmployeeConference
	/// </summary>
	[Serializable]
	public class Orh_Emp_EmployeeConference : DomainObject<int> 
	{
		#region Constructors
		public Orh_Emp_EmployeeConference() {}
		public Orh_Emp_EmployeeConference(int id) { base.ID = id; }
		#endregion
		
		#region Constants struct
		public struct Constants
		{
			/// <summary>
			/// These strings are stored text values, so spelling and accents must match the data
			/// exactly.
			/// </summary>
			public struct CATEGORY_TYPE
			{
				public const string TECHNICAL = "Técnica";
				public const string SCIENTIFIC = "Científica";
			}

			public struct CONFERENCE_TYPE
			{
				public const string NATIONAL = "Nacional";
				public const string INTERNATIONAL = "Internacional";
			}

			public struct PUBLICATION_TYPE
			{
				/// <summary>
				/// The _OLD values are kept so rows saved with the earlier labels can still be
				/// recognised next to the current ones.
				/// </summary>
				public const string JOURNAL_OLD = "Revista";
				public const string BOOK_OLD = "Libro";
				public const string JOURNAL = "Artículo";
				public const string BOOK = "Publicación";
			}

			/// <summary>
			/// Type holds one of these codes: 1 for publication, 2 for conference, 3 for other
			/// conference. Nothing in this class checks the value.
			/// </summary>
			public struct TYPE
			{
				public const int PUBLICATION = 1;
				public const int CONFERENCE = 2;
				public const int OTHER_CONFERENCE = 3;
			}
		}
		#endregion
		
		#region Properties
                
		/// <summary>
		/// A plain int with default 0, which matches none of the TYPE codes until it is set.
		/// </summary>
		private int _type;

		/// <summary>
		/// Get/Set para el campo Type
		/// </summary>
		public virtual int Type 
		{
			get{ return _type; }
			set{
				_type = value;
			}
		}
                
		private string _author;

		/// <summary>
		/// Get/Set para el campo Author
		/// </summary>
		public virtual string Author 
		{
			get{ return _author; }
			set{
				_author = value;
			}
		}
                
		private string _contributionTitle;

		/// <summary>
		/// Get/Set para el campo ContributionTitle
		/// </summary>
		public virtual string ContributionTitle 
		{
			get{ return _contributionTitle; }
			set{
				_contributionTitle = value;
			}
		}
                
		private string _organization;

		/// <summary>
		/// Get/Set para el campo Organization
		/// </summary>
		public virtual string Organization 
		{
			get{ return _organization; }
			set{
				_organization = value;
			}
		}
                
		private string _title;

		/// <summary>
		/// Get/Set para el campo Title
		/// </summary>
		public virtual string Title 
		{
			get{ return _title; }
			set{
				_title = value;
			}
		}
                
		/// <summary>
		/// One field holds either an ISSN or an ISBN; which one depends on whether the row is a
		/// journal or a book.
		/// </summary>
		private string _iSSNorISBN;

		/// <summary>
		/// Get/Set para el campo ISSNorISBN
		/// </summary>
		public virtual string ISSNorISBN 
		{
			get{ return _iSSNorISBN; }
			set{
				_iSSNorISBN = value;
			}
		}
                
		private string _volume;

		/// <summary>
		/// Get/Set para el campo Volume
		/// </summary>
		public virtual string Volume 
		{
			get{ return _volume; }
			set{
				_volume = value;
			}
		}
                
		/// <summary>
		/// StartPage and EndPage are independent nullable values, and nothing here checks that
		/// start does not exceed end.
		/// </summary>
		private System.Nullable<int> _startPage;

		/// <summary>
		/// Get/Set para el campo StartPage
		/// </summary>
		public virtual System.Nullable<int> StartPage 
		{
			get{ return _startPage; }
			set{
				_startPage = value;
			}
		}
                
		private System.Nullable<int> _endPage;

		/// <summary>
		/// Get/Set para el campo EndPage
		/// </summary>
		public virtual System.Nullable<int> EndPage 
		{
			get{ return _endPage; }
			set{
				_endPage = value;
			}
		}
                
		private string _place;

		/// <summary>
		/// Get/Set para el campo Place
		/// </summary>
		public virtual string Place 
		{
			get{ return _place; }
			set{
				_place = value;
			}
		}
                
		/// <summary>
		/// Date and Year are both kept because some records only know the year.
		/// </summary>
		private System.Nullable<System.DateTime> _date;

		/// <summary>
		/// Get/Set para el campo Date
		/// </summary>
		public virtual System.Nullable<System.DateTime> Date 
		{
			get{ return _date; }
			set{
				_date = value;
			}
		}
                
		private string _editorial;

		/// <summary>
		/// Get/Set para el campo Editorial
		/// </summary>
		public virtual string Editorial 
		{
			get{ return _editorial; }
			set{
				_editorial = value;
			}
		}

		private System.Nullable<int> _year;
		/// <summary>
		/// Get/Set para el campo Year
		/// </summary>
		public virtual System.Nullable<int> Year
		{
			get{ return _year; }
			set{
				_year = value;
			}
		}		
		private string _remarks;

		/// <summary>
		/// Get/Set para el campo Remarks
		/// </summary>
		public virtual string Remarks 
		{
			get{ return _remarks; }
			set{
				_remarks = value;
			}
		}

		/// <summary>
		/// Several relations point to Gen_AdministrationItem, each for a different list of choices,
		/// so the property name decides which list applies.
		/// </summary>
		private Gen_AdministrationItem _participationType;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationItem
		/// </summary>
		public virtual Gen_AdministrationItem ParticipationType
		{
			get{ return _participationType; }
			set{
				_participationType = value;
				}
		}

		private Gen_AdministrationItem _categoryType;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationItem
		/// </summary>
		public virtual Gen_AdministrationItem CategoryType
		{
			get{ return _categoryType; }
			set{
				_categoryType = value;
				}
		}

		private Gen_AdministrationItem _conferenceType;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationItem
		/// </summary>
		public virtual Gen_AdministrationItem ConferenceType
		{
			get{ return _conferenceType; }
			set{
				_conferenceType = value;
				}
		}

		private Orh_Emp_Employee _employee;
		/// <summary>
		/// Get/Set para la relación con Orh_Emp_Employee
		/// </summary>
		public virtual Orh_Emp_Employee Employee
		{
			get{ return _employee; }
			set{
				_employee = value;
				}
		}
		
		private Gen_AdministrationItem _country;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationItem
		/// </summary>
		public virtual Gen_AdministrationItem Country
		{
			get{ return _country; }
			set{
				_country = value;
				}
		}

		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			// Hashing uses only ID, so a transient object with the default ID shares its hash with
			// every other unsaved instance.
			return ID.GetHashCode();
		}
		#endregion

		#region Properties struct
		public struct Properties {
			public const string ID = "ID";
			public const string Type = "Type";
			public const string Author = "Author";
			public const string ContributionTitle = "ContributionTitle";
			public const string Organization = "Organization";
			public const string Title = "Title";
			public const string ISSNorISBN = "ISSNorISBN";
			public const string Volume = "Volume";
			public const string StartPage = "StartPage";
			public const string EndPage = "EndPage";
			public const string Place = "Place";
			public const string Date = "Date";
			public const string ParticipationType = "ParticipationType";
			public const string CategoryType = "CategoryType";
			public const string ConferenceType = "ConferenceType";
			public const string Employee = "Employee";
			public const string Country = "Country";
			public const string Remarks = "Remarks";
			public const string Editorial = "Editorial";
			public const string Year = "Year";
		}
		#endregion
	}
}
