/*
 * Docked panel that edits stud settings for the walls selected in the framing view: panel length,
 * panel offset, intermediate stud count, and cripple counts over and beneath openings. Reload
 * fills the controls from the current wall assembly with every handler detached. User edits arrive
 * through the DFM's ControlUnitObjectOk event, are written to each selected wall, and each changed
 * wall is regenerated. When "apply to all" is checked, the current wall's settings are then copied
 * to every other wall on the floor before the views are redrawn.
 */
using Autodesk.REX.Framework;
using HostApi;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;
using REX.Common;
using REX.Common.Geometry;
using REX.Controls;
using REX.Controls.Common;
using REX.Controls.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace REX.ATimberFraming.Resources.Dialogs
{
	public class SubPanelStuds : REXExtensionControl
	{
		private IContainer components;

		private GroupBox groupBoxStuds;

		private GroupBox groupBoxIStuds;

		private Label label5;

		private Label labelNumVInt;

		private Label label2;

		private Label labelOffset;

		private REXEditBox rexEditBoxOffset;

		private Label labelLength;

		private REXEditBox rexEditBoxLength;

		private CheckBox checkBoxApplyToAll;

		private GroupBox groupBoxOpeningDistribution;

		private RadioButton radioButtonSpecific;

		private RadioButton radioButtonRegular;

		private Label labelBottom;

		private REXEditBox rexEditBoxBottom;

		private Label labelTop;

		private REXEditBox rexEditBoxTop;

		private REXEditBox rexEditBoxNumVInt;

		/// <summary>
		/// Each key gets this instance's hash code appended in the constructor, so the keys it
		/// registers with the DFM differ from the bare names.
		/// </summary>
		private string lengthKey = "Length";

		private string offsetKey = "Offset";

		private string numIntStudsKey = "# Intermediate";

		private string crippleOverKey = "# Cripple Over";

		private string crippleBeneathKey = "# Cripple Beneath";

		internal StudFramingExtension GetContext()
		{
			return (StudFramingExtension)base.ThisExtension;
		}

		public SubPanelStuds()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor registers the edit boxes and handlers; the parameterless one just
		/// builds the controls.
		/// </summary>
		public SubPanelStuds(REXExtension Ext)
			: base(Ext)
		{
			lengthKey += GetHashCode();
			offsetKey += GetHashCode();
			numIntStudsKey += GetHashCode();
			crippleOverKey += GetHashCode();
			crippleBeneathKey += GetHashCode();
			InitializeComponent();
			Dock = DockStyle.Fill;
			// The panel starts disabled until Reload finds an editable current wall.
			GetContext().SetEnabledRecursive(this, false);
			checkBoxApplyToAll.CheckedChanged += OnApplyToAllChanged;
			radioButtonSpecific.CheckedChanged += OnSpecificChanged;
			GetContext().DFM.AddUnitObject(rexEditBoxLength, lengthKey, EUnitType.Length, 1);
			GetContext().DFM.AddUnitObject(rexEditBoxOffset, offsetKey, EUnitType.Length, 1);
			GetContext().DFM.AddUnitObject(rexEditBoxNumVInt, numIntStudsKey, EUnitType.Integer, 1);
			GetContext().DFM.AddUnitObject(rexEditBoxTop, crippleOverKey, EUnitType.Integer, 1);
			GetContext().DFM.AddUnitObject(rexEditBoxBottom, crippleBeneathKey, EUnitType.Integer, 1);
			// Only length and offset get extra validation; the count boxes rely on their own range
			// settings.
			GetContext().DFM.SetUserValidFunction(rexEditBoxLength, ValidateLength);
			GetContext().DFM.SetUserValidFunction(rexEditBoxOffset, ValidateOffset);
			GetContext().DFM.ControlUnitObjectOk += OnUnitObjectOk;
		}

		/// <summary>
		/// Handlers are detached first so that setting Checked and the DFM values here doesn't
		/// write back to the model and regenerate walls; both branches reach the re-attach at the
		/// end.
		/// </summary>
		internal void Reload()
		{
			checkBoxApplyToAll.CheckedChanged -= OnApplyToAllChanged;
			radioButtonSpecific.CheckedChanged -= OnSpecificChanged;
			GetContext().DFM.ControlUnitObjectOk -= OnUnitObjectOk;
			WallAssembly wallAssembly = GetContext().GetCoreEngine().GetCurrentWallAssembly();
			bool enabled = wallAssembly != null && !wallAssembly.IsReadOnly;
			GetContext().SetEnabledRecursive(this, enabled);
			if (!enabled)
			{
				GetContext().ClearControlsRecursive(this);
			}
			else
			{
				// Cleared on every reload, so showing another wall never propagates its settings
				// by itself.
				checkBoxApplyToAll.Checked = false;
				GetContext().DFM.SetDataBase(lengthKey, wallAssembly.PanelLength);
				GetContext().DFM.SetDataBase(offsetKey, wallAssembly.PanelOffset);
				GetContext().DFM.SetDataDisplay(numIntStudsKey, wallAssembly.NumIntStuds);
				// Sets the specific button from the model, then sets the regular button to the
				// opposite value.
				radioButtonRegular.Checked = !(radioButtonSpecific.Checked = wallAssembly.UserDefinedCripples);
				// The distribution group is enabled only when every selected wall has openings,
				// and the cripple boxes also need UserDefinedCripples; otherwise the cripple
				// values are not loaded and the boxes keep their previous text.
				enabled = AllSelectedHaveOpenings();
				GetContext().SetEnabledRecursive(groupBoxOpeningDistribution, enabled);
				GetContext().SetEnabledRecursive(rexEditBoxBottom, enabled && wallAssembly.UserDefinedCripples);
				GetContext().SetEnabledRecursive(rexEditBoxTop, enabled && wallAssembly.UserDefinedCripples);
				if (enabled && wallAssembly.UserDefinedCripples)
				{
					GetContext().DFM.SetDataDisplay(crippleOverKey, wallAssembly.NumCripplesOver);
					GetContext().DFM.SetDataDisplay(crippleBeneathKey, wallAssembly.NumCripplesBeneath);
				}
			}
			checkBoxApplyToAll.CheckedChanged += OnApplyToAllChanged;
			radioButtonSpecific.CheckedChanged += OnSpecificChanged;
			GetContext().DFM.ControlUnitObjectOk += OnUnitObjectOk;
		}

		/// <summary>
		/// Copies the current wall's settings to every floor wall whose Name differs from it.
		/// Cripple counts are copied only when user-defined, so other walls otherwise keep their
		/// own counts. Unchecking does nothing and reverts nothing.
		/// </summary>
		private void OnApplyToAllChanged(object sender, EventArgs e)
		{
			WallAssembly current = GetContext().GetCoreEngine().GetCurrentWallAssembly();
			if (current == null || !checkBoxApplyToAll.Checked)
			{
				return;
			}
			foreach (WallAssembly assembly in GetContext().GetCoreEngine().GetFloor().WallAssemblies)
			{
				if (current.Name.Equals(assembly.Name))
				{
					continue;
				}
				assembly.PanelLength = current.PanelLength;
				assembly.PanelOffset = current.PanelOffset;
				assembly.NumIntStuds = current.NumIntStuds;
				assembly.UserDefinedCripples = current.UserDefinedCripples;
				if (assembly.UserDefinedCripples)
				{
					assembly.NumCripplesOver = current.NumCripplesOver;
					assembly.NumCripplesBeneath = current.NumCripplesBeneath;
				}
				Regenerate(assembly);
			}
			UpdateViews();
		}

		private void OnSpecificChanged(object sender, EventArgs e)
		{
			if (GetContext().GetCoreEngine().GetCurrentWallAssembly() == null)
			{
				return;
			}
			bool specific = radioButtonSpecific.Checked;
			// Enables the two cripple boxes directly, while Reload uses SetEnabledRecursive.
			rexEditBoxBottom.Enabled = (rexEditBoxTop.Enabled = specific);
			foreach (WallAssembly assembly in GetContext().GetFramingView().GetSelectedWalls())
			{
				assembly.UserDefinedCripples = specific;
				Regenerate(assembly);
			}
			if (checkBoxApplyToAll.Checked)
			{
				// Propagation also refreshes the views, so the method returns without calling
				// UpdateViews a second time.
				OnApplyToAllChanged(sender, e);
				return;
			}
			UpdateViews();
		}

		/// <summary>
		/// Accepts values above 0.1 up to the wall's Length inclusive; with Length 12, 0.1 fails,
		/// 12 passes and 12.5 fails. Without a current wall every value fails.
		/// </summary>
		private bool ValidateLength(double value, IUnitObject unitObject)
		{
			WallAssembly wallAssembly = GetContext().GetCoreEngine().GetCurrentWallAssembly();
			if (wallAssembly == null)
			{
				return false;
			}
			return (value > 0.1 && value <= wallAssembly.Length);
		}

		/// <summary>
		/// Only the upper bound is checked here; the lower bound comes from the edit box's
		/// RangeMin.
		/// </summary>
		private bool ValidateOffset(double value, IUnitObject unitObject)
		{
			WallAssembly wallAssembly = GetContext().GetCoreEngine().GetCurrentWallAssembly();
			if (wallAssembly == null)
			{
				return false;
			}
			return (value <= wallAssembly.Length);
		}

		/// <summary>
		/// Ignored while the panel is hidden or no wall is current. The box that fired is found by
		/// reference, and its value is compared with each selected wall's value using
		/// REXGeometry.IsEqual's tolerance.
		/// </summary>
		private void OnUnitObjectOk(IUnitObject unitObject)
		{
			if (GetContext().GetCoreEngine().GetCurrentWallAssembly() == null || !base.Visible)
			{
				return;
			}
			REXEditBox editBox = unitObject as REXEditBox;
			if (editBox == null)
			{
				return;
			}
			bool changed = false;
			// changed describes the wall being processed and decides its regeneration; anyChanged
			// records whether any selected wall changed.
			bool anyChanged = false;
			double value;
			foreach (WallAssembly assembly in GetContext().GetFramingView().GetSelectedWalls())
			{
				if (rexEditBoxLength == editBox)
				{
					value = GetContext().DFM.GetDataBase(lengthKey);
					changed = !REXGeometry.IsEqual(value, assembly.PanelLength);
					if (changed)
					{
						assembly.PanelLength = value;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxOffset == editBox)
				{
					value = GetContext().DFM.GetDataBase(offsetKey);
					changed = !REXGeometry.IsEqual(value, assembly.PanelOffset);
					if (changed)
					{
						assembly.PanelOffset = value;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxNumVInt == editBox)
				{
					// Counts are read in display units and truncated by the int cast; the count
					// boxes round to an increment of 1, so 3.0 becomes 3.
					value = GetContext().DFM.GetDataDisplay(numIntStudsKey);
					changed = !REXGeometry.IsEqual(value, assembly.NumIntStuds);
					if (changed)
					{
						assembly.NumIntStuds = (int)value;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxTop == editBox)
				{
					value = GetContext().DFM.GetDataDisplay(crippleOverKey);
					changed = !REXGeometry.IsEqual(value, assembly.NumCripplesOver);
					if (changed)
					{
						assembly.NumCripplesOver = (int)value;
					}
					anyChanged |= changed;
				}
				else if (rexEditBoxBottom == editBox)
				{
					value = GetContext().DFM.GetDataDisplay(crippleBeneathKey);
					changed = !REXGeometry.IsEqual(value, assembly.NumCripplesBeneath);
					if (changed)
					{
						assembly.NumCripplesBeneath = (int)value;
					}
					anyChanged |= changed;
				}
				if (changed)
				{
					Regenerate(assembly);
				}
			}
			if (!anyChanged)
			{
				return;
			}
			// Propagation copies from the current wall, not from each selected wall; the null
			// EventArgs is unused there.
			if (checkBoxApplyToAll.Checked)
			{
				OnApplyToAllChanged(unitObject, null);
			}
			else
			{
				UpdateViews();
			}
		}

		/// <summary>
		/// Returns true for an empty selection and stops at the first wall whose Openings is null
		/// or empty.
		/// </summary>
		private bool AllSelectedHaveOpenings()
		{
			bool result = true;
			foreach (WallAssembly assembly in GetContext().GetFramingView().GetSelectedWalls())
			{
				result &= assembly.Openings != null && assembly.Openings.Count > 0;
				if (!result)
				{
					break;
				}
			}
			return result;
		}

		private void Regenerate(WallAssembly wallAssembly)
		{
			wallAssembly.Generate();
		}

		/// <summary>
		/// Redraw comes last, after the highlights and the camera have been updated.
		/// </summary>
		private void UpdateViews()
		{
			GetContext().GetFramingView().UpdateHighlights();
			GetContext().GetFramingView().UpdateCamera();
			GetContext().GetFramingView().Redraw();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while the controls are built. The three count boxes accept 0 to 4096
		/// in steps of 1, and the length and offset boxes accept 1E-05 to 1E+08.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SubPanelStuds));
			groupBoxStuds = new GroupBox();
			checkBoxApplyToAll = new CheckBox();
			label5 = new Label();
			label2 = new Label();
			labelOffset = new Label();
			rexEditBoxOffset = new REXEditBox();
			labelLength = new Label();
			rexEditBoxLength = new REXEditBox();
			groupBoxIStuds = new GroupBox();
			groupBoxOpeningDistribution = new GroupBox();
			radioButtonSpecific = new RadioButton();
			radioButtonRegular = new RadioButton();
			labelBottom = new Label();
			rexEditBoxBottom = new REXEditBox();
			labelTop = new Label();
			rexEditBoxTop = new REXEditBox();
			rexEditBoxNumVInt = new REXEditBox();
			labelNumVInt = new Label();
			groupBoxStuds.SuspendLayout();
			groupBoxIStuds.SuspendLayout();
			groupBoxOpeningDistribution.SuspendLayout();
			SuspendLayout();
			groupBoxStuds.Controls.Add(checkBoxApplyToAll);
			groupBoxStuds.Controls.Add(label5);
			groupBoxStuds.Controls.Add(label2);
			groupBoxStuds.Controls.Add(labelOffset);
			groupBoxStuds.Controls.Add(rexEditBoxOffset);
			groupBoxStuds.Controls.Add(labelLength);
			groupBoxStuds.Controls.Add(rexEditBoxLength);
			componentResourceManager.ApplyResources(groupBoxStuds, "groupBoxStuds");
			groupBoxStuds.Name = "groupBoxStuds";
			groupBoxStuds.TabStop = false;
			componentResourceManager.ApplyResources(checkBoxApplyToAll, "checkBoxApplyToAll");
			checkBoxApplyToAll.Name = "checkBoxApplyToAll";
			checkBoxApplyToAll.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(label5, "label5");
			label5.Name = "label5";
			componentResourceManager.ApplyResources(label2, "label2");
			label2.Name = "label2";
			componentResourceManager.ApplyResources(labelOffset, "labelOffset");
			labelOffset.Name = "labelOffset";
			rexEditBoxOffset.BackColor = SystemColors.Window;
			rexEditBoxOffset.ColorBackgroundDisabled = Color.LightGray;
			rexEditBoxOffset.ColorBackgroundNeutral = SystemColors.Window;
			rexEditBoxOffset.ColorBackgroundStandard = Color.LightGray;
			rexEditBoxOffset.Complex = false;
			rexEditBoxOffset.ComplexSpaceSeparator = false;
			rexEditBoxOffset.ComplexUnitOnEnd = false;
			rexEditBoxOffset.CorrectValue = Texts.EmptyText();
			rexEditBoxOffset.DataType = EControlType.Double;
			rexEditBoxOffset.Epsilon = 0.0;
			rexEditBoxOffset.InvalidCharacters = Texts.EmptyText();
			componentResourceManager.ApplyResources(rexEditBoxOffset, "rexEditBoxOffset");
			rexEditBoxOffset.MaxTokens = 0;
			rexEditBoxOffset.MinTokens = 0;
			rexEditBoxOffset.Name = "rexEditBoxOffset";
			rexEditBoxOffset.OnDisableAction = EOnDisable.Unchanged;
			rexEditBoxOffset.OriginalTextOnEnter = false;
			rexEditBoxOffset.RangeMax = 1E+08;
			rexEditBoxOffset.RangeMin = 1E-05;
			rexEditBoxOffset.RangeMinCheck = true;
			rexEditBoxOffset.RememberCorrect = true;
			rexEditBoxOffset.RoundingFractional = EFractialRound.Round;
			rexEditBoxOffset.RoundingIncrement = 1E-08;
			rexEditBoxOffset.Separator = ".";
			componentResourceManager.ApplyResources(labelLength, "labelLength");
			labelLength.Name = "labelLength";
			rexEditBoxLength.BackColor = SystemColors.Window;
			rexEditBoxLength.ColorBackgroundDisabled = Color.LightGray;
			rexEditBoxLength.ColorBackgroundNeutral = SystemColors.Window;
			rexEditBoxLength.ColorBackgroundStandard = Color.LightGray;
			rexEditBoxLength.Complex = false;
			rexEditBoxLength.ComplexSpaceSeparator = false;
			rexEditBoxLength.ComplexUnitOnEnd = false;
			rexEditBoxLength.CorrectValue = Texts.EmptyText();
			rexEditBoxLength.DataType = EControlType.Double;
			rexEditBoxLength.Epsilon = 0.0;
			rexEditBoxLength.InvalidCharacters = Texts.EmptyText();
			componentResourceManager.ApplyResources(rexEditBoxLength, "rexEditBoxLength");
			rexEditBoxLength.MaxTokens = 0;
			rexEditBoxLength.MinTokens = 0;
			rexEditBoxLength.Name = "rexEditBoxLength";
			rexEditBoxLength.OnDisableAction = EOnDisable.Unchanged;
			rexEditBoxLength.OriginalTextOnEnter = false;
			rexEditBoxLength.RangeMax = 1E+08;
			rexEditBoxLength.RangeMin = 1E-05;
			rexEditBoxLength.RangeMinCheck = true;
			rexEditBoxLength.RememberCorrect = true;
			rexEditBoxLength.RoundingFractional = EFractialRound.Round;
			rexEditBoxLength.RoundingIncrement = 1E-08;
			rexEditBoxLength.Separator = ".";
			groupBoxIStuds.Controls.Add(groupBoxOpeningDistribution);
			groupBoxIStuds.Controls.Add(rexEditBoxNumVInt);
			groupBoxIStuds.Controls.Add(labelNumVInt);
			componentResourceManager.ApplyResources(groupBoxIStuds, "groupBoxIStuds");
			groupBoxIStuds.Name = "groupBoxIStuds";
			groupBoxIStuds.TabStop = false;
			groupBoxOpeningDistribution.Controls.Add(radioButtonSpecific);
			groupBoxOpeningDistribution.Controls.Add(radioButtonRegular);
			groupBoxOpeningDistribution.Controls.Add(labelBottom);
			groupBoxOpeningDistribution.Controls.Add(rexEditBoxBottom);
			groupBoxOpeningDistribution.Controls.Add(labelTop);
			groupBoxOpeningDistribution.Controls.Add(rexEditBoxTop);
			componentResourceManager.ApplyResources(groupBoxOpeningDistribution, "groupBoxOpeningDistribution");
			groupBoxOpeningDistribution.Name = "groupBoxOpeningDistribution";
			groupBoxOpeningDistribution.TabStop = false;
			componentResourceManager.ApplyResources(radioButtonSpecific, "radioButtonSpecific");
			radioButtonSpecific.Checked = true;
			radioButtonSpecific.Name = "radioButtonSpecific";
			radioButtonSpecific.TabStop = true;
			radioButtonSpecific.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(radioButtonRegular, "radioButtonRegular");
			radioButtonRegular.Name = "radioButtonRegular";
			radioButtonRegular.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(labelBottom, "labelBottom");
			labelBottom.Name = "labelBottom";
			rexEditBoxBottom.BackColor = SystemColors.Window;
			rexEditBoxBottom.ColorBackgroundDisabled = Color.LightGray;
			rexEditBoxBottom.ColorBackgroundNeutral = SystemColors.Window;
			rexEditBoxBottom.ColorBackgroundStandard = Color.LightGray;
			rexEditBoxBottom.Complex = false;
			rexEditBoxBottom.ComplexSpaceSeparator = false;
			rexEditBoxBottom.ComplexUnitOnEnd = false;
			rexEditBoxBottom.CorrectValue = Texts.EmptyText();
			rexEditBoxBottom.DataType = EControlType.Double;
			rexEditBoxBottom.Epsilon = 0.0;
			rexEditBoxBottom.InvalidCharacters = Texts.EmptyText();
			componentResourceManager.ApplyResources(rexEditBoxBottom, "rexEditBoxBottom");
			rexEditBoxBottom.MaxTokens = 0;
			rexEditBoxBottom.MinTokens = 0;
			rexEditBoxBottom.Name = "rexEditBoxBottom";
			rexEditBoxBottom.OnDisableAction = EOnDisable.Unchanged;
			rexEditBoxBottom.OriginalTextOnEnter = false;
			rexEditBoxBottom.RangeMax = 4096.0;
			rexEditBoxBottom.RangeMaxCheck = true;
			rexEditBoxBottom.RangeMin = 0.0;
			rexEditBoxBottom.RangeMinCheck = true;
			rexEditBoxBottom.RememberCorrect = true;
			rexEditBoxBottom.RoundingFractional = EFractialRound.Round;
			rexEditBoxBottom.RoundingIncrement = 1.0;
			rexEditBoxBottom.Separator = ".";
			componentResourceManager.ApplyResources(labelTop, "labelTop");
			labelTop.Name = "labelTop";
			rexEditBoxTop.BackColor = SystemColors.Window;
			rexEditBoxTop.ColorBackgroundDisabled = Color.LightGray;
			rexEditBoxTop.ColorBackgroundNeutral = SystemColors.Window;
			rexEditBoxTop.ColorBackgroundStandard = Color.LightGray;
			rexEditBoxTop.Complex = false;
			rexEditBoxTop.ComplexSpaceSeparator = false;
			rexEditBoxTop.ComplexUnitOnEnd = false;
			rexEditBoxTop.CorrectValue = Texts.EmptyText();
			rexEditBoxTop.DataType = EControlType.Double;
			rexEditBoxTop.Epsilon = 0.0;
			rexEditBoxTop.InvalidCharacters = Texts.EmptyText();
			componentResourceManager.ApplyResources(rexEditBoxTop, "rexEditBoxTop");
			rexEditBoxTop.MaxTokens = 0;
			rexEditBoxTop.MinTokens = 0;
			rexEditBoxTop.Name = "rexEditBoxTop";
			rexEditBoxTop.OnDisableAction = EOnDisable.Unchanged;
			rexEditBoxTop.OriginalTextOnEnter = false;
			rexEditBoxTop.RangeMax = 4096.0;
			rexEditBoxTop.RangeMaxCheck = true;
			rexEditBoxTop.RangeMin = 0.0;
			rexEditBoxTop.RangeMinCheck = true;
			rexEditBoxTop.RememberCorrect = true;
			rexEditBoxTop.RoundingFractional = EFractialRound.Round;
			rexEditBoxTop.RoundingIncrement = 1.0;
			rexEditBoxTop.Separator = ".";
			rexEditBoxNumVInt.BackColor = SystemColors.Window;
			rexEditBoxNumVInt.ColorBackgroundDisabled = Color.LightGray;
			rexEditBoxNumVInt.ColorBackgroundNeutral = SystemColors.Window;
			rexEditBoxNumVInt.ColorBackgroundStandard = Color.LightGray;
			rexEditBoxNumVInt.Complex = false;
			rexEditBoxNumVInt.ComplexSpaceSeparator = false;
			rexEditBoxNumVInt.ComplexUnitOnEnd = false;
			rexEditBoxNumVInt.CorrectValue = Texts.EmptyText();
			rexEditBoxNumVInt.DataType = EControlType.Double;
			rexEditBoxNumVInt.Epsilon = 0.0;
			rexEditBoxNumVInt.InvalidCharacters = Texts.EmptyText();
			componentResourceManager.ApplyResources(rexEditBoxNumVInt, "rexEditBoxNumVInt");
			rexEditBoxNumVInt.MaxTokens = 0;
			rexEditBoxNumVInt.MinTokens = 0;
			rexEditBoxNumVInt.Name = "rexEditBoxNumVInt";
			rexEditBoxNumVInt.OnDisableAction = EOnDisable.Unchanged;
			rexEditBoxNumVInt.OriginalTextOnEnter = false;
			rexEditBoxNumVInt.RangeMax = 4096.0;
			rexEditBoxNumVInt.RangeMaxCheck = true;
			rexEditBoxNumVInt.RangeMin = 0.0;
			rexEditBoxNumVInt.RangeMinCheck = true;
			rexEditBoxNumVInt.RememberCorrect = true;
			rexEditBoxNumVInt.RoundingFractional = EFractialRound.Round;
			rexEditBoxNumVInt.RoundingIncrement = 1.0;
			rexEditBoxNumVInt.Separator = ".";
			componentResourceManager.ApplyResources(labelNumVInt, "labelNumVInt");
			labelNumVInt.Name = "labelNumVInt";
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(groupBoxIStuds);
			base.Controls.Add(groupBoxStuds);
			base.Name = "SubPanelStuds";
			groupBoxStuds.ResumeLayout(false);
			groupBoxStuds.PerformLayout();
			groupBoxIStuds.ResumeLayout(false);
			groupBoxIStuds.PerformLayout();
			groupBoxOpeningDistribution.ResumeLayout(false);
			groupBoxOpeningDistribution.PerformLayout();
			ResumeLayout(false);
		}
	}
}
