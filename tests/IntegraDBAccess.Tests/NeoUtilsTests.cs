using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NeoUtils;
using Xunit;

namespace IntegraDBAccess.Tests
{
    public class NeoUtilsTests
    {
        [Fact]
        public void GetTempDirIsAnExistingFolder()
        {
            Assert.True(Directory.Exists(NeoGlobal.GetTempDir()));
        }

        [Fact]
        public void ShowQuestionBuildsADialogWithTheTitleAndThreeButtons()
        {
            string caption = null;
            int buttons = 0;
            DialogResult result = DialogResult.None;
            Thread ui = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault();
                    if (box == null)
                        return;
                    timer.Stop();
                    caption = box.Text;
                    buttons = box.Controls.OfType<Button>().Count();
                    box.DialogResult = DialogResult.No;
                };
                timer.Start();
                result = NeoMessage.ShowQuestion("  Neo  ", "¿Seguro?", true);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(30000));
            Assert.Equal("Neo", caption);
            Assert.Equal(3, buttons);
            Assert.Equal(DialogResult.No, result);
        }
    }
}
