namespace ILOG.Diagrammer.GraphLayout
{
    using System;
    
    /// <summary>
    /// Marker attribute for methods on the GraphLayout class that define
    /// custom node properties specific to a layout.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class GraphLayoutNodePropertyAttribute : Attribute
    {
    }

}
