namespace ILOG.Diagrammer.Graphic
{
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing.Design;

  /// <summary>
  /// Provides a type converter to convert <see cref="LinearScaleTickDirection"/> objects.
  /// </summary>
  internal class LinearScaleTickDirectionConverter : EnumConverter
  {
    #region Constructor
    public LinearScaleTickDirectionConverter()
      : base(typeof(LinearScaleTickDirection))
    {
    }
    #endregion
  }

  /// <summary>
  /// Provides a type converter to convert <see cref="CircularScaleTickDirection"/> objects.
  /// </summary>
  internal class CircularScaleTickDirectionConverter : EnumConverter
  {
    #region Constructor
    public CircularScaleTickDirectionConverter()
      : base(typeof(CircularScaleTickDirection))
    {
    }
    #endregion
  }
}
