namespace ILOG.Diagrammer
{
	/// <summary>Encapsulates a method that handles the 
	/// <see cref="AnchorBase.AnchorChanged">AnchorChanged</see>
	/// event.
	/// </summary>
	public delegate void AnchorChangeEventHandler(object sender, AnchorChangeEventArgs e);
}
