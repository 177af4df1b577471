namespace ILOG.Diagrammer.Util
{
    /// <summary>
    /// Tests on floating-point values used by the layout of controls.
    /// </summary>
    internal static class DoubleUtil
    {
        public static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        public static bool IsPositiveInfinity(double value)
        {
            return double.IsPositiveInfinity(value);
        }
    }
}
