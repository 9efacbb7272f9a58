/*
 * Shows the T and X connections of the engine's current wall assembly in a list and keeps the
 * engine's current connection in step with the selection. RefreshContent rebuilds the list,
 * selects the engine's current connection (or the first one), writes that choice back to the
 * engine and reloads the connection control. OnConnectionSelected does the same for the user's
 * picks and also resets the dialog state. The selection handler is detached during a refresh, so
 * setting the selection from code does not run it.
 */
using System;
using System.Windows.Forms;
using REX.Common;
using HostApi;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;

namespace ConnectionList
{
	/// <summary>
	/// List of the T and X connections of the current wall assembly ("Connection" page).
	/// The selected one is the current connection that the connection control edits.
	/// </summary>
	internal class HardwareControl : REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private GroupBox groupBoxConnections;
		private ListBox listBoxConnections;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public HardwareControl( REXExtension Ext ) : base( Ext )
		{
			this.InitializeComponent();
			this.Dock = DockStyle.Fill;
			this.listBoxConnections.SelectedIndexChanged += this.OnConnectionSelected;
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Internal
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			return (StudFramingExtension)base.ThisExtension;
		}

		/// <summary>
		/// Lists the connections of the current wall assembly and keeps the current connection among them
		/// (the first one when it belongs to another wall), then reloads the connection control.
		/// </summary>
		internal void RefreshContent()
		{
			// Detached so that clearing the list and setting SelectedIndex below do not run
			// OnConnectionSelected, which would also reset the dialog state; it is reattached at
			// the end.
			this.listBoxConnections.SelectedIndexChanged -= this.OnConnectionSelected;

			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			this.listBoxConnections.Items.Clear();
			int index = -1;
			if( wallAssembly != null )
			{
				foreach( Connection connection in wallAssembly.TXConnections )
				{
					// Each row names the wall at the other end: the slave when this assembly is
					// the master, otherwise the master, giving a row such as "T: " followed by
					// that wall's name.
					string other = connection.MasterId == wallAssembly.Id ? connection.SlaveName : connection.MasterName;
					this.listBoxConnections.Items.Add( connection.Type + ": " + other );
				}
				index = wallAssembly.TXConnections.IndexOf( this.GetExtension().GetCoreEngine().GetCurrentConnection() );
				// A current connection that belongs to another wall gives -1 and falls back to the
				// first row; the index stays -1 only when there is no assembly or no connection.
				if( index < 0 && wallAssembly.TXConnections.Count > 0 )
					index = 0;
			}
			this.listBoxConnections.SelectedIndex = index;
			// With index -1 the engine's current connection is cleared to null before the
			// connection control reloads.
			this.GetExtension().GetCoreEngine().SetCurrentConnection( index < 0 ? null : wallAssembly.TXConnections[ index ] );
			this.GetExtension().GetConnectionControl().LoadConnection();

			this.listBoxConnections.SelectedIndexChanged += this.OnConnectionSelected;
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Private
		//-----------------------------------------------
		private void OnConnectionSelected( object sender, EventArgs e )
		{
			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			int index = this.listBoxConnections.SelectedIndex;
			// SelectedIndex is -1 when the list is empty or nothing is selected.
			if( wallAssembly == null || index < 0 )
				return;

			this.GetExtension().GetCoreEngine().SetCurrentConnection( wallAssembly.TXConnections[ index ] );
			this.GetExtension().GetConnectionControl().LoadConnection();
			this.GetExtension().ResetDialogState();
		}

		private void InitializeComponent()
		{
			this.groupBoxConnections = new GroupBox();
			this.listBoxConnections = new ListBox();
			this.groupBoxConnections.SuspendLayout();
			this.SuspendLayout();
			this.listBoxConnections.Dock = DockStyle.Fill;
			this.listBoxConnections.IntegralHeight = false;
			this.listBoxConnections.Name = "listBoxConnections";
			this.groupBoxConnections.Controls.Add( this.listBoxConnections );
			this.groupBoxConnections.Dock = DockStyle.Fill;
			this.groupBoxConnections.Name = "groupBoxConnections";
			this.groupBoxConnections.Text = Texts.ConnectionLabel();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.groupBoxConnections );
			this.Name = "HardwareControl";
			this.Size = new System.Drawing.Size( 250, 120 );
			this.groupBoxConnections.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		//-----------------------------------------------
		#endregion
	}
}
