/*
 * Shows modal Windows Forms message boxes chosen by a type code. The short helpers fill in an
 * empty highlight, no owner and a default first button, then pass everything to the seven-argument
 * Show. That overload trims the text, joins highlight and content, picks the icon that matches the
 * type code and returns the button the user pressed.
 */
using System;
using System.Windows.Forms;

namespace NeoUtils
{
    public class NeoMessage
    {
        /// <summary>
        /// Type codes that the full Show maps to icons; any value other than 1 to 4 also gives no
        /// icon.
        /// </summary>
        public const int NONE_BOX = 0;
        public const int ERROR_BOX = 1;
        public const int QUESTION_BOX = 2;
        public const int WARNING_BOX = 3;
        public const int INFO_BOX = 4;

        public static DialogResult ShowWarning(string sTitle, string sContent)
        {
            // Passing an empty highlight means the box shows only the trimmed content.
            return NeoMessage.Show(NeoMessage.WARNING_BOX, sTitle, "", sContent, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }
        
        public static DialogResult ShowInfo(string sTitle, string sContent)
        {
            return NeoMessage.Show(NeoMessage.INFO_BOX, sTitle, "", sContent, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }
        
        public static DialogResult ShowError(string sTitle, string sContent)
        {
            return NeoMessage.Show(NeoMessage.ERROR_BOX, sTitle, "", sContent, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }
        
        public static DialogResult ShowQuestion(string sTitle, string sContent)
        {
            return ShowQuestion(sTitle, sContent, false);
        }

        /// <summary>
        /// Yes and No buttons, with Cancel added only when bCancelButton is true; the first button
        /// is the default.
        /// </summary>
        public static DialogResult ShowQuestion(string sTitle, string sContent, bool bCancelButton)
        {
            return NeoMessage.Show(NeoMessage.QUESTION_BOX, sTitle, "", sContent, null, bCancelButton ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);    
        }

        public static DialogResult Show(int iType, string sTitle, string sHighlight, string sContent, IWin32Window oOwner)
        {
            return NeoMessage.Show(iType, sTitle, sHighlight, sContent, oOwner, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(int iType, string sTitle, string sHighlight, string sContent, IWin32Window oOwner, MessageBoxButtons oButtons)
        {
            return NeoMessage.Show(iType, sTitle, sHighlight, sContent, oOwner, oButtons, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Every other overload ends here, so any change to layout or icons applies to all helpers.
        /// </summary>
        public static DialogResult Show(int iType, string sTitle, string sHighlight, string sContent, IWin32Window oOwner, MessageBoxButtons oButtons, MessageBoxDefaultButton oDefButton)
        {
            MessageBoxIcon oIcon = MessageBoxIcon.None;
            string sMessage = "";
            // Null highlight, content or title becomes an empty string, so the later Trim and
            // concatenation never act on null.
            string sHT = (sHighlight != null ? sHighlight.Trim() : "");
            string sCO = (sContent != null ? sContent.Trim() : "");
            string sTL = (sTitle != null ? sTitle.Trim() : "");
	
            // The blank line is added only when both parts have text, e.g. highlight "Error" and
            // content "Disk full" give "Error\n\nDisk full", while a null highlight and content
            // "Disk full" give just "Disk full".
            if(!"".Equals(sHT.Trim()) && !"".Equals(sCO.Trim()) )
            {
                sMessage = sHT.Trim() + "\n\n" + sCO.Trim();
            }
            else
            {
                sMessage = sHT.Trim() + sCO.Trim();
            }

            switch(iType)
            {
                case NeoMessage.ERROR_BOX: 
                    oIcon = MessageBoxIcon.Error;
                    break;
                case NeoMessage.QUESTION_BOX: 
                    oIcon = MessageBoxIcon.Question;
                    break;
                case NeoMessage.WARNING_BOX: 
                    oIcon = MessageBoxIcon.Warning;
                    break;
                case NeoMessage.INFO_BOX: 
                    oIcon = MessageBoxIcon.Information;
                    break;
                default: 
                    oIcon = MessageBoxIcon.None;
                    break;
            }

            // The owner comes straight from the caller and is null for all the short helpers.
            return MessageBox.Show(oOwner, sMessage, sTL, oButtons, oIcon, oDefButton);
        }
    }
}
