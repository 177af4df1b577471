/*
 * Supplies chart label renderers that turn a numeric data value into a level label, and a struct
 * laid out to match the Win32 SHELLEXECUTEINFO record for native calls. Both renderers read the
 * value from the chart's label context and map it the same way, and the second also puts the
 * item's label above the level text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        public class LevelLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                // Unboxing needs the entry to be a boxed double; a missing key or any other type
                // throws.
                double val = (double)context["DATA_VALUE"];
                // The cast truncates toward zero, so 2.7 gives 2 ("2-Medio") and -0.5 gives 0.
                int level = (int)val;

                if (level == 0)
                {
                    return "0-Ninguno";
                }
                if (level == 1)
                {
                    return "1-Básico";
                }
                if (level == 2)
                {
                    return "2-Medio";
                }
                if (level == 3)
                {
                    return "3-Avanzado";
                }
                if (level == 4)
                {
                    return "4-Experto";
                }
                // Any level outside 0 to 4 gets an empty label.
                return "";
            }
        }

        public class LevelAndCompetenceLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                double val = (double)context["DATA_VALUE"];
                int level = (int)val;
                // The item label goes on its own line above the level text.
                string competenceName = context["ITEM_LABEL"].ToString();

                if (level == 0)
                {
                    return competenceName + Environment.NewLine + "0-Ninguno";
                }
                if (level == 1)
                {
                    return competenceName + Environment.NewLine + "1-Básico";
                }
                if (level == 2)
                {
                    return competenceName + Environment.NewLine + "2-Medio";
                }
                if (level == 3)
                {
                    return competenceName + Environment.NewLine + "3-Avanzado";
                }
                if (level == 4)
                {
                    return competenceName + Environment.NewLine + "4-Experto";
                }
                // Out-of-range levels drop the competence name too, leaving an empty label.
                return "";
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct ShellExecuteInfo
        {
            public int Size;
            public uint Mask;
            public IntPtr hwnd;
            public string Verb;
            public string File;
            public string Parameters;
            public string Directory;
            public uint Show;
            public IntPtr InstApp;
            public IntPtr IDList;
            public string Class;
            public IntPtr hkeyClass;
            public uint HotKey;
            public IntPtr Icon;
            public IntPtr Monitor;
        }
    }
}
