using System.Windows.Forms;
namespace ILOG.Diagrammer.Windows.Forms
{
    partial class StylingControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StylingControl));
            this.propertiesList = new System.Windows.Forms.ListBox();
            this.compactStrokeChooser1 = new CompactStrokeChooser();
            this.fillPanel = new StylePanel();
            this.SuspendLayout();
            // 
            // propertiesList
            // 
            this.propertiesList.AccessibleDescription = null;
            this.propertiesList.AccessibleName = null;
            resources.ApplyResources(this.propertiesList, "propertiesList");
            this.propertiesList.BackgroundImage = null;
            this.propertiesList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.propertiesList.Font = null;
            this.propertiesList.FormattingEnabled = true;
            this.propertiesList.Name = "propertiesList";
            this.propertiesList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.propertiesList_DrawItem);
            this.propertiesList.SelectedIndexChanged += new System.EventHandler(this.propertiesList_SelectedIndexChanged);
            // 
            // compactStrokeChooser1
            // 
            this.compactStrokeChooser1.AccessibleDescription = null;
            this.compactStrokeChooser1.AccessibleName = null;
            resources.ApplyResources(this.compactStrokeChooser1, "compactStrokeChooser1");
            this.compactStrokeChooser1.BackgroundImage = null;
            this.compactStrokeChooser1.Font = null;
            this.compactStrokeChooser1.Name = "compactStrokeChooser1";
            this.compactStrokeChooser1.Stroke = null;
            // 
            // fillPanel
            // 
            this.fillPanel.AccessibleDescription = null;
            this.fillPanel.AccessibleName = null;
            resources.ApplyResources(this.fillPanel, "fillPanel");
            this.fillPanel.BackgroundImage = null;
            this.fillPanel.Font = null;
            this.fillPanel.Name = "fillPanel";
            // 
            // StylingControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.fillPanel);
            this.Controls.Add(this.compactStrokeChooser1);
            this.Controls.Add(this.propertiesList);
            this.Font = null;
            this.Name = "StylingControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox propertiesList;
        private CompactStrokeChooser compactStrokeChooser1;
        private StylePanel fillPanel;
    }
}
