/*
 * Builds Infragistics tree views for training areas and their courses, job positions, competence
 * areas with their competences, and FlexRet products. The Load methods share one pattern: for each
 * node they parse the numeric ID from its tag, scan a flat list for items whose parent ID matches,
 * add those items as children, and recurse only into nodes that gained children. Node tags carry
 * an ID and often a kind suffix such as "-J", "-AA", "-AH" or "-C", split on '-'. The loaders read
 * instance collections such as _jobCol, _comAreaCol, _comActualCol and _comHistoricCol, which must
 * be filled before they run. They also advance the shared progress counters _nodesAdded,
 * _stepNodesProgreesBar and _progreesBarCurrentValue.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.Properties;
using Resources = Neo.Properties.Resources;

#endregion

namespace Neo.classes.tree
{
	internal partial class NeoTreeGenerator
	{
		#region GenerateCoursesTree

		/// <summary>
		/// Retorna el arbol de nodos con Areas y Cursos
		/// </summary>
		/// <returns>TreeNodesCollection</returns>
		public TreeNodesCollection GenerateCoursesTree()
		{
		// Holds every generic area, with and without a parent. The flat list is scanned once for
		// top-level areas and again at each level of LoadCourseAreas.
		List<Orh_Tra_GenericArea> courseAreasList;

			// Both queries run inside one NHSession scope, which is disposed before any tree node
			// is built.
			using (new NHSession())
			{
				// Lists all areas without a status filter, so no area is left out of the
				// hierarchy.
				courseAreasList = new Orh_Tra_GenericAreaDao().List();
			
				Dictionary<string, object> filtros;
				filtros = new Dictionary<string, object>();
				// Only courses whose Status property equals 'A' are loaded. The result goes into
				// the courses field rather than a local, so the rest of the class can read it.
				filtros.Add("Status", 'A');
				courses = new Orh_Tra_GenericCourseDao().ListByProperties(filtros);
			}
			
			UltraTreeNode rootNode;
			rootNode = new UltraTreeNode();
			rootNode.Text = NeoTreeGenerator_lbl_lblCourses;
			rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			// "0-R" is not purely numeric. That is why the root itself is never passed to
			// LoadCourseAreas, only its child collection.
			rootNode.Tag = "0-R";
			// The root shows a checkbox like the area nodes, while course nodes use
			// NodeStyle.Standard, which is how LoadCourseAreas tells them apart.
			rootNode.Override.NodeStyle = NodeStyle.CheckBox;
			rootNode.Expanded = true;

			// Shows the current progress value before any node is added. The counters below then
			// drive the 0.1 increments applied in the loaders.
			Program.SetProgressBarValue(_progreesBarCurrentValue);
			// The counter is reset here because LoadCourseAreas compares it for equality with the
			// step. For example, a step of 5 advances the bar by 0.1 after five nodes and then
			// resets the counter.
			_nodesAdded = 0;
			// Integer division: a list of 47 items gives a step of 4, and fewer than 10 items give
			// 0.
			_stepNodesProgreesBar = _knowledgeAreasList.Count / 10;

			foreach (Orh_Tra_GenericArea courseArea in courseAreasList)
			{
				// Only areas without a parent become top-level nodes here. Child areas are
				// attached later by LoadCourseAreas when it matches Parent.ID against these tags.
				if (courseArea.Parent == null)
				{
					UltraTreeNode node;
					node = new UltraTreeNode();
					node.Text = courseArea.Name;
					node.Override.NodeStyle = NodeStyle.CheckBox;
					node.Expanded = true;
					// The tag is the bare area ID with no suffix, because LoadCourseAreas converts
					// the whole tag to an int.
					node.Tag = courseArea.ID.ToString();
					node.LeftImages.Add(Resources._16_FOLDER);
					rootNode.Nodes.Add(node);
					// Top-level nodes count toward the progress step even though the bar is only
					// advanced inside LoadCourseAreas.
					_nodesAdded += 1;
				}
			}

			// Courses that belong to no area sit directly under the root next to the top areas.
			// LoadCourseAreas skips course nodes, so no area is attached under a course.
			foreach (Orh_Tra_GenericCourse course in GetRootCourses())
			{
				// Course nodes use NodeStyle.Standard with an unchecked state and the book icon,
				// matching the course nodes built in LoadCourseAreas.
				UltraTreeNode courseNode;
				courseNode = new UltraTreeNode();
				courseNode.Text = course.Name;
				courseNode.Override.NodeStyle = NodeStyle.Standard;
				courseNode.CheckedState = CheckState.Unchecked;
				courseNode.Tag = course.ID.ToString();
				courseNode.LeftImages.Add(Resources._16_BOOK);
				rootNode.Nodes.Add(courseNode);
				_nodesAdded += 1;
			}

			// This runs after both root-level loops so that it sees the top-level areas and the
			// root courses. The course nodes among them are skipped by their style.
			LoadCourseAreas(rootNode.Nodes, courseAreasList);

			// Puts the bar back to zero once the tree is built.
			Program.SetProgressBarValue(0);
			
			// A wrapper node is created so the method can return a TreeNodesCollection whose only
			// entry is rootNode. The wrapper itself is not returned.
			UltraTreeNode mainNode;
			mainNode = new UltraTreeNode();
			mainNode.Nodes.Add(rootNode);
			return mainNode.Nodes;
		}

		#endregion

		#region LoadCourseAreas

		/// <summary>
		/// Método que se encarga de cargar las areas de cursos del treeNodeCourses
		/// </summary>
		/// <param name="nodes">TreeNodesCollection</param>
		/// <param name="courseAreasList">List< Orh_Tra_GenericArea></param>
		private void LoadCourseAreas(TreeNodesCollection nodes, List<Orh_Tra_GenericArea> courseAreasList)
		{
			// Reads the nodes present when the loop starts. Children added to a node during an
			// iteration are handled by the recursive call below, not by this loop.
			foreach (UltraTreeNode node in nodes)
			{
				// Course nodes (NodeStyle.Standard) hold course IDs, not area IDs.
				if (node.Override.NodeStyle == NodeStyle.Standard)
					continue;

				// In UltraTree the root's Level is 0, so only areas nested at depth 1 to 3 are
				// expanded here. Deeper areas stay collapsed until the user opens them.
				if (node.Level < 4)
				{
					node.Expanded = true;
				}

				// Every node passed in must have a purely numeric tag. That holds for area
				// nodes created here, but the root's "0-R" tag would throw, so the root
				// itself must never be passed in.
				var tag = Convert.ToInt32(node.Tag.ToString());

				// Set when this node gains at least one child area. It gates the recursion, so
				// leaf areas stop the descent.
				bool isThereNewBranch = false;

				foreach (Orh_Tra_GenericArea courseArea in courseAreasList)
				{
					// Top-level areas have no Parent and are never matched here, so they are not
					// duplicated below another area.
					if (courseArea.Parent != null &&
					    courseArea.Parent.ID == tag)
					{
						UltraTreeNode node_aux;
						node_aux = new UltraTreeNode();
						node_aux.Text = courseArea.Name;
						node_aux.Tag = courseArea.ID.ToString();
						node_aux.LeftImages.Add(Resources._16_FOLDER);
						node_aux.Override.NodeStyle = NodeStyle.CheckBox;
						node.Nodes.Add(node_aux);
						_nodesAdded += 1;
						// The area's courses are added to node_aux, so they appear inside the
						// new area.
						foreach (Orh_Tra_GenericCourse course in GetCourseByGenericCourseID(courseArea.ID))
						{
							UltraTreeNode courseNode;
							courseNode = new UltraTreeNode();
							courseNode.Text = course.Name;
							courseNode.Override.NodeStyle = NodeStyle.Standard;
							courseNode.CheckedState = CheckState.Unchecked;
							courseNode.Tag = course.ID.ToString();
							courseNode.LeftImages.Add(Resources._16_BOOK);
							node_aux.Nodes.Add(courseNode);
							_nodesAdded += 1;
						}
						// Uses exact equality, so the bar only moves when the counter lands on the
						// step value at this check. A step of 0 never matches after nodes have
						// been added.
						if (_stepNodesProgreesBar == _nodesAdded)
						{
							_nodesAdded = 0;
							const double stepProgreesBar = 0.1;
							// Each step adds 0.1 to the shared value that
							// Program.SetProgressBarValue receives.
							_progreesBarCurrentValue += stepProgreesBar;
							Program.SetProgressBarValue(_progreesBarCurrentValue);
						}
						isThereNewBranch = true;
					}
				}

				if (isThereNewBranch)
				{
					// The recursion walks all of node.Nodes again, skipping the course nodes, at
					// a depth equal to the area hierarchy. Each level scans the full area list, so
					// the cost is about nodes × areas.
					LoadCourseAreas(node.Nodes, courseAreasList);
				}
			}
		}

		#endregion

		#region LoadJobs

		/// <summary>
		/// Método que se encarga de cargar los puestos de trabajo
		/// </summary>
		/// <param name="nodos">Nodo Raiz</param>
		private void LoadJobs(TreeNodesCollection nodos)
		{
			// Each node's tag must begin with a numeric ID before any '-'. For example, "12-J"
			// parses to 12, and the root's "0-R" parses to 0, so jobs whose parent ID is 0 attach
			// directly under it.
			foreach (UltraTreeNode node in nodos)
			{
				var tag = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);

				bool isThereNewBranch = false;

				// Scans the whole _jobCol list for every node visited, keeping only jobs whose
				// status equals _jobStatus.
				foreach (Orh_Job_Job job in _jobCol)
				{
					if (job.Status == _jobStatus &&
					    job.Parent != null &&
					    job.Parent.ID == tag)
					{
						UltraTreeNode node_aux;
						node_aux = new UltraTreeNode();
						node_aux.Text = job.Name;
						// The "-J" suffix marks a job node. Splitting on '-' when this node is
						// visited recursively gives back the bare job ID.
						node_aux.Tag = job.ID + "-J";
						node_aux.LeftImages.Add(Resources._16_FOLDER);
						// The style comes from the shared _jobNodeStyle field, so the caller
						// decides whether job nodes show checkboxes.
						node_aux.Override.NodeStyle = _jobNodeStyle;
						node_aux.CheckedState = CheckState.Unchecked;

						// Jobs whose Department flag is set are shown in bold to set them apart
						// from ordinary positions.
						if (job.Department)
						{
							node_aux.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
						}

						node.Nodes.Add(node_aux);

						_nodesAdded++;

						// Same exact-equality progress step as in LoadCourseAreas, sharing the
						// same counters.
						if (_stepNodesProgreesBar == _nodesAdded)
						{
							_nodesAdded = 0;
							const double stepProgreesBar = 0.1;
							_progreesBarCurrentValue += stepProgreesBar;
							Program.SetProgressBarValue(_progreesBarCurrentValue);
						}

						isThereNewBranch = true;
					}
				}

				if (isThereNewBranch)
				{
					// Recurses into the children just added, so the job hierarchy is rebuilt level
					// by level from Parent links.
					LoadJobs(node.Nodes);
				}
			}
		}

		#endregion

		#region LoadActiveAreas

		/// <summary>
		/// Método que se encarga de cargar las areas vigente
		/// </summary>
		/// <param name="nodos">TreeNodesCollection</param>
		/// <param name="nodeStyle">NodeStyle</param>
		/// <param name="areasList">List< Orh_Com_CompetenceArea></param>
		private void LoadActiveAreas(TreeNodesCollection nodos,
		                             NodeStyle nodeStyle,
		                             List<Orh_Com_CompetenceArea> areasList)
		{
			// Builds only the active branch: a child area is added only when its Status property
			// equals 'A'. The areas come from the list passed in rather than from an instance
			// collection.
			foreach (UltraTreeNode node in nodos)
			{
				var ramaCargada = false;

				// Only the ID part of the tag is used, so both the caller's root tag and the "-AA"
				// tags written below parse correctly.
				var tag = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);

				foreach (Orh_Com_CompetenceArea area in areasList)
				{
					if (area.Parent != null &&
					    area.Parent.ID == tag &&
					    area.Status == 'A')
					{
						UltraTreeNode nodoArea;
						nodoArea = new UltraTreeNode();
						// A leading space is put before the area name, as LoadAreas also does for
						// area nodes.
						nodoArea.Text = " " + area.Name;
						nodoArea.Override.NodeStyle = nodeStyle;
						nodoArea.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
						nodoArea.CheckedState = CheckState.Unchecked;
						// The "-AA" suffix matches the active-area tag that LoadAreas writes and
						// reads.
						nodoArea.Tag = area.ID + "-AA";
						nodoArea.LeftImages.Add(Resources._16_FOLDER);
						node.Nodes.Add(nodoArea);
						ramaCargada = true;
					}
				}

				if (ramaCargada)
				{
					// Recurses into the new children only. No competences are attached in this
					// variant, so the result is an area-only tree.
					LoadActiveAreas(node.Nodes, nodeStyle, areasList);
				}
			}
		}

		#endregion

		#region LoadAreas

		/// <summary>
		/// Método que se encarga de cargar los centros(Areas y Competencias) de acuerdo al status y al typeOfTree
		/// </summary>
		/// <param name="nodos">TreeNodesCollection</param>
		/// <param name="nodeStyle">NodeStyle</param>
		/// <param name="status">char</param>
		/// <param name="typeOfTree">int</param>
		private void LoadAreas(TreeNodesCollection nodos,
		                       NodeStyle nodeStyle,
		                       char status,
		                       int typeOfTree)
		{
			foreach (UltraTreeNode node in nodos)
			{
				// Every tag must contain a '-', because index 1 of the split is read. A tag
				// without one throws IndexOutOfRangeException here.
				int tag = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
				string cast = node.Tag.ToString().Split('-')[1];
				bool ramaCargada = false;

				// Only area nodes ("AH" or "AA") are expanded. Competence nodes tagged "-C" fall
				// through, which keeps the recursion from descending into them.
				if (cast == "AH" || cast == "AA")
				{
					//cargar areas
					foreach (Orh_Com_CompetenceArea area in _comAreaCol)
					{
						if (area.Parent != null &&
						    area.Parent.ID == tag &&
						    area.Status == status)
						{
							UltraTreeNode nodoArea;
							nodoArea = new UltraTreeNode();
							nodoArea.Text = " " + area.Name;

							if (status == 'A')
							{
								nodoArea.Tag = area.ID + "-AA";
								nodoArea.Key = area.ID + "-AA";
							}
							else
							{
								nodoArea.Tag = area.ID + "-AH";
								nodoArea.Key = area.ID + "-AH";
							}

							nodoArea.LeftImages.Add(Resources._16_FOLDER);
							nodoArea.Override.NodeStyle = nodeStyle;
							nodoArea.CheckedState = CheckState.Unchecked;
							node.Nodes.Add(nodoArea);
							ramaCargada = true;
						}
					}
					// Actual, AreaAffected, and Evaluacion with status 'A' take their competences
					// from _comActualCol. Historic, and Evaluacion with status 'H', use
					// _comHistoricCol in the branch below. A status and type that match neither
					// branch add the child areas without recursing or adding competences.
					if (typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.Actual ||
						typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.AreaAffected ||
					    (typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.Evaluacion && status == 'A'))
					{
						foreach (Orh_Com_Competence competence in _comActualCol)
						{
							if (competence.Area != null &&
							    competence.Area.ID == tag &&
							    competence.Status == status)
							{
								UltraTreeNode nodoCompetencia;
								nodoCompetencia = new UltraTreeNode();
								nodoCompetencia.Text = competence.Name;
								nodoCompetencia.Tag = competence.ID + "-C";
								nodoCompetencia.Key = competence.ID + "-C";
								
								// Lateral competences get the blue card icon, tagged "LATERAL" on
								// the bitmap itself. All others get the green card.
								if(competence.IsLateral.HasValue && (bool)competence.IsLateral)
								{
									System.Drawing.Bitmap icon = Properties.Resources._16_CARD_BLUE;
									icon.Tag = "LATERAL";
									nodoCompetencia.LeftImages.Add(icon);	
								}else{
									nodoCompetencia.LeftImages.Add(Resources._16_CARD_GREEN);	
								}
								
								nodoCompetencia.Override.NodeStyle = nodeStyle;
								nodoCompetencia.CheckedState = CheckState.Unchecked;

								// In the AreaAffected tree, competence nodes are added but hidden,
								// so the visible tree shows only areas while the competence nodes
								// remain in the collection.
								if (typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.AreaAffected)
								{
									nodoCompetencia.Visible = false;
								}

								node.Nodes.Add(nodoCompetencia);
							}
						}

						// Recursion happens only when a child area was added. Added competences
						// alone do not trigger it, because they have no children.
						if (ramaCargada)
						{
							LoadAreas(node.Nodes, nodeStyle, status, typeOfTree);
						}
					}
					else if (typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.Historic ||
					         (typeOfTree == (int)NeoTreeGenerator.TypeOfCourses.Evaluacion && status == 'H'))
					{
						foreach (Orh_Com_Competence competence in _comHistoricCol)
						{
							if (competence.Area != null &&
							    competence.Area.ID == tag &&
							    competence.Status == status)
							{
								UltraTreeNode nodoCompetencia;
								nodoCompetencia = new UltraTreeNode();
								nodoCompetencia.Text = competence.Name;
								nodoCompetencia.Tag = competence.ID + "-C";
								nodoCompetencia.Key = competence.ID + "-C";
								// Competences from the historic collection always use the red card
								// icon and are never marked lateral.
								nodoCompetencia.LeftImages.Add(Resources._16_CARD_RED);
								nodoCompetencia.Override.NodeStyle = nodeStyle;
								nodoCompetencia.CheckedState = CheckState.Unchecked;
								node.Nodes.Add(nodoCompetencia);
							}
						}

						if (ramaCargada)
						{
							// The recursive call passes along the same status and type, so the
							// whole subtree keeps the branch chosen at the top.
							LoadAreas(node.Nodes, nodeStyle, status, typeOfTree);
						}
					}
				}
			}
		}

		#endregion

		#region GenerateFlexRetProductsTree

		/// <summary>
		/// Retorna el árbol de nodos con los producos flexibles
		/// </summary>
		/// <param name="productStatus">En caso de no indicarse, se generarán todos los productos indicando en el tag el status del producto</param>
		/// <param name="rootNode">Nodo raiz generado</param>
		public void GenerateFlexRetProductsTree(Orh_Rec_FlexRetProduct.ProductStatus? productStatus, out UltraTreeNode rootNode)
		{
            // Filled by one of the two DAO queries below, depending on whether a status was given.
            List<Orh_Rec_FlexRetProduct> products = null;
            
            // With no status, the method builds a root with three status groups and files each
            // product under the group that matches its own Status.
            if (!productStatus.HasValue)
			{
				rootNode = new UltraTreeNode();
				rootNode.Text = NeoTreeGenerator_lbl_lblRetFlexibleProducts;
				rootNode.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = null };
                // Keys like "0-R", "A-R", "H-R" and "P-R" identify the root and group nodes. Their
                // ProductNodeInfo tags carry IsRoot = true plus the group's status, or null for
                // the top root.
                rootNode.Key = "0-R";
                rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                rootNode.Override.NodeStyle = NodeStyle.Default;
                rootNode.CheckedState = CheckState.Unchecked;
                rootNode.Expanded = true;

                //Capturamos los productos
                using (new NHSession())
                {
                    // Products are read in the order returned by ListSorted on "Name", and that
                    // order is kept inside each group.
                    products = new Orh_Rec_FlexRetProductDao().ListSorted(true, "Name");
                }

                //Generamos la cabecera de producto con estado activo
                UltraTreeNode nodoActivo = new UltraTreeNode();
                nodoActivo.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Active };
                nodoActivo.Key = "A-R";
                nodoActivo.Text = NeoTreeGenerator_lbl_lblRetFlexibleActiveProducts;
                nodoActivo.LeftImages.Add(Resources._16_FOLDER);
                nodoActivo.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodoActivo.Override.NodeStyle = NodeStyle.Default;
                nodoActivo.CheckedState =  CheckState.Unchecked;
                nodoActivo.Expanded = true;

                rootNode.Nodes.Add(nodoActivo);

                //Generamos la cabecera de producto con estado historico
                UltraTreeNode nodoHistorico = new UltraTreeNode();
                nodoHistorico.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Historic };
                nodoHistorico.Key = "H-R";
                nodoHistorico.Text = NeoTreeGenerator_lbl_lblRetFlexibleHistoricProducts;
                nodoHistorico.LeftImages.Add(Resources._16_FOLDER);
                nodoHistorico.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodoHistorico.Override.NodeStyle = NodeStyle.Default;
                nodoHistorico.CheckedState = CheckState.Unchecked;
                nodoHistorico.Expanded = true;

                rootNode.Nodes.Add(nodoHistorico);

                //Generamos la cabecera de producto con estado planificado
                UltraTreeNode nodoPlanificado = new UltraTreeNode();
                nodoPlanificado.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Planned };
                nodoPlanificado.Key = "P-R";
                nodoPlanificado.Text = NeoTreeGenerator_lbl_lblRetFlexiblePlannedProducts;
                nodoPlanificado.LeftImages.Add(Resources._16_FOLDER);
                nodoPlanificado.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodoPlanificado.Override.NodeStyle = NodeStyle.Default;
                nodoPlanificado.CheckedState = CheckState.Unchecked;
                nodoPlanificado.Expanded = true;

                rootNode.Nodes.Add(nodoPlanificado);

                UltraTreeNode productNode = null;

                foreach (Orh_Rec_FlexRetProduct product in products)
                {
                    productNode = new UltraTreeNode();
                    productNode.Text = product.Name;
                    // The key joins the product ID and "-P", so each product's key is distinct
                    // from the group keys.
                    productNode.Key = product.ID + "-P";
                    productNode.Override.NodeStyle = NodeStyle.CheckBox;
                    productNode.Expanded = true;
                    productNode.LeftImages.Add(Resources._16_PRODUCT2);

                    // A product whose Status is not Active, Historic or Planned gets a node that
                    // is never added to any group, and so does not appear.
                    switch (product.Status)
                    {
                        case Orh_Rec_FlexRetProduct.ProductStatus.Active:
                            productNode.Tag = new ProductNodeInfo
                            {
                                IsRoot = false,
                                ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Active,
                                ProductID = product.ID
                            };

                            //Lo añadimos a los de producto activo
                            nodoActivo.Nodes.Add(productNode);
                            break;
                        case Orh_Rec_FlexRetProduct.ProductStatus.Historic:
                            productNode.Tag = new ProductNodeInfo
                            {
                                IsRoot = false,
                                ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Historic,
                                ProductID = product.ID
                            };
                            
                            //Lo añadimos a los productos historicos
                            nodoHistorico.Nodes.Add(productNode);
                            break;
                        case Orh_Rec_FlexRetProduct.ProductStatus.Planned:
                            productNode.Tag = new ProductNodeInfo
                            {
                                IsRoot = false,
                                ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Planned,
                                ProductID = product.ID
                            };
                            
                            //Lo añadimos a los productos planificados
                            nodoPlanificado.Nodes.Add(productNode);
                            break;
                    }
                }
				
			}
            else
            {
                using (new NHSession())
                {
                    // With a status given, only products of that status are read, and they go
                    // directly under a single root.
                    products = new Orh_Rec_FlexRetProductDao().ListByStatus(productStatus);
                }

                rootNode = new UltraTreeNode();
                rootNode.Key = "0-R";
                // The root text and tag depend on the status. A value outside the three cases
                // leaves the root with only its key set.
                switch (productStatus)
                {
                    case Orh_Rec_FlexRetProduct.ProductStatus.Active:
                        rootNode.Text = NeoTreeGenerator_lbl_lblRetFlexibleRootActiveProducts;
                        rootNode.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Active };
                        rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        rootNode.Override.NodeStyle = NodeStyle.Default;
                        rootNode.CheckedState = CheckState.Unchecked;
                        rootNode.Expanded = true;
                        break;
                    case Orh_Rec_FlexRetProduct.ProductStatus.Historic:
                        rootNode.Text = NeoTreeGenerator_lbl_lblRetFlexibleRootHistoricProducts;
                        rootNode.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Historic };
                        rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        rootNode.Override.NodeStyle = NodeStyle.Default;
                        rootNode.CheckedState = CheckState.Unchecked;
                        rootNode.Expanded = true;
                        break;
                    case Orh_Rec_FlexRetProduct.ProductStatus.Planned:
                        rootNode.Text = NeoTreeGenerator_lbl_lblRetFlexibleRootPlannedProducts;
                        rootNode.Tag = new ProductNodeInfo { IsRoot = true, ProductStatus = Orh_Rec_FlexRetProduct.ProductStatus.Planned };
                        rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        rootNode.Override.NodeStyle = NodeStyle.Default;
                        rootNode.CheckedState = CheckState.Unchecked;
                        rootNode.Expanded = true;
                        break;
                }

                UltraTreeNode productNode = null;

                foreach (Orh_Rec_FlexRetProduct product in products)
                {
                    productNode = new UltraTreeNode();
                    productNode.Text = product.Name;
                    productNode.Key = product.ID + "-P";
                    // The tag records the requested status rather than the product's own Status.
                    // Nodes here use NodeStyle.Default with no icon, unlike the checkbox nodes
                    // built in the unfiltered branch.
                    productNode.Tag = new ProductNodeInfo { IsRoot = false, ProductStatus = productStatus, ProductID = product.ID };
                    productNode.Override.NodeStyle = NodeStyle.Default;
                    productNode.Expanded = true;

                    rootNode.Nodes.Add(productNode);
                }
            }
		}
		#endregion
	}
}
