using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
namespace Neo.forms.orh.competence {
    public partial class CompetenceStruct : Form {
		
        #region explorerToolBar_...
        
        /// <summary>
        /// The list refresh and the toolbar update run only when the selection comes from the user.
        /// While _locatingInTree forces a selection, buttons and list keep their current state.
        /// Order: refresh the list, reset AddMyOwnCompetence and Delete, then set buttons for the
        /// selection.
        /// </summary>
        private void CompetencesExplorer_treeNodesSelected(object sender, SelectEventArgs e) {
            // Si no estamos localitzant un id en concret i per tant forcem la selecció
            if (!this._locatingInTree) {            
                //Actualitzem la llista de fitxes
                RefreshList();

                // Vigilem que la barra no estigui en un estat no desitjat en funcio del mode de visualitzacio i les fitxes que tenim seleccionades
                // Desactivem AfegirCompetencia ja que nomes es pot activar quan tenim alguna fitxa seleccionada:
                explorerToolbar.Tools["btnAddMyOwnCompetence"].SharedProps.Enabled = false;

                // Delete starts hidden on each handled selection change. It is shown again only
                // for nodes whose first left image is tagged LATERAL.
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                

                // Actualitzem també els estats dels botons de la barra dels botons
                // (aixo nomes si tenim seleccionada nomes una fila)
                if (this.CompetencesExplorer.explorerTree.SelectedNodes.Count == 1) {
                    // The node must have a non-null Tag, and the ending of that tag decides which
                    // buttons apply. The -AA and fallback branches also read Parent.Tag, so those
                    // nodes need a parent with a Tag.
                    UltraTreeNode selectedNode = this.CompetencesExplorer.explorerTree.SelectedNodes[0];

                    // Si la primera un primer node
                    if (selectedNode.Tag.ToString().EndsWith("0-RA") ||selectedNode.Tag.ToString().EndsWith("0-RT")) {

                        // Permetrem la inserciió de nous elements
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;

                        // Canviarem la visibilitat dels botons de afegir nova fitxa o area segons el node seleccionat:
                        explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnNewArea"].SharedProps.Visible = true;
                        
                        

                        // No permetrem el control de les accions dels exploradors:
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;

                        // Els botons de "canviar estat" es veuen segons el mode I sempre invisibles en aquests moments:
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        

                        // Buttons not set in this branch, such as btnChangeStatusA and
                        // btnChangeStatusH, keep whatever state the previous selection left them
                        // in.
                        return;

                    }
                    // Si estem en el node RH nomes permetrem les accions pròpies de l'explorador
                    else if (selectedNode.Tag.ToString().EndsWith("0-RH")) {
                        // No permetrem insercio de noves competencies i només de determinades accions de l'explorador:
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;

                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                     
                        // btnNew and the competence and area buttons are not touched here, so they
                        // keep their previous state.
                        return;
                    }
                    // Si estem dins d'un area -AA
                    else if (selectedNode.Tag.ToString().EndsWith("-AA")) {

                        // Permetrem la inserciió de nous elements
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;

                        // Permetrem la inserció de competencies i de noves areas en totes les seccions
                        explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnNewArea"].SharedProps.Visible = true;

                        // Actualitzarem l'estat dels botons de nova fitxa o area actual segons si tenim seleccionada una area o no
                        explorerToolbar.Tools["btnNewCompetence"].SharedProps.Enabled = true;
                        explorerToolbar.Tools["btnNewArea"].SharedProps.Enabled = true;

                        // Permetrem el control de les accions dels exploradors:
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;

                        // Només es pot actualitzar estats si pertany a l'àrea professional o a habilitats
                        if (selectedNode.Parent.Tag.ToString().EndsWith("0-RH") ||selectedNode.Parent.Tag.ToString().EndsWith("0-RA")) {
                            // Segons el mode mostrem els botons vàlids:
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false; 
                            // View 1 shows only btnChangeStatusH, and every other view shows only
                            // btnChangeStatusA.
                            if (this._selectedView == 1) {
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                            }
                            else {
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            }
                            
                        }
                        // Si no pertany a l'àrea professional ni a habilitats amaguem els dos botons
                        else {
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;                            
                            // Els botons de "canviar estat" es veuen segons el mode I sempre invisibles en aquests moments:
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false; 
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            
                        }

                        // Pot ser que es no un node -AA, però tingui un fill layer sense competencies per tant calcularem també si afegim noves competencies
                        if (selectedNode.Level == 2) {
                            explorerToolbar.Tools["btnAddMyOwnCompetence"].SharedProps.Enabled = true;
                        }

                        // EM SORTIM DEL TOT...
                        return;

                    }
                    // Si estem en qualsevol altre node que no sigui RH ni un area nomes podrà fer accions a l'explorador i pot ser fins i tot eliminar
                    else {
                        // No permetrem insercio de noves competencies i només de determinades accions de l'explorador:
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                        explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;


                        // Per saber si estem en una àrea professional o d'habilitats o no hem de comprovar com es el node pare (primer o no)
                        if (selectedNode.Parent.Tag.ToString().EndsWith("0-RH") || selectedNode.Parent.Tag.ToString().EndsWith("0-RA"))
                        {
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                            // Same view rule as in the -AA branch.
                            if (_selectedView == 1)
                            {
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                            }
                            else
                            {
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            }
                        }
                        // Si no pertany a l'àrea professional ni a habilitats amaguem els dos botons de canviar estat
                        else 
                        {
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;                            
                            // Els botons de "canviar estat" es veuen segons el mode I sempre invisibles en aquests moments:
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        }


                        // Si la imatge del node té el tag LATERAL permetrem eliminar-lo
                        System.Drawing.Bitmap imgPepe = (System.Drawing.Bitmap)selectedNode.LeftImages.GetItem(0);
                        if (imgPepe.Tag != null && imgPepe.Tag.ToString() == "LATERAL") {
                            explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                        } 
                        return;
                    
                    }

                }
                else {
                    // No permetrem insercio de noves competencies i només de determinades accions de l'explorador:
                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;

                    // Els botons de "canviar estat" i el delete es veuen segons el mode I sempre invisibles en aquests moments:
                    explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;  
                   
                    // Visibility is first set from the view. The loop below can only hide these
                    // buttons, never show them.
                    if (this._selectedView == 1) {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                    }
                    else {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                    }


                    // Amaguem els botons de canviar estat si algun node seleccionat no és una àrea de l'àrea professional o d'habilitats
                    foreach (UltraTreeNode nodeActual in CompetencesExplorer.explorerTree.SelectedNodes) {

                        if (nodeActual.Tag.ToString().EndsWith("-AA") || nodeActual.Tag.ToString().EndsWith("-AH")) {
                            if (nodeActual.Parent.Tag.ToString().EndsWith("0-RH") || nodeActual.Parent.Tag.ToString().EndsWith("0-RA")) {
                                continue;                                
                            }
                            else {
                                explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                                break;
                            }
                        }
                        else {
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            break;
                        }
                    }

                    // Primer suposarem que si que es pot esborrar i posarem el valor a false en el cas que no es compleixi la condició de LATERAL
                    bool enabledDeleteButon = true;

                    // Delete is shown only when every selected node has a tag ending in "-C" and a
                    // first left image tagged "LATERAL". With nothing selected this branch also
                    // runs: both loops are skipped, so the button ends visible.
                    foreach (UltraTreeNode nodeActual in CompetencesExplorer.explorerTree.SelectedNodes) {

                        if (nodeActual.Tag.ToString().EndsWith("-C")) {
                            System.Drawing.Bitmap imgPepe = (System.Drawing.Bitmap)nodeActual.LeftImages.GetItem(0);
                            if (imgPepe.Tag != null && imgPepe.Tag.ToString() == "LATERAL") {
                                ;
                            }
                            else {
                                enabledDeleteButon = false;
                                break;
                            }
                        }
                        else {
                            enabledDeleteButon = false;
                            break;
                        }
                    }

                    explorerToolbar.Tools["btnDelete"].SharedProps.Visible = enabledDeleteButon;
                }
            }
        }
        
