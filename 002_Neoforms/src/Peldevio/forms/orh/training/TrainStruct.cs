/*
 * Shows a training portal in an embedded browser when its host is reachable, and otherwise renders
 * a local HTML error page. Before rendering, that page's placeholders are filled with local image
 * paths and localized texts read from the "labels" resource assembly. The labels must be loaded
 * before the page is built, because the substitutions read those fields.
 */
using System;
using System.Windows.Forms;
using NeoUtils;
using System.IO;

namespace Peldevio.forms.orh.training
{
    public partial class TrainStruct : Form
    {
        public TrainStruct()
        {
            InitializeComponent();
            // Must run before the branch below, since the fallback page reads the label fields it
            // sets; run later, those fields would still be null.
            InitializeLabesl();

            this.Icon = Neo.Properties.Resources._16_E_CALNEREN_ICO;
            String strCadena;
            if (NeoGlobal.IsURLAvailable("www.training-portal.example")) {
                webBrowser.Navigate("http://www.training-portal.example");
            } else {
                // The page path is built from the startup folder, so a missing file makes the
                // constructor throw.
                StreamReader objReader = new StreamReader(Application.StartupPath + @"\html\calneren\connectionError.html");

                strCadena = objReader.ReadToEnd();
                objReader.Close();
                strCadena = strCadena.Replace("$LOGOPATH", Application.StartupPath + @"\html\calneren\include\raldaVologo.png");
                strCadena = strCadena.Replace("$IMGUP", Application.StartupPath + @"\html\calneren\include\tcursoisup.gif");
                strCadena = strCadena.Replace("$IMGDOWN", Application.StartupPath + @"\html\calneren\include\tcursoibaj.gif");
                strCadena = strCadena.Replace("$IMGVERYSAD", Application.StartupPath + @"\html\calneren\include\verysad.gif");
                // One title string fills both the $ERROR_TITLE and $MSJTITLE placeholders.
                strCadena = strCadena.Replace("$ERROR_TITLE", TrainStruct_lbl_lblConnectionErrorTitle);
                strCadena = strCadena.Replace("$MSJTITLE", TrainStruct_lbl_lblConnectionErrorTitle);
                strCadena = strCadena.Replace("$LABEL_INTERNETADVANTAGES_TITLE", TrainStruct_lbl_lblInternetAdvantagesTitle);
                strCadena = strCadena.Replace("$LABEL_INTERNETADVANTAGES_CONTENT", TrainStruct_lbl_lblInternetAdvantagesContent);
                strCadena = strCadena.Replace("$LABEL_PRIVACY_TITLE", TrainStruct_lbl_lblPrivacyTitle);
                // The two privacy texts share one placeholder, joined by a "</br>" tag.
                strCadena = strCadena.Replace("$LABEL_PRIVACY_CONTENT", TrainStruct_lbl_lblPrivacyContent + "</br>" + TrainStruct_lbl_lblPrivacyContent2);

                // Assigning DocumentText renders the filled string directly instead of navigating
                // to the file.
                webBrowser.DocumentText = strCadena;
            }
        }

        private void InitializeLabesl()
        {
            System.Reflection.Assembly ourAssembly;
            ourAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", ourAssembly);

            if (rm != null) {
                // GetString returns null for a key the resource set lacks.
                TrainStruct_lbl_lblConnectionErrorTitle = rm.GetString("TrainStruct_lbl_lblConnectionErrorTitle");
                TrainStruct_lbl_lblInternetAdvantagesTitle = rm.GetString("TrainStruct_lbl_lblInternetAdvantagesTitle");
                TrainStruct_lbl_lblInternetAdvantagesContent = rm.GetString("TrainStruct_lbl_lblInternetAdvantagesContent");
                TrainStruct_lbl_lblPrivacyTitle = rm.GetString("TrainStruct_lbl_lblPrivacyTitle");
                TrainStruct_lbl_lblPrivacyContent = rm.GetString("TrainStruct_lbl_lblPrivacyContent");
                TrainStruct_lbl_lblPrivacyContent2 = rm.GetString("TrainStruct_lbl_lblPrivacyContent2");
            }

        }
    }
}
