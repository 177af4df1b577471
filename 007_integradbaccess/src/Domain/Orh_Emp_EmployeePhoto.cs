/*
 * Holds a person's photo as raw bytes in an int-keyed domain object. It has two slots, Image and
 * ImageNew, which are stored independently and are never checked or converted here; Properties
 * gives their names as string constants.
 */
using System;
using integradbaccess.util;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Objecto de domínio que representa a foto de uma pessoa.             
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeePhoto : DomainObject<int>
    {
        #region Private Variables
        
        /// <summary>
        /// Both arrays are kept by reference exactly as assigned; the setters do no copying and no
        /// size check.
        /// </summary>
        private byte[] _image;
        private byte[] _imageNew;
       

        #endregion

        #region Constructor
        public Orh_Emp_EmployeePhoto()
        {
        
        }

        public Orh_Emp_EmployeePhoto(int id)
        {
            this.ID = id;
        }
        #endregion

        #region Public Properties

        public virtual byte[] Image
        {
            get { return _image; }
            set { _image = value; }
        }

        //NOVA VERSÃO DA IMAGEM------------------------------------
        public virtual byte[] ImageNew
        {
            get { return _imageNew; }
            set { _imageNew = value; }
        }
        

        #endregion

        /// <summary>
        /// Hashes only the ID, so neither image array affects the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }


        #region Nested type: Properties
        public struct Properties
        {
            public const string ID = "ID";
            public const string Image = "Image";
            public const string ImageNew = "ImageNew";
        }
        #endregion

    }
}
