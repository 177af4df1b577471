namespace ZalnoTra
{
    partial class NeoFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripLabel labelSearchView;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            imageList = new System.Windows.Forms.ImageList(components);
            groupFilter = new System.Windows.Forms.GroupBox();
            panelFilter = new System.Windows.Forms.Panel();
            neoHeaderStrip = new NeoHeaderStrip();
            labelSearchView = new System.Windows.Forms.ToolStripLabel();
            panelFilter.SuspendLayout();
            neoHeaderStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupFilter
            // 
            groupFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            groupFilter.Font = new System.Drawing.Font("Tahoma", 8F);
            groupFilter.Location = new System.Drawing.Point(3, 3);
            groupFilter.Name = "groupFilter";
            groupFilter.Size = new System.Drawing.Size(230, 405);
            groupFilter.TabIndex = 0;
            groupFilter.TabStop = false;
            groupFilter.Text = "Filtro";
            // 
            // panelFilter
            // 
            panelFilter.Controls.Add(groupFilter);
            panelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            panelFilter.Location = new System.Drawing.Point(0, 28);
            panelFilter.Name = "panelFilter";
            panelFilter.Padding = new System.Windows.Forms.Padding(3);
            panelFilter.Size = new System.Drawing.Size(236, 411);
            panelFilter.TabIndex = 4;
            // 
            // neoHeaderStrip
            // 
            neoHeaderStrip.AutoSize = false;
            neoHeaderStrip.Font = new System.Drawing.Font("Tahoma", 13.5F, System.Drawing.FontStyle.Bold);
            neoHeaderStrip.ForeColor = System.Drawing.Color.White;
            neoHeaderStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            neoHeaderStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            labelSearchView});
            neoHeaderStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            neoHeaderStrip.Location = new System.Drawing.Point(0, 0);
            neoHeaderStrip.Name = "neoHeaderStrip";
            neoHeaderStrip.Size = new System.Drawing.Size(236, 28);
            neoHeaderStrip.TabIndex = 1;
            neoHeaderStrip.Text = "neoHeaderStrip1";
            // 
            // labelSearchView
            // 
            labelSearchView.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSearchView.Name = "labelSearchView";
            labelSearchView.Size = new System.Drawing.Size(63, 25);
            labelSearchView.Text = "Buscar";
            // 
            // NeoFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(panelFilter);
            this.Controls.Add(neoHeaderStrip);
            this.Name = "NeoFilter";
            this.Size = new System.Drawing.Size(236, 439);
            panelFilter.ResumeLayout(false);
            neoHeaderStrip.ResumeLayout(false);
            neoHeaderStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private NeoHeaderStrip neoHeaderStrip;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox groupFilter;
        private System.Windows.Forms.Panel panelFilter;

    }
}
