/*
 * Signature for ruler unit conversion handlers, receiving the sender and
 * ConvertRulerUnitEventArgs.
 */
namespace ILOG.Diagrammer.Windows.Forms
{
    public delegate void ConvertRulerUnitEventHandler(object sender, ConvertRulerUnitEventArgs e);
}
