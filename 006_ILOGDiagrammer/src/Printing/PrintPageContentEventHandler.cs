/*
 * Signature for page content printing handlers, using System.Drawing.Printing's
 * PrintPageEventArgs.
 */
namespace ILOG.Diagrammer.Printing
{
    public delegate void PrintPageContentEventHandler(object sender, System.Drawing.Printing.PrintPageEventArgs e);
}
