using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;
using System;

namespace ILOG.Diagrammer.Windows.Forms {
  /// <summary>
  /// Represents a factory that can create a <see cref="IPolyPointsShape"/>
  /// </summary>
  public interface IPolyPointsShapeFactory : IGraphicObjectFactory {
    /// <summary>
    /// Returns a new instance of a graphic object.
    /// </summary>
    /// <param name="serviceProvider">The service provider to uses to build the instance.</param>
    /// <returns>A new instance of a graphic object.</returns>
    new IPolyPointsShape CreateInstance(IServiceProvider serviceProvider);

    /// <summary>
    /// When implement in a derived class, returns
    /// the minimum number of points that a polygon can have.
    /// </summary>
    int MinimumNumberOfPoints { get; }

    /// <summary>
    /// When implement in a derived class, returns
    /// the maximum number of points that a polygon can have.
    /// </summary>
    int MaximumNumberOfPoints { get; }
  }
}