        private void CompetencesExplorer_btnPrintClicked(Object sender, EventArgs e) {
            this.CompetencesExplorer.webBrowser.ShowPrintPreviewDialog();
        }

        private void CompetencesExplorer_gridResize(Object sender, EventArgs e) {  
        }
        
        private void explorerToolbar_ToolValueChanged(Object sender, ToolEventArgs e) {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolbar_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, integradbaccess.util.Log.DEBUG);
            switch (e.Tool.Key) {
                case "cmbViews":
                    // The combo index is remapped rather than stored as is. Index 0 becomes view 1
                    // (lblActualComp title), 1 becomes 2 (lblHistoricalComp) and 2 becomes 0
                    // (lblCompleteEstruct). The branches must stay an else-if chain, or index 0
                    // would pass through 1 and 2 and end as 0.
                    int newIndex = ((ComboBoxTool)this.explorerToolbar.Tools["cmbViews"]).SelectedIndex;
                    string newTitle = newIndex == 0 ? this.CompetenceStruct_lbl_lblActualComp : newIndex == 1 ? this.CompetenceStruct_lbl_lblHistoricalComp : newIndex == 2 ? this.CompetenceStruct_lbl_lblCompleteEstruct : "";
                    if (this.ParentForm != null) {
                        foreach (Form formActual in this.ParentForm.MdiChildren) {
                            if (formActual != this && formActual.Text == newTitle) {
                                formActual.Activate();
                                return;
                            }
                        }
                    }
                    this._selectedView = ((ComboBoxTool)this.explorerToolbar.Tools["cmbViews"]).SelectedIndex;
                    
                    string titleForm = "";
                    if (this._selectedView == 0) {
                        this._selectedView = 1;
                        titleForm = this.CompetenceStruct_lbl_lblActualComp;
                        // HACK inicialment no hi ha res seleccionat per tant cal que no es pugui activar els botons de hacer actual o històric
                        this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;                        
                        this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;

                    }
                    else if (this._selectedView == 1) {                        
                        this._selectedView = 2;
                        titleForm = this.CompetenceStruct_lbl_lblHistoricalComp;
                        // HACK inicialment no hi ha res seleccionat per tant cal que es pugui activar el botó de tornar a actual
                        this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;                        
                        this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
                    }
                    else if (this._selectedView == 2) {
                        this._selectedView = 0;
                        titleForm = this.CompetenceStruct_lbl_lblCompleteEstruct;
                        // HACK inicialment no hi ha res seleccionat per tant cal que no es pugui activar els botons de hacer actual o històric
                        this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;                        
                        this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
                        // Forcem a desactivar aquests botons i perque l'usuari ho pugui veure:
                        this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Enabled = false;
                        this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Enabled = false;
                        this.explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Enabled = false;
                        
                    }

                    // Mostrem la pantalla, nomes si no esta ja oberta la pantalla, que no estigui oberta el que faig es llaçar-la al davant
                    bool formFound = false;
                    // If another MDI child of the same parent already carries this view's title,
                    // it is brought to the front. In that case this form's title, tree and list
                    // are left as they are.
                    if (this.ParentForm != null) {
                        foreach (Form formActual in this.ParentForm.MdiChildren) {
                            if (formActual.Text == titleForm) {
                                formActual.Activate();
                                formFound = true;
                                break;
                            }
                        }
                    }

                    if (!formFound) {
                        this.Text = titleForm;
                        RefreshTree();
                        RefreshList();
                    }
                    break;
                case "tbSearch":
                    // Editing the search text makes the next search start again from the first
                    // node.
                    this._indexLastFinded = 0;
                    break;

            }
        }

