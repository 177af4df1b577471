using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Gets or sets the <see cref="IGraphicObjectFactory"/> that will be used by the inherited control.
  /// </summary>
  public interface IGraphicObjectFactoryProvider {
    /// <summary>
    /// Gets or sets the <see cref="IGraphicObjectFactory"/> that will be used by the inherited control.
    /// </summary>
    IGraphicObjectFactory GraphicObjectFactory { get; set; }
  }
}
