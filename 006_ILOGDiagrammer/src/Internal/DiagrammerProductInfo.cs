/*
 * Holds the title, name and version strings as static read-only fields; the class is hidden from
 * editor browsing and has only an empty constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Internal
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class DiagrammerProductInfo
    {
        public DiagrammerProductInfo()
        {
        }

        internal static readonly string ProductTitle = "ILOG Diagram for .NET";
        internal static readonly string ProductName = "Diagrammer.NET";
        internal static readonly string ProductVersion = "1.6";
    }
}
