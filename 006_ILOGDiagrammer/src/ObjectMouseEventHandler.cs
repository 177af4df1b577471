namespace ILOG.Diagrammer
{
    /// <summary>
    /// Signature for object mouse handlers, receiving the sender and ObjectMouseEventArgs.
    /// </summary>
    public delegate void ObjectMouseEventHandler(object sender, ObjectMouseEventArgs e);
}
