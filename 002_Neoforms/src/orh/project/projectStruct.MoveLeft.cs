using System;
using System.Windows.Forms;

namespace Neo.forms.orh.project
{
    public partial class projectStruct
    {
        private void ultraToolbarsManager1_buttonMoveLeftClick() {
			// Obtenemos el nodo sobre el que se pide hacer la accion
            Infragistics.Win.UltraWinTree.UltraTreeNode _nodeActual = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode _nodeLeft;
            Infragistics.Win.UltraWinTree.UltraTreeNode _newParentNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			
			_nodeActual = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

			string[] _arrTag = _nodeActual.Tag.ToString().Split('|');
			string _Tag = _arrTag[0];
			int _ProjectID = Convert.ToInt32(_Tag);
			bool _load = false;
            bool _sendMail = false;
			string _strMail = projectStruct_str_SendMailInformation;

			string strMessage = projectStruct_str_strProjectToChangeStatus;
			
			using (new IntegraDBAccess.Core.NHSession()) {
				_Projectaux = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().Load(_ProjectID);
				_load = true;
			}

			// En funcion del estado en el que estamos movemos el Proyecto a un estado y
			// si movemos a un estado concreto modificaremos el estado al que estaba anteriormente
			if (_load) {
			switch (_Projectaux.State) {
					//En Revision
					case 'R':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
							
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                        if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            _sendMail = true;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
						    if (_sendMail)
						    {
						    	using (new IntegraDBAccess.Core.NHSession()) {
						    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState('P', _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
						    	}
						    }
							//Cambiamos el nodo al cual se ha de mover
							_newParentNode = _nodeActual.RootNode.Nodes[0];
							
							_nodeActual.Tag = _Projectaux.ID + "|" +  'P';
							changeStateNodes(_nodeActual.Nodes, 'P');
							
							_nodeActual.Remove();
							_newParentNode.Nodes.Add(_nodeActual);
					        LoadAreasAndPlanItems();
					        UpdateNumberProjects('R', 'P');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;
						
					//En Negociacion
					case 'I':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
							
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                        if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            _sendMail = true;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
						    if (_sendMail)
						    {
						    	using (new IntegraDBAccess.Core.NHSession()) {
						    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState('P', _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
						    	}
						    }
							//Cambiamos el nodo al cual se ha de mover
							_newParentNode = _nodeActual.RootNode.Nodes[0];
							
							_nodeActual.Tag = _Projectaux.ID + "|" +  'I';
							changeStateNodes(_nodeActual.Nodes, 'I');
							
							_nodeActual.Remove();
							_newParentNode.Nodes.Add(_nodeActual);
					        LoadAreasAndPlanItems();	
					        UpdateNumberProjects('R', 'P');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;
						
						//En Estudio
					case 'O':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
							
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                        if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            _sendMail = true;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
						    if (_sendMail)
						    {
						    	using (new IntegraDBAccess.Core.NHSession()) {
						    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState('P', _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
						    	}
						    }
							//Cambiamos el nodo al cual se ha de mover
							_newParentNode = _nodeActual.RootNode.Nodes[0];
							
							_nodeActual.Tag = _Projectaux.ID + "|" +  'O';
							changeStateNodes(_nodeActual.Nodes, 'O');
							
							_nodeActual.Remove();
							_newParentNode.Nodes.Add(_nodeActual);
					        LoadAreasAndPlanItems();	
					        UpdateNumberProjects('R', 'P');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;
						
					//En planificacion
					case 'A':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StatePlanningRevision);	
							
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                        if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            _sendMail = true;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
						    if (_sendMail)
						    {
						    	using (new IntegraDBAccess.Core.NHSession()) {
						    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState('R', _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
						    	}
						    }
							//Cambiamos el nodo al cual se ha de mover
							_newParentNode = _nodeActual.RootNode.Nodes[1];
							
							_nodeActual.Tag = _Projectaux.ID + "|" +  'R';
							changeStateNodes(_nodeActual.Nodes, 'R');
							
							_nodeActual.Remove();
							_newParentNode.Nodes.Add(_nodeActual);
					        LoadAreasAndPlanItems();	
					        UpdateNumberProjects('A', 'R');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;

					//En Aprobacion
					case 'N':
						switch (_previousState) {
							case 'A'://Aprobando
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateAproving);
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}

								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
								    //Cambiamos el nodo al cual se ha de mover
									_newParentNode = _nodeActual.RootNode.Nodes[2];
									
									_nodeActual.Tag = _Projectaux.ID + "|" +  'A';
									changeStateNodes(_nodeActual.Nodes, 'A');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('N', 'A');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
								
							case 'P'://Propuesta
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
								    //Cambiamos el nodo al cual se ha de mover
									_newParentNode = _nodeActual.RootNode.Nodes[0];
									
									_nodeActual.Tag = _Projectaux.ID + "|" +  'P';
									changeStateNodes(_nodeActual.Nodes, 'P');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('N', 'P');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
						}
						break;
						
					//En Revision por decano
					case 'G':
						switch (_previousState) {
							//En aprobacion
							case 'N':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateAprovingDean);
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}

								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									string _keyN = "4|" +  'R';
									_newParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(_keyN);
																	
									_nodeActual.Tag = _Projectaux.ID + "|" +  'N';
									changeStateNodes(_nodeActual.Nodes, 'N');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('G', 'N');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
								
							//En Planificacion
							case 'R':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StatePlanningRevision);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									string _key = "2|" +  'R';
									_newParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(_key);
																	
									_nodeActual.Tag = _Projectaux.ID + "|" +  'R';
									changeStateNodes(_nodeActual.Nodes, 'R');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('G', 'R');
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;

							//En Propuesta
							case 'P':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									string _keyP = "1|" +  'R';
									_newParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(_keyP);
																	
									_nodeActual.Tag = _Projectaux.ID + "|" +  'P';
									changeStateNodes(_nodeActual.Nodes, 'P');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('G', 'P');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
						}
						break;
						
					//En Trabajando
					case 'E':
						switch (_previousState)
						{
							//Denegado O - APROBADO Q
							case 'O':
							case 'Q':
								break;
							//En aprobacion
							case 'N':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateAprovingDean);
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
										
									_nodeActual.Tag = _Projectaux.ID + "|" +  'N';
									changeStateNodes(_nodeActual.Nodes, 'N');
									
									_nodeLeft = _nodeActual.Parent;
									_nodeActual.Remove();
									_nodeLeft.Selected = true;
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('E', 'N');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}	
								break;
								
