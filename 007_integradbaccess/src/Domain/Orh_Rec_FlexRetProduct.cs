/*
 * Persistent entity with an int ID for a product with a code, name, type, periodicity, status and
 * several free-text fields. Nested enums give type, periodicity and status explicit numbers
 * starting at 1. The Code and Name setters enforce the limits in Constraints by logging and
 * discarding bad input instead of throwing.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>ORH_REC_FLEXRETPRODUCT</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Orh_Rec_FlexRetProduct : DomainObject<int>
	{
		#region IEnums implementation
		/// <summary>
		/// Every enum here starts at 1, so a new instance, whose enum fields hold the default 0,
		/// has a Type, Periodicity and Status that match no named member until set.
		/// </summary>
		public enum ProductType
		{
			/// <summary>
			/// Explicit values keep each member's number fixed even if members are reordered or
			/// added.
			/// </summary>
			Common = 1,
			HomeRental = 2,
		}
		public enum ProductPeriodicity
		{
			Once = 1,
			OnceEveryMonth = 2,
			ManyEveryMonth = 3,
		}
		public enum ProductStatus
		{
			Planned = 1,
			Active = 2,
			Historic = 3,
		}
		#endregion
		#region IProperties implementation
		public struct Properties
		{
			public const string ID     = "ID";
			public const string Code     = "Code";
			public const string Name     = "Name";
			public const string Type     = "Type";
			public const string Periodicity     = "Periodicity";
			public const string Status     = "Status";
			public const string Instructions     = "Instructions";
			public const string Description     = "Description";
			public const string HRRemarks     = "HRRemarks";
			public const string Remarks     = "Remarks";
		}
		#endregion

		#region IConstraints implementation
		/// <summary>
		/// The setters repeat these limits as literals, so a change here must be copied into the
		/// setter.
		/// </summary>
		public struct Constraints
		{
			public const int Code_MAXLENGTH    = 20;
			public const int Name_MAXLENGTH    = 200;
		}
		#endregion

		#region Private variables
		private string _code;
		private string _name;
		private Orh_Rec_FlexRetProduct.ProductType _type;
		private Orh_Rec_FlexRetProduct.ProductPeriodicity _periodicity;
		private Orh_Rec_FlexRetProduct.ProductStatus _status;
		private string _instructions;
		private string _description;
		private string _hRRemarks;
		private string _remarks;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Orh_Rec_FlexRetProduct()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Orh_Rec_FlexRetProduct(int id)
		{
			this.ID = id;
		}

		public virtual string Code
		{
			get
			{
				return this._code;
			}
			set
			{
	            // Null is allowed. A 21-character code is rejected: the error is logged and the
	            // old code stays.
	            if (value != null && value.Length > 20) {
	                string msg = "Orh_Rec_FlexRetProduct.Code MAX LEN(" + 20 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._code = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
	            // Name cannot be set to null or to more than 200 characters. Either case logs an
	            // error and returns with the old name still in place.
	            if (value == null) {
	                string msg = "Orh_Rec_FlexRetProduct.Name Asignación de NULL a campo no anulable";
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
	            if (value.Length > 200) {
	                string msg = "Orh_Rec_FlexRetProduct.Name MAX LEN(" + 200 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._name = value;
			}
		}

		public virtual Orh_Rec_FlexRetProduct.ProductType Type
		{
			get
			{
				return this._type;
			}
			// There is no check for a named member, so any int cast to ProductType is stored, 0
			// included.
			set
			{
				this._type = value;
			}
		}

		public virtual Orh_Rec_FlexRetProduct.ProductPeriodicity Periodicity
		{
			get
			{
				return this._periodicity;
			}
			set
			{
				this._periodicity = value;
			}
		}

		public virtual Orh_Rec_FlexRetProduct.ProductStatus Status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		public virtual string Instructions
		{
			get
			{
				return this._instructions;
			}
			// Instructions and the other text fields below have no length check.
			set
			{
				this._instructions = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public virtual string HRRemarks
		{
			get
			{
				return this._hRRemarks;
			}
			set
			{
				this._hRRemarks = value;
			}
		}

		public virtual string Remarks
		{
			get
			{
				return this._remarks;
			}
			set
			{
				this._remarks = value;
			}
		}

		/// <summary>
		/// The hash depends only on ID, so ID must not change while the object is used as a hash
		/// key.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
