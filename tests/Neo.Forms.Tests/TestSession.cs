using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Neo.forms.application;
using System.Runtime.Remoting.Messaging;
using IntegraDBAccess.Core;
using Neo;
using Neo.classes.application;
using Neo.classes.orh.user;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// What Program's Integra route has set by the time MDIMain opens a job: the connection, the
    /// company and application names, and the logged-in user (the seeded administrator).
    /// </summary>
    public static class TestSession
    {
        private static bool _started;

        public static void Start()
        {
            if (_started) return;
            NeoAppConfig.SetActualConnectionStringByName("raldavo");
            Program.CompanyName = Program.GetSystemOption("COMPANY_NAME");
            Program.AppName = Program.GetSystemOption("WEB_SYS_APPLICATIONNAME");
            NeoUser user = new NeoUser();
            using (new NHSession())
            {
                Assert.True(user.LoadByLogin("admin"));
            }
            typeof(Program).GetField("_oUser", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, user);
            CallContext.SetData("UserLogin", user.User.Login);
            _started = true;
        }

        /// <summary>A field of a form or control, private or public, as the form itself reads it.</summary>
        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)Field(owner, name);
        }

        /// <summary>Calls a form's method (an event handler, as its control calls it).</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Ticks, as a click on its box does, each node the tree shows that matches; returns how many.</summary>
        public static int Tick(Infragistics.Win.UltraWinTree.UltraTree tree, Func<Infragistics.Win.UltraWinTree.UltraTreeNode, bool> which)
        {
            Assert.True(tree.CheckBoxes);
            List<TreeNode> ticked = Shown(((TreeView)tree).Nodes).Where(t => which((Infragistics.Win.UltraWinTree.UltraTreeNode)t.Tag)).ToList();
            foreach (TreeNode t in ticked) t.Checked = true;
            return ticked.Count;
        }

        private static IEnumerable<TreeNode> Shown(TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                yield return t;
                foreach (TreeNode c in Shown(t.Nodes)) yield return c;
            }
        }

        /// <summary>A click on the cell (left unless told), as the mouse gives it to the grid.</summary>
        public static void ClickCell(DataGridView grid, int row, string column, MouseButtons button = MouseButtons.Left)
        {
            Application.DoEvents();
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            MouseEventArgs click = new MouseEventArgs(button, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string raise in new[] { "OnMouseDown", "OnClick", "OnMouseClick", "OnMouseUp" })
                typeof(DataGridView).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { raise == "OnClick" ? (EventArgs)click : click });
        }

        /// <summary>MDIMain shown, with the key's job opened through its ManageNavigation, as a click on its tool opens it.</summary>
        public static MDIMain OpenMain(string key)
        {
            Start();
            MDIMain main = new MDIMain();
            main.Show();
            typeof(MDIMain).GetMethod("ManageNavigation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { key, key });
            Application.DoEvents();
            return main;
        }

        /// <summary>Closes MDIMain as closing the session does, without its exit question.</summary>
        public static void CloseMain(MDIMain main)
        {
            typeof(MDIMain).GetField("_closingSession", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, true);
            Answering(() => main.Close(), null);
        }

        /// <summary>Runs the action, answering Yes to each question it asks and handing each
        /// other dialog to <paramref name="fill"/> (or closing it); returns the dialogs seen.</summary>
        public static List<Form> Answering(Action action, Action<Form> fill)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Yes;
                    else if (fill != null) fill(f);
                    else f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }

    /// <summary>The forms share Program's static state and one display: run their tests one at a time.</summary>
    [CollectionDefinition("Neo")]
    public class NeoCollection { }
}
