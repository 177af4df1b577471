namespace Neo.forms.orh.employee {
	partial class EmployeeForm {

		private void InitializeComponentPart5() {
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint10 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Photo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("View");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueList valueList4 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Photo");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeForm));
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();

			// 
			// _panel1_Toolbars_Dock_Area_Bottom
			// 
			this._panel1_Toolbars_Dock_Area_Bottom.Name = "_panel1_Toolbars_Dock_Area_Bottom";
			this._panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(722, 0);
			this._panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManagerNavigation;

			// 
			// ultraGroupBoxFooter
			// 
			appearance2.BackColor = System.Drawing.Color.Ivory;
			this.ultraGroupBoxFooter.ContentAreaAppearance = appearance2;
			this.ultraGroupBoxFooter.Controls.Add(this.lblConsolidated);
			this.ultraGroupBoxFooter.Controls.Add(this.lblModified);
			gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint7.Insets.Left = 10;
			gridBagConstraint7.Insets.Right = 10;
			gridBagConstraint7.OriginX = 0;
			gridBagConstraint7.OriginY = 3;
			gridBagConstraint7.SpanX = 2;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxFooter, gridBagConstraint7);
			this.ultraGroupBoxFooter.Location = new System.Drawing.Point(10, 455);
			this.ultraGroupBoxFooter.Margin = new System.Windows.Forms.Padding(0);
			this.ultraGroupBoxFooter.Name = "ultraGroupBoxFooter";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxFooter, new System.Drawing.Size(722, 25));
			this.ultraGroupBoxFooter.Size = new System.Drawing.Size(722, 25);
			this.ultraGroupBoxFooter.TabIndex = 14;
			this.ultraGroupBoxFooter.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// lblConsolidated
			// 
			this.lblConsolidated.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblConsolidated.AutoSize = true;
			this.lblConsolidated.BackColor = System.Drawing.Color.Transparent;
			this.lblConsolidated.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConsolidated.Location = new System.Drawing.Point(523, 6);
			this.lblConsolidated.Name = "lblConsolidated";
			this.lblConsolidated.Size = new System.Drawing.Size(83, 13);
			this.lblConsolidated.TabIndex = 1;
			this.lblConsolidated.Text = "lblConsolidated:";
			this.lblConsolidated.Visible = false;
			// 
			// lblModified
			// 
			this.lblModified.AutoSize = true;
			this.lblModified.BackColor = System.Drawing.Color.Transparent;
			this.lblModified.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblModified.Location = new System.Drawing.Point(14, 6);
			this.lblModified.Name = "lblModified";
			this.lblModified.Size = new System.Drawing.Size(61, 13);
			this.lblModified.TabIndex = 0;
			this.lblModified.Text = "lblModified:";
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl8);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl9);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl10);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl11);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl12);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl13);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl14);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl15);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl16);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl17);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl18);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl19);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl20);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl21);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl22);
			gridBagConstraint8.Anchor = Infragistics.Win.Layout.AnchorType.North;
			gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint8.Insets.Bottom = 5;
			gridBagConstraint8.Insets.Left = 10;
			gridBagConstraint8.Insets.Right = 10;
			gridBagConstraint8.Insets.Top = 10;
			gridBagConstraint8.OriginX = 0;
			gridBagConstraint8.OriginY = 2;
			gridBagConstraint8.SpanX = 2;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraTabControl1, gridBagConstraint8);
			this.ultraTabControl1.Location = new System.Drawing.Point(10, 163);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraTabControl1, new System.Drawing.Size(722, 315));
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(722, 288);
			this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraTabControl1.TabHeaderAreaAppearance = appearance1;
			this.ultraTabControl1.TabIndex = 13;
			this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowCompressed;
			ultraTab1.Key = "PERSONALINFO";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Tag = TAB_IS_UNLOADED;
			ultraTab1.Text = "PERSONALINFO";
			ultraTab2.Key = "PROFESSIONALINFO";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Tag = TAB_IS_UNLOADED;
			ultraTab2.Text = "PROFESSIONALINFO";
			ultraTab3.Key = "FAMILYINFO";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Tag = TAB_IS_UNLOADED;
			ultraTab3.Text = "FAMILYINFO";
			ultraTab4.Key = "QUALIFICATIONS";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			ultraTab4.Tag = TAB_IS_UNLOADED;
			ultraTab4.Text = "QUALIFICATIONS";
			ultraTab5.Key = "LANGUAGES";
			ultraTab5.TabPage = this.ultraTabPageControl5;
			ultraTab5.Tag = TAB_IS_UNLOADED;
			ultraTab5.Text = "LANGUAGES";
			ultraTab6.Key = "EXTTRAINING";
			ultraTab6.TabPage = this.ultraTabPageControl6;
			ultraTab6.Tag = TAB_IS_UNLOADED;
			ultraTab6.Text = "EXTTRAINING";
			ultraTab7.Key = "EXTEXPERIENCE";
			ultraTab7.TabPage = this.ultraTabPageControl7;
			ultraTab7.Tag = TAB_IS_UNLOADED;
			ultraTab7.Text = "EXTEXPERIENCE";
			ultraTab8.Key = "REMARKS";
			ultraTab8.TabPage = this.ultraTabPageControl8;
			ultraTab8.Tag = TAB_IS_UNLOADED;
			ultraTab8.Text = "REMARKS";
			ultraTab9.Key = "JOBHISTORY";
			ultraTab9.TabPage = this.ultraTabPageControl9;
			ultraTab9.Tag = TAB_IS_UNLOADED;
			ultraTab9.Text = "JOBHISTORY";
			ultraTab10.Key = "CONTRACTS";
			ultraTab10.TabPage = this.ultraTabPageControl11;
			ultraTab10.Tag = TAB_IS_UNLOADED;
			ultraTab10.Text = "CONTRACTS";
			ultraTab11.Key = "COMPETENCES";
			ultraTab11.TabPage = this.ultraTabPageControl12;
			ultraTab11.Tag = TAB_IS_UNLOADED;
			ultraTab11.Text = "COMPETENCES";
			ultraTab12.Key = "SALARY";
			ultraTab12.TabPage = this.ultraTabPageControl17;
			ultraTab12.Tag = TAB_IS_UNLOADED;
			ultraTab12.Text = "SALARY";
			ultraTab13.Key = "SALARYCHART";
			ultraTab13.TabPage = this.ultraTabPageControl18;
			ultraTab13.Tag = TAB_IS_UNLOADED;
			ultraTab13.Text = "SALARYCHART";
			ultraTab14.Key = "COMPETENCESCHART";
			ultraTab14.TabPage = this.ultraTabPageControl19;
			ultraTab14.Tag = TAB_IS_UNLOADED;
			ultraTab14.Text = "COMPETENCESCHART";
			ultraTab15.Key = "DEVELOPMENTPLAN";
			ultraTab15.TabPage = this.ultraTabPageControl22;
			ultraTab15.Tag = TAB_IS_UNLOADED;
			ultraTab15.Text = "DEVELOPMENTPLAN";
			ultraTab16.Key = "FILESPERSONAL";
			ultraTab16.TabPage = this.ultraTabPageControl13;
			ultraTab16.Tag = TAB_IS_UNLOADED;
			ultraTab16.Text = "FILESPERSONAL";
			ultraTab17.Key = "FILESPROFESSIONAL";
			ultraTab17.TabPage = this.ultraTabPageControl10;
			ultraTab17.Tag = TAB_IS_UNLOADED;
			ultraTab17.Text = "FILESPROFESSIONAL";
			ultraTab18.Key = "FILESCV";
			ultraTab18.TabPage = this.ultraTabPageControl14;
			ultraTab18.Tag = TAB_IS_UNLOADED;
			ultraTab18.Text = "FILESCV";
			ultraTab19.Key = "FILESCOMPETENCES";
			ultraTab19.TabPage = this.ultraTabPageControl15;
			ultraTab19.Tag = TAB_IS_UNLOADED;
			ultraTab19.Text = "FILESCOMPETENCES";
			ultraTab20.Key = "FILESSALARY";
			ultraTab20.TabPage = this.ultraTabPageControl16;
			ultraTab20.Tag = TAB_IS_UNLOADED;
			ultraTab20.Text = "FILESSALARY";
			ultraTab21.Key = "COSTS";
			ultraTab21.TabPage = this.ultraTabPageControl20;
			ultraTab21.Tag = TAB_IS_UNLOADED;
			ultraTab21.Text = "COSTS";
			ultraTab22.Key = "FILESCOSTS";
			ultraTab22.TabPage = this.ultraTabPageControl21;
			ultraTab22.Tag = TAB_IS_UNLOADED;
			ultraTab22.Text = "FILESCOSTS";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTab1,
			ultraTab2,
			ultraTab3,
			ultraTab4,
			ultraTab5,
			ultraTab6,
			ultraTab7,
			ultraTab8,
			ultraTab9,
			ultraTab10,
			ultraTab11,
			ultraTab12,
			ultraTab13,
			ultraTab14,
			ultraTab15,
			ultraTab16,
			ultraTab17,
			ultraTab18,
			ultraTab19,
			ultraTab20,
			ultraTab21,
			ultraTab22});
			this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(718, 225);

			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			gridBagConstraint1.Anchor = Infragistics.Win.Layout.AnchorType.South;
			gridBagConstraint1.Insets.Right = 10;
			gridBagConstraint1.Insets.Top = 10;
			gridBagConstraint1.OriginX = 1;
			gridBagConstraint1.OriginY = 0;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.pictureBox1, gridBagConstraint1);
			this.pictureBox1.Location = new System.Drawing.Point(622, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.pictureBox1, new System.Drawing.Size(110, 120));
			this.pictureBox1.Size = new System.Drawing.Size(110, 120);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);

			// 
			// ultraGroupBoxHeader
			// 
			this.ultraGroupBoxHeader.Controls.Add(this.ultraGridBagLayoutPanelHEADER);
			gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.North;
			gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint2.Insets.Left = 10;
			gridBagConstraint2.Insets.Right = 130;
			gridBagConstraint2.Insets.Top = 10;
			gridBagConstraint2.OriginX = 0;
			gridBagConstraint2.OriginY = 0;
			gridBagConstraint2.SpanX = 2;
			this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxHeader, gridBagConstraint2);
			this.ultraGroupBoxHeader.Location = new System.Drawing.Point(10, 10);
			this.ultraGroupBoxHeader.Name = "ultraGroupBoxHeader";
			this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxHeader, new System.Drawing.Size(561, 120));
			this.ultraGroupBoxHeader.Size = new System.Drawing.Size(602, 120);
			this.ultraGroupBoxHeader.TabIndex = 1;
			this.ultraGroupBoxHeader.Text = "ultraGroupBoxHeader";
			this.ultraGroupBoxHeader.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// ultraGridBagLayoutPanelHEADER
			// 
			this.ultraGridBagLayoutPanelHEADER.AutoSize = true;
			this.ultraGridBagLayoutPanelHEADER.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ultraGridBagLayoutPanelHEADER.BackColor = System.Drawing.Color.White;
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoNumericBoxHandicapped);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.cbIsHandicapped);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtCode);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoLstbxaWorkCenter);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtSurname);
			this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtName);
			this.ultraGridBagLayoutPanelHEADER.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanelHEADER.ExpandToFitWidth = true;
			this.ultraGridBagLayoutPanelHEADER.Location = new System.Drawing.Point(2, 19);
			this.ultraGridBagLayoutPanelHEADER.Name = "ultraGridBagLayoutPanelHEADER";
			this.ultraGridBagLayoutPanelHEADER.Size = new System.Drawing.Size(598, 99);
			this.ultraGridBagLayoutPanelHEADER.TabIndex = 2;
			// 
			// neoNumericBoxHandicapped
			// 
			this.neoNumericBoxHandicapped.BackColor = System.Drawing.Color.Transparent;
			this.neoNumericBoxHandicapped.ContentColor = System.Drawing.Color.Transparent;
			this.neoNumericBoxHandicapped.Cursor = System.Windows.Forms.Cursors.Default;
			this.neoNumericBoxHandicapped.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.NorthWest;
			gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Vertical;
			gridBagConstraint3.Insets.Left = 10;
			gridBagConstraint3.Insets.Right = 10;
			gridBagConstraint3.OriginX = 1;
			gridBagConstraint3.OriginY = 2;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoNumericBoxHandicapped, gridBagConstraint3);
			this.neoNumericBoxHandicapped.Label = "Minusvalía";
			this.neoNumericBoxHandicapped.LabelWidth = 80;
			this.neoNumericBoxHandicapped.Location = new System.Drawing.Point(289, 70);
			this.neoNumericBoxHandicapped.Margin = new System.Windows.Forms.Padding(0);
			this.neoNumericBoxHandicapped.MaskInput = "{LOC}nn %";
			this.neoNumericBoxHandicapped.MaxValue = 2147483647;
			this.neoNumericBoxHandicapped.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoNumericBoxHandicapped.MinValue = -2147483648;
			this.neoNumericBoxHandicapped.Name = "neoNumericBoxHandicapped";
			this.neoNumericBoxHandicapped.Nullable = true;
			this.neoNumericBoxHandicapped.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Integer;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoNumericBoxHandicapped, new System.Drawing.Size(130, 20));
			this.neoNumericBoxHandicapped.PromptChar = ' ';
			this.neoNumericBoxHandicapped.ReadOnly = false;
			this.neoNumericBoxHandicapped.Size = new System.Drawing.Size(130, 23);
			this.neoNumericBoxHandicapped.TabIndex = 6;
			this.neoNumericBoxHandicapped.Value = 0;
			this.neoNumericBoxHandicapped.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.neoNumericBoxHandicapped_KeyPressed);
			this.neoNumericBoxHandicapped.KeyDown += new System.Windows.Forms.KeyEventHandler(this.neoNumericBoxHandicapped_KeyDown);
			// 
			// cbIsHandicapped
			// 
			this.cbIsHandicapped.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cbIsHandicapped.AutoSize = true;
			gridBagConstraint4.Anchor = Infragistics.Win.Layout.AnchorType.NorthEast;
			gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Vertical;
			gridBagConstraint4.Insets.Right = 10;
			gridBagConstraint4.Insets.Top = 3;
			gridBagConstraint4.OriginX = 0;
			gridBagConstraint4.OriginY = 2;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.cbIsHandicapped, gridBagConstraint4);
			this.cbIsHandicapped.Location = new System.Drawing.Point(113, 73);
			this.cbIsHandicapped.Name = "cbIsHandicapped";
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.cbIsHandicapped, new System.Drawing.Size(189, 20));
			this.cbIsHandicapped.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbIsHandicapped.Size = new System.Drawing.Size(156, 17);
			this.cbIsHandicapped.TabIndex = 5;
			this.cbIsHandicapped.Text = "Empleado con discapacidad";
			this.cbIsHandicapped.UseVisualStyleBackColor = true;
			this.cbIsHandicapped.CheckedChanged += new System.EventHandler(this.cbIsHandicapped_CheckedChanged);
			// 
			// neoTxtCode
			// 
			this.neoTxtCode.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtCode.ContentColor = System.Drawing.Color.White;
			this.neoTxtCode.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint5.Insets.Left = 10;
			gridBagConstraint5.Insets.Right = 10;
			gridBagConstraint5.OriginX = 1;
			gridBagConstraint5.OriginY = 1;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtCode, gridBagConstraint5);
			this.neoTxtCode.HorizontalMultilineLayout = true;
			this.neoTxtCode.IsRequired = false;
			this.neoTxtCode.Label = "lblCode:";
			this.neoTxtCode.LabelWidth = 81;
			this.neoTxtCode.Location = new System.Drawing.Point(289, 42);
			this.neoTxtCode.Margin = new System.Windows.Forms.Padding(0);
			this.neoTxtCode.MaxLength = 32767;
			this.neoTxtCode.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtCode.Multiline = false;
			this.neoTxtCode.Name = "neoTxtCode";
			this.neoTxtCode.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtCode, new System.Drawing.Size(299, 23));
			this.neoTxtCode.ReadOnly = false;
			this.neoTxtCode.Size = new System.Drawing.Size(299, 23);
			this.neoTxtCode.TabIndex = 4;
			this.neoTxtCode.Changed += new System.EventHandler(this.headerInfo_Modified);
			// 
			// neoLstbxaWorkCenter
			// 
			this.neoLstbxaWorkCenter.BackColor = System.Drawing.Color.Transparent;
			this.neoLstbxaWorkCenter.BackColorDisabled = System.Drawing.Color.Empty;
			this.neoLstbxaWorkCenter.ContentColor = System.Drawing.Color.White;
			this.neoLstbxaWorkCenter.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint6.Insets.Left = 10;
			gridBagConstraint6.Insets.Right = 10;
			gridBagConstraint6.OriginX = 0;
			gridBagConstraint6.OriginY = 1;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoLstbxaWorkCenter, gridBagConstraint6);
			this.neoLstbxaWorkCenter.IsRequired = false;
			this.neoLstbxaWorkCenter.Label = "lblWorkCenter:";
			this.neoLstbxaWorkCenter.LabelWidth = 81;
			this.neoLstbxaWorkCenter.Location = new System.Drawing.Point(10, 42);
			this.neoLstbxaWorkCenter.Margin = new System.Windows.Forms.Padding(0);
			this.neoLstbxaWorkCenter.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoLstbxaWorkCenter.Name = "neoLstbxaWorkCenter";
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoLstbxaWorkCenter, new System.Drawing.Size(259, 23));
			this.neoLstbxaWorkCenter.ReadOnly = false;
			this.neoLstbxaWorkCenter.SelectedAdminItem = -1;
			this.neoLstbxaWorkCenter.SelectedItemIndex = -1;
			this.neoLstbxaWorkCenter.SelectedItemTag = "";
			this.neoLstbxaWorkCenter.SelectedItemText = "";
			this.neoLstbxaWorkCenter.Size = new System.Drawing.Size(259, 23);
			this.neoLstbxaWorkCenter.TabIndex = 2;
			this.neoLstbxaWorkCenter.TextEditable = false;
			this.neoLstbxaWorkCenter.SelectionChanged += new System.EventHandler(this.headerInfo_Modified);
			this.neoLstbxaWorkCenter.BeforeDropDowned += new System.ComponentModel.CancelEventHandler(this.neoLstbxaWorkCenter_BeforeDropDowned);
			// 
			// neoTxtSurname
			// 
			this.neoTxtSurname.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtSurname.ContentColor = System.Drawing.Color.White;
			this.neoTxtSurname.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint9.Insets.Left = 10;
			gridBagConstraint9.Insets.Right = 10;
			gridBagConstraint9.Insets.Top = 10;
			gridBagConstraint9.OriginX = 1;
			gridBagConstraint9.OriginY = 0;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtSurname, gridBagConstraint9);
			this.neoTxtSurname.HorizontalMultilineLayout = true;
			this.neoTxtSurname.IsRequired = false;
			this.neoTxtSurname.Label = "lblSurname:";
			this.neoTxtSurname.LabelWidth = 81;
			this.neoTxtSurname.Location = new System.Drawing.Point(289, 10);
			this.neoTxtSurname.Margin = new System.Windows.Forms.Padding(0);
			this.neoTxtSurname.MaxLength = 32767;
			this.neoTxtSurname.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtSurname.Multiline = false;
			this.neoTxtSurname.Name = "neoTxtSurname";
			this.neoTxtSurname.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtSurname, new System.Drawing.Size(299, 24));
			this.neoTxtSurname.ReadOnly = false;
			this.neoTxtSurname.Size = new System.Drawing.Size(299, 23);
			this.neoTxtSurname.TabIndex = 1;
			this.neoTxtSurname.Changed += new System.EventHandler(this.headerInfo_Modified);
			// 
			// neoTxtName
			// 
			this.neoTxtName.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtName.ContentColor = System.Drawing.Color.White;
			this.neoTxtName.Font = new System.Drawing.Font("Tahoma", 8F);
			gridBagConstraint10.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint10.Insets.Left = 10;
			gridBagConstraint10.Insets.Right = 10;
			gridBagConstraint10.Insets.Top = 10;
			gridBagConstraint10.OriginX = 0;
			gridBagConstraint10.OriginY = 0;
			this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtName, gridBagConstraint10);
			this.neoTxtName.HorizontalMultilineLayout = true;
			this.neoTxtName.IsRequired = false;
			this.neoTxtName.Label = "lblName:";
			this.neoTxtName.LabelWidth = 81;
			this.neoTxtName.Location = new System.Drawing.Point(10, 10);
			this.neoTxtName.Margin = new System.Windows.Forms.Padding(0);
			this.neoTxtName.MaxLength = 32767;
			this.neoTxtName.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtName.Multiline = false;
			this.neoTxtName.Name = "neoTxtName";
			this.neoTxtName.PasswordBox = false;
			this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtName, new System.Drawing.Size(259, 24));
			this.neoTxtName.ReadOnly = false;
			this.neoTxtName.Size = new System.Drawing.Size(259, 23);
			this.neoTxtName.TabIndex = 0;
			this.neoTxtName.Changed += new System.EventHandler(this.headerInfo_Modified);
			// 
			// _EmployeeForm_Toolbars_Dock_Area_Left
			// 
			this._EmployeeForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EmployeeForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._EmployeeForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._EmployeeForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EmployeeForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._EmployeeForm_Toolbars_Dock_Area_Left.Name = "_EmployeeForm_Toolbars_Dock_Area_Left";
			this._EmployeeForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 478);
			this._EmployeeForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool8,
			buttonTool9,
			buttonTool10});
			ultraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			ultraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance30.Image = global::Neo.Properties.Resources._16_SAVE;
			buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance30;
			buttonTool11.SharedProps.Caption = "lblSave";
			buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			appearance31.Image = global::Neo.Properties.Resources._16_VIEW;
			comboBoxTool2.SharedProps.AppearancesSmall.Appearance = appearance31;
			comboBoxTool2.SharedProps.Caption = "lblView";
			comboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			comboBoxTool2.ValueList = valueList4;
			appearance32.Image = global::Neo.Properties.Resources._16_REFRESH;
			buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance32;
			buttonTool12.SharedProps.Caption = "lblRefresh";
			buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			appearance33.Image = ((object)(resources.GetObject("appearance14.Image")));
			buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance33;
			buttonTool13.SharedProps.Caption = "lblPhoto";
			buttonTool13.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool11,
			comboBoxTool2,
			buttonTool12,
			buttonTool13});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _EmployeeForm_Toolbars_Dock_Area_Right
			// 
			this._EmployeeForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EmployeeForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._EmployeeForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._EmployeeForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EmployeeForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(742, 28);
			this._EmployeeForm_Toolbars_Dock_Area_Right.Name = "_EmployeeForm_Toolbars_Dock_Area_Right";
			this._EmployeeForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 478);
			this._EmployeeForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _EmployeeForm_Toolbars_Dock_Area_Top
			// 
			this._EmployeeForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EmployeeForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._EmployeeForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._EmployeeForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EmployeeForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._EmployeeForm_Toolbars_Dock_Area_Top.Name = "_EmployeeForm_Toolbars_Dock_Area_Top";
			this._EmployeeForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(742, 28);
			this._EmployeeForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _EmployeeForm_Toolbars_Dock_Area_Bottom
			// 
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 506);
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.Name = "_EmployeeForm_Toolbars_Dock_Area_Bottom";
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(742, 0);
			this._EmployeeForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// saveExcelDialog
			// 
			this.saveExcelDialog.DefaultExt = "xls";
			this.saveExcelDialog.Filter = "Excel(*.xls)|*.xls";
			this.saveExcelDialog.SupportMultiDottedExtensions = true;
			this.saveExcelDialog.Title = "lblExportarAExcel";
			this.openFileDialog.AddExtension = false;
			this.PhotoDialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jp" +
			"g;*.jpeg|Graphics Interchange Format (*.gif)|*.gif";
			this.PhotoDialog.FilterIndex = 2;
			// 
			// ultraToolTipManager1
			// 
			appearance34.BackColor = System.Drawing.Color.White;
			appearance34.BackColor2 = System.Drawing.Color.LightBlue;
			appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraToolTipManager1.Appearance = appearance34;
			this.ultraToolTipManager1.ContainingControl = this;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(742, 506);
			this.Controls.Add(this.EmployeeForm_Fill_Panel);
			this.Controls.Add(this._EmployeeForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._EmployeeForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._EmployeeForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._EmployeeForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "EmployeeForm";
			this.Text = "EmployeeForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmployeeForm_FormClosing);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONAL)).EndInit();
			this.ultraGridBagLayoutPanelPERSONAL.ResumeLayout(false);
			this.panelGhost.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonalContact)).EndInit();
			this.ultraGroupBoxPersonalContact.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONALCONTACT)).EndInit();
			this.ultraGridBagLayoutPanelPERSONALCONTACT.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonalData)).EndInit();
			this.ultraGroupBoxPersonalData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONALDATA)).EndInit();
			this.ultraGridBagLayoutPanelPERSONALDATA.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONAL)).EndInit();
			this.ultraGridBagLayoutPanelPROFESSIONAL.ResumeLayout(false);
			this.panelGhostProfessionalInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxProfessionalContact)).EndInit();
			this.ultraGroupBoxProfessionalContact.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONALCONTACT)).EndInit();
			this.ultraGridBagLayoutPanelPROFESSIONALCONTACT.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxProfessionalData)).EndInit();
			this.ultraGroupBoxProfessionalData.ResumeLayout(false);
			this.ultraGroupBoxProfessionalData.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONALDATA)).EndInit();
			this.ultraGridBagLayoutPanelPROFESSIONALDATA.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.ultraTabPageControl5.ResumeLayout(false);
			this.ultraTabPageControl6.ResumeLayout(false);
			this.ultraTabPageControl7.ResumeLayout(false);
			this.ultraTabPageControl8.ResumeLayout(false);
			this.ultraTabPageControl8.PerformLayout();
			this.ultraTabPageControl9.ResumeLayout(false);
			this.ultraTabPageControl11.ResumeLayout(false);
			this.ultraTabPageControl12.ResumeLayout(false);
			this.ultraTabPageControl17.ResumeLayout(false);
			this.ultraTabPageControl18.ResumeLayout(false);
			this.panelSalaryChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.salaryChart)).EndInit();
			this.neoHeaderSalaryChart.ResumeLayout(false);
			this.neoHeaderSalaryChart.PerformLayout();
			this.ultraTabPageControl19.ResumeLayout(false);
			this.panelCompetencesChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.competencesChart)).EndInit();
			this.neoHeaderStripCompetencesChart.ResumeLayout(false);
			this.neoHeaderStripCompetencesChart.PerformLayout();
			this.ultraTabPageControl22.ResumeLayout(false);
			this.ultraTabPageControl13.ResumeLayout(false);
			this.ultraTabPageControl10.ResumeLayout(false);
			this.ultraTabPageControl14.ResumeLayout(false);
			this.ultraTabPageControl15.ResumeLayout(false);
			this.ultraTabPageControl16.ResumeLayout(false);
			this.ultraTabPageControl20.ResumeLayout(false);
			this.ultraTabPageControl21.ResumeLayout(false);
			this.EmployeeForm_Fill_Panel.ResumeLayout(false);
			this.EmployeeForm_Fill_Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).EndInit();
			this.ultraGridBagLayoutPanelMAIN.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerNavigation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).EndInit();
			this.ultraGroupBoxFooter.ResumeLayout(false);
			this.ultraGroupBoxFooter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).EndInit();
			this.ultraGroupBoxHeader.ResumeLayout(false);
			this.ultraGroupBoxHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).EndInit();
			this.ultraGridBagLayoutPanelHEADER.ResumeLayout(false);
			this.ultraGridBagLayoutPanelHEADER.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
