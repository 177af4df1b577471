namespace ZalnoTra
{
    /// <summary>The grid the Neo forms ask for: the same control as PeldevioUltraGrid.</summary>
    public class NeoUltraGrid : PeldevioUltraGrid { }
}
