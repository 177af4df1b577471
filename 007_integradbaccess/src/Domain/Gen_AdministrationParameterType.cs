/*
 * Domain entity with a string key and a Name. The Name setter enforces the 100-character limit by
 * logging and discarding longer values. Constraints and Properties hold the length limits and the
 * property-name strings used elsewhere, for example in criteria.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    [Serializable]
    public class Gen_AdministrationParameterType : DomainObject<string> {
        private string _name;
        
        public Gen_AdministrationParameterType() {
        }
        
        public Gen_AdministrationParameterType(string id) {
            base.ID = id;
        }

        public struct Constraints {
            
            /// <summary>
            /// This limit is only declared; nothing in this class checks the length of ID.
            /// </summary>
            public const int ID_MAXLENGTH = 2;

            public const int Name_MAXLENGTH = 100;
        }
        
        public virtual string Name {
            get {
                return _name;
            }
            set {
                // A longer Name is logged with its length and value and then dropped, so _name
                // keeps its previous value and the caller gets no exception.
                if (((value != null) 
                            && (value.Length > 100))) {
                    string message = ((((("Gen_AdministrationParameterType.Name MAX LEN(" + 100) 
                                + ") Excedida: ") 
                                + value.Length) 
                                + "; Valor: ") 
                                + value);
                    Log.Write(message, Log.ERROR);
                    return;
                }
                _name = value;
            }
        }
        
        /// <summary>
        /// Hashes by ID alone, so the key must be set before the object is placed in a hashed
        /// collection.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        public struct Properties {
            
            public const string ID = "ID";
            
            public const string Name = "Name";
        }
    }
}
