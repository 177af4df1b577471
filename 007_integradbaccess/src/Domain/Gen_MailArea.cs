using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using integradbaccess.util;

namespace integradbaccess.Domain {
    /// <summary>
    /// Entidad de dominio <link>Gen_MailArea</link>,
    /// que sirve para la comunicación 
    /// entre <see cref="Gen_MailArea"/> y la Base de Datos.
    /// </summary>
    [Serializable]
    public class Gen_MailArea : DomainObject<int>{

        #region Constructors

        /// <summary>
        /// Parameterless constructor used by NHibernate to materialise rows.
        /// </summary>
        public Gen_MailArea() { }

        /// <summary>
        /// Builds an instance with a known id, e.g. to reference an existing row.
        /// </summary>
        public Gen_MailArea(int id) { this.ID = id; }

        #endregion


        #region Properties

        private string _name = null;

        private bool? _isVisible = null;



        public virtual string Name {
            get { return this._name; }
            set {
                // Values longer than Name_MAXLENGTH (200) are rejected: the call is logged and the
                // previous name is kept, without throwing. A 201-character value leaves Name
                // unchanged.
                if (value != null && value.Length > Constraints.Name_MAXLENGTH) {
                    String s = "Gen_MailArea.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    // Level 2 is the same log level the DAO uses for caught errors.
                    Log.Write(s, Log.ERROR);
                    return;
                }
                // Null is accepted and stored as is.
                this._name = value;
            }
        }


        /// <summary>
        /// Devuelve si esta visible o no
        /// </summary>
        public virtual bool? IsVisible {
            // Nullable, so null means not set, distinct from false.
            get { return this._isVisible; }
            set { this._isVisible = value; }
        }

        #endregion


        #region service overrides
        /// <summary>Default to using hash-code id equality.</summary>
        public override int GetHashCode() { return ID.GetHashCode(); }

        #endregion

        /// <summary>
        /// Estructura que indica las constantes a utilizar en la clase
        /// datos del la base de Datos.
        /// </summary>
        public struct Constraints {
            /// <summary>
            /// Longitud maxima de la propiedad Nombre
            /// </summary>
            public const int Name_MAXLENGTH = 200;

        }

        /// <summary>
        /// Estructura que determina las propiedades de la clase
        /// </summary>
        public struct Properties {
            /// <summary>
            /// Propiedad Id de la clase <see cref="Gen_MailArea"/>
            /// </summary>
            public const string ID = "ID";
            /// <summary>
            /// Propiedad Name de la clase <see cref="Gen_MailArea"/>
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Propiedad ParentID de la clase <see cref="Gen_MailArea"/>
            /// </summary>
            public const string ParentID = "ParentID";
            /// <summary>
            /// Propiedad IsVisible de la clase <see cref="Gen_MailArea"/>
            /// </summary>
            public const string IsVisible = "IsVisible";
        }
    }
}
