/*
 * A WinForms panel with two radio buttons switches the core engine between parametric (REX family)
 * sections and sections taken from the engine's section list, then rebuilds each wall assembly's
 * framing to match. InitializeSelection resets the choice and disables the project option when the
 * engine holds no sections, then calls RefreshSelection, which copies the engine flag onto the
 * buttons without firing the change handler. A user toggle goes through OnParametricModeChanged,
 * which writes the flag back and resets the extension's other controls and dialog state. Both
 * paths share UpdateSectionWithPreferences, which rewrites each wall's sections and regenerates
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HostApi;
using REX.ATimberFraming.Resources.Strings;
using REX.Common;

namespace REX.ATimberFraming.Resources.Dialogs
{
	public class SubPreferencesControl : REXExtensionControl
	{
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxPreferences;
		private RadioButton radioButtonProject;
		private RadioButton radioButtonParametric;

		/// <summary>
		/// Does not subscribe the change handler, so toggles on an instance built this way reach
		/// the engine only after RefreshSelection has run.
		/// </summary>
		public SubPreferencesControl()
		{
			this.InitializeComponent();
		}

		public SubPreferencesControl(REXExtension Ext)
			: base(Ext)
		{
			this.InitializeComponent();
			this.Dock = DockStyle.Fill;
			// Subscribed after InitializeComponent, so the designer's Checked = true on the
			// parametric button does not fire the handler before the extension is usable.
			radioButtonParametric.CheckedChanged += new EventHandler(OnParametricModeChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

#region DECLARATIVE UI CODE (DO NOT TOUCH)
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubPreferencesControl));
			this.groupBoxPreferences = new System.Windows.Forms.GroupBox();
			this.radioButtonProject = new System.Windows.Forms.RadioButton();
			this.radioButtonParametric = new System.Windows.Forms.RadioButton();
			this.groupBoxPreferences.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxPreferences
			// 
			this.groupBoxPreferences.Controls.Add(this.radioButtonProject);
			this.groupBoxPreferences.Controls.Add(this.radioButtonParametric);
			resources.ApplyResources(this.groupBoxPreferences, "groupBoxPreferences");
			this.groupBoxPreferences.Name = "groupBoxPreferences";
			this.groupBoxPreferences.TabStop = false;
			this.groupBoxPreferences.Tag = Texts.NullText();
			// 
			// radioButtonProject
			// 
			resources.ApplyResources(this.radioButtonProject, "radioButtonProject");
			this.radioButtonProject.Name = "radioButtonProject";
			this.radioButtonProject.TabStop = true;
			this.radioButtonProject.UseVisualStyleBackColor = true;
			// 
			// radioButtonParametric
			// 
			resources.ApplyResources(this.radioButtonParametric, "radioButtonParametric");
			this.radioButtonParametric.Checked = true;
			this.radioButtonParametric.Name = "radioButtonParametric";
			this.radioButtonParametric.TabStop = true;
			this.radioButtonParametric.UseVisualStyleBackColor = true;
			// 
			// SubPreferencesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxPreferences);
			this.Name = "SubPreferencesControl";
			this.groupBoxPreferences.ResumeLayout(false);
			this.groupBoxPreferences.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region INITIALIZER MEMBER (DO NOT TOUCH)
		/// <summary>
		/// Throws InvalidCastException if the base extension is not a StudFramingExtension.
		/// </summary>
		internal StudFramingExtension FramingExtension
		{
			get
			{
				return (StudFramingExtension) this.ThisExtension;
			}
		}

		internal void InitializeSelection()
		{
			radioButtonParametric.Checked = true;
			// Project mode needs at least one section, because the project branch of
			// UpdateSectionWithPreferences indexes GetSections() with each wall's stored section
			// indices.
			radioButtonProject.Enabled = this.FramingExtension.GetCoreEngine().GetSections().Count > 0 ? true : false;
			RefreshSelection();
		}

		internal void RefreshSelection()
		{
			// Detached so the two programmatic Checked assignments below do not re-enter
			// OnParametricModeChanged. Removing a freshly built delegate works because delegates
			// compare equal by target and method.
			radioButtonParametric.CheckedChanged -= new EventHandler(OnParametricModeChanged);
			radioButtonParametric.Checked = FramingExtension.GetCoreEngine().GetUseRexFamilies();
			radioButtonProject.Checked = !FramingExtension.GetCoreEngine().GetUseRexFamilies();
            radioButtonParametric.CheckedChanged += new EventHandler(OnParametricModeChanged);
			// A null sender selects the full rebuild in parametric mode, not just the thickness
			// resize.
			UpdateSectionWithPreferences(null);
			FramingExtension.ResetDialogState();
		}

        void OnParametricModeChanged(object sender, EventArgs e)
        {
			// Only the parametric button is subscribed, so either user toggle raises exactly one
			// call, since that button's Checked value flips both ways.
			FramingExtension.GetCoreEngine().SetUseRexFamilies(radioButtonParametric.Checked);
			// The non-null sender makes parametric mode only resize sections from wall thickness,
			// not regenerate walls.
			UpdateSectionWithPreferences(sender);
			FramingExtension.ResetSubControls();
			FramingExtension.ResetDialogState();
		}

        private void UpdateSectionWithPreferences(object sender)
        {
            REX.ATimberFraming.Model.Section section = null; ;
            int defaultIndexSection = -1;
            List<REX.ATimberFraming.Model.WallLayer> layers;
            double thickness;
            foreach (REX.ATimberFraming.Model.WallAssembly wall in FramingExtension.GetCoreEngine().GetFloor().WallAssemblies)
            {
                if (FramingExtension.GetCoreEngine().GetUseRexFamilies())
                {
                    if (sender == null)
                    {
                        foreach (REX.ATimberFraming.Model.Opening opening in wall.Openings)
                        {
                            opening.UpdateHeaderSection();
                            opening.UpdateSillSection();
                            opening.UpdateHeaderAndSillLength();
                        }
                        wall.UpdateBottomSection();
                        wall.UpdateTopSection();
                        wall.Generate();
                    }
                    else
                    {
                        // For example, if the wall's type name maps to index 1 and its layer list
                        // has three entries, the thickness of layers[1] is matched against the
                        // section list. A wall whose type is absent from either dictionary, or
                        // whose index is negative or out of range, is left unchanged.
                        if (FramingExtension.GetCoreEngine().GetWallAssemblyIds().TryGetValue(wall.TypeName, out defaultIndexSection) && defaultIndexSection >= 0 &&
                            FramingExtension.GetCoreEngine().GetWallLayers().TryGetValue(wall.TypeName, out layers) && layers.Count > defaultIndexSection)
                        {
                            thickness = FramingExtension.GetCoreEngine().SectionList.ReturnThicknessFromList(layers[defaultIndexSection].GetThickness());
                            wall.UpdateSectionsSize(thickness);
                        }
                    }
                }
                else
                {
                    // Each member section is replaced by a new Section built from the engine's
                    // list entry at its stored Index, keeping the old rotation, so walls pick up
                    // the current list data for that index.
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.IntSection.Index]);
                    section.IsRotated = wall.IntSection.IsRotated;
                    wall.IntSection = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.LeftSection.Index]);
                    section.IsRotated = wall.LeftSection.IsRotated;
                    wall.LeftSection = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.RightSection.Index]);
                    section.IsRotated = wall.RightSection.IsRotated;
                    wall.RightSection = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.TopSection.First.Index]);
                    section.IsRotated = wall.TopSection.First.IsRotated;
                    wall.TopSection.First = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.TopSection.Second.Index]);
                    section.IsRotated = wall.TopSection.Second.IsRotated;
                    wall.TopSection.Second = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.BottomSection.First.Index]);
                    section.IsRotated = wall.BottomSection.First.IsRotated;
                    wall.BottomSection.First = section;
                    section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[wall.BottomSection.Second.Index]);
                    section.IsRotated = wall.BottomSection.Second.IsRotated;
                    wall.BottomSection.Second = section;
                    // Openings get the same replacement for header, sill and king sections.
                    foreach (REX.ATimberFraming.Model.Opening opening in wall.Openings)
                    {
                        section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[opening.HeaderSection.First.Index]);
                        section.IsRotated = opening.HeaderSection.First.IsRotated;
                        opening.HeaderSection.First = section;
                        section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[opening.HeaderSection.Second.Index]);
                        section.IsRotated = opening.HeaderSection.Second.IsRotated;
                        opening.HeaderSection.Second = section;

                        section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[opening.SillSection.First.Index]);
                        section.IsRotated = opening.SillSection.First.IsRotated;
                        opening.SillSection.First = section;
                        section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[opening.SillSection.Second.Index]);
                        section.IsRotated = opening.SillSection.Second.IsRotated;
                        opening.SillSection.Second = section;

                        section = new ATimberFraming.Model.Section(FramingExtension.GetCoreEngine().GetSections()[opening.KingSection.Index]);
                        section.IsRotated = opening.KingSection.IsRotated;
                        opening.KingSection = section;
                        // Header, sill and their lengths are recomputed from the replaced sections
                        // before the wall-level updates below.
                        opening.UpdateHeaderSection();
                        opening.UpdateSillSection();
                        opening.UpdateHeaderAndSillLength();
                    }
                    // Bottom and top are updated before Generate, so the regenerated framing uses
                    // the new sections.
                    wall.UpdateBottomSection();
                    wall.UpdateTopSection();
                    wall.Generate();
                }
            }
        }
		#endregion
	}
}
