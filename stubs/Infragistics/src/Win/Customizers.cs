// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: each control family's Resources.Customizer, where the
// program puts its own translations of the controls' built-in texts.
namespace Infragistics.Win { public static class Resources { public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer(); } }
namespace Infragistics.Win.Misc { public static class Resources { public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer(); } }
namespace Infragistics.Win.UltraWinTabbedMdi { public static class Resources { public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer(); } }
namespace Infragistics.Win.Printing { public static class Resources { public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer(); } }
