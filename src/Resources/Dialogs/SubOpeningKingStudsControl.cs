/*
 * Edits the king-stud settings (configuration, profile section, material, rotation, height, width,
 * offset) of the openings selected in the framing view. The constructor fills the combos,
 * registers the three edit boxes with the extension's DFM as length unit objects with minimum
 * values, and subscribes the change handlers. LoadOpening copies the current opening's values into
 * the controls while the handlers are detached. Each handler writes the control's value into every
 * selected opening, rebuilds it through RegenerateOpening and then redraws the view through
 * RefreshDialog.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.REX.Framework;

using REX.Common;

using REX.Common.Geometry;

using REX.Controls;
using REX.Controls.Common;

using REX.Controls.Forms;

using REX.Common.Engine.Controls;

using REX.ATimberFraming.Resources.Strings;

using REX.ATimberFraming.Model;

using HostApi;

namespace REX.ATimberFraming.Resources.Dialogs
{
  public partial class SubOpeningKingStudsControl : REXExtensionControl
  {
    /// <summary>
    /// These names are the keys the DFM uses to store and read each edit box's value; the extension
    /// constructor appends GetHashCode(), e.g. "Height" becomes "Height12345", so instances with
    /// different hash codes register different keys.
    /// </summary>
    private string heightUnitName = "Height";
    private string widthUnitName = "Width";
    private string offsetUnitName = "Offset";
    /// <summary>
    /// Builds only the layout; it registers no unit objects and subscribes no handlers, so edits
    /// made through this instance are never written to any opening.
    /// </summary>
    public SubOpeningKingStudsControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Constructor of class. 
    /// </summary>
    /// <param name="Ext">REX extension.</param>
    public SubOpeningKingStudsControl(REXExtension Ext)
          : base(Ext)
    {
      // The suffixes must be in place before AddUnitObject and SetBaseMinValue below, which are
      // keyed by these names.
      heightUnitName = heightUnitName + GetHashCode();
      widthUnitName = widthUnitName + GetHashCode();
      offsetUnitName = offsetUnitName + GetHashCode();

      InitializeComponent();

      //properties of control
      Dock = DockStyle.Fill;

      // The combos must be filled before LoadOpening sets SelectedIndex and SelectedItem, which
      // only select entries already in the lists.
      FillCombos();
      
      ((StudFramingExtension)ThisExtension).SetEnabledRecursive(this, false);

      ((StudFramingExtension)ThisExtension).DFM.AddUnitObject(rexEditBoxHeight, heightUnitName, EUnitType.Length_Section, 1);
      ((StudFramingExtension)ThisExtension).DFM.AddUnitObject(rexEditBoxWidth, widthUnitName, EUnitType.Length_Section, 1);
      ((StudFramingExtension)ThisExtension).DFM.AddUnitObject(rexEditBoxOffset, offsetUnitName, EUnitType.Length_Section, 1);

      //events
      comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(comboBoxImageConfiguration_SelectedIndexChanged);
      comboBoxProfile.SelectedIndexChanged += new EventHandler(comboBoxProfile_SelectedIndexChanged);
      comboBoxMaterial.SelectedIndexChanged += new EventHandler(comboBoxMaterial_SelectedIndexChanged);
      checkBoxRotate.CheckedChanged += new EventHandler(checkBoxRotate_CheckedChanged);

      ((StudFramingExtension)ThisExtension).DFM.SetBaseMinValue(heightUnitName, true, Data.MIN_SECTION_HEIGHT);
      ((StudFramingExtension)ThisExtension).DFM.SetBaseMinValue(widthUnitName, true, Data.MIN_SECTION_WIDTH);
      ((StudFramingExtension)ThisExtension).DFM.SetBaseMinValue(offsetUnitName, true, 0.00);
     

      ((StudFramingExtension)ThisExtension).DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);

    }
    /// <summary>
    /// Returns the hosting extension cast to StudFramingExtension.
    /// </summary>
    internal StudFramingExtension GetExtension()
    {
      return (StudFramingExtension)ThisExtension;
    }

    /// <summary>
    /// Shows the current opening's values, or disables and clears every control when there is no
    /// current opening or the selected openings differ in type.
    /// </summary>
    internal void LoadOpening()
    {
      // Without detaching, each assignment below would fire a handler that writes the value back
      // to all selected openings and regenerates them.
      DetachEvents();

      Opening o = ((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening();
      FillConfigurationImages(o);
      bool editable = o != null && AreSelectedOpeningsSameType();
      ((StudFramingExtension)ThisExtension).SetEnabledRecursive(this, editable);
      if(!editable)
      {
        ((StudFramingExtension)ThisExtension).ClearControlsRecursive(this);
      }
      else
      {
        // The configuration index selects the image item with the same number, and the material is
        // matched by name against the strings added by FillCombos.
        comboBoxImageConfiguration.SelectedIndex = o.KingConfigurationIdx;
        comboBoxMaterial.SelectedItem = o.KingMaterial.Name;

        ((StudFramingExtension)ThisExtension).DFM.SetDataBase(offsetUnitName, o.KingOffset);

        // With REX families, the profile combo is cleared and disabled and height and width stay
        // editable. Otherwise height and width are disabled and the section comes from the profile
        // list.
        if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetUseRexFamilies())
        {
          ((StudFramingExtension)ThisExtension).ClearControlsRecursive(comboBoxProfile);
          ((StudFramingExtension)ThisExtension).SetEnabledRecursive(comboBoxProfile, false);
        }
        else
        {
          ((StudFramingExtension)ThisExtension).SetEnabledRecursive(rexEditBoxHeight, false);
          ((StudFramingExtension)ThisExtension).SetEnabledRecursive(rexEditBoxWidth, false);

          // Rebuilds the opening's section from the engine's section list at its stored index and
          // carries over only the IsRotated flag, so the height and width shown come from that
          // list entry.
          Section s = new Section(((StudFramingExtension)ThisExtension).GetCoreEngine().GetSections()[o.KingSection.Index]);
          s.IsRotated = o.KingSection.IsRotated;
          o.KingSection = s;

          comboBoxProfile.SelectedIndex = o.KingSection.Index;
        }

        ((StudFramingExtension)ThisExtension).DFM.SetDataBase(heightUnitName, o.KingSection.rHeight);
        ((StudFramingExtension)ThisExtension).DFM.SetDataBase(widthUnitName, o.KingSection.rWidth);
        // This does not reach checkBoxRotate_CheckedChanged, because the events are still detached
        // at this point.
        checkBoxRotate.Checked = o.KingSection.IsRotated;
      }
     
      AttachEvents();
    }


    #region SmartForm events

    /// <summary>
    /// UpdateHeaderAndSillLength runs here and again inside RegenerateOpening.
    /// </summary>
    void comboBoxImageConfiguration_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() == null)
        return; //no opening is selected, yet

      foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
      {
        op.KingConfigurationIdx = comboBoxImageConfiguration.SelectedIndex;
        op.UpdateHeaderAndSillLength();
        RegenerateOpening(op);
      }
      RefreshDialog();
    }

    void comboBoxProfile_SelectedIndexChanged(object sender, EventArgs e)
    {
      int idx = comboBoxProfile.SelectedIndex;

      // idx is -1 when nothing is selected. The upper bound stops GetSections() from being indexed
      // past its end if the combo holds more names than there are sections.
      if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() == null || idx < 0 || idx >= ((StudFramingExtension)ThisExtension).GetCoreEngine().GetSections().Count)
        return; //no opening is selected, yet

      foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
      {
            // Each selected opening gets a new Section built from the list entry, with rotation
            // taken from the check box. The DFM is written on every pass, so the last opening's
            // dimensions end up displayed.
            op.KingSection = new Section(((StudFramingExtension)ThisExtension).GetCoreEngine().GetSections()[comboBoxProfile.SelectedIndex]);
            op.KingSection.IsRotated = checkBoxRotate.Checked;
            ((StudFramingExtension)ThisExtension).DFM.SetDataBase(heightUnitName, op.KingSection.rHeight);
            ((StudFramingExtension)ThisExtension).DFM.SetDataBase(widthUnitName, op.KingSection.rWidth);

        RegenerateOpening(op);
      }

      RefreshDialog();
    }

    /// <summary>
    /// Only records the material on each selected opening; it does not regenerate the openings or
    /// redraw the view.
    /// </summary>
    void comboBoxMaterial_SelectedIndexChanged(object sender, EventArgs e)
    {
      int idx = comboBoxMaterial.SelectedIndex;

      if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() == null || idx < 0)
        return; //no opening is selected, yet

      foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
      {
        op.KingMaterial = new Material(comboBoxMaterial.SelectedItem.ToString());
      }

        
    }

    /// <summary>
    /// Flips rotation on each selected opening's existing section object rather than building a new
    /// one.
    /// </summary>
    void checkBoxRotate_CheckedChanged(object sender, EventArgs e)
    {
      if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() == null)
        return;

      foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
      {
        op.KingSection.IsRotated = checkBoxRotate.Checked;
        RegenerateOpening(op);
      }
      RefreshDialog();
    }

    /// <summary>
    /// Called by the DFM after an edit box accepts a value. It is ignored while the control is
    /// hidden.
    /// </summary>
    void DFM_ControlUnitObjectOk(REX.Controls.Common.IUnitObject unitObject)
    {
      if (((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() == null || !Visible)
        return;

      REXEditBox editBox = unitObject as REXEditBox;
      if (editBox == null)
        return;

          // change is recomputed for each opening, while anyChange collects them. For example,
          // with heights 0.10 and 0.15 and a new value of 0.15, only the first opening is
          // regenerated, and the view is refreshed once.
          bool change = false, anyChange = false;
          double val;
          foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
          {
            if (rexEditBoxHeight == editBox)
            {
              val = ((StudFramingExtension)ThisExtension).DFM.GetDataBase(heightUnitName);
              // A tolerance comparison, so an unchanged value causes no regeneration.
              change = !REXGeometry.IsEqual(val, op.KingSection.rHeight);
              if (change)
                op.KingSection.rHeight = val;
              anyChange |= change;
            }
            else if (rexEditBoxWidth == editBox)
            {
              val = ((StudFramingExtension)ThisExtension).DFM.GetDataBase(widthUnitName);
              change = !REXGeometry.IsEqual(val, op.KingSection.rWidth);
              if (change)
                op.KingSection.rWidth = val;
              anyChange |= change;
            }
            else if(rexEditBoxOffset == editBox)
            {
              val = ((StudFramingExtension)ThisExtension).DFM.GetDataBase(offsetUnitName);
              change = !REXGeometry.IsEqual(val, op.KingOffset);
              if (change)
                op.KingOffset = val;
              anyChange |= change;
            }

            // If editBox is none of the three boxes, change stays false and nothing is
            // regenerated.
            if(change)
              RegenerateOpening(op);
          }

          if (anyChange)
            RefreshDialog();

    }

    #endregion

    /// <summary>
    /// Returns false when there is no current opening. Otherwise it compares each selected
    /// opening's Type with the current opening's Type and stops at the first mismatch. An empty
    /// selection returns true.
    /// </summary>
    private bool AreSelectedOpeningsSameType()
    {
      bool ret = ((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening() != null;
      if (ret)
      {
        OpeningType t = ((StudFramingExtension)ThisExtension).GetCoreEngine().GetCurrentOpening().Type;
        foreach (Opening op in ((StudFramingExtension)ThisExtension).GetFramingView().GetSelectedOpenings())
        {
          ret &= (op.Type == t);

          if (!ret)
            break;
        }
      }

      return ret;
    }


    /// <summary>
    /// The header and sill sections and lengths are updated before the owner's Generate runs, so
    /// the regeneration sees them.
    /// </summary>
    private void RegenerateOpening(Opening op)
    {
        op.UpdateHeaderSection();
        op.UpdateSillSection();
        op.UpdateHeaderAndSillLength();
        op.Owner.Generate();
    }

    /// <summary>
    /// Refreshes only the framing view's highlights, camera and drawing; the controls of this panel
    /// are left unchanged.
    /// </summary>
    private void RefreshDialog()
    {
        ((StudFramingExtension)ThisExtension).GetFramingView().UpdateHighlights();
        ((StudFramingExtension)ThisExtension).GetFramingView().UpdateCamera();
        ((StudFramingExtension)ThisExtension).GetFramingView().Redraw();
    }

    /// <summary>
    /// Each += adds another subscription, so every call must follow a DetachEvents call, as in
    /// LoadOpening, to keep each handler attached once.
    /// </summary>
    private void AttachEvents()
    {
      ((StudFramingExtension)ThisExtension).DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);

      //events
      comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(comboBoxImageConfiguration_SelectedIndexChanged);
      comboBoxProfile.SelectedIndexChanged += new EventHandler(comboBoxProfile_SelectedIndexChanged);
      comboBoxMaterial.SelectedIndexChanged += new EventHandler(comboBoxMaterial_SelectedIndexChanged);
      checkBoxRotate.CheckedChanged += new EventHandler(checkBoxRotate_CheckedChanged);
    }

    /// <summary>
    /// Removes one subscription of each handler, including the DFM callback added in the
    /// constructor.
    /// </summary>
    private void DetachEvents()
    {
      comboBoxImageConfiguration.SelectedIndexChanged -= new EventHandler(comboBoxImageConfiguration_SelectedIndexChanged);
      comboBoxProfile.SelectedIndexChanged -= new EventHandler(comboBoxProfile_SelectedIndexChanged);
      comboBoxMaterial.SelectedIndexChanged -= new EventHandler(comboBoxMaterial_SelectedIndexChanged);
      checkBoxRotate.CheckedChanged -= new EventHandler(checkBoxRotate_CheckedChanged);
      ((StudFramingExtension)ThisExtension).DFM.ControlUnitObjectOk -= new REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);
    }

    /// <summary>
    /// Items are appended in the engine's list order, so a combo index equals a position in
    /// GetSections(). Calling this a second time would duplicate the entries.
    /// </summary>
    private void FillCombos()
    {
        comboBoxProfile.Items.AddRange(((StudFramingExtension)ThisExtension).GetCoreEngine().GetSectionNames().ToArray());

        comboBoxMaterial.Items.AddRange(((StudFramingExtension)ThisExtension).GetCoreEngine().GetMaterialNames().ToArray());
    }

    /// <summary>
    /// Clears the items and, for a non-null opening, picks the door image list for doors and the
    /// window list for every other type. It then adds one item per image, so an item's index equals
    /// its image index and KingConfigurationIdx.
    /// </summary>
    private void FillConfigurationImages(Opening op)
    {
        comboBoxImageConfiguration.Items.Clear();
        if (op == null)
            return;

        //fill images
        if (op.Type == OpeningType.Door)
            comboBoxImageConfiguration.SetImageList(((StudFramingExtension)ThisExtension).GetDataStore().StudIcons[StudType.KingStudDoor]);
        else
            comboBoxImageConfiguration.SetImageList(((StudFramingExtension)ThisExtension).GetDataStore().StudIcons[StudType.KingStudWindow]);
        int iCount = comboBoxImageConfiguration.GetImageList().Images.Count;
        for (int i = 0; i < iCount; i++)
        {
            comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));
        }
    }
  }
}
