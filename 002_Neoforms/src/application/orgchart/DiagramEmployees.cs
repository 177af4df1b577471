/*
 * Defines a diagram group whose InitializeComponent attaches an auto-running tree layout that
 * flows downward with orthogonal links, and blocks moving, resizing and rotating. The constructor
 * runs that setup.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Neo.classes;

using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout;

namespace Neo.forms.application.orgchart
{
	public class DiagramEmployees : ILOG.Diagrammer.Graphic.Group
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent() 
		{
			ILOG.Diagrammer.GraphLayout.TreeLayout treeLayout1 = new ILOG.Diagrammer.GraphLayout.TreeLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// treeLayout1
			// 
			treeLayout1.Alignment = ILOG.Diagrammer.GraphLayout.TreeLayoutAlignment.Mixed;
			treeLayout1.AutoLayout = true;
			treeLayout1.FlowDirection = ILOG.Diagrammer.GraphLayout.LayoutFlowDirection.Bottom;
			treeLayout1.LinkStyle = ILOG.Diagrammer.GraphLayout.TreeLayoutLinkStyle.Orthogonal;
			treeLayout1.Name = "treeLayout1";
			treeLayout1.Position = new ILOG.Diagrammer.Point2D(0F, 0F);

			this.CanMove = false;
			this.CanResize = false;
			this.CanRotate = false;
            this.GraphLayout = treeLayout1;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		public DiagramEmployees()
		{
			InitializeComponent();
		}
	}
}
