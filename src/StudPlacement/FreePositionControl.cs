using System;
using System.Windows.Forms;
using REX.Common;
using HostApi;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;

namespace StudPlacement
{
	/// <summary>
	/// Grid of the free-position studs of the current wall assembly ("Free Position" page). A row is one stud:
	/// the start and end of its axis in the wall (X along the wall, Z up, in display units), its profile and material.
	/// Rows are added, edited in place and removed; each change regenerates the wall.
	/// </summary>
	internal class FreePositionControl : REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private GroupBox groupBoxStuds;
		private DataGridView dataGridViewStuds;
		private DataGridViewComboBoxColumn columnProfile;
		private DataGridViewComboBoxColumn columnMaterial;
		private FlowLayoutPanel panelButtons;
		private Button buttonAdd;
		private Button buttonRemove;
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public FreePositionControl( REXExtension Ext ) : base( Ext )
		{
			this.InitializeComponent();
			this.Dock = DockStyle.Fill;

			this.buttonAdd.Click += this.OnAddClick;
			this.buttonRemove.Click += this.OnRemoveClick;
			this.dataGridViewStuds.CellValueChanged += this.OnCellValueChanged;
			this.dataGridViewStuds.CurrentCellDirtyStateChanged += this.OnCurrentCellDirtyStateChanged;
			this.dataGridViewStuds.DataError += this.OnDataError;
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
		/// Fills the grid with the free studs of the current wall assembly; the grid is disabled without an editable wall.
		/// </summary>
		internal void Reload()
		{
			// Filling rows sets cell values, which would fire OnCellValueChanged and rebuild every
			// stud, so the handler stays detached until the grid is filled.
			this.dataGridViewStuds.CellValueChanged -= this.OnCellValueChanged;

			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			bool enable = wallAssembly != null && !wallAssembly.IsReadOnly;

			this.dataGridViewStuds.Rows.Clear();
			this.columnProfile.Items.Clear();
			// Both combo lists are rebuilt on every reload; FillRow then adds any name a stud
			// holds that these lists lack.
			this.columnProfile.Items.AddRange( this.GetExtension().GetCoreEngine().GetSectionNames().ToArray() );
			this.columnMaterial.Items.Clear();
			this.columnMaterial.Items.AddRange( this.GetExtension().GetCoreEngine().GetMaterialNames().ToArray() );
			if( enable )
			{
				// Row i always shows FreeStuds[i]; OnCellValueChanged and OnRemoveClick map rows
				// back to studs by this index.
				foreach( Stud stud in wallAssembly.FreeStuds )
					this.FillRow( this.dataGridViewStuds.Rows[ this.dataGridViewStuds.Rows.Add() ], stud );
			}
			this.GetExtension().SetEnabledRecursive( this, enable );

			this.dataGridViewStuds.CellValueChanged += this.OnCellValueChanged;
		}
		//-----------------------------------------------
		#endregion

		//-----------------------------------------------
		#region Private
		//-----------------------------------------------
		/// <summary>
		/// Display units per base unit (metre) of length.
		/// </summary>
		private double GetDisplayFactor()
		{
			return this.GetExtension().GetCoreEngine().GetUnits().ToDisplayUnits( 1.0 );
		}

		private void FillRow( DataGridViewRow row, Stud stud )
		{
			// Base lengths are scaled for display, e.g. a factor of 1000 shows a start X of 2.4 as
			// 2400.
			double factor = this.GetDisplayFactor();
			Point start = stud.GetLocalStartMidPoint();
			Point end = stud.GetLocalEndMidPoint();
			row.Cells[ 0 ].Value = start.X * factor;
			row.Cells[ 1 ].Value = start.Z * factor;
			row.Cells[ 2 ].Value = end.X * factor;
			row.Cells[ 3 ].Value = end.Z * factor;
			row.Cells[ 4 ].Value = AddItem( this.columnProfile, stud.Section.Name );
			row.Cells[ 5 ].Value = AddItem( this.columnMaterial, stud.Material.Name );
		}

		/// <summary>
		/// Makes a combo column offer the name (a stud may hold a section or material no longer listed).
		/// </summary>
		private static string AddItem( DataGridViewComboBoxColumn column, string name )
		{
			if( !column.Items.Contains( name ) )
				column.Items.Add( name );
			return name;
		}

		/// <summary>
		/// Rebuilds the stud of an edited row; a stud without length is refused and the row restored.
		/// </summary>
		private void OnCellValueChanged( object sender, DataGridViewCellEventArgs e )
		{
			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			if( wallAssembly == null || e.RowIndex < 0 )
				return;

			// The edited row's index is also the stud's index in FreeStuds, as Reload fills them
			// in the same order.
			Stud stud = wallAssembly.FreeStuds[ e.RowIndex ];
			DataGridViewRow row = this.dataGridViewStuds.Rows[ e.RowIndex ];
			double factor = this.GetDisplayFactor();
			double startX = Convert.ToDouble( row.Cells[ 0 ].Value ) / factor;
			double startZ = Convert.ToDouble( row.Cells[ 1 ].Value ) / factor;
			double endX = Convert.ToDouble( row.Cells[ 2 ].Value ) / factor;
			double endZ = Convert.ToDouble( row.Cells[ 3 ].Value ) / factor;
			// Only exactly equal end points are refused. The row is refilled from the unchanged
			// stud with the handler detached, so the restore does not re-enter this method.
			if( startX == endX && startZ == endZ )
			{
				MessageBox.Show( this.GetExtension().GetWindowForParent(), Texts.MessageBoxIncorrectDataInCellText(), Texts.RexModuleDescriptionText() );
				this.dataGridViewStuds.CellValueChanged -= this.OnCellValueChanged;
				this.FillRow( row, stud );
				this.dataGridViewStuds.CellValueChanged += this.OnCellValueChanged;
				return;
			}

			Section section = stud.Section;
			// The profile is found by its position in the name list, which relies on
			// GetSectionNames and GetSections keeping the same order. A name that only AddItem put
			// in the column gives -1 and keeps the stud's section.
			int index = this.GetExtension().GetCoreEngine().GetSectionNames().IndexOf( row.Cells[ 4 ].Value as string );
			if( index >= 0 )
				section = this.GetExtension().GetCoreEngine().GetSections()[ index ];
			// A cleared material cell keeps the stud's current material.
			string material = row.Cells[ 5 ].Value as string ?? stud.Material.Name;

			stud.BuildGeometry( startX, startZ, endX, endZ, section, material );
			this.Regenerate( wallAssembly );
		}

		/// <summary>
		/// Commits a profile or material choice at once instead of when the cell is left.
		/// </summary>
		private void OnCurrentCellDirtyStateChanged( object sender, EventArgs e )
		{
			// Without this, a combo choice reaches CellValueChanged only after the user leaves the
			// cell.
			if( this.dataGridViewStuds.CurrentCell is DataGridViewComboBoxCell )
				this.dataGridViewStuds.CommitEdit( DataGridViewDataErrorContexts.Commit );
		}

		/// <summary>
		/// A typed value is not a number: tell the user and keep the cell in edit mode.
		/// </summary>
		private void OnDataError( object sender, DataGridViewDataErrorEventArgs e )
		{
			MessageBox.Show( this.GetExtension().GetWindowForParent(), Texts.MessageBoxIncorrectDataInCellText(), Texts.RexModuleDescriptionText() );
			e.Cancel = true;
		}

		/// <summary>
		/// Adds a vertical stud in the middle of the wall, between the plates, with the intermediate-stud profile and material.
		/// </summary>
		private void OnAddClick( object sender, EventArgs e )
		{
			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			if( wallAssembly == null )
				return;

			Stud stud = new Stud( wallAssembly.Orientation );
			stud.Type = StudType.FreePosition;
			// The stud runs from the top of the bottom plate to the underside of the top plate at
			// mid-length. For example, with Height 2.5, TopOffset 0 and a 0.045 top section, it
			// ends at 2.455.
			double x = 0.5 * wallAssembly.Length;
			stud.BuildGeometry( x, wallAssembly.BottomOffset + wallAssembly.BottomSection.Height,
								x, wallAssembly.Height - wallAssembly.TopOffset - wallAssembly.TopSection.Height,
								wallAssembly.IntSection, wallAssembly.IntMaterial.Name );
			wallAssembly.FreeStuds.Add( stud );

			// Reload must run first so the new row exists. The last row is taken to be the stud
			// just added.
			this.Reload();
			this.dataGridViewStuds.CurrentCell = this.dataGridViewStuds.Rows[ this.dataGridViewStuds.Rows.Count - 1 ].Cells[ 0 ];
			this.Regenerate( wallAssembly );
		}

		/// <summary>
		/// Removes the stud of the current row.
		/// </summary>
		private void OnRemoveClick( object sender, EventArgs e )
		{
			WallAssembly wallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			DataGridViewRow row = this.dataGridViewStuds.CurrentRow;
			if( wallAssembly == null || row == null )
				return;

			// The current row's index is the stud's index in FreeStuds.
			wallAssembly.FreeStuds.RemoveAt( row.Index );

			this.Reload();
			this.Regenerate( wallAssembly );
		}

		private void Regenerate( WallAssembly wallAssembly )
		{
			wallAssembly.Generate();
			this.GetExtension().ResetDialogState();
		}

		private static DataGridViewTextBoxColumn NewLengthColumn( string name, string header )
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.Name = name;
			column.HeaderText = header;
			column.ValueType = typeof( double );
			// Up to three decimals are shown, e.g. 2400.12345 as "2400.123"; the cell keeps the
			// full double.
			column.DefaultCellStyle.Format = "0.###";
			return column;
		}

