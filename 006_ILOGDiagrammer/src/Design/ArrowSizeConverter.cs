/*
 * Supplies a fixed, exclusive list of arrow sizes for design-time editing, so a property grid
 * offers only these choices as a drop-down rather than free text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace ILOG.Diagrammer.Design
{
	/// <summary>
	/// Type converter for the arrow size properties.
	/// </summary>
	internal class ArrowSizeConverter : TypeConverter
	{
		/// <summary>
		/// Seven choices: Size2D.Empty first, then square sizes from 2 to 12 in steps of 2, shared
		/// by every converter instance.
		/// </summary>
		internal static object[] Values = new object[] {
														   Size2D.Empty,
														   new Size2D(2, 2), 
														   new Size2D(4, 4), 
														   new Size2D(6, 6), 
														   new Size2D(8, 8), 
														   new Size2D(10, 10), 
														   new Size2D(12, 12) };	

		public override bool GetStandardValuesExclusive(
			ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesSupported(
			ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context)
		{
			return new StandardValuesCollection( Values );
        }
    }
}
