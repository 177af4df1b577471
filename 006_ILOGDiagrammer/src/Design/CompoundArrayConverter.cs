using System.ComponentModel;

namespace ILOG.Diagrammer.Design
{
	/// <summary>
	/// Diagrammer specific type converter for a float list. This is used by the Compounds in the Fill Class.
	/// </summary>
	internal class CompoundArrayConverter : FloatArrayConverter {
		
		/// <summary>
		/// Index 0 is null, leaving six presets at indices 1 to 6. Each preset rises from 0 to 1.
		/// </summary>
		internal static readonly float[][] Values = new float[][] { null, // It must be 1..6
										new float[] {0.0F, 0.2F, 0.8F, 1.0F },
										new float[] {0.0F, 0.33333334F, 0.66666669F, 1.0F},
										new float[] {0.0F, 0.20F, 0.6F, 1.0F},
										new float[] {0.0F, 0.4F, 0.80F, 1.0F},
										new float[] {0.0F, 0.1F, 0.3F, 0.7F, 0.9F, 1.0F},
										new float[] {0.0F, 0.2F, 0.4F, 0.6F, 0.8F, 1.0F}};

		/// <summary>
		/// Exclusive means the property grid offers only these presets, not free-form input.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return true;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(Values);
		}
	}	
}
