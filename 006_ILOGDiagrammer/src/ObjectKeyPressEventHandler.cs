namespace ILOG.Diagrammer
{
    /// <summary>
    /// Signature for object key-press handlers, receiving the sender and ObjectKeyPressEventArgs.
    /// </summary>
    public delegate void ObjectKeyPressEventHandler(object sender, ObjectKeyPressEventArgs e);
}
