namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Per-graph-model settings kept beside the model for as long as it lives. Internal checking
    /// is on until a layout turns it off around its own model changes.
    /// </summary>
    internal sealed class GraphModelData
    {
        private static readonly ConditionalWeakTable<IGraphModel, GraphModelData> _table =
            new ConditionalWeakTable<IGraphModel, GraphModelData>();

        private bool _internalGraphModelChecking = true;

        internal bool InternalGraphModelChecking
        {
            get { return _internalGraphModelChecking; }
            set { _internalGraphModelChecking = value; }
        }

        internal static GraphModelData Get(IGraphModel graphModel)
        {
            return _table.GetValue(graphModel, delegate { return new GraphModelData(); });
        }

        internal static void SetInternalGraphModelChecking(IGraphModel graphModel, bool value)
        {
            Get(graphModel).InternalGraphModelChecking = value;
        }
    }
}
