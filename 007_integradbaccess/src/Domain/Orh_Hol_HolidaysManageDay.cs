/*
 * Holds a holiday day-handling setting as a persistent entity with an int id. It has a nullable
 * UseNatural flag and a Gen_AdministrationItem type reference, each exposed as a plain virtual
 * property.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Hol_HolidaysManageDay : DomainObject<int>
    {   
        #region Variables Locales
        /// <summary>
        /// Three-state: null means no value is stored, which is distinct from false.
        /// </summary>
        private bool? _useNatural;

        #endregion

        #region Referencias
        private Gen_AdministrationItem _type;

        #endregion
        #region Propiedades

        public struct Properties // PropertyNames
        {
            public const string UseNatural = "UseNatural";
            public const string Type = "Type";
        }

        public virtual bool? UseNatural
        {
            get { return _useNatural; }
            set { _useNatural = value; }
        }
        public virtual Gen_AdministrationItem Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion

        #region ctors
        public Orh_Hol_HolidaysManageDay()
        {
        }

        public Orh_Hol_HolidaysManageDay(
            int id)
        {
            base.ID = id;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The hash depends on ID only, so instances with equal ids share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
    }
}
