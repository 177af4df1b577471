/*
 * Holds one attachment of a sent e-mail as an int-keyed domain object: its file name, size, raw
 * bytes and the Gen_MailSentMessage it belongs to. The FileName setter enforces the column limit
 * held in Constraints by logging bad values and ignoring them rather than throwing. Properties
 * gives the names of the properties as string constants.
 */
using integradbaccess.Core;
using System;
using integradbaccess.util;



namespace integradbaccess.Domain
{
    /// <summary>
    /// Objecto de domínio que representa um anexo a um e-mail enviado.    
    /// </summary>
    [Serializable]
    public class Gen_MailSentMessageAttachment : DomainObject<int>
    {
        #region Private Variables

        private string _fileName;
        private int _fileSize;
        private byte[] _file;
        private Gen_MailSentMessage _mailSent;

        #endregion

        #region Constructors

        public Gen_MailSentMessageAttachment()
        {
            
        }

        public Gen_MailSentMessageAttachment(int id)
        {
            base.ID = id;
        }

        #endregion

        #region Public Properties

        public virtual string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // A null is logged and dropped, so the previous file name stays and the caller
                // gets no sign that the assignment failed.
                if (value == null)
                {
                    string str = "Gen_MailSentMessageAttachment.FileName Asignación de NULL a campo no anulable";
                    Log.Write(str, Log.ERROR);
                    return;
                }
                else if (value.Length > Constraints.FileName_MAXLENGTH)
                {
                    string str = 
                        "Gen_MailSentMessageAttachment.FileName MAX LEN(" + Constraints.FileName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(str, Log.ERROR);
                    return;
                }
                _fileName = value;
            }
        }

        public virtual int FileSize
        {
            get
            {
                return _fileSize;
            }
            set
            {   
                // The size is stored as given and is never checked against the length of File.
                _fileSize = value;
            }
        }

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

        public virtual Gen_MailSentMessage MailSent
        {
            get { return _mailSent; }
            set { _mailSent = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Hashes only the ID, so instances with the same ID share a hash code whatever their other
        /// fields hold.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #endregion

        #region Nested type: Constraints

        public struct Constraints
        {
            public const int FileName_MAXLENGTH = 255;
        }

        #endregion

        #region Nested type: Properties

        public struct Properties
        {
            public const string Id = "Id";
            public const string SentMailID = "SentMailID";
            public const string FileName = "FileName";
            public const string FileSize = "FileSize";
            public const string File = "File";
            public const string MailSent = "MailSent";
          
        }

        #endregion
    }
}
