using System;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Windows.Forms {
  /// <summary>
  /// Represents a factory that can creates <see cref="GraphicObject"/>.
  /// </summary>
  public interface IGraphicObjectFactory {
    /// <summary>
    /// Returns a new instance of a graphic object.
    /// </summary>
    /// <param name="serviceProvider">The service provider to uses to build the instance.</param>
    /// <returns>A new instance of a graphic object.</returns>
    GraphicObject CreateInstance(IServiceProvider serviceProvider);
  }
}
