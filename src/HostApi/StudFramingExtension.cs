/*
 * Connects a framing tool to the REX extension framework by overriding its lifecycle callbacks.
 * OnCreate builds the core engine and prepares its data. OnCreateDialogs then builds the shared
 * framing view, which needs the engine's floor, along with every editing sub-control and the six
 * tab panels. OnCreateLayout registers those panels as tabs, and each tab shows the same view.
 * Running asks the engine to generate framing, and clearing asks it to remove framing from hosts.
 * A data load parks the live data object and restores it afterwards, taking over only the stud
 * info ids that were loaded.
 */
using Autodesk.REX.Framework;

namespace HostApi
{
    internal sealed partial class StudFramingExtension : REX.Common.REXExtension
    {
        /// <summary>
        /// Panels handed to Layout.AddLayout in OnCreateLayout. They are null until OnCreateDialogs
        /// assigns them, so that callback must run before the layout is built.
        /// </summary>
        public global::GeometryPage.FramingLayoutPanel LayoutPanel;
        public global::Panels.RexPanelDialog StudsAndBlockingPanel;
        public global::REX.ATimberFraming.Resources.Dialogs.StudDialog StudDialog;
        public global::OpeningPage.HardwarePanel OpeningLayoutPanel;
        public global::FreePositionPanels.FreePositionDialog FreePositionLayoutPanel;
        public global::ConnectionUI.ConnectionDialog ConnectionLayoutPanel;

        /// <summary>
        /// The live data object that GetData and GetDataStore return. OnDataLoad swaps it for a
        /// fresh instance, and OnDataLoaded puts the earlier one back.
        /// </summary>
        private REX.ATimberFraming.Data data;
        /// <summary>
        /// Holds the live data while a load is in progress. OnDataLoaded reads it, so it is null
        /// until OnDataLoad has run once.
        /// </summary>
        private REX.ATimberFraming.Data previousData;
        private global::ExtensionResults.ResultStore results;
        private REX.ATimberFraming.Resources.Dialogs.MainForm mainForm;
        private global::REX.ATimberFraming.Resources.Dialogs.MainControl mainControl;
        private global::Settings.ExtensionSettings settings;
        private global::WallAssemblyControls.SubWallAssemblyControl wallAssemblyControl;
        private global::OpeningEditors.SubOpeningControl openingControl;
        private global::WallOpeningInfo.SubInfoControl infoControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubPreferencesControl preferencesControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubStudLeftControl studLeftControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubStudRightControl studRightControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubStudTopControl studTopControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubStudBottomControl studBottomControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubOpeningHeaderControl openingHeaderControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubOpeningKingStudsControl openingKingStudsControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubOpeningStudSillControl openingStudSillControl;
        private global::StudPlacement.FreePositionControl freePositionControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubConnectionControl connectionControl;
        private global::ConnectionList.HardwareControl hardwareControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubPanelBlocking panelBlockingControl;
        private global::REX.ATimberFraming.Resources.Dialogs.SubPanelStuds panelStudsControl;
        private global::TimberFramingView.FramingView framingView;
        private global::FramingEngine.CoreEngine coreEngine;

