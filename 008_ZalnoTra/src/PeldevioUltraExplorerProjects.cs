namespace ZalnoTra
{
    /// <summary>The project explorer the Peldevio forms ask for: the same control as NeoUltraExplorerProjects.</summary>
    public class PeldevioUltraExplorerProjects : NeoUltraExplorerProjects { }
}
