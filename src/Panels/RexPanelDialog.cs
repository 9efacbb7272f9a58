/*
 * Builds a dialog with a wall panel, a left panel holding the studs and blocking panels, and a
 * right panel with a picture box. The constructor then fills the three extension panels with
 * controls supplied by the host extension.
 */
using Autodesk.Common.AResourcesControl;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using REX.Common;
using REX.Controls.Forms;

namespace Panels
{
	internal class RexPanelDialog : REXExtensionControl
	{
		private IContainer components;

		private REXExtensionPanel rexExtensionPanel_Wall;

		private Panel panelL;

		private Panel panelR;

		private REXPictureBox pictureBox;

		private REXExtensionPanel rexExtensionPanel_Studs;

		private REXExtensionPanel rexExtensionPanel_Blocking;

		public RexPanelDialog(REXExtension Ext)
			: base(Ext)
		{
			// The extension panels are created here, so the SetControl calls below must come after
			// it.
			InitializeComponent();
			rexExtensionPanel_Wall.SetControl(GetExtensionHost().GetWallAssemblyControl(), this, true);
			rexExtensionPanel_Studs.SetControl(GetExtensionHost().GetPanelStudsControl(), this, true);
			rexExtensionPanel_Blocking.SetControl(GetExtensionHost().GetPanelBlockingControl(), this, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RexPanelDialog));
			rexExtensionPanel_Wall = new REXExtensionPanel();
			panelL = new Panel();
			rexExtensionPanel_Blocking = new REXExtensionPanel();
			rexExtensionPanel_Studs = new REXExtensionPanel();
			panelR = new Panel();
			pictureBox = new REXPictureBox();
			panelL.SuspendLayout();
			panelR.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(rexExtensionPanel_Wall, "rexExtensionPanel_Wall");
			rexExtensionPanel_Wall.Name = "rexExtensionPanel_Wall";
			rexExtensionPanel_Wall.ThisExtension = null;
			panelL.Controls.Add(rexExtensionPanel_Blocking);
			panelL.Controls.Add(rexExtensionPanel_Studs);
			componentResourceManager.ApplyResources(panelL, "panelL");
			panelL.Name = "panelL";
			componentResourceManager.ApplyResources(rexExtensionPanel_Blocking, "rexExtensionPanel_Blocking");
			rexExtensionPanel_Blocking.Name = "rexExtensionPanel_Blocking";
			rexExtensionPanel_Blocking.ThisExtension = null;
			componentResourceManager.ApplyResources(rexExtensionPanel_Studs, "rexExtensionPanel_Studs");
			rexExtensionPanel_Studs.Name = "rexExtensionPanel_Studs";
			rexExtensionPanel_Studs.ThisExtension = null;
			panelR.BackColor = SystemColors.Control;
			panelR.Controls.Add(pictureBox);
			componentResourceManager.ApplyResources(panelR, "panelR");
			panelR.Name = "panelR";
			pictureBox.BackColor = Color.White;
			componentResourceManager.ApplyResources(pictureBox, "pictureBox");
			pictureBox.Name = "pictureBox";
			pictureBox.TabStop = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelR);
			Controls.Add(panelL);
			Controls.Add(rexExtensionPanel_Wall);
			Name = "PanelDialog";
			panelL.ResumeLayout(false);
			panelR.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			ResumeLayout(false);
		}

		internal HostApi.StudFramingExtension GetExtensionHost()
		{
			// The cast throws if the base extension is of another type.
			return (HostApi.StudFramingExtension)base.ThisExtension;
		}
	}
}
