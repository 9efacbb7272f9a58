using System;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Engine.Controls;
using REX.Common.Geometry;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.ATimberFraming.Model;
using HostApi;

namespace REX.ATimberFraming.Resources.Dialogs
{
    /// <summary>
    /// Class that represents the implementation of the control that edits the right stud of the selected wall assemblies.
    /// </summary>
    public partial class SubStudRightControl : REXExtensionControl
    {
        #region Fields

        private string REXUnitHeight = "Height";
        private string REXUnitWidth = "Width";
        private string REXUnitOffset = "Offset";

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the layout. No unit objects are registered and no handlers are attached, so
        /// only the extension constructor yields a working editor.
        /// </summary>
        public SubStudRightControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Method that performs the class constructor. 
        /// </summary>
        public SubStudRightControl(REXExtension Ext)
        : base(Ext)
        {
            /*  Unit Objects names must be different for each instance  */
            REXUnitHeight = REXUnitHeight + GetHashCode();
            // Suffixing the instance hash code turns "Width" into a name such as "Width48213", so
            // that two of these controls can register with the same DFM under different names.
            REXUnitWidth = REXUnitWidth + GetHashCode();
            REXUnitOffset = REXUnitOffset + GetHashCode();

            /* Graphic stuff */
            InitializeComponent();
            Dock = DockStyle.Fill;

            // Profile items must be added in the same order as GetSections, because the profile
            // handler looks up a section by the combo's SelectedIndex.
            FillGenericLists();

            // Everything starts disabled, and LoadSelectedWall enables it only for an editable
            // wall.
            GetExtension().SetEnabledRecursive(this, false);
            /* Add all controls with units to object REXUnitMgr to deal with unit conversions */
            GetExtension().DFM.AddUnitObject(rexEditBoxHeight, REXUnitHeight, EUnitType.Length, 1);
            GetExtension().DFM.AddUnitObject(rexEditBoxWidth, REXUnitWidth, EUnitType.Length, 1);
            GetExtension().DFM.AddUnitObject(rexEditBoxOffset, REXUnitOffset, EUnitType.Length, 1);

            /* subscribe to the events */
            comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(OnComboBoxImageConfigurationIndexChanged);
            comboBoxProfile.SelectedIndexChanged += new EventHandler(OnComboBoxProfileIndexChanged);
            comboBoxMaterial.SelectedIndexChanged += new EventHandler(OnComboBoxMaterialIndexChanged);
            checkBoxRotate1.CheckedChanged += new EventHandler(OnCheckBoxRotateCheckedChanged);
            /*set Min value for some units */
            GetExtension().DFM.SetBaseMinValue(REXUnitHeight, true, Data.MIN_SECTION_HEIGHT);
            GetExtension().DFM.SetBaseMinValue(REXUnitWidth, true, Data.MIN_SECTION_WIDTH);
            GetExtension().DFM.SetBaseMinValue(REXUnitOffset, true, 0d);

            // This handler is also attached in SubscribeToEvents, but LoadSelectedWall detaches it
            // first, so exactly one stays attached.
            GetExtension().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(OnControlUnitObjectOk);
        }
        #endregion

        #region Properties
        /// <summary>Gets the current extension</summary>
        internal StudFramingExtension GetExtension() { return (StudFramingExtension)base.ThisExtension; }

        #endregion