							//En Revision por decano
							case 'G':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateDetailChanges);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }	
									_nodeActual.Tag = _Projectaux.ID + "|" +  'G';
									changeStateNodes(_nodeActual.Nodes, 'G');
									
									_nodeLeft = _nodeActual.Parent;
									_nodeActual.Remove();
									_nodeLeft.Selected = true;
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('E', 'G');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
								
							//En planificacion
							case 'R':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StatePlanningRevision);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									_nodeActual.Tag = _Projectaux.ID + "|" +  'R';
									changeStateNodes(_nodeActual.Nodes, 'R');
									
									_nodeLeft = _nodeActual.Parent;
									_nodeActual.Remove();
									_nodeLeft.Selected = true;
							        LoadAreasAndPlanItems();	
							        UpdateNumberProjects('E', 'R');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
								
							//En Propuesta
							case 'P':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateProposal);	
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}
								
								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									_nodeActual.Tag = _Projectaux.ID + "|" +  'P';
									changeStateNodes(_nodeActual.Nodes, 'P');
									
									_nodeLeft = _nodeActual.Parent;
									_nodeActual.Remove();
									_nodeLeft.Selected = true;
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('E', 'P');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
						}
						break;
						
					//Terminado
					case 'V':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StateExecution);	
							
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                        if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            _sendMail = true;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
						    if (_sendMail)
						    {
						    	using (new IntegraDBAccess.Core.NHSession()) {
						    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState('E', _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
						    	}
						    }
							_nodeLeft = _nodeActual.Parent;
							_nodeActual.Remove();
							_nodeLeft.Selected = true;
					        UpdateNumberProjects('V', 'E');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;
						
					//Cerrado
					case 'C':
						switch (_previousState) {						    	
					    	//Terminado
							case 'E':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateExecution);	
								
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}

								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									_nodeLeft = _nodeActual.Parent;
									_nodeActual.Remove();
									_nodeLeft.Selected = true;
							        UpdateNumberProjects('C', 'E');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;
								
					    	//Revision cierre
							case 'V':
								//Confirmamos el cambio
								strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
								strMessage = strMessage.Replace("$2" ,projectStruct_str_StateClosingRevision);
									
								if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
									this, 
									System.Windows.Forms.MessageBoxButtons.YesNo, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

                                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", _strMail, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    _sendMail = true;

								using (new IntegraDBAccess.Core.NHSession()) {
									_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
								}

								if (_ok) {
								    if (_sendMail)
								    {
								    	using (new IntegraDBAccess.Core.NHSession()) {
								    		new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SendMailChangePreviousState(Convert.ToChar(_previousState), _Projectaux, Program.User.Employee.Name + " " + Program.User.Employee.Surname);
								    	}
								    }
									_newParentNode = _nodeActual.RootNode.Nodes[0];
									
									_nodeActual.Tag = _Projectaux.ID + "|" +  'V';
									changeStateNodes(_nodeActual.Nodes, 'V');
									
									_nodeActual.Remove();
									_newParentNode.Nodes.Add(_nodeActual);
							        LoadAreasAndPlanItems();
							        UpdateNumberProjects('C', 'V');
									
									Program.SetProgressBarValue(1);
									
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
								} else {
									NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
								}
								break;	
						}
						break;

					//Cancelado
					case 'H':
						//Confirmamos el cambio
						strMessage = strMessage.Replace("$1" ,Convert.ToString(_Projectaux.Code));	
						strMessage = strMessage.Replace("$2" ,projectStruct_str_StateClosing);	
						
						if(NeoUtils.NeoMessage.Show(2, Program.AppName, "", strMessage, 
							this, 
							System.Windows.Forms.MessageBoxButtons.YesNo, 
							System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes) return;

						using (new IntegraDBAccess.Core.NHSession()) {
							_ok = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().SetPreviousProjectState(_Projectaux,  new integradbaccess.DataAccess.Gen_UserDao().Load(Program.User.User.ID));
						}
						
						if (_ok) {
							_nodeLeft = _nodeActual.Parent;
							_nodeActual.Remove();
							_nodeLeft.Selected = true;
					        UpdateNumberProjects('H', 'C');
							
							Program.SetProgressBarValue(1);
							
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
						} else {
							NeoUtils.NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);						
						}
						break;
			}
			string strkey = "Edit-" + _Projectaux.ID;
			foreach (Form frmAux in this.ParentForm.MdiChildren) 
				if (frmAux.Tag.ToString() == strkey) {	
					((ProjectForm)frmAux).ShowRegistrationTab();
					break;
				}

			strkey = "TaskForm-";
			foreach (Form frmAux in this.ParentForm.MdiChildren) 
				if (frmAux.Tag.ToString().StartsWith(strkey)) {
					if (((TaskForm)frmAux).ParentID != null) {
						if (((TaskForm)frmAux).ParentID == _Projectaux.ID) {
							((TaskForm)frmAux).LoadData();
						}
					}
				}
			} else {
				NeoUtils.NeoMessage.ShowError(Program.AppName, projectStruct_str_strProjectCancelledError);
			}
		}
    }
}
