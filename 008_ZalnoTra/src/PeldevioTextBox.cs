namespace ZalnoTra
{
    /// <summary>The text box the Peldevio forms ask for: the same control as NeoTextBox.</summary>
    public class PeldevioTextBox : NeoTextBox { }
}