		private void InitializeComponent()
		{
			this.groupBoxStuds = new GroupBox();
			this.dataGridViewStuds = new DataGridView();
			this.columnProfile = new DataGridViewComboBoxColumn();
			this.columnMaterial = new DataGridViewComboBoxColumn();
			this.panelButtons = new FlowLayoutPanel();
			this.buttonAdd = new Button();
			this.buttonRemove = new Button();
			((System.ComponentModel.ISupportInitialize)this.dataGridViewStuds).BeginInit();
			this.groupBoxStuds.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// dataGridViewStuds
			//
			this.columnProfile.Name = "columnProfile";
			this.columnProfile.HeaderText = "Profile";
			this.columnMaterial.Name = "columnMaterial";
			this.columnMaterial.HeaderText = Texts.MaterialLabel();
			this.dataGridViewStuds.Columns.AddRange( new DataGridViewColumn[] {
				NewLengthColumn( "columnStartX", "Start X" ),
				NewLengthColumn( "columnStartZ", "Start Z" ),
				NewLengthColumn( "columnEndX", "End X" ),
				NewLengthColumn( "columnEndZ", "End Z" ),
				this.columnProfile,
				this.columnMaterial } );
			this.dataGridViewStuds.AllowUserToAddRows = false;
			this.dataGridViewStuds.AllowUserToDeleteRows = false;
			this.dataGridViewStuds.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewStuds.RowHeadersVisible = false;
			this.dataGridViewStuds.Dock = DockStyle.Fill;
			this.dataGridViewStuds.Name = "dataGridViewStuds";
			//
			// panelButtons (right to left: Add, then Remove at the right edge)
			//
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Text = "Remove";
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Text = "Add";
			this.panelButtons.Controls.Add( this.buttonRemove );
			this.panelButtons.Controls.Add( this.buttonAdd );
			this.panelButtons.AutoSize = true;
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.panelButtons.Name = "panelButtons";
			//
			// groupBoxStuds
			//
			this.groupBoxStuds.Controls.Add( this.dataGridViewStuds );
			this.groupBoxStuds.Controls.Add( this.panelButtons );
			this.groupBoxStuds.Dock = DockStyle.Fill;
			this.groupBoxStuds.Name = "groupBoxStuds";
			this.groupBoxStuds.Text = Texts.LayoutFreePositionText();
			//
			// FreePositionControl
			//
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.groupBoxStuds );
			this.Name = "FreePositionControl";
			this.Size = new System.Drawing.Size( 300, 250 );
			((System.ComponentModel.ISupportInitialize)this.dataGridViewStuds).EndInit();
			this.panelButtons.ResumeLayout( false );
			this.panelButtons.PerformLayout();
			this.groupBoxStuds.ResumeLayout( false );
			this.groupBoxStuds.PerformLayout();
			this.ResumeLayout( false );
		}
		//-----------------------------------------------
		#endregion
	}
}
