/*
 * Persistent entity with an int ID for a tip: its text, module code, priority, last-shown date, an
 * optional button with text and destination, and a show interval. Nested structs publish the
 * module codes, the property names as strings, and the length limits. The checked setters never
 * throw. They log an error and return, so the field keeps its previous value. Every property is
 * virtual so that NHibernate proxies can override it.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>CALNEREN_TIPS</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class CALNEREN_Tip : DomainObject<int>
	{
		#region IConstants implementation
		/// <summary>
		/// Single-character codes meant for TipModule, whose setter accepts any char.
		/// </summary>
		public struct Constants
		{
			public const char MODULE_EMPLOYEES = 'E';
			public const char MODULE_JOBS = 'J';
			public const char MODULE_COMPETENCES = 'C';
		}
		#endregion
		#region IProperties implementation
		/// <summary>
		/// Property names as text for code that must name a mapped property. The compiler will not
		/// catch a renamed property whose entry here is left unchanged.
		/// </summary>
		public struct Properties
		{
			public const string TipID     = "TipID";
			public const string TipText     = "TipText";
			public const string TipModule     = "TipModule";
			public const string TipPriority     = "TipPriority";
			public const string TipLastShownDate     = "TipLastShownDate";
			public const string TipHasButton     = "TipHasButton";
			public const string TipButtonText     = "TipButtonText";
			public const string TipButtonDestination     = "TipButtonDestination";
			public const string TipShowInterval     = "TipShowInterval";
		}
		#endregion

		#region IConstraints implementation
		/// <summary>
		/// The setters repeat these numbers as literals, so a change here must also be made in the
		/// matching setter.
		/// </summary>
		public struct Constraints
		{
			public const int TipText_MAXLENGTH    = 1000;
			public const int TipButtonText_MAXLENGTH    = 100;
			public const int TipButtonDestination_MAXLENGTH    = 1000;
		}
		#endregion

		#region Private variables
		private string _tipText;
		private char _tipModule;
		/// <summary>
		/// Null means no priority has been recorded, which is different from 0.
		/// </summary>
		private Nullable<Int32> _tipPriority;
		private Nullable<System.DateTime> _tipLastShownDate;
		private bool _tipHasButton;
		private string _tipButtonText;
		private string _tipButtonDestination;
		private Int32 _tipShowInterval;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public CALNEREN_Tip()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public CALNEREN_Tip(int id)
		{
			// ID is inherited from DomainObject<int>. Every other field keeps its default value.
			this.ID = id;
		}

		public virtual string TipText
		{
			get
			{
				return this._tipText;
			}
			set
			{
	            // Null is rejected, so once TipText is set it cannot go back to null. A new
	            // instance still starts with null.
	            if (value == null) {
	                string msg = "CALNEREN_Tip.TipText Asignación de NULL a campo no anulable";
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
	            // A 1001-character string is logged with its length and full value, then dropped.
	            // A string of exactly 1000 characters is accepted.
	            if (value.Length > 1000) {
	                string msg = "CALNEREN_Tip.TipText MAX LEN(" + 1000 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._tipText = value;
			}
		}

		public virtual char TipModule
		{
			get
			{
				return this._tipModule;
			}
			set
			{
				this._tipModule = value;
			}
		}

		public virtual Nullable<int> TipPriority
		{
			get
			{
				return this._tipPriority;
			}
			set
			{
				this._tipPriority = value;
			}
		}

		public virtual Nullable<System.DateTime> TipLastShownDate
		{
			get
			{
				return this._tipLastShownDate;
			}
			set
			{
				this._tipLastShownDate = value;
			}
		}

		public virtual bool TipHasButton
		{
			get
			{
				return this._tipHasButton;
			}
			set
			{
				this._tipHasButton = value;
			}
		}

		public virtual string TipButtonText
		{
			get
			{
				return this._tipButtonText;
			}
			set
			{
	            // Unlike TipText, this setter accepts null. Only a label over 100 characters is
	            // rejected, e.g. one of 101 characters, which leaves the old text in place.
	            if (value != null && value.Length > 100) {
	                string msg = "CALNEREN_Tip.TipButtonText MAX LEN(" + 100 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._tipButtonText = value;
			}
		}

		public virtual string TipButtonDestination
		{
			get
			{
				return this._tipButtonDestination;
			}
			set
			{
	            // A null destination is accepted. Anything longer than 1000 characters is logged
	            // and ignored.
	            if (value != null && value.Length > 1000) {
	                string msg = "CALNEREN_Tip.TipButtonDestination MAX LEN(" + 1000 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._tipButtonDestination = value;
			}
		}

		public virtual Int32 TipShowInterval
		{
			get
			{
				return this._tipShowInterval;
			}
			set
			{
				this._tipShowInterval = value;
			}
		}

		/// <summary>
		/// The hash comes only from ID, so ID must not change while the object sits in a hash set
		/// or serves as a dictionary key.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
