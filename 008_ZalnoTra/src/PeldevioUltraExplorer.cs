namespace ZalnoTra
{
    /// <summary>The explorer the Peldevio forms ask for: the same control as NeoUltraExplorer.</summary>
    public class PeldevioUltraExplorer : NeoUltraExplorer { }
}