        /// <summary>
        /// Data and results are created here, before any lifecycle callback, so GetData and
        /// GetResults never return null even if they are called first.
        /// </summary>
        public StudFramingExtension(REX.Common.REXApplication App) : base(App) 
        {
            data = new REX.ATimberFraming.Data(this);
            results = new global::ExtensionResults.ResultStore(this);
        }
        public override void OnCreate() 
        {
            // Auto selection restore is switched on only in the external analytical product
            // context, and it is set before base.OnCreate runs.
            if (base.ThisApplication.Context2.Product.Type == Autodesk.REX.Framework.REXInterfaceType.ExternalAnalytical) 
            {
                base.Revit.AutoSelectionRestore = true;
            }
            base.OnCreate();
            // The engine must exist and have prepared its data before OnCreateDialogs, because the
            // framing view is given the engine's floor there.
            SetCoreEngine(new global::FramingEngine.CoreEngine(this));
            GetCoreEngine().PrepareData();
            // Any errors collected while preparing data are shown once and then cleared, so they
            // do not appear again later.
            if (base.System.SystemBase.Errors.Is) 
            {
                base.System.SystemBase.Errors.Show(true, GetWindowForParent());
                base.System.SystemBase.Errors.Clear();
            }
        }
        public override void OnCreateDialogs() 
        {
            base.OnCreateDialogs();
            // The view is created first because it needs the floor from the engine built in
            // OnCreate, and every tab added in OnCreateLayout uses this same view instance.
            SetFramingView(new global::TimberFramingView.FramingView(this));
            GetFramingView().SetFloor(GetCoreEngine().GetFloor());
            // Sub-controls are assigned through private setters, so this method is the only place
            // they are set. Their getters return null until it has run.
            SetWallAssemblyControl(new global::WallAssemblyControls.SubWallAssemblyControl(this));
            SetInfoControl(new global::WallOpeningInfo.SubInfoControl(this));
            SetPreferencesControl(new REX.ATimberFraming.Resources.Dialogs.SubPreferencesControl(this));
            SetOpeningControl(new global::OpeningEditors.SubOpeningControl(this));
            SetOpeningKingStudsControl(new REX.ATimberFraming.Resources.Dialogs.SubOpeningKingStudsControl(this));
            SetOpeningHeaderControl(new REX.ATimberFraming.Resources.Dialogs.SubOpeningHeaderControl(this));
            SetOpeningStudSillControl(new REX.ATimberFraming.Resources.Dialogs.SubOpeningStudSillControl(this));
            SetStudLeftControl(new REX.ATimberFraming.Resources.Dialogs.SubStudLeftControl(this));
            SetStudRightControl(new REX.ATimberFraming.Resources.Dialogs.SubStudRightControl(this));
            SetStudTopControl(new REX.ATimberFraming.Resources.Dialogs.SubStudTopControl(this));
            SetStudBottomControl(new REX.ATimberFraming.Resources.Dialogs.SubStudBottomControl(this));
            SetFreePositionControl(new global::StudPlacement.FreePositionControl(this));
            SetConnectionControl(new REX.ATimberFraming.Resources.Dialogs.SubConnectionControl(this));
            SetHardwareControl(new global::ConnectionList.HardwareControl(this));
            SetPanelStudsControl(new REX.ATimberFraming.Resources.Dialogs.SubPanelStuds(this));
            SetPanelBlockingControl(new global::REX.ATimberFraming.Resources.Dialogs.SubPanelBlocking(this));
            // The layout panels are created after all sub-controls and the view, so any of these
            // can already be reached through the extension's getters when a panel is constructed.
            LayoutPanel = new global::GeometryPage.FramingLayoutPanel(this);
            StudsAndBlockingPanel = new global::Panels.RexPanelDialog(this);
            StudDialog = new REX.ATimberFraming.Resources.Dialogs.StudDialog(this);
            OpeningLayoutPanel = new global::OpeningPage.HardwarePanel(this);
            FreePositionLayoutPanel = new global::FreePositionPanels.FreePositionDialog(this);
            ConnectionLayoutPanel = new global::ConnectionUI.ConnectionDialog(this);

        }
        public override void OnCreateLayout() 
        {
            base.OnCreateLayout();
            // Print and calculation menu and toolbar entries are hidden, so these framework
            // commands are not offered for this tool.
            base.System.SetCaption();
            base.UI.HideCommand("ToolStripSeparatorBPrint");
            base.UI.HideCommand("ToolStripMenuItemPrint");
            base.UI.HideCommand("toolStripSeparator7");
            base.UI.HideCommand("MenuItemPrint");
            base.UI.HideCommand("MenuItemCalculations");
            // Plain assignment first replaces any earlier option bits, and each following line
            // adds one more flag with bitwise OR.
            base.Layout.ConstOptions = 2048L;
            base.Layout.ConstOptions |= 12288L;
            base.Layout.ConstOptions |= 1L;
            base.Layout.ConstOptions |= 4L;
            base.Layout.ConstOptions |= 16L;
            base.Layout.ConstOptions |= 64L;
            base.Layout.ConstOptions |= 32768L;
            base.Layout.ConstOptions |= 16384L;
            // Each tab pairs one panel with the shared framing view and an icon, and the same
            // localized text is passed in both text positions. The tabs are added in this order:
            // geometry, studs and blocking, external framing, connection, opening, free position.
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form, 
                REX.ATimberFraming.Resources.Strings.Texts.LayoutGeometryText(), 
                null, 
                REX.ATimberFraming.Resources.Strings.Texts.LayoutGeometryText(), 
                REX.Common.REXUI.SetupOptions.TabPage, 
                LayoutPanel, 
                GetFramingView(), 
                global::REX.ATimberFraming.Resources.Other.Images.ListGeom));
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutStudsAndBlockingText(),
                null,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutStudsAndBlockingText(),
                REX.Common.REXUI.SetupOptions.TabPage,
                StudsAndBlockingPanel,
                GetFramingView(),
                global::REX.ATimberFraming.Resources.Other.Images.ListPanel));
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutExternalFramingText(),
                null,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutExternalFramingText(),
                REX.Common.REXUI.SetupOptions.TabPage,
                StudDialog,
                GetFramingView(),
                global::REX.ATimberFraming.Resources.Other.Images.ListL));
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutConnectionText(),
                null,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutConnectionText(),
                REX.Common.REXUI.SetupOptions.TabPage,
                ConnectionLayoutPanel,
                GetFramingView(),
                global::REX.ATimberFraming.Resources.Other.Images.ListT));
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutOpeningText(),
                null,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutOpeningText(),
                REX.Common.REXUI.SetupOptions.TabPage,
                OpeningLayoutPanel,
                GetFramingView(),
                global::REX.ATimberFraming.Resources.Other.Images.ListOpen));
            base.Layout.AddLayout(new REX.Common.REXLayoutItem(
                REX.Common.REXLayoutItem.LayoutType.Form,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutFreePositionText(),
                null,
                REX.ATimberFraming.Resources.Strings.Texts.LayoutFreePositionText(),
                REX.Common.REXUI.SetupOptions.TabPage,
                FreePositionLayoutPanel,
                GetFramingView(),
                global::REX.ATimberFraming.Resources.Other.Images.ListFree));
        }
        /// <summary>
        /// Resets the selection state every time dialogs are set. Selected walls are cleared, the
        /// current wall assembly is set to none, and highlights are redrawn to match. Only then are
        /// the panels refreshed, so they load with nothing selected.
        /// </summary>
        public override void OnSetDialogs() 
        {
            base.OnSetDialogs();
            GetFramingView().GetSelectedWalls().Clear();
            GetCoreEngine().SetCurrentWallAssembly(null);
            GetFramingView().UpdateHighlights();
            // Each refresh is guarded by a null check, so this callback does not fail if it runs
            // before OnCreateDialogs has created the control.
            if (LayoutPanel != null) 
            {
                LayoutPanel.RefreshContent();
            }
            if (GetInfoControl() != null) 
            { 
                GetInfoControl().UpdateOpeningCount(); 
            }
            if (GetPreferencesControl() != null) 
            {
                GetPreferencesControl().InitializeSelection();
            }
            if (GetWallAssemblyControl() != null) 
            {
                GetWallAssemblyControl().RefreshWallAssemblyList();
            }
        }
        public override void OnSetData()
        {
            base.OnSetData();
        }
        /// <summary>
        /// Returns the answer to the framework's run question, shown with the data-updated message.
        /// That answer decides whether OnRun is reached.
        /// </summary>
        public override bool OnCanRun() 
        {
            return RunQuestion(REX.ATimberFraming.Resources.Strings.Texts.MessageBoxCaptionQuestionText(), REX.ATimberFraming.Resources.Strings.Texts.MessageBoxDataUpdatedText());
        }
        public override void OnRun() 
        {
            base.OnRun();
            // The "OperationClear" run context reuses this callback but must not generate framing,
            // so it returns right after the base run.
            if (base.ExtensionContext.Control.RunContext == "OperationClear")
            {
                return;
            }
            GetCoreEngine().GenerateFraming();
        }
        public override void OnShowResults() 
        {
            base.OnShowResults();
        }
        /// <summary>
        /// Closing is allowed exactly when the base class allows it.
        /// </summary>
        public override bool OnCanClose(REX.Common.REXCanCloseType type)
        {
            if (!base.OnCanClose(type))
            {
                return false;
            }
            return true;
        }
        public override void OnClose()
        {
            base.OnClose();
        }
        public override void OnActivateLayout(REX.Common.REXLayoutItem item, bool activated)
        {
            base.OnActivateLayout(item, activated);
        }
        public override void OnErrorSelected(REXErrorsEventArgs args)
        {
            base.OnErrorSelected(args);
        }
        /// <summary>
        /// Two framework keys map to fixed texts. Any other name is looked up by that name in the
        /// Texts resources, and the lookup yields null when no entry exists.
        /// </summary>
        public override string OnGetText(string name)
        {
            if (name == "REX_ModuleDescription")
            {
                return REX.ATimberFraming.Resources.Strings.Texts.RexModuleDescriptionText();
            }
            else if (name == "REX_VersionInfo")
            {
                return REX.ATimberFraming.Resources.Strings.Texts.RexVersionInfoText();
            }
            else
            {
                return REX.ATimberFraming.Resources.Strings.Texts.ResourceManager.GetString(name);
            }
        }
        /// <summary>
        /// Marks clearing as handled by this extension, and reports success as whatever the
        /// engine's removal from hosts returns.
        /// </summary>
        public override bool OnClear(out bool implemented)
        {
            implemented = true;
            return GetCoreEngine().RemoveFromHosts();
        }
        public override bool Create()
        {
            return base.Create();
        }
        public override void Setup()
        {
            base.Setup();
        }
        /// <summary>
        /// Answers only the user command whose object is the string "UserInterface". In the Dialog
        /// product it returns true for the "ASDCreate" and "ASDModify" run contexts and false for
        /// any other context. In other product types it returns null, and every other command goes
        /// to the base class.
        /// </summary>
        public override object Command(ref REXCommand command)
        {
            if (command.Command == Autodesk.REX.Framework.REXCommandType.User && command.CommandObject.GetType().Equals(typeof(string)) && ((string)command.CommandObject) == "UserInterface")
            {
                if (base.ThisApplication.Context2.Product.Type == Autodesk.REX.Framework.REXInterfaceType.Dialog)
                {
                    if (base.ExtensionContext.Control.RunContext == "ASDCreate" || base.ExtensionContext.Control.RunContext == "ASDModify")
                    {
                        return true;
                    }
                    return false;
                }
                return null;
            }
            return base.Command(ref command);
        }
        public override object Event(ref REXEvent e)
        {
            return base.Event(ref e);
        }
        /// <summary>
        /// Created on first request and then reused, so GetControl always hands back the same main
        /// control instance.
        /// </summary>
        public REX.ATimberFraming.Resources.Dialogs.MainControl GetMainControl()
        {
            if (object.ReferenceEquals(mainControl, null))
            {
                mainControl = new REX.ATimberFraming.Resources.Dialogs.MainControl(this);
            }
            return mainControl;
        }
        /// <summary>
        /// The main form is created on the first call, and later calls return the same instance.
        /// </summary>
        public override REX.Common.REXExtensionForm GetForm()
        {
            if (object.ReferenceEquals(mainForm, null))
            {
                mainForm = new global::REX.ATimberFraming.Resources.Dialogs.MainForm(this);
            }
            return mainForm;
        }
        public override REX.Common.REXExtensionControl GetControl()
        {
            return GetMainControl();
        }
        /// <summary>
        /// Works on children before the parent itself, depth first, down to every nested control.
        /// Edit boxes keep their contents when disabled. Combo boxes are set to clear when disabled
        /// and to stay unchanged when enabled. For example, calling it with enabled false on a
        /// panel that holds a combo box disables both, and marks the combo box to clear.
        /// </summary>
        public void SetEnabledRecursive(global::System.Windows.Forms.Control control, bool enabled)
        {
            if (control.Controls.Count > 0)
            {
                foreach (global::System.Windows.Forms.Control c in control.Controls)
                {
                    SetEnabledRecursive(c, enabled);
                }
            }
            control.Enabled = enabled;
            if (control is REX.Controls.Forms.REXEditBox)
            {
                ((REX.Controls.Forms.REXEditBox)control).OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            }
            else if (control is REX.Controls.Forms.REXComboBox)
            {
                ((REX.Controls.Forms.REXComboBox)control).OnDisableAction = enabled ? REX.Controls.Common.EOnDisable.Unchanged : REX.Controls.Common.EOnDisable.Clear;
            }
        }
        /// <summary>
        /// Only leaf controls are reset. A control that has children recurses into them and
        /// returns, so the container's own state is never touched. Text boxes are emptied, combo
        /// boxes lose their selection (index -1), check boxes and radio buttons are unchecked, and
        /// list boxes lose all items. Leaves of any other type are left as they are.
        /// </summary>
        public void ClearControlsRecursive(global::System.Windows.Forms.Control control)
        {
            if (control.Controls.Count > 0)
            {
                foreach (global::System.Windows.Forms.Control c in control.Controls)
                {
                    ClearControlsRecursive(c);
                }
                return;
            }
            if (control is global::System.Windows.Forms.TextBox)
            {
                ((global::System.Windows.Forms.TextBox)control).Clear();
                return;
            }
            else if (control is global::System.Windows.Forms.ComboBox)
            {
                ((global::System.Windows.Forms.ComboBox)control).SelectedIndex = -1;
                return;
            } 
            else if (control is global::System.Windows.Forms.CheckBox)
            {
                ((global::System.Windows.Forms.CheckBox)control).Checked = false;
                return;
            }
            else if (control is global::System.Windows.Forms.ListBox)
            {
                ((global::System.Windows.Forms.ListBox)control).Items.Clear();
                return;
            } 
            else if (control is global::System.Windows.Forms.RadioButton)
            {
                ((global::System.Windows.Forms.RadioButton)control).Checked = false;
                return;
            }
        }
        /// <summary>
        /// Highlights and camera are updated before the redraw, so the final picture shows both
        /// changes.
        /// </summary>
        public void ResetDialogState()
        {
            GetFramingView().UpdateHighlights();
            GetFramingView().UpdateCamera();
            GetFramingView().Redraw();
        }
        /// <summary>
        /// Calls each listed sub-control's reload or refresh without null checks, so it must run
        /// only after OnCreateDialogs has created them. The opening header, king studs, stud sill,
        /// info, preferences and hardware controls are not reloaded here.
        /// </summary>
        public void ResetSubControls()
        {
            GetPanelStudsControl().Reload();
            GetPanelBlockingControl().RefreshControls();
            GetStudBottomControl().RefreshFromWall();
            GetStudTopControl().LoadWallAssembly();
            GetStudLeftControl().LoadSelection();
            GetStudRightControl().LoadSelectedWall();
            GetOpeningControl().RefreshView();
            GetFreePositionControl().Reload();
            GetConnectionControl().LoadConnection();
        }
        /// <summary>
        /// Public getters paired with private setters. Each returns the instance assigned during
        /// OnCreate or OnCreateDialogs, or null before that.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::WallAssemblyControls.SubWallAssemblyControl GetWallAssemblyControl()
        {
            return wallAssemblyControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetWallAssemblyControl(global::WallAssemblyControls.SubWallAssemblyControl a)
        {
            wallAssemblyControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::OpeningEditors.SubOpeningControl GetOpeningControl()
        {
            return openingControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetOpeningControl(global::OpeningEditors.SubOpeningControl a)
        {
            openingControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::WallOpeningInfo.SubInfoControl GetInfoControl()
        {
            return infoControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetInfoControl(global::WallOpeningInfo.SubInfoControl a)
        {
            infoControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubPreferencesControl GetPreferencesControl()
        {
            return preferencesControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetPreferencesControl(global::REX.ATimberFraming.Resources.Dialogs.SubPreferencesControl a)
        {
            preferencesControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubStudLeftControl GetStudLeftControl()
        {
            return studLeftControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetStudLeftControl(global::REX.ATimberFraming.Resources.Dialogs.SubStudLeftControl a)
        {
            studLeftControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubStudRightControl GetStudRightControl()
        {
            return studRightControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetStudRightControl(global::REX.ATimberFraming.Resources.Dialogs.SubStudRightControl a)
        {
            studRightControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubStudTopControl GetStudTopControl()
        {
            return studTopControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetStudTopControl(global::REX.ATimberFraming.Resources.Dialogs.SubStudTopControl a)
        {
            studTopControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubStudBottomControl GetStudBottomControl()
        {
            return studBottomControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetStudBottomControl(global::REX.ATimberFraming.Resources.Dialogs.SubStudBottomControl a)
        {
            studBottomControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubOpeningHeaderControl GetOpeningHeaderControl()
        {
            return openingHeaderControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetOpeningHeaderControl(global::REX.ATimberFraming.Resources.Dialogs.SubOpeningHeaderControl a)
        {
            openingHeaderControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubOpeningKingStudsControl GetOpeningKingStudsControl()
        {
            return openingKingStudsControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetOpeningKingStudsControl(global::REX.ATimberFraming.Resources.Dialogs.SubOpeningKingStudsControl a)
        {
            openingKingStudsControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubOpeningStudSillControl GetOpeningStudSillControl()
        {
            return openingStudSillControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetOpeningStudSillControl(global::REX.ATimberFraming.Resources.Dialogs.SubOpeningStudSillControl a)
        {
            openingStudSillControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::StudPlacement.FreePositionControl GetFreePositionControl()
        {
            return freePositionControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetFreePositionControl(global::StudPlacement.FreePositionControl a)
        {
            freePositionControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubConnectionControl GetConnectionControl()
        {
            return connectionControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetConnectionControl(global::REX.ATimberFraming.Resources.Dialogs.SubConnectionControl a)
        {
            connectionControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::ConnectionList.HardwareControl GetHardwareControl()
        {
            return hardwareControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetHardwareControl(global::ConnectionList.HardwareControl a)
        {
            hardwareControl = a;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubPanelBlocking GetPanelBlockingControl()
        {
            return panelBlockingControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetPanelBlockingControl(global::REX.ATimberFraming.Resources.Dialogs.SubPanelBlocking a)
        {
            panelBlockingControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::REX.ATimberFraming.Resources.Dialogs.SubPanelStuds GetPanelStudsControl()
        {
            return panelStudsControl;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetPanelStudsControl(global::REX.ATimberFraming.Resources.Dialogs.SubPanelStuds a)
        {
            panelStudsControl = a;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::TimberFramingView.FramingView GetFramingView()
        {
            return framingView;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetFramingView(global::TimberFramingView.FramingView a)
        {
            framingView = a;
        }
        /// <summary>
        /// The engine is set in OnCreate, so any callback that uses it needs OnCreate to have run
        /// first.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::FramingEngine.CoreEngine GetCoreEngine()
        {
            return coreEngine;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetCoreEngine(global::FramingEngine.CoreEngine a)
        {
            coreEngine = a;
        }
        /// <summary>
        /// Returns the same object as GetData, typed as the extension's own data class so callers
        /// can reach its members without casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public REX.ATimberFraming.Data GetDataStore()
        {
            return data;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::ExtensionResults.ResultStore GetResultStore()
        {
            return results;
        }
        /// <summary>
        /// Returns the object created in the constructor, exposed through the framework's base
        /// results type.
        /// </summary>
        public override REX.Common.REXResults GetResults()
        {
            return results;
        }
        public override REX.Common.REXData GetData()
        {
            return data;
        }
        /// <summary>
        /// Keeps the live data aside and gives the framework a fresh, defaulted object to load
        /// into, so a failed load cannot damage the live data. OnDataLoaded must follow, because it
        /// restores from previousData.
        /// </summary>
        public override bool OnDataLoad()
        {
            previousData = data;
            data = new REX.ATimberFraming.Data(this);
            data.SetDefaults();
            return base.OnDataLoad();
        }
        public override void OnDataLoaded(bool success)
        {
            if (success)
            {
                // On success, only the stud info ids read into the temporary object are copied
                // into the kept data, and the rest of the loaded values are dropped. For example,
                // if two ids were loaded, both are added to previousData, which then becomes the
                // live data again.
                foreach (var item in data.OldStuds.StudInfoIds) previousData.OldStuds.Add_StudInfoId(item.Key, item.Value);
                data = previousData;
            }
            else
            {
                // On failure, the kept data is restored unchanged, and a message is shown saying
                // the geometry is not supported.
                data = previousData;
                global::System.Windows.Forms.MessageBox.Show(GetWindowForParent(), REX.ATimberFraming.Resources.Strings.Texts.RexNotSupportedGeometryText(), REX.ATimberFraming.Resources.Strings.Texts.RexModuleDescriptionText());
            }
            base.OnDataLoaded(success);
        }
        public override bool OnDataSave()
        {
            return base.OnDataSave();
        }
        public override void OnDataSaved(bool success)
        {
            base.OnDataSaved(success);
        }
        /// <summary>
        /// Settings are created on first request and reused after that.
        /// </summary>
        public override REX.Common.REXExtensionSettings GetSettings()
        {
            if (settings == null)
            {
                settings = new global::Settings.ExtensionSettings(this);
            }
            return settings;
        }
    }
}
