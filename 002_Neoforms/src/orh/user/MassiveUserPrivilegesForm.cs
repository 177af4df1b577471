/*
 * Builds a form for assigning privileges and center access to many users in one step, using three
 * check-box trees on the USERS, PRIVILEGES and CENTERS tabs. The constructor first creates the
 * controls, then reads localized strings, applies them to the controls, and fills the trees. Each
 * tree has a hidden search bar. The bar does an accent-insensitive, case-insensitive substring
 * search over a flattened list of nodes and resumes after the last hit. Saving reads the checked
 * nodes' Tag strings, takes the text before the first '-' as an id, and joins the ids into
 * comma-separated lists. It passes the lists to R_Gen_User_PrivilegeDao, then refreshes the open
 * user-administration window if one is found.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Neo.classes;
using Neo.classes.tree;
using Neo.forms.application;
using System.Resources;
using System.Reflection;
using Neo.Properties;
using NeoUtils;
using Application = System.Windows.Forms.Application;

namespace Neo.forms.orh.user
{
    public partial class MassiveUserPrivilegesForm : Form
    {
        #region Constructor y initialize

        /// <summary>
        /// Resource manager over the "labels" assembly; InitializeLabels creates it and uses it to
        /// fill the string fields below.
        /// </summary>
        ResourceManager rm;
        /// <summary>
        /// Localized texts read once in InitializeLabels; any key missing from the resources leaves
        /// its field null, so the matching control text or message is null too.
        /// </summary>
        string MassiveUserPrivilegesForm_btn_btnCancel;
        string MassiveUserPrivilegesForm_btn_btnSave;
        string MassiveUserPrivilegesForm_lbl_lblCenters;
        string MassiveUserPrivilegesForm_lbl_lblFormTitle;
        string MassiveUserPrivilegesForm_lbl_lblPrivileges;
        string MassiveUserPrivilegesForm_lbl_lblUsers;
        string MassiveUserPrivilegesForm_neoTitle1_subTitle;
        string MassiveUserPrivilegesForm_neoTitle1_title;
        string MassiveUserPrivilegesForm_str_strEnterTextToSearch;
        string MassiveUserPrivilegesForm_str_strNoMatchesFound;
        string MassiveUserPrivilegesForm_str_strNoMoreMatchesFound;
        string MassiveUserPrivilegesForm_btn_btnSearch;
        string MassiveUserPrivilegesForm_lbl_lblSearch;
        string MassiveUserPrivilegesForm_str_strMustSelectUsers;
        string MassiveUserPrivilegesForm_str_strMustSelectPrivilegesOrCenters;
        string MassiveUserPrivilegesForm_str_strCorrectlySaved;
        string MassiveUserPrivilegesForm_str_strErrorSaving;

        /// <summary>
        /// Index into _nodesList where the next search starts. It is one field shared by the
        /// searches of all three trees, and each search box's TextChanged sets it back to 0.
        /// </summary>
        int _indexLastFinded;
        /// <summary>
        /// Comma-separated privilege ids, built up by AddPrivilegesCheckedToList during a save;
        /// SavePrivilegesAndAccess clears it first so ids from an earlier save are not kept.
        /// </summary>
        string _privilegesList;

        /// <summary>
        /// Pre-order flattening of the tree being searched, rebuilt from scratch on every search
        /// click so it reflects the tree's current nodes.
        /// </summary>
        List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();
        /// <summary>
        /// One compiled regex per lowercase acute vowel. Search text and node text are lower-cased
        /// first and then passed through all five, so "Camión" and "camion" compare equal.
        /// </summary>
        Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);

        /// <summary>
        /// Call order matters: controls must exist before LoadI18N sets their texts, and the
        /// strings must be read before they are applied.
        /// </summary>
        public MassiveUserPrivilegesForm()
        {
            Log.Write("MassiveUserPrivilegesForm", Log.DEBUG);
            InitializeComponent();

            InitializeLabels();
            LoadI18N();
            InitializeForm();

            Icon = Neo.Properties.Resources._16_FOLDER_LOCK_ICO;
        }

        /// <summary>
        /// Loads every localized string this form uses into its field; LoadI18N and the message
        /// boxes read these fields afterwards.
        /// </summary>
        void InitializeLabels()
        {
             rm = new ResourceManager("labels", Assembly.Load("labels"));

             if (rm != null)
             {
                 MassiveUserPrivilegesForm_btn_btnCancel = rm.GetString("MassiveUserPrivilegesForm_btn_btnCancel");
                 MassiveUserPrivilegesForm_btn_btnSave = rm.GetString("MassiveUserPrivilegesForm_btn_btnSave");
                 MassiveUserPrivilegesForm_lbl_lblCenters = rm.GetString("MassiveUserPrivilegesForm_lbl_lblCenters");
                 MassiveUserPrivilegesForm_lbl_lblFormTitle = rm.GetString("MassiveUserPrivilegesForm_lbl_lblFormTitle");
                 MassiveUserPrivilegesForm_lbl_lblPrivileges = rm.GetString("MassiveUserPrivilegesForm_lbl_lblPrivileges");
                 MassiveUserPrivilegesForm_lbl_lblUsers = rm.GetString("MassiveUserPrivilegesForm_lbl_lblUsers");
                 MassiveUserPrivilegesForm_neoTitle1_subTitle = rm.GetString("MassiveUserPrivilegesForm_neoTitle1_subTitle");
                 MassiveUserPrivilegesForm_neoTitle1_title = rm.GetString("MassiveUserPrivilegesForm_neoTitle1_title");
                MassiveUserPrivilegesForm_str_strEnterTextToSearch = rm.GetString("MassiveUserPrivilegesForm_str_strEnterTextToSearch");
                MassiveUserPrivilegesForm_str_strNoMatchesFound = rm.GetString("MassiveUserPrivilegesForm_str_strNoMatchesFound");
                MassiveUserPrivilegesForm_str_strNoMoreMatchesFound = rm.GetString("MassiveUserPrivilegesForm_str_strNoMoreMatchesFound");
                MassiveUserPrivilegesForm_btn_btnSearch = rm.GetString("MassiveUserPrivilegesForm_btn_btnSearch");
                MassiveUserPrivilegesForm_lbl_lblSearch = rm.GetString("MassiveUserPrivilegesForm_lbl_lblSearch");
                MassiveUserPrivilegesForm_str_strMustSelectUsers = rm.GetString("MassiveUserPrivilegesForm_str_strMustSelectUsers");
                MassiveUserPrivilegesForm_str_strMustSelectPrivilegesOrCenters = rm.GetString("MassiveUserPrivilegesForm_str_strMustSelectPrivilegesOrCenters");
                MassiveUserPrivilegesForm_str_strCorrectlySaved = rm.GetString("MassiveUserPrivilegesForm_str_strCorrectlySaved");
                MassiveUserPrivilegesForm_str_strErrorSaving = rm.GetString("MassiveUserPrivilegesForm_str_strErrorSaving");
             }
        }

        /// <summary>
        /// Copies the localized strings onto the controls, replacing the placeholder texts set in
        /// the designer.
        /// </summary>
        private void LoadI18N()
        {
            Text = MassiveUserPrivilegesForm_lbl_lblFormTitle;
            neoUltraTreeUsers.HeaderLabel = MassiveUserPrivilegesForm_lbl_lblUsers;
            neoUltraTreePrivileges.HeaderLabel = MassiveUserPrivilegesForm_lbl_lblPrivileges;
            neoUltraTreeCenters.HeaderLabel = MassiveUserPrivilegesForm_lbl_lblCenters;
            neoTitle1.Title = MassiveUserPrivilegesForm_neoTitle1_title;
            neoTitle1.Subtitle = MassiveUserPrivilegesForm_neoTitle1_subTitle;
            btnCancel.Text = MassiveUserPrivilegesForm_btn_btnCancel;
            btnSave.Text = MassiveUserPrivilegesForm_btn_btnSave;

            // The keys "USERS", "PRIVILEGES" and "CENTERS" must match the tab keys assigned in
            // InitializeComponent, otherwise the lookup finds no tab.
            ultraTabControl1.Tabs["USERS"].Text = MassiveUserPrivilegesForm_lbl_lblUsers;
            ultraTabControl1.Tabs["PRIVILEGES"].Text = MassiveUserPrivilegesForm_lbl_lblPrivileges;
            ultraTabControl1.Tabs["CENTERS"].Text = MassiveUserPrivilegesForm_lbl_lblCenters;

            // All three search bars share the same button and label texts.
            btnSearch.Text = MassiveUserPrivilegesForm_btn_btnSearch;
            lblSearch.Text = MassiveUserPrivilegesForm_lbl_lblSearch;
            btnSearchPriv.Text = MassiveUserPrivilegesForm_btn_btnSearch;
            lblSearchPriv.Text = MassiveUserPrivilegesForm_lbl_lblSearch;
            btnSearchCenters.Text = MassiveUserPrivilegesForm_btn_btnSearch;
            lblSearchCenters.Text = MassiveUserPrivilegesForm_lbl_lblSearch;
        }

        #endregion Constructor y initialize

        #region Buscar

        /// <summary>
        ///     Enseña el panel de busqueda cuando pulsas el bonoto de buscar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraTreeUsers_findClick(object sender, EventArgs e)
        {
            // Toggles the search bar. The tree is shortened by the bar's height when it appears
            // and lengthened by the same amount when it hides, so the bar docked at the bottom
            // does not cover the tree.
            panelSearch.Visible = !panelSearch.Visible;

            if (panelSearch.Visible)
            {
                neoUltraTreeUsers.Height -= panelSearch.Height;
                // The box is emptied on each opening, which also raises TextChanged and resets the
                // search position to the first node.
                tbSearch.Text = "";
                tbSearch.Focus();
            }
            else
            {
                neoUltraTreeUsers.Height += panelSearch.Height;
            }
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Any edit of the search text restarts the search from the first node instead of
            // continuing after the previous hit.
            _indexLastFinded = 0;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Lower-cased and trimmed; a text of only spaces becomes empty and is rejected below.
            string searchText = tbSearch.Text.ToLower().Trim();

            if (searchText == "")
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strEnterTextToSearch);
                return;
            }

            searchText = replace_a_Accents.Replace(searchText, "a");
            searchText = replace_e_Accents.Replace(searchText, "e");
            searchText = replace_i_Accents.Replace(searchText, "i");
            searchText = replace_o_Accents.Replace(searchText, "o");
            searchText = replace_u_Accents.Replace(searchText, "u");

            // Increments the wait-cursor count; every path past the empty-text check reaches the
            // matching DecWaitCursor at the end.
            Program.IncWaitCursor();

            // Root nodes and all their descendants are listed depth-first, parent before children,
            // so hits are visited in the order the tree shows them when fully expanded.
            _nodesList = new List<UltraTreeNode>();
            foreach (UltraTreeNode child in neoUltraTreeUsers.RootNodes)
            {
                _nodesList.Add(child);
                AddRecursive(child.Nodes);
            }

            bool finded = false;
            // Starts at the node after the previous hit. With hits at positions 3 and 7, the first
            // click selects 3 and stores 4, the second selects 7 and stores 8, and the third finds
            // nothing.
            for (int i = _indexLastFinded; i < _nodesList.Count; i++)
            {
                UltraTreeNode node = _nodesList[i];
                string nodeText = node.Text.ToLower();
                nodeText = replace_a_Accents.Replace(nodeText, "a");
                nodeText = replace_e_Accents.Replace(nodeText, "e");
                nodeText = replace_i_Accents.Replace(nodeText, "i");
                nodeText = replace_o_Accents.Replace(nodeText, "o");
                nodeText = replace_u_Accents.Replace(nodeText, "u");

                if (nodeText.Contains(searchText))
                {
                    // Clears the old selection so only the hit is highlighted.
                    neoUltraTreeUsers.SelectedNodes.Clear();
                    node.Selected = true;

                    // Only the parent and grandparent are expanded; a hit nested deeper relies on
                    // BringIntoView to reveal it.
                    if (node.Parent != null)
                    {
                        node.Parent.Expanded = true;

                        if (node.Parent.Parent != null)
                            node.Parent.Parent.Expanded = true;
                    }

                    _indexLastFinded = i + 1;

                    node.BringIntoView();

                    finded = true;

                    break;
                }
            }

            // No hit with the start index still 0 means the text occurs nowhere. No hit with a
            // higher index means the remaining nodes held no further match; the index goes back to
            // 0, so the next click wraps to the first match.
            if (!finded && _indexLastFinded == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!finded)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMoreMatchesFound);
                _indexLastFinded = 0;
            }

            Program.DecWaitCursor();
        }

        private void btnCloseSearchPanel_Click(object sender, EventArgs e)
        {
            panelSearch.Visible = false;
            // Hides the bar and gives its height back to the tree, the same as the second click of
            // the toolbar find button.
            neoUltraTreeUsers.Height += panelSearch.Height;
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button; the search handler does not use its sender
            // or event arguments, so passing null is enough.
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
                btnSearch_Click(null, null);
        }

        private void neoUltraTreeUsers_nodeCheck(object sender, NodeEventArgs e)
        {
            // Only a checked node whose Tag ends with "0-R" copies its check state down to all its
            // descendants; other nodes change only themselves.
            if (e.TreeNode.Tag.ToString().EndsWith("0-R"))
                CheckChildNodes(e.TreeNode);
        }

        /// <summary>
        /// In the privileges tree any Tag ending in "-R" propagates its check state to its
        /// descendants, a broader test than the "0-R" used by the users and centers trees.
        /// </summary>
        private void neoUltraTreePrivileges_nodeCheck(object sender, NodeEventArgs e)
        {
            //Comprobamos si es un nodo raiz. Si es raiz seleccionamos los hijos también
            if (e.TreeNode.Tag.ToString().EndsWith("-R"))
                CheckChildNodes(e.TreeNode);
        }

        private void neoUltraTreePrivileges_findClick(object sender, EventArgs e)
        {
            // Same toggle-and-resize pattern as the users tree, applied to the privileges tab.
            panelSearchPriv.Visible = !panelSearchPriv.Visible;

            if (panelSearchPriv.Visible)
            {
                neoUltraTreePrivileges.Height -= panelSearchPriv.Height;
                tbSearchPriv.Text = "";
                tbSearchPriv.Focus();
            }
            else
            {
                neoUltraTreePrivileges.Height += panelSearchPriv.Height;
            }
        }

        /// <summary>
        /// Same search as btnSearch_Click, run over the privileges tree and its own search box.
        /// </summary>
        private void btnSearchPriv_Click(object sender, EventArgs e)
        {
            string searchText = tbSearchPriv.Text.ToLower().Trim();

            if (searchText == "")
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strEnterTextToSearch);
                return;
            }

            searchText = replace_a_Accents.Replace(searchText, "a");
            searchText = replace_e_Accents.Replace(searchText, "e");
            searchText = replace_i_Accents.Replace(searchText, "i");
            searchText = replace_o_Accents.Replace(searchText, "o");
            searchText = replace_u_Accents.Replace(searchText, "u");

            Program.IncWaitCursor();

            _nodesList = new List<UltraTreeNode>();
            foreach (UltraTreeNode child in neoUltraTreePrivileges.RootNodes)
            {
                _nodesList.Add(child);
                AddRecursive(child.Nodes);
            }

            bool finded = false;
            // Resumes from the shared _indexLastFinded, as in the users search.
            for (int i = _indexLastFinded; i < _nodesList.Count; i++)
            {
                UltraTreeNode node = _nodesList[i];
                string nodeText = node.Text.ToLower();
                nodeText = replace_a_Accents.Replace(nodeText, "a");
                nodeText = replace_e_Accents.Replace(nodeText, "e");
                nodeText = replace_i_Accents.Replace(nodeText, "i");
                nodeText = replace_o_Accents.Replace(nodeText, "o");
                nodeText = replace_u_Accents.Replace(nodeText, "u");

                if (nodeText.Contains(searchText))
                {
                    neoUltraTreePrivileges.SelectedNodes.Clear();
                    node.Selected = true;

                    if (node.Parent != null)
                    {
                        node.Parent.Expanded = true;

                        if (node.Parent.Parent != null)
                            node.Parent.Parent.Expanded = true;
                    }

                    _indexLastFinded = i + 1;

                    node.BringIntoView();

                    finded = true;

                    break;
                }
            }

            if (!finded && _indexLastFinded == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!finded)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMoreMatchesFound);
                _indexLastFinded = 0;
            }

            Program.DecWaitCursor();
        }

        private void btnClosePanelPriv_Click(object sender, EventArgs e)
        {
            panelSearchPriv.Visible = false;
            neoUltraTreePrivileges.Height += panelSearchPriv.Height;
        }

        private void tbSearchPriv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
                btnSearchPriv_Click(null, null);
        }

        private void tbSearchPriv_TextChanged(object sender, EventArgs e)
        {
            _indexLastFinded = 0;
        }

        /// <summary>
        /// Same toggle-and-resize pattern as the users tree, applied to the centers tab.
        /// </summary>
        private void neoUltraTreeCenters_findClick(object sender, EventArgs e)
        {
            panelSearchCenters.Visible = !panelSearchCenters.Visible;

            if (panelSearchCenters.Visible)
            {
                neoUltraTreeCenters.Height -= panelSearchCenters.Height;
                tbCenters.Text = "";
                tbCenters.Focus();
            }
            else
            {
                neoUltraTreeCenters.Height += panelSearchCenters.Height;
            }
        }

        /// <summary>
        /// Same "0-R" rule as the users tree.
        /// </summary>
        private void neoUltraTreeCenters_nodeCheck(object sender, NodeEventArgs e)
        {
            //Comprobamos si es un nodo raiz. Si es raiz seleccionamos los hijos también
            if (e.TreeNode.Tag.ToString().EndsWith("0-R"))
                CheckChildNodes(e.TreeNode);
        }

        private void btnClosePanelCenters_Click(object sender, EventArgs e)
        {
            panelSearchCenters.Visible = false;
            neoUltraTreeCenters.Height += panelSearchCenters.Height;
        }

        private void tbCenters_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
                btnSearchCenters_Click(null, null);
        }

        private void tbCenters_TextChanged(object sender, EventArgs e)
        {
            _indexLastFinded = 0;
        }

        /// <summary>
        /// Same search as btnSearch_Click, run over the centers tree and the tbCenters box.
        /// </summary>
        private void btnSearchCenters_Click(object sender, EventArgs e)
        {
            string searchText = tbCenters.Text.ToLower().Trim();

            if (searchText == "")
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strEnterTextToSearch);
                return;
            }

            searchText = replace_a_Accents.Replace(searchText, "a");
            searchText = replace_e_Accents.Replace(searchText, "e");
            searchText = replace_i_Accents.Replace(searchText, "i");
            searchText = replace_o_Accents.Replace(searchText, "o");
            searchText = replace_u_Accents.Replace(searchText, "u");

            Program.IncWaitCursor();

            _nodesList = new List<UltraTreeNode>();
            foreach (UltraTreeNode child in neoUltraTreeCenters.RootNodes)
            {
                _nodesList.Add(child);
                AddRecursive(child.Nodes);
            }

            bool finded = false;
            for (int i = _indexLastFinded; i < _nodesList.Count; i++)
            {
                UltraTreeNode node = _nodesList[i];
                string nodeText = node.Text.ToLower();
                nodeText = replace_a_Accents.Replace(nodeText, "a");
                nodeText = replace_e_Accents.Replace(nodeText, "e");
                nodeText = replace_i_Accents.Replace(nodeText, "i");
                nodeText = replace_o_Accents.Replace(nodeText, "o");
                nodeText = replace_u_Accents.Replace(nodeText, "u");

                if (nodeText.Contains(searchText))
                {
                    neoUltraTreeCenters.SelectedNodes.Clear();
                    node.Selected = true;

                    if (node.Parent != null)
                    {
                        node.Parent.Expanded = true;

                        if (node.Parent.Parent != null)
                            node.Parent.Parent.Expanded = true;
                    }

                    _indexLastFinded = i + 1;

                    node.BringIntoView();

                    finded = true;

                    break;
                }
            }

            if (!finded && _indexLastFinded == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!finded)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strNoMoreMatchesFound);
                _indexLastFinded = 0;
            }

            Program.DecWaitCursor();
        }

        #endregion Buscar

        #region botones de acción

        /// <summary>
        /// The form closes after a save attempt that reached the database call, whether it
        /// succeeded (Yes) or failed (No). It stays open only when a selection check returns None,
        /// so the user can fix the selection.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("MassiveUserPrivilegesForm.btnSave_Click", Log.DEBUG);
            DialogResult result = SavePrivilegesAndAccess();
            if (result != DialogResult.None)
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("MassiveUserPrivilegesForm.btnCancel_Click", Log.DEBUG);
            // Sets DialogResult to Cancel before closing so a caller using ShowDialog sees the
            // cancellation.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion botones de acción

        /// <summary>
        /// Fills the three trees from NeoTreeGenerator and decides whether the CENTERS tab is
        /// shown.
        /// </summary>
        private void InitializeForm()
        {
            //Creamos la estructura de carpetas y privilegios del usuario
            NeoTreeGenerator treeGenerator = new NeoTreeGenerator();
            UltraTreeNode usersTree;
            treeGenerator.GenerateUsersTree(out usersTree, NodeStyle.CheckBox);
            // The whole generated users tree becomes the single root, so saving reads the users
            // from RootNodes[0].Nodes.
            neoUltraTreeUsers.RootNodes.Add(usersTree);
            // Indexing RootNodes[0] requires that a node was just added to this tree.
            neoUltraTreeUsers.RootNodes[0].Override.NodeSpacingBefore = 2;

            //Creamos la estructura de carpetas y privilegios del usuario
            UltraTreeNode projectsTree;
            treeGenerator.GenerateProjectsPrivilegesTree(out projectsTree, NodeStyle.CheckBox);
            // For privileges, the generated root itself is not shown; each of its children becomes
            // a root of its own, and saving walks every root.
            foreach (UltraTreeNode node in projectsTree.Nodes)
            {
                neoUltraTreePrivileges.RootNodes.Add(node);
            }
            neoUltraTreePrivileges.RootNodes[0].Override.NodeSpacingBefore = 2;

            //Creamos la estructura de centros del usuario
            UltraTreeNode centersTree;
            treeGenerator.GenerateProjectCenterTree(out centersTree, NodeStyle.CheckBox);
            // Like the users tree, the centers tree has one root whose direct children are read
            // when saving.
            neoUltraTreeCenters.RootNodes.Add(centersTree);
            neoUltraTreeCenters.RootNodes[0].Override.NodeSpacingBefore = 2;

            //Controlamos que opción de satellite tenemos activa. Sino la activamos, ocultamos el tab
            using (NHSession session = new NHSession())
            {
                // The CENTERS tab is visible only when this system option equals "Y"; any other
                // value hides it. The tree is built either way.
                bool isProjectStateRevisionDirector = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                if (isProjectStateRevisionDirector)
                {
                    //Si el tab ya esta visible, no hacemos nada. Sino lo volvemos a activar
                    if (!(ultraTabControl1.Tabs["CENTERS"].Visible))
                    {
                        ultraTabControl1.Tabs["CENTERS"].Visible = true;
                    }
                }
                else
                {
                    if (ultraTabControl1.Tabs["CENTERS"].Visible)
                    {
                        ultraTabControl1.Tabs["CENTERS"].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Recursively copies the node's CheckedState to every descendant, not only its direct
        /// children.
        /// </summary>
        void CheckChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode child in node.Nodes)
            {
                child.CheckedState = node.CheckedState;
                CheckChildNodes(child);
            }
        }

        /// <summary>
        /// Returns None when the selection is incomplete, Yes when the DAO reports success and No
        /// when it does not. It collects three comma-separated id lists from the checked nodes and
        /// sends them in one call.
        /// </summary>
        DialogResult SavePrivilegesAndAccess()
        {
            Log.Write("MassiveUserPrivilegesForm.SavePrivilegesAndAccess", Log.DEBUG);

            //Cabeceras del árbol de usuarios y privilegios
            string usersTreeHeadersSelected = "";
            _privilegesList = "";

            //Cabecera del árbol de centros
            string centersTreeHeadersSelected = "";

            //Obtenemos los usuarios seleccionados para aplicar el cambio
            foreach (UltraTreeNode node in neoUltraTreeUsers.RootNodes[0].Nodes)
            {
                // Only direct children of the single users root are examined, one level deep;
                // nodes tagged "0-R" are skipped as groups.
                if (!node.Tag.ToString().EndsWith("0-R"))
                {
                    if (node.CheckedState == CheckState.Checked)
                    {
                        // The id is the Tag text before the first '-'. Tags like "12-x" and "40-y"
                        // give "12,40," here, and the trailing comma is removed below.
                        usersTreeHeadersSelected += node.Tag.ToString().Split('-')[0] + ",";
                    }
                }
            }

            // Without at least one checked user nothing is saved and the form stays open.
            if (string.IsNullOrEmpty(usersTreeHeadersSelected))
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strMustSelectUsers);
                return DialogResult.None;
            }
            else
            {
                // Drops the final comma, so "12,40," becomes "12,40".
                usersTreeHeadersSelected = usersTreeHeadersSelected.Remove(usersTreeHeadersSelected.Length - 1);
            }

            //Obtenemos los privilegios seleccionados
            foreach (UltraTreeNode root in neoUltraTreePrivileges.RootNodes)
            {
                // Privileges are gathered from every level under each root, unlike users and
                // centers.
                AddPrivilegesCheckedToList(root);
            }

            //Obtenemos los centros seleccionados
            //Si el usuario tiene Satellite activo, es que esta tocando los centros a los que tienen acceso
            foreach (UltraTreeNode node in neoUltraTreeCenters.RootNodes[0].Nodes)
            {
                // Centers are read from the direct children of the centers root even when the
                // CENTERS tab is hidden.
                if (!node.Tag.ToString().EndsWith("0-R"))
                {
                    if (node.CheckedState == CheckState.Checked)
                    {
                        centersTreeHeadersSelected += node.Tag.ToString().Split('-')[0] + ",";
                    }
                }
            }

            // At least one privilege or one center must be checked; either list may be empty as
            // long as the other is not.
            if (string.IsNullOrEmpty(_privilegesList) && string.IsNullOrEmpty(centersTreeHeadersSelected))
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strMustSelectPrivilegesOrCenters);
                return DialogResult.None;
            }

            // Trailing commas are trimmed only on non-empty lists, since Remove(Length - 1) on an
            // empty string would throw.
            if (!string.IsNullOrEmpty(_privilegesList))
            {
                _privilegesList = _privilegesList.Remove(_privilegesList.Length - 1);
            }

            if (!string.IsNullOrEmpty(centersTreeHeadersSelected))
            {
                centersTreeHeadersSelected = centersTreeHeadersSelected.Remove(centersTreeHeadersSelected.Length - 1);
            }


            bool isSaved = false;
            // The DAO call runs inside an NHSession that is disposed as soon as the call returns.
            using (NHSession session = new NHSession())
            {
                //Actualizamos los permisos y los accesos que por satellite podemos tocar
                isSaved = new R_Gen_User_PrivilegeDao().SetUsersMassivePrivilegesAndAccess(usersTreeHeadersSelected, _privilegesList, centersTreeHeadersSelected);
            }

            if (isSaved)
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strCorrectlySaved);
                string navName = "";
                navName = "NAV_USERS_ADMINISTRATION";
                // After a successful save, looks for the MDI main window and, among its MDI
                // children, the one whose Tag is "NAV_USERS_ADMINISTRATION". It casts that child
                // to UserStruct and refreshes its users tree so the new privileges show there.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is MDIMain)
                    {
                        foreach (Form child in f.MdiChildren)
                        {
                            // Stops at the first matching child; the outer loop also stops after
                            // the first MDIMain, whether or not a match was found.
                            if (child.Tag.ToString() == navName)
                            {
                                ((UserStruct)child).RefreshUsersTree();
                                break;
                            }
                        }
                        break;
                    }
                }
                // Yes and No both make btnSave_Click close the form.
                return DialogResult.Yes;
            }
            else
            {
                NeoMessage.ShowInfo(Program.AppName, MassiveUserPrivilegesForm_str_strErrorSaving);
                return DialogResult.No;
            }
        }

        /// <summary>
        /// Appends every node of the collection and then its descendants to _nodesList,
        /// depth-first, parent before children.
        /// </summary>
        void AddRecursive(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                _nodesList.Add(node);
                AddRecursive(node.Nodes);
            }
        }

        /// <summary>
        /// Walks every descendant of rootNode and appends the id of each checked node whose Tag
        /// does not end in "-R" to _privilegesList. A "-R" node adds no id of its own, but its
        /// subtree is still walked.
        /// </summary>
        void AddPrivilegesCheckedToList(UltraTreeNode rootNode)
        {
            foreach (UltraTreeNode node in rootNode.Nodes)
            {
                if (!node.Tag.ToString().EndsWith("-R"))
                {
                    if (node.CheckedState == CheckState.Checked)
                    {
                        _privilegesList += node.Tag.ToString().Split('-')[0] + ",";
                    }
                }
                // The recursion runs for every child whether or not it was checked, so a checked
                // privilege under an unchecked group is still collected.
                AddPrivilegesCheckedToList(node);
            }
        }
    }
}
