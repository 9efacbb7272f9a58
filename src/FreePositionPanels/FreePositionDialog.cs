/*
 * Hosts two REX extension panels in one dialog: one is filled with the extension's wall-assembly
 * control, the other with its free-position control. InitializeComponent creates the panels and
 * lays them out from resources. The constructor then gives each panel its content, so the panels
 * must be created first. The extension is reached by casting the base ThisExtension to
 * StudFramingExtension.
 */
using System.Windows.Forms;
using REX.Common;
using HostApi;

namespace FreePositionPanels
{
	internal class FreePositionDialog: REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private System.ComponentModel.IContainer components;
       
		private REXExtensionPanel rexExtensionPanel_Wall;
		private REXExtensionPanel rexExtensionPanel_Grid;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public FreePositionDialog( REXExtension Ext ) : base( Ext )
		{
			this.InitializeComponent();
			
			//Set the WallAssembly tab and the Grid tabs now that InitializeComponent has finished.
			this.rexExtensionPanel_Wall.SetControl( this.GetExtension().GetWallAssemblyControl(), this, true );
			this.rexExtensionPanel_Grid.SetControl( this.GetExtension().GetFreePositionControl(), this, true );
		}	
		//-----------------------------------------------
		#endregion						

		//-----------------------------------------------
		#region Internal
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			// Throws InvalidCastException if the dialog was built with an extension of another
			// type.
			return (StudFramingExtension)base.ThisExtension;
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Protected
		//-----------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and only the
			// base disposal runs.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreePositionDialog));
			this.rexExtensionPanel_Wall = new REXExtensionPanel();
			this.rexExtensionPanel_Grid = new REXExtensionPanel();
			this.SuspendLayout();
			//
			//rexExtensionPanel_Wall
			//
			resources.ApplyResources( this.rexExtensionPanel_Wall, "rexExtensionPanel_Wall" );
			this.rexExtensionPanel_Wall.Name = "rexExtensionPanel_Wall";
			this.rexExtensionPanel_Wall.ThisExtension = null;
			//
			//rexExtensionPanel_Grid
			//
			resources.ApplyResources( this.rexExtensionPanel_Grid, "rexExtensionPanel_Grid" );
			this.rexExtensionPanel_Grid.Name = "rexExtensionPanel_Grid";
			this.rexExtensionPanel_Grid.ThisExtension = null;			
			//
			// FreePositionDialog
			//
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.rexExtensionPanel_Grid );
			
			this.Controls.Add( this.rexExtensionPanel_Wall );			
			this.Name = "FreePositionDialog";
			this.ResumeLayout(false);
		}
		#endregion
		//-----------------------------------------------
		#endregion
	}
}
