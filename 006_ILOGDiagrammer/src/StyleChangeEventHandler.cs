/*
 * Signature for style change handlers, receiving the sender and StyleChangeEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void StyleChangeEventHandler(object sender, StyleChangeEventArgs e);
}
