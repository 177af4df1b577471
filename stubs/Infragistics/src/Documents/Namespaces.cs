// Stand-in for Infragistics namespaces (commercial, not served) that this project's code names only in
// using directives, with no type of them used. Each holds one internal marker so the namespace exists.
namespace Infragistics.Documents.Excel { internal class NamespaceMarker { } }
namespace Infragistics.Documents.Report.Document { internal class NamespaceMarker { } }
namespace Infragistics.Documents.Report.Text { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Data.Series { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Data.SQLCE { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Data.OLEDB { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Data { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Layout { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Core.Graphics { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Layout.Core { internal class NamespaceMarker { } }
namespace Infragistics.UltraChart.Shared.Styles.PostProcessing { internal class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinChart.Design { internal class NamespaceMarker { } }
