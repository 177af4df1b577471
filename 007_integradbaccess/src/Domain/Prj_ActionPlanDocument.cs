/*
 * Describes a document attached to an action plan item: its name, visibility code, size, stored
 * bytes, compression and deletion flags, last update and type. Two setters enforce column limits
 * by refusing bad values: they log an error and return, so the previous value stays and no
 * exception reaches the caller. shortName derives a display form of Name capped at 100 characters.
 * Constraints and Properties expose the maximum lengths and the property names to other code.
 */
using System;
using integradbaccess.util;
namespace integradbaccess.Domain
{
    /// <summary >
    /// Documents associated to the ActionPlan's items
    /// </summary >
    [Serializable]
    public class Prj_ActionPlanDocument : Core.DomainObject<int>
    {
        #region Fields
        #region Constants
        public struct Constants
        {
            #region Visibility
            public struct Visibility
            {
                /// <summary>
                /// Codes for the nullable Visibility property; its setter doesn't check values
                /// against them, and null means no visibility is set.
                /// </summary>
                public const char PUBLIC = 'P';
                public const char PRIVATE = 'V';
            }
            #endregion // Visibility

        }
        #endregion // Constants

        private string _name;
        private System.Nullable <char> _visibility;
        private string _employeeLastUpdate;
        private Int32 _size;
        private string _description;
        /// <summary>
        /// The document content as raw bytes. IsCompressed records whether they are compressed, but
        /// nothing in this class compresses or expands them.
        /// </summary>
        private byte[] _file;
        private System.Nullable <bool> _isCompressed;
        private System.Nullable <bool> _isDeleted;
        private System.Nullable <DateTime> _lastUpdate;
        /// <summary>
        /// Despite its plural name, this field holds a single action plan item.
        /// </summary>
        private Prj_ActionPlanItem _actionPlanItems;
        private Gen_AdministrationItem _type;

        #region Constraint Constants
        public struct Constraints
        {
            /// <summary>
            /// These lengths appear in the setters' log messages, but the setters compare against
            /// the literal 255. Changing a constant alone therefore changes only the message.
            /// </summary>
            public const int Name_MAXLENGTH = 255;
            public const int EmployeeLastUpdate_MAXLENGTH = 255;
        }
        #endregion // END Constraint Constants

        #region Property Constants
        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string Visibility = "Visibility";
            public const string EmployeeLastUpdate = "EmployeeLastUpdate";
            public const string Size = "Size";
            public const string Description = "Description";
            public const string File = "File";
            public const string IsCompressed = "IsCompressed";
            public const string IsDeleted = "IsDeleted";
            public const string LastUpdate = "LastUpdate";
            public const string ActionPlanItems = "ActionPlanItems";
            public const string Type = "Type";
        }
        #endregion // END Property Constants

        #endregion // END Fields

        #region Constructors
        public Prj_ActionPlanDocument()
        {
        }

        public Prj_ActionPlanDocument(int id)
        {
            base.ID = id;
        }
        #endregion // END Constructors


        #region Methods
        public virtual string shortName
        {
            get
            {
                // A name longer than 100 characters is cut to its first 100 and followed by "...",
                // so a 150-character name becomes 103 characters. A name of 100 or fewer comes
                // back unchanged. Name must be set first, since its Length is read directly.
                if (Name.Length > 100)
                {
                    return Name.Substring(0, 100) + "...";
                }
                else
                {
                    return Name;
                }
            }
        }

        #region Name Property
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // A value over 255 characters is logged and dropped, leaving the old name in
                // place; for example, assigning a 300-character string keeps whatever Name held
                // before. null passes the check and clears the name.
                if ((value != null) && (value.Length > 255))
                {
                    string message = "Prj_ActionPlanDocument.Name MAX LEN(" + Prj_ActionPlanDocument.Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                    return;
                }
                else
                {
                    _name = value;
                }
            }
        }
        #endregion // END Name Property

        #region Visibility Property
        public virtual System.Nullable<char> Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }
        #endregion // END Visibility Property

        #region EmployeeLastUpdate Property
        public virtual string EmployeeLastUpdate
        {
            get
            {
                return _employeeLastUpdate;
            }
            set
            {
                //NOT NULL
                if (value == null)
                {
                    // null is refused: it is logged and the old value stays, so once this field is
                    // set it can't be cleared.
                    string message = "Prj_ActionPlanDocument.EmployeeLastUpdate Asignación de NULL a campo no anulable";
                    Log.Write(message, Log.ERROR);
                    return;
                }


                // A value of exactly 255 characters is accepted; 256 or more is logged and dropped
                // in the same way as null.
                if (value.Length > 255)
                {
                    string message = "Prj_ActionPlanDocument.EmployeeLastUpdate MAX LEN(" + Prj_ActionPlanDocument.Constraints.EmployeeLastUpdate_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                    return;
                }
                else
                {
                    _employeeLastUpdate = value;
                }
            
            }
        }
        #endregion // END EmployeeLastUpdate Property

        #region Size Property
        /// <summary>
        /// Size is stored on its own; nothing here derives it from the length of File, so whoever
        /// sets one must keep the other in step.
        /// </summary>
        public virtual Int32 Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
        #endregion // END Size Property

        #region Description Property
        public virtual string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        #endregion // END Description Property

        #region File Property
        public virtual byte[] File
        {
            get
            {
                return _file;
            }
            set
            {
                _file = value;
            }
        }
        #endregion // END File Property

        #region IsCompressed Property
        public virtual System.Nullable <bool> IsCompressed
        {
            get
            {
                return _isCompressed;
            }
            set
            {
                _isCompressed = value;
            }
        }
        #endregion // END IsCompressed Property

        #region IsDeleted Property
        public virtual System.Nullable <bool> IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
            }
        }
        #endregion // END IsDeleted Property

        #region LastUpdate Property
        /// <summary>
        /// null means no last update has been recorded, which is distinct from any real date.
        /// </summary>
        public virtual System.Nullable <DateTime> LastUpdate
        {
            get
            {
                return _lastUpdate;
            }
            set
            {
                _lastUpdate = value;
            }
        }
        #endregion // END LastUpdate Property

        #region ActionPlanItems Property
        public virtual Prj_ActionPlanItem ActionPlanItems
        {
            get
            {
                return _actionPlanItems;
            }
            set
            {
                _actionPlanItems = value;
            }
        }
        #endregion // END ActionPlanItems Property

        #region Type Property
        public virtual Gen_AdministrationItem Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        #endregion // END Type Property

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing 
        /// algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Equal IDs give equal hashes. Assigning or changing ID changes the hash, so don't
            // keep the object in a hashed collection across that change.
            return this.ID.GetHashCode();
        }
        #endregion // END Methods
    }
}
