namespace ZalnoTra
{
    /// <summary>The list box the Peldevio forms ask for: the same control as NeoListBox.</summary>
    public class PeldevioListBox : NeoListBox { }
}
