namespace ZalnoTra
{
    /// <summary>The tree the Neo forms ask for: the same control as PeldevioUltraTree.</summary>
    public class NeoUltraTree : PeldevioUltraTree { }
}
