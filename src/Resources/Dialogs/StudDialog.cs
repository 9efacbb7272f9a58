/*
 * Stacks five sub-controls from the StudFramingExtension in panels docked to the top of a
 * scrolling page: the wall-assembly list, then the top, bottom, left and right stud controls. The
 * constructor builds the empty panels, and then Host sizes each panel to its sub-control and
 * places the sub-control in it.
 */
using System.Windows.Forms;
using REX.Common;
using HostApi;

namespace REX.ATimberFraming.Resources.Dialogs
{
	/// <summary>
	/// "External Framing" page: the wall-assembly list and the top, bottom, left and right stud controls, stacked.
	/// </summary>
	internal class StudDialog : REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private REXExtensionPanel rexExtensionPanel_Wall;
		private REXExtensionPanel rexExtensionPanel_Top;
		private REXExtensionPanel rexExtensionPanel_Bottom;
		private REXExtensionPanel rexExtensionPanel_Left;
		private REXExtensionPanel rexExtensionPanel_Right;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public StudDialog( REXExtension Ext ) : base( Ext )
		{
			// Creates the panels first; Host would otherwise get null panels.
			this.InitializeComponent();

			this.Host( this.rexExtensionPanel_Wall, this.GetExtension().GetWallAssemblyControl() );
			this.Host( this.rexExtensionPanel_Top, this.GetExtension().GetStudTopControl() );
			this.Host( this.rexExtensionPanel_Bottom, this.GetExtension().GetStudBottomControl() );
			this.Host( this.rexExtensionPanel_Left, this.GetExtension().GetStudLeftControl() );
			this.Host( this.rexExtensionPanel_Right, this.GetExtension().GetStudRightControl() );
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Internal
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			// The cast throws InvalidCastException if the extension is not a StudFramingExtension.
			return (StudFramingExtension)base.ThisExtension;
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
			// A top-docked panel stretches only in width and keeps its own height, so it must be
			// set here to show the whole sub-control.
			panel.Height = control.Height;
			panel.SetControl( control, this, true );
		}

		/// <summary>
		/// With every panel docked to the top and AutoScroll on, the content is as tall as the five
		/// panel heights together, and the page scrolls when that exceeds its size.
		/// </summary>
		private void InitializeComponent()
		{
			this.rexExtensionPanel_Wall = new REXExtensionPanel();
			this.rexExtensionPanel_Top = new REXExtensionPanel();
			this.rexExtensionPanel_Bottom = new REXExtensionPanel();
			this.rexExtensionPanel_Left = new REXExtensionPanel();
			this.rexExtensionPanel_Right = new REXExtensionPanel();
			this.SuspendLayout();
			this.rexExtensionPanel_Wall.Dock = DockStyle.Top;
			this.rexExtensionPanel_Wall.Name = "rexExtensionPanel_Wall";
			this.rexExtensionPanel_Wall.ThisExtension = null;
			this.rexExtensionPanel_Top.Dock = DockStyle.Top;
			this.rexExtensionPanel_Top.Name = "rexExtensionPanel_Top";
			this.rexExtensionPanel_Top.ThisExtension = null;
			this.rexExtensionPanel_Bottom.Dock = DockStyle.Top;
			this.rexExtensionPanel_Bottom.Name = "rexExtensionPanel_Bottom";
			this.rexExtensionPanel_Bottom.ThisExtension = null;
			this.rexExtensionPanel_Left.Dock = DockStyle.Top;
			this.rexExtensionPanel_Left.Name = "rexExtensionPanel_Left";
			this.rexExtensionPanel_Left.ThisExtension = null;
			this.rexExtensionPanel_Right.Dock = DockStyle.Top;
			this.rexExtensionPanel_Right.Name = "rexExtensionPanel_Right";
			this.rexExtensionPanel_Right.ThisExtension = null;
			//
			// StudDialog (docking runs from the last added: the wall list is on top)
			//
			this.AutoScroll = true;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.rexExtensionPanel_Right );
			this.Controls.Add( this.rexExtensionPanel_Left );
			this.Controls.Add( this.rexExtensionPanel_Bottom );
			this.Controls.Add( this.rexExtensionPanel_Top );
			this.Controls.Add( this.rexExtensionPanel_Wall );
			this.Name = "StudDialog";
			this.ResumeLayout( false );
		}
		//-----------------------------------------------
		#endregion
	}
}
