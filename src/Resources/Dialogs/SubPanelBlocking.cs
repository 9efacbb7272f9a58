/*
 * A docked settings panel for interior blocking on wall assemblies. It edits the section profile
 * (or a free height and width), its rotation, the material, whether horizontal interior studs are
 * generated, and the blocking panel height. RefreshControls loads the current assembly into the
 * controls with handlers detached. Each handler then writes the change to every selected wall and
 * regenerates it. It then either copies the current assembly's settings to the other walls of the
 * floor, when "apply to all" is checked, or redraws the framing view. Numeric edits arrive through
 * the DFM unit-object OK event, keyed by per-instance strings registered in the constructor.
 */
using System;
using System.ComponentModel;
using Autodesk.REX.Framework;
using REX.ATimberFraming.Model;
using REX.Common;
using REX.Common.Geometry;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.ATimberFraming.Resources.Strings;
using HostApi;


namespace REX.ATimberFraming.Resources.Dialogs
{
	
	public class SubPanelBlocking : REXExtensionControl
	{
		
		/// <summary>
		/// Builds only the controls: no unit objects are registered and no handlers are attached.
		/// </summary>
		public SubPanelBlocking()
		{
			InitializeComponent();
		}

		
		public SubPanelBlocking(REXExtension Ext) : base(Ext)
		{
			// Appending the hash code gives each instance its own DFM keys, so two panels
			// registering with the same DFM use different keys.
			heightKey += GetHashCode();
			widthKey += GetHashCode();
			blockingHeightKey += GetHashCode();
			InitializeComponent();
			Dock = System.Windows.Forms.DockStyle.Fill;
			// Starts disabled until RefreshControls finds an editable assembly.
			GetExtension().SetEnabledRecursive(this, false);
			FillLists();
			GetExtension().DFM.AddUnitObject(rexEditBoxHeight, heightKey, EUnitType.Length, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxWidth, widthKey, EUnitType.Length, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxBlockingHeight, blockingHeightKey, EUnitType.Length, 1);
			// Height and width get fixed minimums. The blocking height is checked by
			// ValidateBlockingHeight instead, because its range depends on the current assembly.
			GetExtension().DFM.SetBaseMinValue(heightKey, true, Data.MIN_SECTION_HEIGHT);
			GetExtension().DFM.SetBaseMinValue(widthKey, true, Data.MIN_SECTION_WIDTH);
			GetExtension().DFM.SetUserValidFunction(rexEditBoxBlockingHeight, ValidateBlockingHeight);
			// Handlers are attached last, so filling lists and registering unit objects cannot
			// fire them.
			AttachEvents();
		}

		
		internal StudFramingExtension GetExtension()
		{
			// The cast throws InvalidCastException if the extension is of another type.
			return (StudFramingExtension) ThisExtension;
		}

		
		internal void RefreshControls()
		{
			// Detaching keeps the programmatic checkbox and combo changes below from firing
			// handlers that would write back into walls and regenerate them.
			DetachEvents();
			WallAssembly currentAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			bool enabled =  currentAssembly != null  &&  ! currentAssembly.IsReadOnly;
			GetExtension().SetEnabledRecursive(this, enabled);
			if (! enabled)
			{
				GetExtension().ClearControlsRecursive(this);
			}
			else
			{
				// Apply-to-all is reset on every refresh, so copying to the whole floor must be
				// chosen again each time.
				checkBoxApplyToAll.Checked = false;
				checkBoxGenerateHInt.Checked = currentAssembly.IntHStudsExist;
				GetExtension().DFM.SetDataBase(blockingHeightKey, currentAssembly.PanelHeight);
				// With REX families the profile is given by free height and width, so the combo is
				// disabled. Otherwise the profile is picked from the list and the edit boxes are
				// disabled.
				GetExtension().ClearControlsRecursive(comboBoxProfile);
				GetExtension().SetEnabledRecursive(comboBoxProfile, ! GetExtension().GetCoreEngine().GetUseRexFamilies());
				GetExtension().SetEnabledRecursive(rexEditBoxHeight, GetExtension().GetCoreEngine().GetUseRexFamilies());
				GetExtension().SetEnabledRecursive(rexEditBoxWidth, GetExtension().GetCoreEngine().GetUseRexFamilies());
				checkBoxRotate.Checked = currentAssembly.IntSection.IsRotated;
				if (! GetExtension().GetCoreEngine().GetUseRexFamilies())
				{
					// Re-copies the library section at the stored index, keeping only the rotation
					// flag, so the assembly matches the list. The index must lie within
					// GetSections.
					Section section = GetExtension().GetCoreEngine().GetSections()[currentAssembly.IntSection.Index];
					currentAssembly.IntSection = new Section(section)
					{
						IsRotated = currentAssembly.IntSection.IsRotated
					};
					comboBoxProfile.SelectedIndex = currentAssembly.IntSection.Index;
				}
				GetExtension().DFM.SetDataBase(heightKey, currentAssembly.IntSection.rHeight);
				GetExtension().DFM.SetDataBase(widthKey, currentAssembly.IntSection.rWidth);
				comboBoxMaterial.SelectedItem = currentAssembly.IntMaterial.Name;
			}
			AttachEvents();
		}

		
		private void OnRotateChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
			{
				return;
			}
			// The change goes to every selected wall, not only the current assembly.
			foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
			{
				wallAssembly.IntSection.IsRotated = checkBoxRotate.Checked;
				RegenerateAssembly(wallAssembly);
			}
			if (checkBoxApplyToAll.Checked)
			{
				// ApplyToAll redraws the view itself, so returning here avoids a second redraw.
				ApplyToAll(sender);
				return;
			}
			RefreshDialog();
		}

		
		private void OnMaterialChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
			{
				return;
			}
			// SelectedIndex is -1 when nothing is selected, for example after the controls are
			// cleared.
			if (comboBoxMaterial.SelectedIndex < 0)
			{
				return;
			}
			foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
			{
				wallAssembly.IntMaterial = new Material(comboBoxMaterial.SelectedItem.ToString());
			}
			ApplyToAll(sender);
		}

		
		private void OnProfileChanged(object sender, EventArgs e)
		{
			int selectedIndex = comboBoxProfile.SelectedIndex;
			// Bounds check guards the GetSections lookup, which uses the combo index directly.
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null  ||  selectedIndex < 0  ||  selectedIndex >= GetExtension().GetCoreEngine().GetSections().Count)
			{
				return;
			}
			foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
			{
				wallAssembly.IntSection = new Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile.SelectedIndex])
				{
					IsRotated = checkBoxRotate.Checked
				};
				// With several selected walls, the edit boxes end up showing the values of the
				// last wall in the loop.
				GetExtension().DFM.SetDataBase(heightKey, wallAssembly.IntSection.rHeight);
				GetExtension().DFM.SetDataBase(widthKey, wallAssembly.IntSection.rWidth);
				RegenerateAssembly(wallAssembly);
			}
			if (checkBoxApplyToAll.Checked)
			{
				ApplyToAll(sender);
				return;
			}
			RefreshDialog();
		}

		
		private void OnGenerateHIntChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
			{
				return;
			}
			foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
			{
				wallAssembly.IntHStudsExist = checkBoxGenerateHInt.Checked;
				RegenerateAssembly(wallAssembly);
			}
			if (checkBoxApplyToAll.Checked)
			{
				ApplyToAll(sender);
				return;
			}
			RefreshDialog();
		}

		
		/// <summary>
		/// Also the CheckedChanged handler of the apply-to-all box, hence the optional EventArgs.
		/// Copies the current assembly's stud flag, panel height, and copies of its section and
		/// material to every floor wall with a different name. Walls sharing the current name are
		/// skipped, and unchecking the box does nothing.
		/// </summary>
		private void ApplyToAll(object sender, EventArgs e = null)
		{
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null  ||  ! checkBoxApplyToAll.Checked)
			{
				return;
			}
			foreach (WallAssembly wallAssembly in GetExtension().GetCoreEngine().GetFloor().WallAssemblies)
			{
				if (!GetExtension().GetCoreEngine().GetCurrentWallAssembly().Name.Equals(wallAssembly.Name))
				{
					wallAssembly.IntHStudsExist = GetExtension().GetCoreEngine().GetCurrentWallAssembly().IntHStudsExist;
					wallAssembly.PanelHeight = GetExtension().GetCoreEngine().GetCurrentWallAssembly().PanelHeight;
					wallAssembly.IntSection = new Section(GetExtension().GetCoreEngine().GetCurrentWallAssembly().IntSection);
					wallAssembly.IntMaterial = new Material(GetExtension().GetCoreEngine().GetCurrentWallAssembly().IntMaterial);
					RegenerateAssembly(wallAssembly);
				}
			}
			RefreshDialog();
		}

		
		private bool ValidateBlockingHeight(double value, IUnitObject unitObject)
		{
			WallAssembly currentAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			if (currentAssembly == null)
			{
				return false;
			}
			// Example: a 38 by 89 section gives (89 + 38) * 2 = 254. The value must be above 254,
			// so 254 itself fails, and no greater than the assembly height.
			double minHeight = (currentAssembly.IntSection.Height + currentAssembly.IntSection.Width) * 2.0;
			return  value > minHeight  &&  value <= currentAssembly.Height;
		}

		
		private void OnUnitObjectOk(IUnitObject unitObject)
		{
			// The DFM raises this for every unit object, so a hidden panel ignores it.
			if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null  ||  ! Visible)
			{
				return;
			}
			REXEditBox editBox = unitObject as REXEditBox;
			if (editBox == null)
			{
				return;
			}
			// changed applies to the current wall only; anyChanged collects the result over all
			// selected walls.
			bool changed = false;
			bool anyChanged = false;
			foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
			{
				if (rexEditBoxHeight == editBox)
				{
					double dataBase = GetExtension().DFM.GetDataBase(heightKey);
					// Tolerance comparison, so re-confirming the same value does not regenerate
					// the wall.
					changed = !REXGeometry.IsEqual(dataBase, wallAssembly.IntSection.rHeight);
					if (changed)
					{
						wallAssembly.IntSection.rHeight = dataBase;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxWidth == editBox)
				{
					double dataBase = GetExtension().DFM.GetDataBase(widthKey);
					changed = !REXGeometry.IsEqual(dataBase, wallAssembly.IntSection.rWidth);
					if (changed)
					{
						wallAssembly.IntSection.rWidth = dataBase;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxBlockingHeight == editBox)
				{
					double dataBase = GetExtension().DFM.GetDataBase(blockingHeightKey);
					changed = !REXGeometry.IsEqual(dataBase, wallAssembly.PanelHeight);
					if (changed)
					{
						wallAssembly.PanelHeight = dataBase;
					}
					anyChanged |= changed;
					// Wall panels are rebuilt on every blocking-height confirm, even when the
					// value is unchanged.
					wallAssembly.GenerateWallPanels();
				}
				if (changed)
				{
					RegenerateAssembly(wallAssembly);
				}
			}
			// When no wall changed, nothing is copied and the view is not redrawn.
			if (anyChanged)
			{
				if (checkBoxApplyToAll.Checked)
				{
					ApplyToAll(unitObject);
					return;
				}
				RefreshDialog();
			}
		}

		
		private void AttachEvents()
		{
			comboBoxProfile.SelectedIndexChanged += OnProfileChanged;
			comboBoxMaterial.SelectedIndexChanged += OnMaterialChanged;
			checkBoxRotate.CheckedChanged += OnRotateChanged;
			// Wired straight to ApplyToAll, so ticking the box copies the settings immediately.
			checkBoxApplyToAll.CheckedChanged += ApplyToAll;
			checkBoxGenerateHInt.CheckedChanged += OnGenerateHIntChanged;
			GetExtension().DFM.ControlUnitObjectOk += OnUnitObjectOk;
		}

		
		/// <summary>
		/// Must mirror AttachEvents exactly; a handler missing here would stay attached and run
		/// twice after the next attach.
		/// </summary>
		private void DetachEvents()
		{
			comboBoxProfile.SelectedIndexChanged -= OnProfileChanged;
			comboBoxMaterial.SelectedIndexChanged -= OnMaterialChanged;
			checkBoxRotate.CheckedChanged -= OnRotateChanged;
			checkBoxApplyToAll.CheckedChanged -= ApplyToAll;
			checkBoxGenerateHInt.CheckedChanged -= OnGenerateHIntChanged;
			GetExtension().DFM.ControlUnitObjectOk -= OnUnitObjectOk;
		}

		
		private void RegenerateAssembly(WallAssembly wallAssembly)
		{
			wallAssembly.Generate();
		}

		
		/// <summary>
		/// Updates highlights and camera before redrawing the framing view.
		/// </summary>
		private void RefreshDialog()
		{
			GetExtension().GetFramingView().UpdateHighlights();
			GetExtension().GetFramingView().UpdateCamera();
			GetExtension().GetFramingView().Redraw();
		}

		
		private void FillLists()
		{
			// OnProfileChanged and RefreshControls use combo indices as GetSections indices, so
			// section names must come in the same order as the sections.
			comboBoxProfile.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxMaterial.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
		}

		
		protected override void Dispose(bool disposing)
		{
			if (disposing  &&  components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Designer layout; text, positions and sizes come from the resource file through
		/// ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SubPanelBlocking));
			groupBoxBlocking = new System.Windows.Forms.GroupBox();
			label1 = new System.Windows.Forms.Label();
			labelBlockingHeight = new System.Windows.Forms.Label();
			rexEditBoxBlockingHeight = new REXEditBox();
			checkBoxGenerateHInt = new System.Windows.Forms.CheckBox();
			checkBoxApplyToAll = new System.Windows.Forms.CheckBox();
			groupBoxProfile = new System.Windows.Forms.GroupBox();
			comboBoxProfile = new REXComboBox();
			label2 = new System.Windows.Forms.Label();
			checkBoxRotate = new System.Windows.Forms.CheckBox();
			label3 = new System.Windows.Forms.Label();
			labelHeight = new System.Windows.Forms.Label();
			rexEditBoxHeight = new REXEditBox();
			labelProfile = new System.Windows.Forms.Label();
			labelInteriorMaterial = new System.Windows.Forms.Label();
			labelWidth = new System.Windows.Forms.Label();
			rexEditBoxWidth = new REXEditBox();
			comboBoxMaterial = new REXComboBox();
			groupBoxBlocking.SuspendLayout();
			groupBoxProfile.SuspendLayout();
			SuspendLayout();
			groupBoxBlocking.Controls.Add(label1);
			groupBoxBlocking.Controls.Add(labelBlockingHeight);
			groupBoxBlocking.Controls.Add(rexEditBoxBlockingHeight);
			groupBoxBlocking.Controls.Add(checkBoxGenerateHInt);
			groupBoxBlocking.Controls.Add(checkBoxApplyToAll);
			resources.ApplyResources(groupBoxBlocking, "groupBoxBlocking");
			groupBoxBlocking.Name = "groupBoxBlocking";
			groupBoxBlocking.TabStop = false;
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(labelBlockingHeight, "labelBlockingHeight");
			labelBlockingHeight.Name = "labelBlockingHeight";
			rexEditBoxBlockingHeight.BackColor = System.Drawing.SystemColors.Window;
			rexEditBoxBlockingHeight.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			rexEditBoxBlockingHeight.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			rexEditBoxBlockingHeight.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			rexEditBoxBlockingHeight.Complex = false;
			rexEditBoxBlockingHeight.ComplexSpaceSeparator = false;
			rexEditBoxBlockingHeight.ComplexUnitOnEnd = false;
			rexEditBoxBlockingHeight.CorrectValue = Texts.NullText();
			rexEditBoxBlockingHeight.DataType = EControlType.Double;
			rexEditBoxBlockingHeight.Epsilon = 0.0;
			rexEditBoxBlockingHeight.InvalidCharacters = Texts.NullText();
			resources.ApplyResources(rexEditBoxBlockingHeight, "rexEditBoxBlockingHeight");
			rexEditBoxBlockingHeight.MaxTokens = 0;
			rexEditBoxBlockingHeight.MinTokens = 0;
			rexEditBoxBlockingHeight.Name = "rexEditBoxBlockingHeight";
			rexEditBoxBlockingHeight.OnDisableAction = EOnDisable.Clear;
			rexEditBoxBlockingHeight.OriginalTextOnEnter = false;
			rexEditBoxBlockingHeight.RangeMax = 1e+08;
			rexEditBoxBlockingHeight.RangeMin = 1e-08;
			rexEditBoxBlockingHeight.RangeMinCheck = true;
			rexEditBoxBlockingHeight.RememberCorrect = true;
			rexEditBoxBlockingHeight.RoundingFractional = EFractialRound.FRACTIONS_1_2_4_8_16;
			rexEditBoxBlockingHeight.RoundingIncrement = 1e-08;
			rexEditBoxBlockingHeight.Separator = ".";
			resources.ApplyResources(checkBoxGenerateHInt, "checkBoxGenerateHInt");
			checkBoxGenerateHInt.Checked = true;
			checkBoxGenerateHInt.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxGenerateHInt.Name = "checkBoxGenerateHInt";
			checkBoxGenerateHInt.UseVisualStyleBackColor = true;
			resources.ApplyResources(checkBoxApplyToAll, "checkBoxApplyToAll");
			checkBoxApplyToAll.Name = "checkBoxApplyToAll";
			checkBoxApplyToAll.UseVisualStyleBackColor = true;
			groupBoxProfile.Controls.Add(comboBoxMaterial);
			groupBoxProfile.Controls.Add(comboBoxProfile);
			groupBoxProfile.Controls.Add(label2);
			groupBoxProfile.Controls.Add(checkBoxRotate);
			groupBoxProfile.Controls.Add(label3);
			groupBoxProfile.Controls.Add(labelHeight);
			groupBoxProfile.Controls.Add(rexEditBoxHeight);
			groupBoxProfile.Controls.Add(labelProfile);
			groupBoxProfile.Controls.Add(labelInteriorMaterial);
			groupBoxProfile.Controls.Add(labelWidth);
			groupBoxProfile.Controls.Add(rexEditBoxWidth);
			resources.ApplyResources(groupBoxProfile, "groupBoxProfile");
			groupBoxProfile.Name = "groupBoxProfile";
			groupBoxProfile.TabStop = false;
			comboBoxMaterial.BackColor = System.Drawing.SystemColors.Window;
			comboBoxMaterial.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			comboBoxMaterial.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			comboBoxMaterial.ColorBackgroundOK = System.Drawing.SystemColors.Window;
			comboBoxMaterial.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			comboBoxMaterial.Complex = false;
			comboBoxMaterial.ComplexSpaceSeparator = false;
			comboBoxMaterial.ComplexUnitOnEnd = false;
			comboBoxMaterial.CorrectValue = Texts.NullText();
			comboBoxMaterial.DataType = EControlType.Text;
			comboBoxMaterial.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxMaterial.DropDownWidthLimit = 400;
			comboBoxMaterial.Epsilon = 0.0;
			comboBoxMaterial.FormattingEnabled = true;
			comboBoxMaterial.InvalidCharacters = Texts.NullText();
			comboBoxMaterial.ListValidation = false;
			resources.ApplyResources(comboBoxMaterial, "comboBoxMaterial");
			comboBoxMaterial.MaxTokens = 0;
			comboBoxMaterial.MinTokens = 0;
			comboBoxMaterial.Name = "comboBoxMaterial";
			comboBoxMaterial.OnDisableAction = EOnDisable.Clear;
			comboBoxMaterial.OriginalTextOnEnter = false;
			comboBoxMaterial.RangeMax = 0.0;
			comboBoxMaterial.RangeMin = 0.0;
			comboBoxMaterial.RememberCorrect = false;
			comboBoxMaterial.RoundingFractional = EFractialRound.FRACTIONS_1_2_4_8_16;
			comboBoxMaterial.RoundingIncrement = 1e-08;
			comboBoxMaterial.Separator = ".";
			comboBoxMaterial.TextBoxMode = false;
			comboBoxProfile.BackColor = System.Drawing.SystemColors.Window;
			comboBoxProfile.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			comboBoxProfile.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			comboBoxProfile.ColorBackgroundOK = System.Drawing.SystemColors.Window;
			comboBoxProfile.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			comboBoxProfile.Complex = false;
			comboBoxProfile.ComplexSpaceSeparator = false;
			comboBoxProfile.ComplexUnitOnEnd = false;
			comboBoxProfile.CorrectValue = Texts.NullText();
			comboBoxProfile.DataType = EControlType.Text;
			comboBoxProfile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			comboBoxProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxProfile.DropDownWidthLimit = 400;
			comboBoxProfile.Epsilon = 0.0;
			comboBoxProfile.FormattingEnabled = true;
			comboBoxProfile.InvalidCharacters = Texts.NullText();
			comboBoxProfile.ListValidation = false;
			resources.ApplyResources(comboBoxProfile, "comboBoxProfile");
			comboBoxProfile.MaxTokens = 0;
			comboBoxProfile.MinTokens = 0;
			comboBoxProfile.Name = "comboBoxProfile";
			comboBoxProfile.OnDisableAction = EOnDisable.Clear;
			comboBoxProfile.OriginalTextOnEnter = false;
			comboBoxProfile.RangeMax = 0.0;
			comboBoxProfile.RangeMin = 0.0;
			comboBoxProfile.RememberCorrect = false;
			comboBoxProfile.RoundingFractional = EFractialRound.FRACTIONS_1_2_4_8_16;
			comboBoxProfile.RoundingIncrement = 1e-08;
			comboBoxProfile.Separator = ".";
			comboBoxProfile.TextBoxMode = false;
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(checkBoxRotate, "checkBoxRotate");
			checkBoxRotate.Name = "checkBoxRotate";
			checkBoxRotate.UseVisualStyleBackColor = true;
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(labelHeight, "labelHeight");
			labelHeight.Name = "labelHeight";
			rexEditBoxHeight.BackColor = System.Drawing.SystemColors.Window;
			rexEditBoxHeight.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			rexEditBoxHeight.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			rexEditBoxHeight.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			rexEditBoxHeight.Complex = false;
			rexEditBoxHeight.ComplexSpaceSeparator = false;
			rexEditBoxHeight.ComplexUnitOnEnd = false;
			rexEditBoxHeight.CorrectValue = Texts.NullText();
			rexEditBoxHeight.DataType = EControlType.Double;
			rexEditBoxHeight.Epsilon = 0.0;
			rexEditBoxHeight.InvalidCharacters = Texts.NullText();
			resources.ApplyResources(rexEditBoxHeight, "rexEditBoxHeight");
			rexEditBoxHeight.MaxTokens = 0;
			rexEditBoxHeight.MinTokens = 0;
			rexEditBoxHeight.Name = "rexEditBoxHeight";
			rexEditBoxHeight.OnDisableAction = EOnDisable.Clear;
			rexEditBoxHeight.OriginalTextOnEnter = false;
			rexEditBoxHeight.RangeMax = 1e+08;
			rexEditBoxHeight.RangeMin = 1e-08;
			rexEditBoxHeight.RangeMinCheck = true;
			rexEditBoxHeight.RememberCorrect = true;
			rexEditBoxHeight.RoundingFractional = EFractialRound.FRACTIONS_1_2_4_8_16;
			rexEditBoxHeight.RoundingIncrement = 1e-08;
			rexEditBoxHeight.Separator = ".";
			resources.ApplyResources(labelProfile, "labelProfile");
			labelProfile.Name = "labelProfile";
			resources.ApplyResources(labelInteriorMaterial, "labelInteriorMaterial");
			labelInteriorMaterial.Name = "labelInteriorMaterial";
			resources.ApplyResources(labelWidth, "labelWidth");
			labelWidth.Name = "labelWidth";
			rexEditBoxWidth.BackColor = System.Drawing.SystemColors.Window;
			rexEditBoxWidth.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			rexEditBoxWidth.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			rexEditBoxWidth.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			rexEditBoxWidth.Complex = false;
			rexEditBoxWidth.ComplexSpaceSeparator = false;
			rexEditBoxWidth.ComplexUnitOnEnd = false;
			rexEditBoxWidth.CorrectValue = Texts.NullText();
			rexEditBoxWidth.DataType = EControlType.Double;
			rexEditBoxWidth.Epsilon = 0.0;
			rexEditBoxWidth.InvalidCharacters = Texts.NullText();
			resources.ApplyResources(rexEditBoxWidth, "rexEditBoxWidth");
			rexEditBoxWidth.MaxTokens = 0;
			rexEditBoxWidth.MinTokens = 0;
			rexEditBoxWidth.Name = "rexEditBoxWidth";
			rexEditBoxWidth.OnDisableAction = EOnDisable.Clear;
			rexEditBoxWidth.OriginalTextOnEnter = false;
			rexEditBoxWidth.RangeMax = 1e+08;
			rexEditBoxWidth.RangeMin = 1e-08;
			rexEditBoxWidth.RangeMinCheck = true;
			rexEditBoxWidth.RememberCorrect = true;
			rexEditBoxWidth.RoundingFractional = EFractialRound.FRACTIONS_1_2_4_8_16;
			rexEditBoxWidth.RoundingIncrement = 1e-08;
			rexEditBoxWidth.Separator = ".";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(groupBoxProfile);
			Controls.Add(groupBoxBlocking);
			Name = "SubPanelBlocking";
			groupBoxBlocking.ResumeLayout(false);
			groupBoxBlocking.PerformLayout();
			groupBoxProfile.ResumeLayout(false);
			groupBoxProfile.PerformLayout();
			ResumeLayout(false);
		}

		private IContainer components;

		private System.Windows.Forms.GroupBox groupBoxBlocking;

		private System.Windows.Forms.GroupBox groupBoxProfile;

		private REXComboBox comboBoxMaterial;

		private REXComboBox comboBoxProfile;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.CheckBox checkBoxRotate;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label labelHeight;

		private REXEditBox rexEditBoxHeight;

		private System.Windows.Forms.Label labelProfile;

		private System.Windows.Forms.Label labelInteriorMaterial;

		private System.Windows.Forms.Label labelWidth;

		private REXEditBox rexEditBoxWidth;

		private System.Windows.Forms.CheckBox checkBoxApplyToAll;

		private System.Windows.Forms.CheckBox checkBoxGenerateHInt;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label labelBlockingHeight;

		private REXEditBox rexEditBoxBlockingHeight;

		/// <summary>
		/// Base key; the constructor appends the instance hash code before registration.
		/// </summary>
		private string heightKey = "Height";

		private string widthKey = "Width";

		private string blockingHeightKey = "Blocking Height";
	}
}
