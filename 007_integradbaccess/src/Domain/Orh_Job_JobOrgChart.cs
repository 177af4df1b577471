/*
 * Entity for a job org chart row with an int ID, holding file and image bytes, optional image
 * width and height, a name, a default flag, a last-update time and an optional web-visibility
 * flag. Every property is virtual and only Name checks its input. The Properties struct gives the
 * property names as string constants, so callers can refer to them without writing literals.
 */
using System;
using System.Collections. Generic;
using integradbaccess.Core;

namespace integradbaccess.Domain {
	[Serializable]
	public class Orh_Job_JobOrgChart : DomainObject<int> {
        #region 1 Attributes

		/// <summary>
		/// Maximum length of Name, checked by its setter.
		/// </summary>
		public struct Constraints
		{
            public const int Name_MAXLENGTH = 200;
		}

		#region File
		private byte[] _file;

		/// <summary>
		/// File
		///</summary>
		public virtual byte[] File
		{
			get { return _file; }
			set
			{
				_file = value;
			}
		}
		#endregion


		#region Image
		private byte[] _image;

		/// <summary>
		/// Image
		///</summary>
		public virtual byte[] Image
		{
			get { return _image; }
			set
			{
				_image = value;
			}
		}
		#endregion


		#region ImageWidth
        private int? _imageWidth;

		/// <summary>
		/// ImageWidth
		///</summary>
		public virtual int? ImageWidth
		{
			get { return _imageWidth; }
			set
			{
				_imageWidth = value;
			}
		}
		#endregion


		#region ImageHeight
		private int? _imageHeight;

		/// <summary>
		/// ImageHeight
		///</summary>
		public virtual int? ImageHeight
		{
			get { return _imageHeight; }
			set
			{
				_imageHeight = value;
			}
		}
		#endregion


		#region Name
		private string _name;

		/// <summary>
		/// Name
		///</summary>
		public virtual string Name
		{
			get { return _name; }
			set
			{
                // Neither a null nor an over-long value is stored: the setter logs an error and
                // returns, so the previous name stays and no exception reaches the caller. A
                // 201-character name leaves _name unchanged.
                if (value == null)
                {
                    string strMessage = "Orh_Job_JobOrgChart.Name Asignación de NULL a campo no anulable";
                    integradbaccess.util.Log.Write(strMessage, integradbaccess.util.Log.ERROR);
                }
                else if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    string strMessage = "Orh_Job_JobOrgChart.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(strMessage, integradbaccess.util.Log.ERROR);
                }
                else _name = value;
			}
		}
		#endregion


		#region IsDefault
		private bool _isDefault;

		/// <summary>
		/// IsDefault
		///</summary>
		public virtual bool IsDefault
		{
			get { return _isDefault; }
			set
			{
				_isDefault = value;
			}
		}
		#endregion


		#region LastUpdate
		private DateTime _lastUpdate;

		/// <summary>
		/// LastUpdate
		///</summary>
		public virtual DateTime LastUpdate
		{
			get { return _lastUpdate; }
			set
			{
				_lastUpdate = value;
			}
		}
		#endregion


		#region IsVisibleOnWeb
		private bool? _isVisibleOnWeb;

		/// <summary>
		/// IsVisibleOnWeb
		///</summary>
		public virtual bool? IsVisibleOnWeb
		{
			get { return _isVisibleOnWeb; }
			set
			{
				_isVisibleOnWeb = value;
			}
		}
		#endregion
		#endregion

		#region 3 Constructors

			/// <summary>
		/// Constructor.
		///</summary>
		public Orh_Job_JobOrgChart() { }

		/// <summary>
		/// Constructor.
		///</summary>
		/// <param name="id"></param>
		public Orh_Job_JobOrgChart(int id) {
		    this.ID = id;
		}
		#endregion


		#region 10 Serialization
        /// <summary>
        /// The hash comes only from ID, so two instances with the same ID give the same hash
        /// whatever their other values are.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion


		#region 11 Constants

        public struct Properties
        {
            public const string ChartId = "ChartId";
            public const string JobId = "JobId";
            public const string File = "File";
            public const string Image = "Image";
            public const string ImageWidth = "ImageWidth";
            public const string ImageHeight = "ImageHeight";
            public const string Name = "Name";
            public const string IsDefault = "IsDefault";
            public const string LastUpdate = "LastUpdate";
            public const string IsVisibleOnWeb = "IsVisibleOnWeb";
        }
        #endregion
    }
}
