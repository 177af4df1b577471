// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Namespaces the code imports without using a type from them; each needs one public type to exist.
namespace Infragistics.Common { public static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling { public static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling.Runtime { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinPrintPreviewDialog { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinMaskedEdit { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinGrid.MultiBand { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinGrid.ColumnChooser { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinExplorerBar { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinDockManager { public static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinDataSource { public static class NamespaceMarker { } }
namespace Infragistics.Win.FormattedLinkLabel { public static class NamespaceMarker { } }
