using System.Windows.Forms;
using REX.Common;
using HostApi;

namespace GeometryPage
{
	/// <summary>
	/// "Geometry" page: the wall-assembly list, the wall and opening information and the preferences, stacked.
	/// </summary>
	internal class FramingLayoutPanel : REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private REXExtensionPanel rexExtensionPanel_Wall;
		private REXExtensionPanel rexExtensionPanel_Info;
		private REXExtensionPanel rexExtensionPanel_Preferences;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public FramingLayoutPanel( REXExtension Ext ) : base( Ext )
		{
			this.InitializeComponent();

			// Each panel is docked to the top, so its height sets where the next section starts.
			// Host takes that height from the sub-control.
			this.Host( this.rexExtensionPanel_Wall, this.GetExtension().GetWallAssemblyControl() );
			this.Host( this.rexExtensionPanel_Info, this.GetExtension().GetInfoControl() );
			this.Host( this.rexExtensionPanel_Preferences, this.GetExtension().GetPreferencesControl() );
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Internal
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			// Throws InvalidCastException if the page was built with an extension of another type.
			return (StudFramingExtension)base.ThisExtension;
		}

		/// <summary>
		/// Refreshes the page before the dialog shows: the wall-assembly list, shared by five pages, comes back to this first page.
		/// </summary>
		internal void RefreshContent()
		{
			// Re-hosts the shared list here without resizing the panel. The panel keeps the height
			// set in the constructor.
			this.rexExtensionPanel_Wall.SetControl( this.GetExtension().GetWallAssemblyControl(), this, true );
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Private
		//-----------------------------------------------
		/// <summary>
		/// Hosts a sub-control in a panel as high as the sub-control was designed.
		/// </summary>
		private void Host( REXExtensionPanel panel, Control control )
		{
			// Height is set before SetControl so the panel already has the sub-control's size when
			// the control is placed.
			panel.Height = control.Height;
			panel.SetControl( control, this, true );
		}

		private void InitializeComponent()
		{
			this.rexExtensionPanel_Wall = new REXExtensionPanel();
			this.rexExtensionPanel_Info = new REXExtensionPanel();
			this.rexExtensionPanel_Preferences = new REXExtensionPanel();
			this.SuspendLayout();
			this.rexExtensionPanel_Wall.Dock = DockStyle.Top;
			this.rexExtensionPanel_Wall.Name = "rexExtensionPanel_Wall";
			this.rexExtensionPanel_Wall.ThisExtension = null;
			this.rexExtensionPanel_Info.Dock = DockStyle.Top;
			this.rexExtensionPanel_Info.Name = "rexExtensionPanel_Info";
			this.rexExtensionPanel_Info.ThisExtension = null;
			this.rexExtensionPanel_Preferences.Dock = DockStyle.Top;
			this.rexExtensionPanel_Preferences.Name = "rexExtensionPanel_Preferences";
			this.rexExtensionPanel_Preferences.ThisExtension = null;
			//
			// FramingLayoutPanel (docking runs from the last added: the wall list is on top)
			//
			this.AutoScroll = true;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.rexExtensionPanel_Preferences );
			this.Controls.Add( this.rexExtensionPanel_Info );
			this.Controls.Add( this.rexExtensionPanel_Wall );
			this.Name = "FramingLayoutPanel";
			this.ResumeLayout( false );
		}
		//-----------------------------------------------
		#endregion
	}
}