        private void explorerToolbar_ToolClick(Object sender, ToolClickEventArgs e) {
			// _somethingChanged is true only while the chosen action runs, and most actions also
			// hold _changingState around their call. Both flags are set back after the action
			// returns.
			this._somethingChanged = true;
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolbar_ToolClick: Tool = " + e.Tool.SharedProps.Caption, integradbaccess.util.Log.DEBUG);
            switch (e.Tool.Key) {
                case "btnNewArea":
                    explorerToolBar_buttonNewAreaClick();
                    break;
                case "btnNewCompetence":
                    explorerToolBar_buttonNewCompetenceClick();
                    break;                
                case "btnDelete":
                    this._changingState = true;
                    explorerToolBar_buttonDeleteLateralCompetence();
                    this._changingState = false;
                    break;
                case "btnEdit":
                    //Intercepto la modificacio de l'explorador per tal de que es pugui fer una
                    //actualitzacio mes subtil i no recalculi tot l'arbre...
                    this.explorerToolBar_buttonEditClick(sender);
                    break;
                case "btnChangeStatusA":
                    this._changingState = true;
                    this.explorerToolBar_buttonChangeStatusClick2();
                    this._changingState = false;
                    break;
                case "btnChangeStatusH":
                    this._changingState = true;
                    this.explorerToolBar_buttonChangeStatusClick2();
                    this._changingState = false;
                    break;
                case "btnViewActive":
                    this._changingState = true;
                    this.explorerToolBar_btnViewActiveClick();
                    this._changingState = false;
                    break;
                case "btnViewHistoric":
                    this._changingState = true;
                    this.explorerToolBar_btnViewHistoricClick();
                    this._changingState = false;
                    break;
                case "btnToHistoricNotSelected":
                    this._changingState = true;
                    this.explorerToolBar_btnToHistoricNotSelectedClick2();
                    this._changingState = false;
                    break;
                case "btnSearch":                    
                    this._changingState = true;
                    this.explorerToolBar_buttonSearchClick();
                    this._changingState = false;
                    break;
                case "btnAddMyOwnCompetence":
                    this._changingState = true;
                    // Assumes a single selected node whose tag starts with a number before the
                    // first '-'. For example, "12-AA" gives area 12. The selection handler enables
                    // this button only for a single -AA node at level 2.
                    string areaSelectedID = this.CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().Split('-')[0];
                    (new CompetenceNewForm(this, Convert.ToInt32(areaSelectedID))).ShowDialog();
                    this._changingState = false;
                    break;
            }
			this._somethingChanged = false;
        }
       
