/*
 * Builds a page with the extension's opening control docked to the top and, filling the rest, a
 * tab control whose three pages host the header, king-stud and sill controls. The constructor
 * first builds the empty panels and tabs, then asks the StudFramingExtension for each sub-control
 * and places it in its panel. The tab control and the sill tab are exposed as properties, so code
 * outside the page can reach them.
 */
using System.Windows.Forms;
using REX.Common;
using HostApi;

namespace OpeningPage
{
	/// <summary>
	/// "Opening" page: the opening details above tabs with the header, king-stud and sill controls.
	/// The opening control removes the sill tab (<see cref="TabPageSill"/>) while a door is current.
	/// </summary>
	internal class HardwarePanel : REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private REXExtensionPanel rexExtensionPanel_Opening;
		/// <summary>
		/// Holds three pages in this order: Header, King Studs, Sill; each page contains one panel
		/// docked to fill it.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private TabPage tabPageHeader;
		private TabPage tabPageKingStuds;
		private TabPage tabPageSill;
		private REXExtensionPanel rexExtensionPanel_Header;
		private REXExtensionPanel rexExtensionPanel_KingStuds;
		private REXExtensionPanel rexExtensionPanel_Sill;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public HardwarePanel( REXExtension Ext ) : base( Ext )
		{
			// Must run first, because it creates the panels that the SetControl calls below use;
			// before it every panel field is null.
			this.InitializeComponent();

			// Only this panel is sized to its sub-control, because it is docked to the top and
			// would otherwise keep its default height; the tab panels simply fill their pages.
			this.rexExtensionPanel_Opening.Height = this.GetExtension().GetOpeningControl().Height;
			this.rexExtensionPanel_Opening.SetControl( this.GetExtension().GetOpeningControl(), this, true );
			this.rexExtensionPanel_Header.SetControl( this.GetExtension().GetOpeningHeaderControl(), this, true );
			this.rexExtensionPanel_KingStuds.SetControl( this.GetExtension().GetOpeningKingStudsControl(), this, true );
			this.rexExtensionPanel_Sill.SetControl( this.GetExtension().GetOpeningStudSillControl(), this, true );
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Properties
		//-----------------------------------------------
		/// <summary>
		/// The tabs of the opening parts.
		/// </summary>
		public System.Windows.Forms.TabControl TabControl
		{
			get { return this.tabControl; }
		}

		/// <summary>
		/// The sill tab (windows only).
		/// </summary>
		public TabPage TabPageSill
		{
			get { return this.tabPageSill; }
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Internal
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			// Every sub-control lookup goes through this cast, which throws InvalidCastException
			// if the extension given to the constructor is not a StudFramingExtension.
			return (StudFramingExtension)base.ThisExtension;
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Private
		//-----------------------------------------------
		private void InitializeComponent()
		{
			this.rexExtensionPanel_Opening = new REXExtensionPanel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageHeader = new TabPage();
			this.tabPageKingStuds = new TabPage();
			this.tabPageSill = new TabPage();
			this.rexExtensionPanel_Header = new REXExtensionPanel();
			this.rexExtensionPanel_KingStuds = new REXExtensionPanel();
			this.rexExtensionPanel_Sill = new REXExtensionPanel();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			this.rexExtensionPanel_Opening.Dock = DockStyle.Top;
			this.rexExtensionPanel_Opening.Name = "rexExtensionPanel_Opening";
			this.rexExtensionPanel_Opening.ThisExtension = null;
			this.rexExtensionPanel_Header.Dock = DockStyle.Fill;
			this.rexExtensionPanel_Header.Name = "rexExtensionPanel_Header";
			this.rexExtensionPanel_Header.ThisExtension = null;
			this.rexExtensionPanel_KingStuds.Dock = DockStyle.Fill;
			this.rexExtensionPanel_KingStuds.Name = "rexExtensionPanel_KingStuds";
			this.rexExtensionPanel_KingStuds.ThisExtension = null;
			this.rexExtensionPanel_Sill.Dock = DockStyle.Fill;
			this.rexExtensionPanel_Sill.Name = "rexExtensionPanel_Sill";
			this.rexExtensionPanel_Sill.ThisExtension = null;
			this.tabPageHeader.Controls.Add( this.rexExtensionPanel_Header );
			this.tabPageHeader.Name = "tabPageHeader";
			this.tabPageHeader.Text = "Header";
			this.tabPageKingStuds.Controls.Add( this.rexExtensionPanel_KingStuds );
			this.tabPageKingStuds.Name = "tabPageKingStuds";
			this.tabPageKingStuds.Text = "King Studs";
			this.tabPageSill.Controls.Add( this.rexExtensionPanel_Sill );
			this.tabPageSill.Name = "tabPageSill";
			this.tabPageSill.Text = "Sill";
			this.tabControl.Controls.Add( this.tabPageHeader );
			this.tabControl.Controls.Add( this.tabPageKingStuds );
			this.tabControl.Controls.Add( this.tabPageSill );
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Name = "tabControl";
			//
			// HardwarePanel (docking runs from the last added: the details on top, the tabs fill the rest)
			//
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.tabControl );
			this.Controls.Add( this.rexExtensionPanel_Opening );
			this.Name = "HardwarePanel";
			this.tabControl.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		//-----------------------------------------------
		#endregion
	}
}
