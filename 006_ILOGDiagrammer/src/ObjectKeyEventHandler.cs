namespace ILOG.Diagrammer
{
    /// <summary>
    /// Signature for object key handlers, receiving the sender and ObjectKeyEventArgs.
    /// </summary>
    public delegate void ObjectKeyEventHandler(object sender, ObjectKeyEventArgs e);
}
