/*
 * Single-bit flags that AnchorPosition sums: one horizontal plus one vertical.
 */
namespace ILOG.Diagrammer
{
	internal enum AnchorPositionMasks
	{
		LeftMask = 1,
		HorizontalCenterMask = 2,
		RightMask = 4,
		TopMask = 8,
		VerticalCenterMask = 16,
		BottomMask = 32,
		Automatic = 64
	}
}
