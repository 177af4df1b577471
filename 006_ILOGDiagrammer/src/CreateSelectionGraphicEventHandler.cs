/*
 * Signature for handlers of the create-selection-graphic event, receiving the sender and
 * CreateSelectionGraphicEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void CreateSelectionGraphicEventHandler(object sender, CreateSelectionGraphicEventArgs e);
}
