/*
 * A WinForms panel that shows the current wall assembly of the floor as read-only fields, lets the
 * user pick another assembly by name, and lets the user toggle its exclude status. Data comes from
 * the extension's core engine. RefreshWallAssemblyList fills the name list, and
 * LoadSelectedAssembly copies the engine's current assembly into the controls. Combo selection,
 * view panel clicks and tab changes either set the engine's current assembly or reload from it.
 * Loading and combo selection detach the handlers before writing to the controls and reattach them
 * afterwards, so programmatic changes do not re-enter the handlers. After each change,
 * updateClient tells the sibling controls to refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using HostApi;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;
using REX.Common;
using REX.Controls.Common;
using REX.Controls.Forms;

namespace WallAssemblyControls
{
	class SubWallAssemblyControl : REXExtensionControl
	{
		#region Constructor

		/// <summary>
		/// This constructor only builds the designer layout; it registers no unit objects and
		/// attaches only the checkbox handler that InitializeComponent wires.
		/// </summary>
		public SubWallAssemblyControl() { InitializeComponent(); }

		public SubWallAssemblyControl( REXExtension Ext ) : base( Ext )
		{
			// Appending the hash code gives each instance its own DFM keys, for example "Height"
			// followed by the hash digits, so two instances on one extension do not share a key.
			strHeight = strHeight + GetHashCode();
			strLength = strLength + GetHashCode();
			strThickness = strThickness + GetHashCode();
			strThicknessCore = strThicknessCore + GetHashCode();

			// The dictionaries are static, so every construction overwrites the same three entries
			// with the current localized texts.
			_WallAssemblyType[WallAssemblyType.None]		= Texts.WallAssemblyNoneText();
			_WallAssemblyType[WallAssemblyType.Internal]	= Texts.WallAssemblyInternalText();
			_WallAssemblyType[WallAssemblyType.External]	= Texts.WallAssemblyExternalText();

			// Keys 0, 1 and 2 are the LocationLine integers that GetLocationLineText looks up; any
			// other value falls back to the centre line text.
			_LocationLine[0]						= Texts.LocationCenterLineText();
			_LocationLine[1]						= Texts.LocationTopLineText();
			_LocationLine[2]						= Texts.LocationBottomLineText();

			// Initialize
			InitializeComponent();

			// Layout
			Dock = DockStyle.Fill;

			// Set Unit names of the Controls
			GetExtension().DFM.AddUnitObject( _EditBoxHeight, strHeight, EUnitType.Length, 1 );
			// Registration must follow InitializeComponent, because the edit boxes are null before
			// it runs.
			GetExtension().DFM.AddUnitObject( _EditBoxLength, strLength, EUnitType.Length, 1 );
			GetExtension().DFM.AddUnitObject( _EditBoxThickness, strThickness, EUnitType.Length, 1 );
			GetExtension().DFM.AddUnitObject( _EditBoxThicknessCore, strThicknessCore, EUnitType.Length, 1 );
			// All four dimension boxes become read-only, so their values reach them only through
			// DFM.SetDataBase under the keys registered above.
			_EditBoxHeight.ReadOnly = _EditBoxLength.ReadOnly = _EditBoxThickness.ReadOnly = _EditBoxThicknessCore.ReadOnly = true;

			// Attach Event Handlers to the Controls
			_ComboBoxName.SelectedIndexChanged += HandleComboBoxNameChanged;
			// The combo and view panel subscriptions made here are the ones detachEventHandler
			// removes later; the tab control subscription is never detached by this class.
			GetExtension().GetFramingView().GetViewPanel().MouseClick += HandleViewPanelMouseClick;
			GetExtension().GetFramingView().GetTabControl().SelectedIndexChanged += HandleSelectionModeChanged;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#endregion

		#region Members

		/// <summary>
		/// Base unit keys; the constructor appends the instance hash code before they are
		/// registered.
		/// </summary>
		private string strHeight					= "Height";
		private string strLength					= "Length";
		private string strThickness					= "Thickness";
		private string strThicknessCore				= "ThicknessCore";

		// Maps [WallAssemblyType] to the localized string
		private static Dictionary<WallAssemblyType, string> _WallAssemblyType = new Dictionary<WallAssemblyType, string>();
		/// <summary>
		/// Maps location line integers 0 to 2 to localized names.
		/// </summary>
		private static Dictionary<int, string> _LocationLine = new Dictionary<int, string>();

		#endregion

		#region GUI Elements

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelHeight;
		private System.Windows.Forms.Label labelLength;
		private REXEditBox _EditBoxHeight;
		private REXEditBox _EditBoxLength;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.GroupBox groupBoxWallAssemblies;
		private System.Windows.Forms.Label labelFunction;
		private System.Windows.Forms.Label labelLocation;
		private REXEditBox _EditBoxFunction;
		private REXEditBox _EditBoxLocation;
		private REXEditBox _EditBoxThickness;
		private REXEditBox _EditBoxThicknessCore;
		private System.Windows.Forms.Label labelThickness;
		private System.Windows.Forms.CheckBox _CheckBoxExclude;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelThicknessCore;
		private REXComboBox _ComboBoxName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;

		#endregion

		#region GUI Creation

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubWallAssemblyControl));
			this.labelHeight = new System.Windows.Forms.Label();
			this.labelLength = new System.Windows.Forms.Label();
			this._EditBoxHeight = new REX.Controls.Forms.REXEditBox();
			this._EditBoxLength = new REX.Controls.Forms.REXEditBox();
			this.labelName = new System.Windows.Forms.Label();
			this.groupBoxWallAssemblies = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this._EditBoxThicknessCore = new REX.Controls.Forms.REXEditBox();
			this.labelThicknessCore = new System.Windows.Forms.Label();
			this._ComboBoxName = new REX.Controls.Forms.REXComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._CheckBoxExclude = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this._EditBoxFunction = new REX.Controls.Forms.REXEditBox();
			this._EditBoxLocation = new REX.Controls.Forms.REXEditBox();
			this._EditBoxThickness = new REX.Controls.Forms.REXEditBox();
			this.labelFunction = new System.Windows.Forms.Label();
			this.labelLocation = new System.Windows.Forms.Label();
			this.labelThickness = new System.Windows.Forms.Label();
			this.groupBoxWallAssemblies.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelHeight
			// 
			resources.ApplyResources(this.labelHeight, "labelHeight");
			this.labelHeight.Name = "labelHeight";
			// 
			// labelLength
			// 
			resources.ApplyResources(this.labelLength, "labelLength");
			this.labelLength.Name = "labelLength";
			// 
			// _EditBoxHeight
			// 
			this._EditBoxHeight.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxHeight.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxHeight.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxHeight.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxHeight.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxHeight.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxHeight.Complex = false;
			this._EditBoxHeight.ComplexSpaceSeparator = false;
			this._EditBoxHeight.ComplexUnitOnEnd = false;
			this._EditBoxHeight.CorrectValue = Texts.EmptyText();
			this._EditBoxHeight.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this._EditBoxHeight, "rexEditBoxHeight");
			this._EditBoxHeight.Epsilon = 0D;
			this._EditBoxHeight.InvalidCharacters = Texts.EmptyText();
			this._EditBoxHeight.MaxTokens = 0;
			this._EditBoxHeight.MinTokens = 0;
			this._EditBoxHeight.Name = "rexEditBoxHeight";
			this._EditBoxHeight.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxHeight.OriginalTextOnEnter = false;
			this._EditBoxHeight.RangeMax = 0D;
			this._EditBoxHeight.RangeMin = 0D;
			this._EditBoxHeight.RememberCorrect = false;
			this._EditBoxHeight.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxHeight.RoundingIncrement = 1E-08;
			this._EditBoxHeight.Separator = ".";
			// 
			// _EditBoxLength
			// 
			this._EditBoxLength.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxLength.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxLength.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxLength.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxLength.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxLength.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxLength.Complex = false;
			this._EditBoxLength.ComplexSpaceSeparator = false;
			this._EditBoxLength.ComplexUnitOnEnd = false;
			this._EditBoxLength.CorrectValue = Texts.EmptyText();
			this._EditBoxLength.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this._EditBoxLength, "rexEditBoxLength");
			this._EditBoxLength.Epsilon = 0D;
			this._EditBoxLength.InvalidCharacters = Texts.EmptyText();
			this._EditBoxLength.MaxTokens = 0;
			this._EditBoxLength.MinTokens = 0;
			this._EditBoxLength.Name = "rexEditBoxLength";
			this._EditBoxLength.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxLength.OriginalTextOnEnter = false;
			this._EditBoxLength.RangeMax = 0D;
			this._EditBoxLength.RangeMin = 0D;
			this._EditBoxLength.RememberCorrect = false;
			this._EditBoxLength.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxLength.RoundingIncrement = 1E-08;
			this._EditBoxLength.Separator = ".";
			// 
			// labelName
			// 
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// groupBoxWallAssemblies
			// 
			this.groupBoxWallAssemblies.Controls.Add(this.label4);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxThicknessCore);
			this.groupBoxWallAssemblies.Controls.Add(this.labelThicknessCore);
			this.groupBoxWallAssemblies.Controls.Add(this._ComboBoxName);
			this.groupBoxWallAssemblies.Controls.Add(this.label1);
			this.groupBoxWallAssemblies.Controls.Add(this.label2);
			this.groupBoxWallAssemblies.Controls.Add(this._CheckBoxExclude);
			this.groupBoxWallAssemblies.Controls.Add(this.label3);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxFunction);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxLocation);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxThickness);
			this.groupBoxWallAssemblies.Controls.Add(this.labelFunction);
			this.groupBoxWallAssemblies.Controls.Add(this.labelLocation);
			this.groupBoxWallAssemblies.Controls.Add(this.labelThickness);
			this.groupBoxWallAssemblies.Controls.Add(this.labelLength);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxLength);
			this.groupBoxWallAssemblies.Controls.Add(this.labelName);
			this.groupBoxWallAssemblies.Controls.Add(this._EditBoxHeight);
			this.groupBoxWallAssemblies.Controls.Add(this.labelHeight);
			resources.ApplyResources(this.groupBoxWallAssemblies, "groupBoxWallAssemblies");
			this.groupBoxWallAssemblies.Name = "groupBoxWallAssemblies";
			this.groupBoxWallAssemblies.TabStop = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// _EditBoxThicknessCore
			// 
			this._EditBoxThicknessCore.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxThicknessCore.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxThicknessCore.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxThicknessCore.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxThicknessCore.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxThicknessCore.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxThicknessCore.Complex = false;
			this._EditBoxThicknessCore.ComplexSpaceSeparator = false;
			this._EditBoxThicknessCore.ComplexUnitOnEnd = false;
			this._EditBoxThicknessCore.CorrectValue = Texts.EmptyText();
			this._EditBoxThicknessCore.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this._EditBoxThicknessCore, "rexEditBoxThicknessCore");
			this._EditBoxThicknessCore.Epsilon = 0D;
			this._EditBoxThicknessCore.InvalidCharacters = Texts.EmptyText();
			this._EditBoxThicknessCore.MaxTokens = 0;
			this._EditBoxThicknessCore.MinTokens = 0;
			this._EditBoxThicknessCore.Name = "rexEditBoxThicknessCore";
			this._EditBoxThicknessCore.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxThicknessCore.OriginalTextOnEnter = false;
			this._EditBoxThicknessCore.RangeMax = 0D;
			this._EditBoxThicknessCore.RangeMin = 0D;
			this._EditBoxThicknessCore.RememberCorrect = false;
			this._EditBoxThicknessCore.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxThicknessCore.RoundingIncrement = 1E-08;
			this._EditBoxThicknessCore.Separator = ".";
			// 
			// labelThicknessCore
			// 
			resources.ApplyResources(this.labelThicknessCore, "labelThicknessCore");
			this.labelThicknessCore.Name = "labelThicknessCore";
			// 
			// _ComboBoxName
			// 
			this._ComboBoxName.BackColor = System.Drawing.SystemColors.Window;
			this._ComboBoxName.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._ComboBoxName.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this._ComboBoxName.Complex = false;
			this._ComboBoxName.ComplexSpaceSeparator = false;
			this._ComboBoxName.ComplexUnitOnEnd = false;
			this._ComboBoxName.CorrectValue = Texts.EmptyText();
			this._ComboBoxName.DataType = REX.Controls.Common.EControlType.Text;
			this._ComboBoxName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._ComboBoxName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._ComboBoxName.DropDownWidthLimit = 400;
			this._ComboBoxName.Epsilon = 0D;
			this._ComboBoxName.FormattingEnabled = true;
			this._ComboBoxName.InvalidCharacters = Texts.EmptyText();
			this._ComboBoxName.ListValidation = false;
			resources.ApplyResources(this._ComboBoxName, "comboBoxName");
			this._ComboBoxName.MaxTokens = 0;
			this._ComboBoxName.MinTokens = 0;
			this._ComboBoxName.Name = "comboBoxName";
			this._ComboBoxName.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._ComboBoxName.OriginalTextOnEnter = false;
			this._ComboBoxName.RangeMax = 0D;
			this._ComboBoxName.RangeMin = 0D;
			this._ComboBoxName.RememberCorrect = false;
			this._ComboBoxName.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._ComboBoxName.RoundingIncrement = 1E-08;
			this._ComboBoxName.Separator = ".";
			this._ComboBoxName.TextBoxMode = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _CheckBoxExclude
			// 
			resources.ApplyResources(this._CheckBoxExclude, "checkBoxExclude");
			this._CheckBoxExclude.Name = "checkBoxExclude";
			this._CheckBoxExclude.UseVisualStyleBackColor = true;
			this._CheckBoxExclude.CheckedChanged += new System.EventHandler(this.HandleCheckBoxExcludeChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// _EditBoxFunction
			// 
			this._EditBoxFunction.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxFunction.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxFunction.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxFunction.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxFunction.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxFunction.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxFunction.Complex = false;
			this._EditBoxFunction.ComplexSpaceSeparator = false;
			this._EditBoxFunction.ComplexUnitOnEnd = false;
			this._EditBoxFunction.CorrectValue = Texts.EmptyText();
			this._EditBoxFunction.DataType = REX.Controls.Common.EControlType.Text;
			resources.ApplyResources(this._EditBoxFunction, "rexEditBoxFunction");
			this._EditBoxFunction.Epsilon = 0D;
			this._EditBoxFunction.InvalidCharacters = Texts.EmptyText();
			this._EditBoxFunction.MaxTokens = 0;
			this._EditBoxFunction.MinTokens = 0;
			this._EditBoxFunction.Name = "rexEditBoxFunction";
			this._EditBoxFunction.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxFunction.OriginalTextOnEnter = false;
			this._EditBoxFunction.RangeMax = 0D;
			this._EditBoxFunction.RangeMin = 0D;
			this._EditBoxFunction.RememberCorrect = false;
			this._EditBoxFunction.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxFunction.RoundingIncrement = 1E-08;
			this._EditBoxFunction.Separator = ".";
			// 
			// _EditBoxLocation
			// 
			this._EditBoxLocation.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxLocation.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxLocation.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxLocation.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxLocation.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxLocation.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxLocation.Complex = false;
			this._EditBoxLocation.ComplexSpaceSeparator = false;
			this._EditBoxLocation.ComplexUnitOnEnd = false;
			this._EditBoxLocation.CorrectValue = Texts.EmptyText();
			this._EditBoxLocation.DataType = REX.Controls.Common.EControlType.Text;
			resources.ApplyResources(this._EditBoxLocation, "rexEditBoxLocation");
			this._EditBoxLocation.Epsilon = 0D;
			this._EditBoxLocation.InvalidCharacters = Texts.EmptyText();
			this._EditBoxLocation.MaxTokens = 0;
			this._EditBoxLocation.MinTokens = 0;
			this._EditBoxLocation.Name = "rexEditBoxLocation";
			this._EditBoxLocation.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxLocation.OriginalTextOnEnter = false;
			this._EditBoxLocation.RangeMax = 0D;
			this._EditBoxLocation.RangeMin = 0D;
			this._EditBoxLocation.RememberCorrect = false;
			this._EditBoxLocation.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxLocation.RoundingIncrement = 1E-08;
			this._EditBoxLocation.Separator = ".";
			// 
			// _EditBoxThickness
			// 
			this._EditBoxThickness.BackColor = System.Drawing.SystemColors.Control;
			this._EditBoxThickness.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this._EditBoxThickness.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this._EditBoxThickness.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this._EditBoxThickness.ColorBackgroundOK = System.Drawing.SystemColors.Control;
			this._EditBoxThickness.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this._EditBoxThickness.Complex = false;
			this._EditBoxThickness.ComplexSpaceSeparator = false;
			this._EditBoxThickness.ComplexUnitOnEnd = false;
			this._EditBoxThickness.CorrectValue = Texts.EmptyText();
			this._EditBoxThickness.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this._EditBoxThickness, "rexEditBoxThickness");
			this._EditBoxThickness.Epsilon = 0D;
			this._EditBoxThickness.InvalidCharacters = Texts.EmptyText();
			this._EditBoxThickness.MaxTokens = 0;
			this._EditBoxThickness.MinTokens = 0;
			this._EditBoxThickness.Name = "rexEditBoxThickness";
			this._EditBoxThickness.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this._EditBoxThickness.OriginalTextOnEnter = false;
			this._EditBoxThickness.RangeMax = 0D;
			this._EditBoxThickness.RangeMin = 0D;
			this._EditBoxThickness.RememberCorrect = false;
			this._EditBoxThickness.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this._EditBoxThickness.RoundingIncrement = 1E-08;
			this._EditBoxThickness.Separator = ".";
			// 
			// labelFunction
			// 
			resources.ApplyResources(this.labelFunction, "labelFunction");
			this.labelFunction.Name = "labelFunction";
			// 
			// labelLocation
			// 
			resources.ApplyResources(this.labelLocation, "labelLocation");
			this.labelLocation.Name = "labelLocation";
			// 
			// labelThickness
			// 
			resources.ApplyResources(this.labelThickness, "labelThickness");
			this.labelThickness.Name = "labelThickness";
			// 
			// SubWallAssemblyControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxWallAssemblies);
			this.Name = "SubWallAssemblyControl";
			this.groupBoxWallAssemblies.ResumeLayout(false);
			this.groupBoxWallAssemblies.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region Internal Data Hook-Up

		/// <summary>
		/// Gets the extension registered to the base.
		/// </summary>
		internal StudFramingExtension GetExtension()
		{
			// The cast throws InvalidCastException if the registered extension is not a
			// StudFramingExtension.
			return (StudFramingExtension)base.ThisExtension;
		}

		/// <summary>
		/// Fills the combo box with the corresponding wall assemblies.
		/// </summary>
		internal void RefreshWallAssemblyList()
		{
			// Refilling in floor order keeps combo indexes aligned with WallAssemblies, which
			// HandleComboBoxNameChanged indexes by SelectedIndex.
			_ComboBoxName.Items.Clear();
			foreach (WallAssembly _WA in this.GetExtension().GetCoreEngine().GetFloor().WallAssemblies)
				_ComboBoxName.Items.Add( _WA.Name );

			// Reloading afterwards selects the engine's current assembly in the freshly filled
			// list.
			LoadSelectedAssembly();
		}

		/// <summary>
		/// Updates this control to represent the current wall assembly and global settings.
		/// </summary>
		internal void LoadSelectedAssembly()
		{
			// Detach all event hooks from the cotrols
			detachEventHandler();

			// Retrieve the current wall assembly
			WallAssembly _CurrentWallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			
			// Activate the control of this wal assembly only if there is a wall assembly
			this._CheckBoxExclude.Enabled = ( null == _CurrentWallAssembly ? false: true);

			// With no assembly the controls are cleared and the checkbox stays disabled, so the
			// exclude handler cannot be reached from the UI.
			if( null == _CurrentWallAssembly )
			{
				// No wall assembly is selected, so clear the controls
				this.GetExtension().ClearControlsRecursive( this );
			}
			else
			{
				// Select the wall assembly
				this._ComboBoxName.SelectedItem = _CurrentWallAssembly.Name;

				// Update the dimension controls
				this.GetExtension().DFM.SetDataBase( strHeight, _CurrentWallAssembly.Height );
				// Values go through the DFM keys registered in the constructor rather than
				// straight into the boxes.
				this.GetExtension().DFM.SetDataBase( strLength, _CurrentWallAssembly.Length );
				this.GetExtension().DFM.SetDataBase( strThickness, _CurrentWallAssembly.Thickness );
				this.GetExtension().DFM.SetDataBase( strThicknessCore, _CurrentWallAssembly.ThicknessCore );

				// Update function, location and exclusion status
				_EditBoxFunction.SetValue(GetWallAssemblyTypeText(_CurrentWallAssembly.Type));
				_EditBoxLocation.SetValue(GetLocationLineText(_CurrentWallAssembly.LocationLine));
				// Handlers are detached here, so setting Checked does not write the status back to
				// the selected walls.
				_CheckBoxExclude.Checked = _CurrentWallAssembly.IsReadOnly;
			}

			// Attach all event handlers to the controls
			attachEventHandler();

			// Recalculate Client
			this.updateClient();
		}

		/// <summary>
		/// Attaches the event handlers to the corresponding controls.
		/// </summary>
		private void attachEventHandler()
		{
			// Attach and detach must stay paired; attaching without a prior detach would subscribe
			// a handler twice and run it twice per event.
			this._ComboBoxName.SelectedIndexChanged += HandleComboBoxNameChanged;
			this._CheckBoxExclude.CheckedChanged += HandleCheckBoxExcludeChanged;
			GetExtension().GetFramingView().GetViewPanel().MouseClick += HandleViewPanelMouseClick;
		}

		/// <summary>
		/// Detaches all event handlers from the controls.
		/// </summary>
		private void detachEventHandler()
		{
			_ComboBoxName.SelectedIndexChanged -= HandleComboBoxNameChanged;
			_CheckBoxExclude.CheckedChanged -= HandleCheckBoxExcludeChanged;
			GetExtension().GetFramingView().GetViewPanel().MouseClick -= HandleViewPanelMouseClick;
		}

		/// <summary>
		/// Handles the selection change in the wall assemblies.
		/// </summary>
		private void HandleComboBoxNameChanged(Object sender, System.EventArgs e)
		{
			// Detach all event hooks from the cotrols
			detachEventHandler();

			// Check for new selection index
			WallAssembly _TargetWallAssembly = null;
			try
			{ 
				// An index of -1 or past the end raises ArgumentOutOfRangeException, handled
				// below.
				_TargetWallAssembly = this.GetExtension().GetCoreEngine().GetFloor().WallAssemblies[_ComboBoxName.SelectedIndex]; 
			}
			catch (System.ArgumentOutOfRangeException) 
			{ 
				// Handlers were detached at the start, so they are reattached before leaving; the
				// engine's current assembly stays unchanged.
				attachEventHandler();
				return; 
			}

			// Set new wall assembly
			this.GetExtension().GetCoreEngine().SetCurrentWallAssembly(_TargetWallAssembly);
			
			// Update the dimension controls
			this.GetExtension().DFM.SetDataBase( strHeight, _TargetWallAssembly.Height );
			this.GetExtension().DFM.SetDataBase( strLength, _TargetWallAssembly.Length );
			this.GetExtension().DFM.SetDataBase( strThickness, _TargetWallAssembly.Thickness);
			this.GetExtension().DFM.SetDataBase( strThicknessCore, _TargetWallAssembly.ThicknessCore );
			
			// Update function, location and exclusion status
			_EditBoxFunction.SetValue(GetWallAssemblyTypeText(_TargetWallAssembly.Type));
			_EditBoxLocation.SetValue(GetLocationLineText(_TargetWallAssembly.LocationLine));

			// Allow the exclude status of the wall assembly to be changed
			this._CheckBoxExclude.Enabled = true;
			// Enabling the checkbox and setting Checked happen while the handlers are detached, so
			// no exclude change is propagated.
			_CheckBoxExclude.Checked = _TargetWallAssembly.IsReadOnly;

			// Unselect Cut- and Tile-Element
			if (null != this.GetExtension().GetCoreEngine().GetCurrentOpening())
				this.GetExtension().GetCoreEngine().GetCurrentOpening().IsHovered = false;
			// The hovered opening is unflagged and the current opening cleared, so only the new
			// wall remains selected.
			this.GetExtension().GetCoreEngine().SetCurrentOpening(null);

			// Reset client selection
			this.GetExtension().GetFramingView().GetSelectedOpenings().Clear();
			this.GetExtension().GetFramingView().GetSelectedWalls().Clear();
			// After this step the selected walls contain exactly the target assembly.
			this.GetExtension().GetFramingView().GetSelectedWalls().Add(_TargetWallAssembly);

			// Recalculate Client
			this.updateClient();
			// The client refreshes first, then the view shows or redraws the target assembly.
			this.SyncAssemblyToSelection(_TargetWallAssembly);

			// Attach all event handlers to the controls
			attachEventHandler();   
		}

		/// <summary>
		/// Handles the selction change in the client.
		/// </summary>
		private void HandleViewPanelMouseClick(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicks are ignored while this panel is hidden or when the button is not the left
			// one.
			if (!Visible || e.Button != System.Windows.Forms.MouseButtons.Left) return;
			else
			{
				// Check if wall assemblies or yardsticks are selected
#region Check Selection
				WallAssembly _CurrentWallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
				int _SelectedIndex = _ComboBoxName.SelectedIndex;
				// This returns only when there is neither a current assembly nor a combo
				// selection; otherwise the reload follows the engine's current assembly, not the
				// combo.
				if ((null == _CurrentWallAssembly) && (-1 == _SelectedIndex))
				{
					return;
				}
#endregion

				// normal click on treeview return the wall assembly properties of the last
				// selected Wall Assembly
				this.LoadSelectedAssembly();
			}
		}

		/// <summary>
		/// Handles the modified selection mode in the main dialog. The current wall assembly
		/// becomes the only hosted wall assembly.
		/// </summary>
		private void HandleSelectionModeChanged(Object sender, System.EventArgs e)
		{
			this.GetExtension().GetFramingView().GetSelectedWalls().Clear();
			// The selected walls are reduced to the engine's current assembly whenever the tab
			// changes.
			this.GetExtension().GetFramingView().GetSelectedWalls().Add(this.GetExtension().GetCoreEngine().GetCurrentWallAssembly());

			// Highlights are updated and the view is redrawn only when the first tab becomes
			// active.
			if (0 == this.GetExtension().GetFramingView().GetTabControl().SelectedIndex)
			{
				this.GetExtension().GetFramingView().UpdateHighlights();
				this.GetExtension().GetFramingView().Redraw();
			}

			this.LoadSelectedAssembly();
		}

		/// <summary>
		/// Handles the check event for the exclude status of the wall assembly.
		/// </summary>
		private void HandleCheckBoxExcludeChanged(Object sender, System.EventArgs e)
		{
			// Retrieve the current wall assembly and leave if it evaluates to null, meaning
			// that no wall assembly is selected
			WallAssembly _CurrentWallAssembly = this.GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			// The exclude status is applied only while the engine has a current assembly.
			if (null == _CurrentWallAssembly)
				return;

			// The state is applied to every selected wall, not just the current one; with three
			// walls selected, all three get the same IsReadOnly.
			bool _Checked = _CheckBoxExclude.Checked;

			// Update all wall assemblies in the management object
			foreach (WallAssembly _HostedWallAssembly in this.GetExtension().GetFramingView().GetSelectedWalls())
				_HostedWallAssembly.IsReadOnly = _Checked;

			// Redraw all
			this.GetExtension().GetFramingView().UpdateHighlights();
			this.GetExtension().GetFramingView().Redraw();
			this.updateClient();
		}

		/// <summary>
		/// Returns the localized name of the location line, or the centerline name if unknown.
		/// </summary>
		private string GetLocationLineText(int LocationLine)
		{
			string _Text;
			// For example, 1 returns the top line text and 7, being unmapped, returns the centre
			// line text.
			if (_LocationLine.TryGetValue(LocationLine, out _Text))
				return _Text;
			return Texts.LocationCenterLineText();
		}

		/// <summary>
		/// Returns the localized name of the wall assembly type, or the name of no type if unknown.
		/// </summary>
		private string GetWallAssemblyTypeText(WallAssemblyType Type)
		{
			string _Text;
			// Types missing from the map fall back to the "none" text.
			if (_WallAssemblyType.TryGetValue(Type, out _Text))
				return _Text;
			return Texts.WallAssemblyNoneText();
		}

		/// <summary>
		/// Shows the wall assembly in the selection of the main dialog, or redraws the view
		/// if nothing is selected there.
		/// </summary>
		/// <param name="WallAssembly">
		/// Specifies the wall assembly to show.
		/// </param>
		internal void SyncAssemblyToSelection(WallAssembly WallAssembly)
		{
			// If the view already has a current wall, it is replaced with the given assembly;
			// otherwise the view only updates highlights and redraws.
			if ( null != this.GetExtension().GetFramingView().GetCurrentWall() )
			{
				this.GetExtension().GetFramingView().SetCurrentWall(WallAssembly);
				return;
			}
			this.GetExtension().GetFramingView().UpdateHighlights();
			this.GetExtension().GetFramingView().Redraw();
		}

		/// <summary>
		/// Updates the detail panels and controls of the client.
		/// </summary>
		private void updateClient()
		{
			// Each sibling control reloads its own state from the extension, in this fixed order.
			this.GetExtension().GetOpeningControl().RefreshView();
			this.GetExtension().GetStudBottomControl().RefreshFromWall();
			this.GetExtension().GetStudTopControl().LoadWallAssembly();
			this.GetExtension().GetStudLeftControl().LoadSelection();
			this.GetExtension().GetStudRightControl().LoadSelectedWall();
			this.GetExtension().GetFreePositionControl().Reload();
			this.GetExtension().GetPanelStudsControl().Reload();
			this.GetExtension().GetPanelBlockingControl().RefreshControls();
			this.GetExtension().GetHardwareControl().RefreshContent();
		}

		#endregion
	}
}
