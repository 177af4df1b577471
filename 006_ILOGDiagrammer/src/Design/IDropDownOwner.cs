/*
 * Supplies the IWin32Window that is used as the owner of drop-downs.
 */
namespace ILOG.Diagrammer.Design
{
    using System.Windows.Forms;

    public interface IDropDownOwner
    {
        IWin32Window DropDownOwner { get; }
    }
}