        #region Methods
        /// <summary>
        /// Method that updates all the edit fields and check boxes with the correct values
        /// of the elements selected by user.
        /// </summary>
        internal void LoadSelectedWall()
        {
            /* unsubscribe the events so as to prevent infinite loops */
            UnsubscribeToEvents();

            WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
            // The image items must exist before SelectedIndex is set below, because that index
            // refers to the images for this wall's connection type.
            FillImageConfigurationList(wallAssembly);

            bool wallAvailable = wallAssembly != null && !wallAssembly.IsReadOnly;

            // Check if all wallAssemblies are compatible to the selected wallAssembly
            wallAvailable &= CheckMultipleWallAssembliesFromType(wallAssembly);
            // Editing is disabled when the current wall is null, is read-only, or has a selected
            // wall whose connection type differs, since one image list cannot serve mixed types.
            GetExtension().SetEnabledRecursive(this, wallAvailable);
            if (!wallAvailable)
            {
                GetExtension().ClearControlsRecursive(this);
            }
            else
            {
                // Index 1 of LRConnections is the connection this control edits, and it pairs with
                // RightIcons.
                comboBoxImageConfiguration.SelectedIndex = wallAssembly.LRConnections[1].Index;
                comboBoxMaterial.SelectedItem = wallAssembly.RightMaterial.Name;
                GetExtension().DFM.SetDataBase(REXUnitOffset, wallAssembly.RightOffset);
                // With REX families, the profile catalog is not used and height and width stay
                // editable. Otherwise the catalog decides the size, and the size boxes are locked.
                if (GetExtension().GetCoreEngine().GetUseRexFamilies())
                {
                    GetExtension().ClearControlsRecursive(comboBoxProfile);
                    GetExtension().SetEnabledRecursive(comboBoxProfile, false);

                }
                else
                {
                    GetExtension().SetEnabledRecursive(rexEditBoxHeight, false);
                    GetExtension().SetEnabledRecursive(rexEditBoxWidth, false);
                    Section s = GetExtension().GetCoreEngine().GetSections()[wallAssembly.RightSection.Index];
                    // Resets the wall's section to the catalog entry at its own index, carrying
                    // over only the rotation flag, so any custom height or width is replaced.
                    wallAssembly.RightSection = new Section(s) { IsRotated = wallAssembly.RightSection.IsRotated };
                    comboBoxProfile.SelectedIndex = wallAssembly.RightSection.Index;
                }
                // Runs after both branches, so the boxes show the section as it now stands in
                // either mode.
                GetExtension().DFM.SetDataBase(REXUnitHeight, wallAssembly.RightSection.rHeight);
                GetExtension().DFM.SetDataBase(REXUnitWidth, wallAssembly.RightSection.rWidth);
                checkBoxRotate1.Checked = wallAssembly.RightSection.IsRotated;
            }
            /* subscribe to the events  */
            SubscribeToEvents();
        }

        /// <summary>
        /// Method that clears all the edit fields and check boxes. 
        /// </summary>
        internal void ClearInputs()
        {
            comboBoxImageConfiguration.SelectedIndex = -1;
            comboBoxProfile.SelectedIndex = -1;
            comboBoxMaterial.SelectedIndex = -1;
            rexEditBoxHeight.Clear();
            rexEditBoxWidth.Clear();
            rexEditBoxOffset.Clear();
            checkBoxRotate1.Checked = false;

        }

        /// <summary>
        /// Event when the combo box of the image configuration is changed
        /// This change updates the image configuration of the assembly
        /// </summary>
        private void OnComboBoxImageConfigurationIndexChanged(object sender, EventArgs e)
        {
            // Only the current wall is tested for null, but the change is applied to every
            // selected wall.
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
                return;

            // Modify all assemblies
            foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
            {
                wallAssembly.LRConnections[1].Index = comboBoxImageConfiguration.SelectedIndex;
                UpdateAssembly(wallAssembly);
            }
            UpdateWindows();
        }

        /// <summary>
        /// Event when the combo box of the profile is changed
        /// This change updates the profile of the assembly
        /// </summary>
        private void OnComboBoxProfileIndexChanged(object sender, EventArgs e)
        {
            int index = this.comboBoxProfile.SelectedIndex;
            // A negative index, as left by a cleared combo, returns here without touching any
            // wall.
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null || index < 0 || index > GetExtension().GetCoreEngine().GetSections().Count)
                return;

            // Modify all assemblies
            foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
            {
                // Each wall receives its own new Section built from the catalog entry, with
                // rotation taken from the check box.
                wallAssembly.RightSection = new Section(GetExtension().GetCoreEngine().GetSections()[this.comboBoxProfile.SelectedIndex]);
                wallAssembly.RightSection.IsRotated = checkBoxRotate1.Checked;
                GetExtension().DFM.SetDataBase(REXUnitHeight, wallAssembly.RightSection.rHeight);
                GetExtension().DFM.SetDataBase(REXUnitWidth, wallAssembly.RightSection.rWidth);
                UpdateAssembly(wallAssembly);
            }

