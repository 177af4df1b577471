using System;
using System.Drawing;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Edits a <see cref="Stroke"/> with a <see cref="CompactStrokeChooser"/>; OK keeps the edited
    /// stroke in <see cref="Stroke"/>.
    /// </summary>
    public class StrokeDialog : Form
    {
        private readonly CompactStrokeChooser _chooser;

        public StrokeDialog()
        {
            Text = "Stroke";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 200);

            _chooser = new CompactStrokeChooser();
            _chooser.Dock = DockStyle.Fill;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(_chooser);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The stroke shown and edited.</summary>
        public Stroke Stroke
        {
            get { return _chooser.Stroke; }
            set { _chooser.Stroke = value; }
        }
    }

    /// <summary>Lets the user pick one of several constraint types; null when cancelled.</summary>
    internal static class ConstraintTypeChooser
    {
        internal static Type ChooseConstraintType(IWin32Window owner, Type[] types)
        {
            using (Form form = new Form())
            {
                form.Text = "Constraint";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(300, 240);
                ListBox list = new ListBox();
                list.Dock = DockStyle.Fill;
                foreach (Type t in types)
                    list.Items.Add(t.Name);
                if (types.Length > 0)
                    list.SelectedIndex = 0;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                buttons.Height = 36;
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(owner) != DialogResult.OK || list.SelectedIndex < 0)
                    return null;
                return types[list.SelectedIndex];
            }
        }
    }
}
