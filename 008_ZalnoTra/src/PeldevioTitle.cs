namespace ZalnoTra
{
    /// <summary>The title the Peldevio forms ask for: the same control as NeoTitle.</summary>
    public class PeldevioTitle : NeoTitle { }
}