            UpdateWindows();

        }

        /// <summary>
        /// Event when the combo box of the material is changed
        /// This change updates the material of the assembly
        /// </summary>
        private void OnComboBoxMaterialIndexChanged(object sender, EventArgs e)
        {
            int index = this.comboBoxMaterial.SelectedIndex;
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetMaterialNames().Count)
                return;

            // Modify all assemblies
            foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
            {
                wallAssembly.RightMaterial = new Material(comboBoxMaterial.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Event when the check box is checked or unchecked
        /// This change updates the rotation of the assembly
        /// </summary>
        private void OnCheckBoxRotateCheckedChanged(object sender, EventArgs e)
        {
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
                return;

            // Modify all assemblies
            foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
            {
                // Rotation is changed on the wall's existing section rather than on a new one.
                wallAssembly.RightSection.IsRotated = checkBoxRotate1.Checked;
                UpdateAssembly(wallAssembly);
            }
            UpdateWindows();
        }

        /// <summary>
        /// Event when some values must be updated by the DFM (data flow manager)
        /// This change updates several variables of the assembly
        /// </summary>
        private void OnControlUnitObjectOk(IUnitObject control)
        {
            // The DFM raises this for every registered unit object. Hidden controls ignore it, and
            // the cast and identity checks below keep only this control's boxes.
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null || !this.Visible)
                return;

            REXEditBox editBox = control as REXEditBox;
            if (editBox == null)
                return;
            // changed is reassigned for each wall, so only walls whose value really differs are
            // regenerated. wallChanged collects the result so the view is redrawn at most once.
            bool changed = false;
            bool wallChanged = false;
            double value;
            // Modify all assemblies

            foreach (WallAssembly wallAssembly in GetExtension().GetFramingView().GetSelectedWalls())
            {
                if (rexEditBoxHeight == editBox)
                {
                    value = GetExtension().DFM.GetDataBase(REXUnitHeight);
                    // Values are compared in base units with a tolerance, so a value equal within
                    // that tolerance causes no write and no regeneration.
                    changed = REXGeometry.IsEqual(value, wallAssembly.RightSection.rHeight) == false;
                    if (changed)
                        wallAssembly.RightSection.rHeight = value;
                    wallChanged |= changed;
                }
                else if (rexEditBoxWidth == editBox)
                {
                    value = GetExtension().DFM.GetDataBase(REXUnitWidth);
                    changed = REXGeometry.IsEqual(value, wallAssembly.RightSection.rWidth) == false;
                    if (changed)
                        wallAssembly.RightSection.rWidth = value;
                    wallChanged |= changed;
                }
                else if (rexEditBoxOffset == editBox)
                {
                    value = GetExtension().DFM.GetDataBase(REXUnitOffset);
                    changed = REXGeometry.IsEqual(value, wallAssembly.RightOffset) == false;
                    if (changed)
                        wallAssembly.RightOffset = value;
                    wallChanged |= changed;
                }
                if (changed)
                    UpdateAssembly(wallAssembly);
            }
            if (wallChanged)
            {
                UpdateWindows();
            }
        }

        /// <summary>
        /// Event when wall assemblies have been modified
        /// This change updates the assemblies and the windows
        /// </summary>
        private void OnWallAssembliesModified(Collection<WallAssembly> wallAssemblies)
        {
            UpdateWallAssemblies(wallAssemblies);
            UpdateWindows();
        }

        /// <summary>
        /// Event when an assembly has been added to the document
        /// </summary>
        private void OnWallAssemblyAdded(WallAssembly wallAssembly)
        {
            UpdateAssembly(wallAssembly);
            UpdateWindows();
        }

        /// <summary>
        /// Update a list of wall assemblies
        /// </summary>
        private static void UpdateWallAssemblies(Collection<WallAssembly> wallAssemblies)
        {
            foreach (WallAssembly wallAssembly in wallAssemblies)
            {
                UpdateAssembly(wallAssembly);
            }
        }

        /// <summary>
        /// Update the top and bottom sections of an assembly (if needed for some connections)
        /// This is important when any change has been made on the profile
        /// </summary>
        private static void UpdateAssembly(WallAssembly wallAssembly)
        {
            // Top and bottom sections are updated before Generate, so the generated framing uses
            // the new stud profile.
            wallAssembly.UpdateTopSection();
            wallAssembly.UpdateBottomSection();
            wallAssembly.Generate();
        }


        /// <summary>
        /// Update all windows of the plugin
        /// </summary>
        private void UpdateWindows()
        {
            GetExtension().GetFramingView().UpdateHighlights();
            GetExtension().GetFramingView().UpdateCamera();
            GetExtension().GetFramingView().Redraw();
        }

        /// <summary>
        /// Check if all wall assemblies are from the same type
        /// </summary>
        private bool CheckMultipleWallAssembliesFromType(WallAssembly wallAssembly)
        {
            // A null wall gives false. With no selected walls and a non-null wall the result is
            // true, and the loop stops at the first connection type that differs.
            bool equal = wallAssembly != null;
            if (equal)
            {
                foreach (WallAssembly current in GetExtension().GetFramingView().GetSelectedWalls())
                {
                    equal &= current.LRConnections[1].Type == wallAssembly.LRConnections[1].Type;
                    if (!equal)
                        break;
                }
            }
            return equal;
        }

        /// <summary>
        /// To fill all the combo box at the beginning
        /// </summary>
        private void FillGenericLists()
        {
            comboBoxProfile.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
            comboBoxMaterial.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
        }

        /// <summary>
        /// To update the list of image configuration each time we change the current wall assembly 
        /// to handle different types of assemblies
        /// </summary>
        private void FillImageConfigurationList(WallAssembly wallAssembly)
        {
            // Items are cleared first, so a null wall leaves the list empty.
            comboBoxImageConfiguration.Items.Clear();
            if (wallAssembly == null)
                return;
            // RightIcons is keyed by connection type. Item i shows image i, and that same i is
            // what gets stored in LRConnections[1].Index.
            comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().RightIcons[wallAssembly.LRConnections[1].Type]);
            int count = comboBoxImageConfiguration.GetImageList().Images.Count;
            for (int i = 0; i < count; i++)
            {
                comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));
            }

        }

        /// <summary>
        /// To unsubscribe all the events, to update all the controls without sending any events
        /// </summary>
        private void UnsubscribeToEvents()
        {
            // Removing a newly created delegate works because delegates compare equal when their
            // target and method are the same.
            comboBoxImageConfiguration.SelectedIndexChanged -= new EventHandler(OnComboBoxImageConfigurationIndexChanged);
            comboBoxProfile.SelectedIndexChanged -= new EventHandler(OnComboBoxProfileIndexChanged);
            comboBoxMaterial.SelectedIndexChanged -= new EventHandler(OnComboBoxMaterialIndexChanged);
            checkBoxRotate1.CheckedChanged -= new EventHandler(OnCheckBoxRotateCheckedChanged);
            // The DFM handler is detached with the others, so that none of them run while
            // LoadSelectedWall writes values into the controls.
            GetExtension().DFM.ControlUnitObjectOk -= new REXDFM.EventHandlerChange(OnControlUnitObjectOk);
        }

        /// <summary>
        /// To subscribe all the events, to update all the controls send all the events
        /// </summary>
        private void SubscribeToEvents()
        {
            // This list must mirror UnsubscribeToEvents exactly. Otherwise a handler would end up
            // attached twice and run twice for each change.
            comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(OnComboBoxImageConfigurationIndexChanged);
            comboBoxProfile.SelectedIndexChanged += new EventHandler(OnComboBoxProfileIndexChanged);
            comboBoxMaterial.SelectedIndexChanged += new EventHandler(OnComboBoxMaterialIndexChanged);
            checkBoxRotate1.CheckedChanged += new EventHandler(OnCheckBoxRotateCheckedChanged);
            GetExtension().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(OnControlUnitObjectOk);
        }

        #endregion

    }
}
