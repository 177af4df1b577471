namespace ZalnoTra
{
    /// <summary>The date picker the Peldevio forms ask for: the same control as NeoDatePicker.</summary>
    public class PeldevioDatePicker : NeoDatePicker { }
}
