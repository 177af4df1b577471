/*
 * Maps a company record as an NHibernate domain object keyed by an int id, with name, code,
 * domain, banner, logo and splash strings. Each setter validates before storing. A rejected value
 * is logged as an error and discarded, so the property keeps its previous value and no exception
 * is thrown. Name and Code reject null. All six reject strings longer than their limit in
 * Constraints. Properties holds the property names as constants for places that need them as
 * strings, and the hash code comes from the id alone.
 */
using System;

using integradbaccess.util;

namespace integradbaccess.Domain
{
	[System.Serializable()]
	public class Gen_Company : integradbaccess.Core.DomainObject<int>
	{
		#region Constructors

		public Gen_Company() {}

		/// <summary>
		/// Sets only the id; every other property stays null.
		/// </summary>
		public Gen_Company(int id)
		{
			base.ID = id;
		}

		#endregion
		
		#region Name
		
		private string _name;
		/// <summary>
		/// The property is virtual so that NHibernate can generate proxies for the entity.
		/// </summary>
		public virtual string Name
		{
			get { return _name; }
			// Null is logged and ignored, and so is a name longer than 100 characters; a
			// 101-character value leaves the old name in place.
			set 
			{
                // Verify not null
                if (value == null)
                {
                    string msg = "Gen_Company.Name Asignación de NULL a campo no anulable";
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                // Verify length
                if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    string msg = "Gen_Company.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _name = value; 
			}
		}
		
		#endregion
		#region Code
		
		private string _code;
		public virtual string Code
		{
			get { return _code; }
			// Follows the same rules as Name with a 25-character limit; an over-long code is
			// dropped, not truncated.
			set 
			{
                // Verify not null
                if (value == null)
                {
                    string msg = "Gen_Company.Code Asignación de NULL a campo no anulable";
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                // Verify length
                if (value.Length > Constraints.Code_MAXLENGTH)
                {
                    string msg = "Gen_Company.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _code = value; 
			}
		}
		
		#endregion
		#region Domain
		
		private string _domain;
		public virtual string Domain
		{
			get { return _domain; }
			// Domain may be null; only a length over 255 is rejected.
			set 
			{
                // Verify length
                if (value != null && value.Length > Constraints.Domain_MAXLENGTH)
                {
                    string msg = "Gen_Company.Domain MAX LEN(" + Constraints.Domain_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _domain = value; 
			}
		}
		
		#endregion
		#region Banner
		
		private string _banner;
		public virtual string Banner
		{
			get { return _banner; }
			// Banner accepts null and any value up to 100 characters.
			set 
			{
                // Verify length
                if (value != null && value.Length > Constraints.Banner_MAXLENGTH)
                {
                    string msg = "Gen_Company.Banner MAX LEN(" + Constraints.Banner_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _banner = value; 
			}
		}
		
		#endregion
		#region Logo
		
		private string _logo;
		public virtual string Logo
		{
			get { return _logo; }
			// Logo accepts null and any value up to 100 characters; a longer value is logged and
			// discarded.
			set 
			{
                // Verify length
                if (value != null && value.Length > Constraints.Logo_MAXLENGTH)
                {
                    string msg = "Gen_Company.Logo MAX LEN(" + Constraints.Logo_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _logo = value; 
			}
		}
		
		#endregion
		#region Splash
		
		private string _splash;
		public virtual string Splash
		{
			get { return _splash; }
			// Splash is checked against Logo_MAXLENGTH, since Constraints has no Splash entry, so
			// it shares the 100-character limit.
			set 
			{
                // Verify length
                if (value != null && value.Length > Constraints.Logo_MAXLENGTH)
                {
                    string msg = "Gen_Company.Splash MAX LEN(" + Constraints.Logo_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                _splash = value; 
			}
		}
		
		#endregion
		
		#region HashCode

		/// <summary>
		/// The hash depends only on ID, so instances with the same id hash alike, and an object's
		/// hash changes once its id is assigned.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		#endregion

		#region Constraints
        /// <summary>
        /// Maximum string lengths enforced by the setters above.
        /// </summary>
        public struct Constraints
		{
            public const int Name_MAXLENGTH = 100;
            public const int Code_MAXLENGTH = 25;
            public const int Domain_MAXLENGTH = 255;
            public const int Banner_MAXLENGTH = 100;
            public const int Logo_MAXLENGTH = 100;
        }
		#endregion
		#region Properties
        /// <summary>
        /// Property names as string constants, matching the C# property names one to one.
        /// </summary>
        public struct Properties
		{
			public const string ID = "ID";
			public const string Name = "Name";
			public const string Code = "Code";
			public const string Domain = "Domain";
			public const string Banner = "Banner";
			public const string Logo = "Logo";
			public const string Splash = "Splash";
		}
		#endregion
	}
}
