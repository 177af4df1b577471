/*
 * Holds one employee publication record as a persistent entity with an int id. It carries
 * bibliographic text fields, nullable page and year numbers, and a country reference. Every
 * property is a virtual getter and setter over a private field with no checks. The Properties
 * struct gives the property names as constants for building queries.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Emp_EmployeePublication : DomainObject<int>
    {
        #region Variables Locales
        private string _author;

        private string _title;

        private string _name;

        private string _volume;

        /// <summary>
        /// Nullable, so a missing page number stays null instead of 0. Nothing checks that
        /// StartPage is at most EndPage.
        /// </summary>
        private int? _startPage;

        private int? _endPage;

        private string _editorial;

        private int? _year;

        private string _iSSNorISBN;

        #endregion

        #region Referencias
        /// <summary>
        /// Country is held as a Gen_AdministrationItem reference, not as text.
        /// </summary>
        private Gen_AdministrationItem _country;

        #endregion
        #region Propiedades

        /// <summary>
        /// The constants repeat the property names so that queries can name properties without bare
        /// literals. Renaming a property means updating its constant too.
        /// </summary>
        public struct Properties // PropertyNames
        {
            public const string ID = "ID";
            public const string Author = "Author";
            public const string Title = "Title";
            public const string Name = "Name";
            public const string Volume = "Volume";
            public const string StartPage = "StartPage";
            public const string EndPage = "EndPage";
            public const string Editorial = "Editorial";
            public const string Year = "Year";
            public const string ISSNorISBN = "ISSNorISBN";
            public const string Country = "Country";
        }

        public virtual string Author
        {
            get { return _author; }
            set { _author = value; }
        }
        public virtual string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public virtual string Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        public virtual int? StartPage
        {
            get { return _startPage; }
            set { _startPage = value; }
        }
        public virtual int? EndPage
        {
            get { return _endPage; }
            set { _endPage = value; }
        }
        public virtual string Editorial
        {
            get { return _editorial; }
            set { _editorial = value; }
        }
        public virtual int? Year
        {
            get { return _year; }
            set { _year = value; }
        }
        public virtual string ISSNorISBN
        {
            get { return _iSSNorISBN; }
            set { _iSSNorISBN = value; }
        }
        public virtual Gen_AdministrationItem Country
        {
            get { return _country; }
            set { _country = value; }
        }
        #endregion
        #region ctors
        public Orh_Emp_EmployeePublication()
        {
        }

        public Orh_Emp_EmployeePublication(
            int id)
        {
            base.ID = id;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The hash follows ID alone, so two instances with the same id hash alike whatever their
        /// other fields. If the id changes while the object sits in a hashed set, it is left under
        /// its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
    }
}