        private void explorerToolBar_buttonSearchClick() {
            // Recuperem el valor a cercar
            string textToSearch = ((TextBoxTool)this.explorerToolbar.Tools["tbSearch"]).Text.ToLower().Trim();

            // Si es "" sortim
            if (textToSearch == "") {
                // This return happens before IncWaitCursor, so the Inc and Dec calls stay paired.
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_str_strEnterTextToSearch);
                return;
            }

            // Eliminem els accents
            textToSearch = this.replace_a_Accents.Replace(textToSearch, "a");
            textToSearch = this.replace_e_Accents.Replace(textToSearch, "e");
            textToSearch = this.replace_i_Accents.Replace(textToSearch, "i");
            textToSearch = this.replace_o_Accents.Replace(textToSearch, "o");
            textToSearch = this.replace_u_Accents.Replace(textToSearch, "u");

            // Busquem.. primer omplim la llista que comprova i després fem destria a veure on hem de posar el check
            Program.IncWaitCursor();
            
            // Afegim todos los nodos del árbol a la lista por orden, no por orden que están seleccionados, debes buscar recorriendo todo el árbol por orden.
            this._nodesList = new List<UltraTreeNode>();
            // Nodes are listed in tree order, depth first with each parent before its children,
            // first under the first root and then under the second. Root nodes themselves are
            // never listed, so every listed node has a Parent, and roots after the second are not
            // searched. RootNodes must hold at least one node.
            foreach (UltraTreeNode nodeAfegit in this.CompetencesExplorer.explorerTree.RootNodes[0].Nodes) {
                this._nodesList.Add(nodeAfegit);
                this.AddRecursive(nodeAfegit.Nodes);
            }
            if (this.CompetencesExplorer.explorerTree.RootNodes.Count > 1) {
                foreach (UltraTreeNode nodeAfegit in this.CompetencesExplorer.explorerTree.RootNodes[1].Nodes) {
                    this._nodesList.Add(nodeAfegit);
                    this.AddRecursive(nodeAfegit.Nodes);
                }
            }


