/*
 * Handles clicks on the employee explorer toolbar of the project employee form by reading the
 * clicked item's Tag as a string and testing it against a series of item names in turn.
 */
using System.Windows.Forms;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Descripción breve de ProjectEmployeeStruct.
    /// </summary>
    public partial class ProjectEmployeeStruct : System.Windows.Forms.Form
    {
        private void employeeExplorerToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The cast throws InvalidCastException when Tag holds a non-string object; a null Tag
            // gives null, which matches none of the comparisons below, so the method simply falls
            // through.
            string sClickedItemName = (string)e.ClickedItem.Tag;

            if (sClickedItemName == "")
            {
                return;
            }

            if (sClickedItemName == "")
            {
                return;
            }

            if (sClickedItemName == "")
            {
                return;
            }

            if (sClickedItemName == "")
            {
                return;
            }

            if (sClickedItemName == "")
            {
                return;
            }
        }
    }
}
