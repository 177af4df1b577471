namespace ZalnoTra
{
    /// <summary>The numeric box the Neo forms ask for: the same control as PeldevioNumericBox.</summary>
    public class NeoNumericBox : PeldevioNumericBox { }
}
