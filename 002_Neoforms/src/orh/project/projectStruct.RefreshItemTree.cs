/*
 * Keeps the project explorer tree in step with one changed or new action-plan item, without
 * reloading the whole tree. Items of type 'P' are plans. An existing plan node, found by the key
 * "ID|Y", is relabelled, and its descendants are refreshed when the code prefix changed. A missing
 * plan is inserted under the group node chosen by the item's state and the current view mode in
 * _TextView, and the "(n)" counters in the group labels are raised by one. Every other item is a
 * task: it is found by "ID|T" and relabelled, or inserted under its parent plan or parent task,
 * and inserts end with LoadAreasAndPlanItems and LocateInTree.
 */
using System;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.Core;
using Infragistics.Win.UltraWinTree;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Node keys follow one scheme here: "ID|Y" for a plan, "ID|T" for a task, "AreaID|A" for
        /// an area and "n|R" for a group root, where n is a fixed group number. A node's Tag holds
        /// "ID|State" instead. Every GetNodeByKey call below depends on this scheme, so nodes built
        /// for this tree with other keys would not be found and would be inserted again.
        /// </summary>
        public void RefreshTree(Prj_ActionPlanItem item)
        {
            // node starts as an empty placeholder and is replaced by each GetNodeByKey result.
            // newNode is the only node this call can insert, so one call adds at most one node to
            // the tree.
            UltraTreeNode node = new UltraTreeNode();
            UltraTreeNode newNode = new UltraTreeNode();
            // Raises the wait cursor for the whole call. The plan path lowers it at the early
            // return below, and the task path lowers it on the last line.
            Program.IncWaitCursor();

            // Rebuilt before every lookup by appending '|' and a kind char to an ID. For example,
            // a plan with ID 42 gives "42|Y".
            string key;

            // Plan path. Everything down to the early return handles plans only, whether the plan
            // is already shown or new.
            if (item.Type == 'P') //Actualizar un plan desplegable
            {
                key = item.ID + "|" + 'Y';
                // GetNodeByKey returns null when no node carries the key. That null is what
                // separates updating a plan already in the tree from inserting a new one.
                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                if (node != null)
                {
                    // Plan labels are the raw code and name joined by one space. Task labels
                    // further down pass the code through CreateNameNode first.
                    node.Text = item.Code + " " + item.Name;

                    //// Si tenía hijos, este plan cambió la sigla hacia arriba
                    //// es necesario actualizarlo todo
                    if (node.Nodes.Count != 0)
                    {
                        // The first child's label is taken to begin with the plan code followed by
                        // a dot. For a child labelled "PA1.2 Review", Split('.')[0] gives "PA1". A
                        // child label with no dot yields the whole label, which then differs from
                        // the code.
                        string oldCode = (node.Nodes[0].Text).Split('.')[0];

                        // Both sides are trimmed, so a trailing space alone doesn't trigger a
                        // refresh. With old "PA1" and new code "PA2" the comparison differs, and
                        // the children are refreshed.
                        if (oldCode.Trim() != item.Code.Trim())
                        {
                            using (NHSession session = new NHSession())
                            {
                                // Hands the plan node to RefreshTaskNodeDescendants so the nodes
                                // below it are brought in line with the new code. The NHSession
                                // opened around the call is disposed when the using block ends,
                                // even if the call throws.
                                RefreshTaskNodeDescendants(node);
                            }                            
                        }
                    }
                    // Clearing and then setting Selected makes the assignment a real selection
                    // change even when the node was already selected. Anything that reacts to
                    // selection then runs again for the relabelled node.
                    node.Selected = false;

                    node.Selected = true;
                }
                else
                {
                    // The plan is not in the tree yet. Its state picks the group it belongs under,
                    // and each case acts only when _TextView matches the view that shows that
                    // group. In every other state/view combination nothing is added and no counter
                    // changes.
                    switch (item.State)
                    {
                        // These states have no group in any view, so a new plan in one of them is
                        // not inserted by this method.
                        case 'B'://Editando 
                            break;
                        case 'D': //Eliminado
                            break;
                        case 'F': //Finalizado
                            break;
                        case 'O':
                            break;
                        case 'Q': //Aprobado 
                            break;
                        case 'W':
                            break;
                        case 'P': //En ejecución

                            // Under the 'P' view, the states P, R, A, N and G map to the group
                            // roots "1|R", "2|R", "3|R", "4|R" and "5|R" in that order.
                            if (_TextView.Equals('P'))//Para ver planes
                            {
                                // Here the key is built from a literal group number instead of an
                                // item ID. The group root must already be in the tree for the node
                                // operations that follow.
                                key = "1" + "|" + 'R';//En ejecución
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                // Uses the plan icon; task nodes further down use the task icon
                                // instead.
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                // The Tag carries the ID and state, e.g. "42|P", while the Key
                                // carries the ID and node kind, e.g. "42|Y". The two differ only
                                // in their suffix.
                                newNode.Tag = item.ID + "|" + item.State;
                                // The 'Y' suffix lets a later call for the same plan take the
                                // update branch above instead of inserting a second node.
                                newNode.Key = item.ID + "|" + 'Y';
                                // Appended at the end of the group's child collection, so its
                                // position follows insertion order, not code order.
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                // Parses the count from a label such as "Running (3)". Split('(')
                                // gives "Running " and "3)", and splitting "3)" at ')' gives "3".
                                // A label without '(' makes s[1] throw IndexOutOfRangeException.
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                // The text before the first '(' is kept as the name part, trailing
                                // space included, so the rebuilt label keeps its spacing.
                                string neoname = s[0];
                                // A count that is not a whole number throws FormatException. A
                                // name containing its own '(' would put the wrong text here and
                                // fail the same way.
                                int cantI = Convert.ToInt32(cant);
                                // Rebuilds the label with the count raised by one, so "Running
                                // (3)" becomes "Running (4)".
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                // The group's parent, when it has one, carries a total in the same
                                // "(n)" form. That total is parsed the same way and raised by one,
                                // keeping both labels in step with the inserted plan.
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                // Called after the reload with the tree's root node collection and
                                // the item's ID, so it works on the tree as rebuilt.
                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                // Sets the progress bar to 1 once the insert and reload are done.
                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'R': //Ejecutando

                            if (_TextView.Equals('P'))//Para ver planes
                            {
                                // Same insert, count and reload steps as the previous case, using
                                // group root "2|R". The next three states in this view repeat them
                                // with roots 3, 4 and 5.
                                key = "2" + "|" + 'R';//En ejecución
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'A'://Auditoria

                            if (_TextView.Equals('P'))//Para ver planes
                            {
                                // Group number 3, with the same steps as the 'P' state case.
                                key = "3" + "|" + 'R';//Auditoria
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'N'://No conforme

                            if (_TextView.Equals('P'))//Para ver planes
                            {
                                // Group number 4, with the same steps as the 'P' state case.
                                key = "4" + "|" + 'R';//No conforme
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'G'://No terminado

                            if (_TextView.Equals('P'))//Para ver planes
                            {
                                // Group number 5, with the same steps as the 'P' state case.
                                key = "5" + "|" + 'R';//No terminado
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'E': //Estados Desplegado
                            
                            // In the 'E' view, a plan in state 'E' goes under its area node when
                            // it has an area, and directly under group root "0|R" otherwise.
                            if (_TextView.Equals('E'))
                            {//Actualizar plan en Estado Desplegado

                                // The branch is chosen by whether the plan has an area. Item.Area
                                // is only read when it is not null.
                                if (item.Area != null)
                                {//Tiene Área asignada
                                    // Area nodes use the key "AreaID|A", so the plan is attached
                                    // below its area, not below the group root.
                                    key = item.Area.ID + "|" + 'A';//Asignar area
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                    //Crear un nuevo Nodo
                                    newNode.Text = item.Code + " " + item.Name;
                                    newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                    newNode.Tag = item.ID + "|" + item.State;
                                    newNode.Key = item.ID + "|" + 'Y';
                                    node.Nodes.Add(newNode);
                                    // With an area, "0|R" is looked up again only to raise its own
                                    // count. In this branch the label of the parent of "0|R" is
                                    // not changed.
                                    key = "0" + "|" + 'R';//Ver Estado Desplegado
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                    //Actualizar la cantidad de planes
                                    string[] s = (node.Text).Split('(');
                                    string ss = s[1];
                                    s = ss.Split(')');
                                    string cant = s[0];
                                    s = (node.Text).Split('(');
                                    string neoname = s[0];
                                    int cantI = Convert.ToInt32(cant);
                                    node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                }
                                else
                                {
                                    //Sin area asignada

                                    key = "0" + "|" + 'R';//Ver Estado Desplegado
                                    // With no area, the plan sits directly under "0|R". The counts
                                    // on that root and on its parent are then raised as in the 'P'
                                    // view.
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                    //Crear un nuevo Nodo
                                    newNode.Text = item.Code + " " + item.Name;
                                    newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                    newNode.Tag = item.ID + "|" + item.State;
                                    newNode.Key = item.ID + "|" + 'Y';
                                    node.Nodes.Add(newNode);

                                    //Actualizar la cantidad de planes
                                    string[] s = (node.Text).Split('(');
                                    string ss = s[1];
                                    s = ss.Split(')');
                                    string cant = s[0];
                                    s = (node.Text).Split('(');
                                    string neoname = s[0];
                                    int cantI = Convert.ToInt32(cant);
                                    node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                    // The same parent-count step as in the 'P' view, reached here
                                    // only for plans without an area.
                                    if (node.Parent != null)
                                    {
                                        s = (node.Parent.Text).Split('(');
                                        ss = s[1];
                                        s = ss.Split(')');
                                        string cantP = s[0];
                                        s = (node.Parent.Text).Split('(');
                                        neoname = s[0];
                                        int cantPI = Convert.ToInt32(cantP);
                                        node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                    }
                                }


                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'C': //Cumplimiento
                            
                            // In the 'C' view, a plan in state 'C' goes to root "2|R", and a plan
                            // in state 'V' goes to root "1|R" in the case below.
                            if (_TextView.Equals('C'))
                            {//Actualizar plan en Cumplimiento

                                // Group number 2 in the 'C' view. The insert, count and reload
                                // steps match the 'P' view cases.
                                key = "2" + "|" + 'R';//Ejecutando
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }

                                //Actualizar nodos Areas y PAI
                                LoadAreasAndPlanItems();

                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                                Program.SetProgressBarValue(1);
                            }
                            break;
                            
                                          
                        case 'V':
                            
                            // Same view check and the same steps as state 'C'; only the group root
                            // differs.
                            if (_TextView.Equals('C'))
                            {//Actualizar plan en Cumplimiento

                                // Group number 1 in the 'C' view.
                                key = "1" + "|" + 'R';//Ejecutando
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                            //Crear un nuevo Nodo
                            newNode.Text = item.Code + " " + item.Name;
                            newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                            newNode.Tag = item.ID + "|" + item.State;
                            newNode.Key = item.ID + "|" + 'Y';
                            node.Nodes.Add(newNode);

                            //Actualizar la cantidad de planes
                            string[] s = (node.Text).Split('(');
                            string ss = s[1];
                            s = ss.Split(')');
                            string cant = s[0];
                            s = (node.Text).Split('(');
                            string neoname = s[0];
                            int cantI = Convert.ToInt32(cant);
                            node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                            if (node.Parent != null)
                            {
                                s = (node.Parent.Text).Split('(');
                                ss = s[1];
                                s = ss.Split(')');
                                string cantP = s[0];
                                s = (node.Parent.Text).Split('(');
                                neoname = s[0];
                                int cantPI = Convert.ToInt32(cantP);
                                node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                            }

                            //Actualizar nodos Areas y PAI
                            LoadAreasAndPlanItems();

                            LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                            Program.SetProgressBarValue(1);
                        }
                            break;
                                
                        case 'H': //Herramientas Desplegado
                            
                            // The 'H' and 'X' views repeat the 'E' logic. The plan goes under
                            // "AreaID|A" when an area is set and under "0|R" otherwise, with the
                            // same count rules in each branch.
                            if (_TextView.Equals('H'))
                            {
                                //Actualizar plan en Herramientas Desplegado

                                if (item.Area != null)
                                {//Tiene Área asignada
                                    // Area node key built from the area's ID, as in the 'E' case.
                                    key = item.Area.ID + "|" + 'A';//Asignar area
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                // "0|R" is looked up again only to raise its count after the plan
                                // was placed under its area.
                                key = "0" + "|" + 'R';//Ver Herramientas Desplegado
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                            }
                            else
                            {
                                    //Sin area asignada

                                    key = "0" + "|" + 'R';//Ver Herramientas Desplegado
                                    // With no area, the plan goes under the root itself, and both
                                    // the root and its parent get their counts raised.
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }
                            }

                            //Actualizar nodos Areas y PAI
                            LoadAreasAndPlanItems();

                            LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                            Program.SetProgressBarValue(1);
                            }
                            break;

                        case 'X': //X Desplegado
                            
                            // Same structure as the 'H' case, keyed on view 'X' and state 'X'.
                            if (_TextView.Equals('X'))
                            {//Actualizar plan en X Desplegado

                                if (item.Area != null)
                                {//Tiene Área asignada
                                    key = item.Area.ID + "|" + 'A';//Asignar area
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                // "0|R" is looked up again only to raise its count after the plan
                                // was placed under its area.
                                key = "0" + "|" + 'R';//Ver X Desplegado
                                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                            }
                            else
                            {
                                    //Sin area asignada

                                    key = "0" + "|" + 'R';//Ver X Desplegado
                                    // With no area, the plan goes under the root itself, and both
                                    // the root and its parent get their counts raised.
                                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                                //Crear un nuevo Nodo
                                newNode.Text = item.Code + " " + item.Name;
                                newNode.LeftImages.Add(Properties.Resources._16_PROJECT);
                                newNode.Tag = item.ID + "|" + item.State;
                                newNode.Key = item.ID + "|" + 'Y';
                                node.Nodes.Add(newNode);

                                //Actualizar la cantidad de planes
                                string[] s = (node.Text).Split('(');
                                string ss = s[1];
                                s = ss.Split(')');
                                string cant = s[0];
                                s = (node.Text).Split('(');
                                string neoname = s[0];
                                int cantI = Convert.ToInt32(cant);
                                node.Text = neoname + "(" + Convert.ToString(cantI + 1) + ")";
                                if (node.Parent != null)
                                {
                                    s = (node.Parent.Text).Split('(');
                                    ss = s[1];
                                    s = ss.Split(')');
                                    string cantP = s[0];
                                    s = (node.Parent.Text).Split('(');
                                    neoname = s[0];
                                    int cantPI = Convert.ToInt32(cantP);
                                    node.Parent.Text = neoname + "(" + Convert.ToString(cantPI + 1) + ")";
                                }
                            }

                            //Actualizar nodos Areas y PAI
                            LoadAreasAndPlanItems();

                            LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                            Program.SetProgressBarValue(1);
                            }
                            break;
                    }
                }

                // Lowers the wait cursor raised on entry and returns, so the task code below never
                // runs for plans.
                Program.DecWaitCursor();
                return;
            }

            //En cualquier otro caso, actualizar una tarea
            key = item.ID + "|" + 'T';
            // Task path, reached by any item whose Type is not 'P'. An existing task node is found
            // by "ID|T".
            node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

            if (node != null)
            {//Actualizar en Árbol Inicial 
                // Task labels take their code part from CreateNameNode(item.Code), not the raw
                // code that plan labels use.
                node.Text = CreateNameNode(item.Code) + " " + item.Name;
                // Same selection reset as in the plan update, so selection handling runs again for
                // the relabelled task.
                node.Selected = false;

                node.Selected = true;
            }
            else
            {//Nueva
                // New task: its parent is first looked up as a plan with "ParentID|Y". item.Parent
                // must be set on this path, because a null Parent throws NullReferenceException
                // here.
                key = item.Parent.ID + "|" + 'Y';
                node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));
                if (node != null)
                {
                    //Crear un nuevo Nodo
                    newNode.Text = CreateNameNode(item.Code) + " " + item.Name;
                    // Task nodes get the task icon and the 'T' key suffix. The next call for this
                    // task then finds it at the lookup above and updates it instead of inserting
                    // again.
                    newNode.LeftImages.Add(Properties.Resources._16_TASK2);
                    newNode.Tag = item.ID + "|" + item.State;
                    newNode.Key = item.ID + "|" + 'T';
                    node.Nodes.Add(newNode);

                    // Raises the wait cursor again around the reload. The matching DecWaitCursor
                    // follows the progress update, before the final one at the end of the method.
                    Program.IncWaitCursor();
                    //Actualizar nodos Areas y PAI
                    LoadAreasAndPlanItems();

                    // Called with the root collection and the item's ID after the reload, as in
                    // the plan inserts.
                    LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                    Program.SetProgressBarValue(1);
                    Program.DecWaitCursor();
                }
                else
                {
                    // The parent was not found as a plan, so it is looked up as a task, which lets
                    // tasks nest under tasks. If neither lookup finds the parent, nothing is
                    // inserted and no reload runs.
                    key = item.Parent.ID + "|" + 'T';
                    node = (neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key));

                    if (node != null)
                    {
                        //Crear un nuevo Nodo
                        newNode.Text = CreateNameNode(item.Code) + " " + item.Name;
                        newNode.LeftImages.Add(Properties.Resources._16_TASK2);
                        newNode.Tag = item.ID + "|" + item.State;
                        newNode.Key = item.ID + "|" + 'T';
                        node.Nodes.Add(newNode);

                        Program.IncWaitCursor();
                        //Actualizar nodos Areas y PAI
                        LoadAreasAndPlanItems();

                        LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, item.ID);

                        Program.SetProgressBarValue(1);
                        Program.DecWaitCursor();
                    }
                    
                }
            }

        // Lowers the wait cursor raised on entry. This line is reached on every task path, whether
        // the task was updated, inserted or its parent was not found.
        Program.DecWaitCursor();
        }
    }
}
