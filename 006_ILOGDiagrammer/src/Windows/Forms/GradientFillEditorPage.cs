using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Windows.Forms
{
    //
    // Contains the gradient edition UI page on the FillDialog.
    //

    [SecurityPermission(SecurityAction.Assert, Unrestricted=true)]
    class GradientFillEditorPage : FillEditorPage
    {
        #region Member variables
        /// <summary>
        /// Guards against re-entry: setting Fill here raises OnFillChanged, which pushes the fill
        /// back into the chooser, which would raise GradientChanged again.
        /// </summary>
        private bool _updating = false;
        private GradientChooser _gradientChooser = new GradientChooser();
        #endregion

        public GradientFillEditorPage() : this(new LinearGradientFill(Point2D.Empty,
                new Point2D(1, 0), Color.FromArgb(153, 151, 181), Color.FromArgb(242, 242, 249)))
        {
        }
    
        public GradientFillEditorPage(GradientFill fill) :
            base(Resources.FillDialogGradientPage, typeof(GradientFill))
        {
            Fill = fill;

            // The chooser is given the same fill so the page and the control start in agreement
            // before the change handler is attached.
            _gradientChooser.Fill = fill;
            _gradientChooser.Dock = DockStyle.Fill;
            _gradientChooser.GradientChanged += new EventHandler(GradientChanged);
            Controls.Add(_gradientChooser);
        }

        protected void GradientChanged(object sender, EventArgs args)
        {
            if (!_updating)
            {
                // The flag stays set while Fill is assigned, so the OnFillChanged call it triggers
                // does not write the value back into the chooser.
                _updating = true;
                Fill = _gradientChooser.Fill;
                _updating = false;
            }
        }

        protected override void OnFillChanged(EventArgs e)
        {
            if (!_updating)
            {
                _updating = true;
                // Throws an invalid cast if Fill is set to a fill that is not a GradientFill.
                _gradientChooser.Fill = (GradientFill)Fill;
                _updating = false;
            }
        }
    }
}
