/*
 * Wraps the designer-built layout, a header strip labelled "Buscar" above a padded panel holding a
 * docked "Filtro" group box.
 */
using System.Windows.Forms;

namespace ZalnoTra
{
    public partial class NeoFilter : UserControl
    {
        public NeoFilter()
        {
            InitializeComponent();
        }        
    }
}