            // Cercarem a partir del index...
            bool founded = false;

            // The scan resumes just after the previous match. The list is rebuilt on every click,
            // so the stored index only points after that match while the tree keeps the same
            // layout.
            for (int i = this._indexLastFinded; i < this._nodesList.Count; i++) {
                UltraTreeNode nodeActual = this._nodesList[i];
                string textTemp = nodeActual.Text.ToLower();

                // Eliminem els accents
                textTemp = this.replace_a_Accents.Replace(textTemp, "a");
                textTemp = this.replace_e_Accents.Replace(textTemp, "e");
                textTemp = this.replace_i_Accents.Replace(textTemp, "i");
                textTemp = this.replace_o_Accents.Replace(textTemp, "o");
                textTemp = this.replace_u_Accents.Replace(textTemp, "u");

                if (textTemp.Contains(textToSearch)) {
                    // Unificació de seleccionar només els que es demanen i no anar afegint/eliminat respecte l'anterior seleccionat
                    this.CompetencesExplorer.explorerTree.SelectedNodes.Clear();

                    nodeActual.Selected = true;
                    // Parent is never null here, because root nodes are kept out of the list.
                    nodeActual.Parent.Expanded = true;
                    // Cal mirar si el pare no es del primer nivell perquè si ho es no té pare, i es seleccionaria el node pare de tots el convertint-lo en el node
                    // seleccionat i no mostrant la fitxa seleccionada
                    if (nodeActual.Parent.Parent != null) {
                        nodeActual.Parent.Parent.Expanded = true;
                    }
                    // The next click continues from the node after this match.
                    this._indexLastFinded = i + 1;
                    nodeActual.BringIntoView();
                    founded = true;
                    break;
                }
            }

            // Si no s'ha trobat res però sabem que ja hem cercat alguna vegada i hem arribat al final del arbre sortim amb més info
            if (!founded && this._indexLastFinded == 0) {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_str_strNoMatchesFound);
                this._indexLastFinded = 0;
            }
            else if (!founded) {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_str_strNoMoreMatchesFound);
                this._indexLastFinded = 0;
            }

            Program.DecWaitCursor();
        }

        /// <summary>
        /// Appends nodes to _nodesList depth first, each parent before its children.
        /// </summary>
        private void AddRecursive(TreeNodesCollection nodes) {
            foreach (UltraTreeNode nodeAfegit in nodes) {
                this._nodesList.Add(nodeAfegit);
                this.AddRecursive(nodeAfegit.Nodes);
            }
        }

        /// <summary>
        /// Mètode comú que comprova que els nodes seleccionats són únicament areas i dona un missatge d'avis si hi ha job seleccionat
        /// Comprovarà que estan seleccionats una o més areas (filtrant evidentment els resultats)
        /// </summary>
        private bool OnlySectorsSelected() {
            // Primer comprovem que tenim algún checkbox seleccionat
            if (this.CompetencesExplorer.explorerTree.SelectedNodes.Count == 0) {
                // An empty selection counts as invalid and shows the same message as a wrong node
                // type.
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed);
                return false;
            }

            // Comprovem que si te seleccionats n'hi ha cap que no siguin departaments
            foreach (UltraTreeNode nodeActual in this.CompetencesExplorer.explorerTree.SelectedNodes) {
                string tag = nodeActual.Tag.ToString();

                if (tag.EndsWith("-AA") || tag.EndsWith("-AH")) {
                    // Here the parent tag must equal "0-RH" or "0-RA" exactly, whereas the
                    // selection handler only checks how the tag ends.
                    if (nodeActual.Parent.Tag.ToString() == "0-RH" || nodeActual.Parent.Tag.ToString() == "0-RA") {
                        continue;
                    }
                    else {
                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed);
                        return false;
                    }
                }
                else {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.CompetenceStruct_explorerToolbar_MessageOnlySectorsAllowed);
                    return false;
                }
            }
            return true;
        }
        #endregion

    }
}
