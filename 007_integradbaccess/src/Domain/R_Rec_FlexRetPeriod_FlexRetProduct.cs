/*
 * Links an Orh_Rec_FlexRetPeriod to an Orh_Rec_FlexRetProduct with an optional NotDeadlineRequest
 * flag, keyed by a composite DomainObjectID of the two int IDs. PeriodID and ProductID read from
 * that key. Period and Product hold object references that are set separately, so assigning Period
 * does not change PeriodID.
 */
using System;

namespace integradbaccess.Domain {
	[Serializable]
	public class R_Rec_FlexRetPeriod_FlexRetProduct : integradbaccess.Core.DomainObject<R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID>{
		private Orh_Rec_FlexRetPeriod _period;
		private Orh_Rec_FlexRetProduct _product;
		private Nullable<bool> _notDeadlineRequest;

		public R_Rec_FlexRetPeriod_FlexRetProduct() {
		}

		public R_Rec_FlexRetPeriod_FlexRetProduct(R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID id) {
			base.ID = id;
		}

		public virtual int PeriodID {
			get { return id.PeriodID; }
		}

		public virtual int ProductID {
			get { return id.ProductID; }
		}

		public virtual Orh_Rec_FlexRetPeriod Period {
			get { return _period; }
			set { _period = value; }
		}

		public virtual Orh_Rec_FlexRetProduct Product {
			get { return _product; }
			set { _product = value; }
		}

		public virtual Nullable<bool> NotDeadlineRequest {
			get { return _notDeadlineRequest; }
			set { _notDeadlineRequest = value; }
		}

		public override int GetHashCode() {
			return ((Object)ID).GetHashCode();
		}

		[Serializable]
		public class DomainObjectID {
			private int _periodID;
			private int _productID;

			public DomainObjectID() {
			}

			public DomainObjectID(int Period, int Product) {
				_periodID = Period;
				_productID = Product;
			}

			public int PeriodID {
				get { return _periodID; }
				set { _periodID = value; }
			}

			public int ProductID {
				get { return _productID; }
				set { _productID = value; }
			}

			/// <summary>
			/// Equal when both int IDs match; because of the as cast, null or an object of any
			/// other type compares unequal.
			/// </summary>
			public override bool Equals(object obj) {
				if(obj == this) {
					return true;
				}
			
				if(obj == null) {
					return false;
				}
				DomainObjectID id = obj as DomainObjectID;
				if(id == null) {
					return false;
				}

				if(PeriodID != id.PeriodID) {
					return false;
				}
				if(ProductID != id.ProductID) {
					return false;
				}
				return true;
			}

			public override int GetHashCode() {
				// XOR of the two ints, since Int32 hashes to itself: period 3 with product 5 gives
				// 3^5 = 6, and period 5 with product 3 also gives 6, which Equals then tells
				// apart.
				return PeriodID.GetHashCode() ^ ProductID.GetHashCode();
			}
		}
		public struct Properties {
			public const string ID = "ID";
			public const string Period = "Period";
			public const string Product = "Product";
			public struct CompositeID {
				public const string Period = "ID.PeriodID";
				public const string Product = "ID.ProductID";
			}

		}

	} // End of Domain
}
