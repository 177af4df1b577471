namespace ZalnoTra
{
    /// <summary>The header strip the Peldevio controls ask for: the same control as NeoHeaderStrip.</summary>
    public class PeldevioHeaderStrip : NeoHeaderStrip { }
}
