/*
 * Extracts the low 16 bits of an integer, such as a packed Windows message parameter.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;

namespace ILOG.Diagrammer.Util
{
    internal class NativeMethodsUtil
    {
        public static int LOWORD(int n) { return n & 0xFFFF; }
    }
}
