// Stand-in for Autodesk's REX framework (REX.Common): the application, the extension and its life cycle,
// extension objects, data, results and settings, written from the callers in src/; not Autodesk's code.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace REX.Common
{
    /// <summary>Constants of the framework.</summary>
    public static class REXConst
    {
        /// <summary>Name of the engine version the extensions run on.</summary>
        public const string ENG_DedicatedVersionName = "REX.Dedicated";
    }

    /// <summary>Why the extension is asked whether it can close.</summary>
    public enum REXCanCloseType { Ok, Cancel }

    /// <summary>An error of the framework or the extension.</summary>
    public class REXException : Exception
    {
        public REXException() { }
        public REXException(string message) : base(message) { }
    }

    #region Application

    /// <summary>
    /// An application: owns its extension and the run context.
    /// </summary>
    public abstract class REXApplication
    {
        /// <summary>The run context, set by <see cref="REXFoundationApplication.Create"/>.</summary>
        public REXContext Context2 { get; internal set; }

        public abstract REXExtension GetExtension();
        public abstract string GetText(string name);
        public abstract string GetVersion(REXVersionType version);
    }

    /// <summary>
    /// The entry of the framework: creates the application and drives its extension.
    /// </summary>
    public class REXFoundationApplication
    {
        /// <summary>The application, set by <see cref="OnCreateApplication"/>.</summary>
        protected REXApplication ApplicationRef;

        public REXFoundationApplication()
        {
            OnCreateApplication();
        }

        /// <summary>Creates the application (derived classes set <see cref="ApplicationRef"/>).</summary>
        protected virtual void OnCreateApplication()
        {
        }

        /// <summary>Gives the context to the application and creates the extension.</summary>
        public bool Create(ref REXContext context)
        {
            ApplicationRef.Context2 = context;
            if (string.IsNullOrEmpty(context.Extension.Name))
                context.Extension.Name = ApplicationRef.GetType().Assembly.GetName().Name;
            return ApplicationRef.GetExtension().Create();
        }

        /// <summary>Runs the extension's dialogs; the outcome is in the context's Extension.Result.</summary>
        public bool Show()
        {
            return ApplicationRef.GetExtension().ShowDialogs();
        }
    }

    /// <summary>
    /// Fills a run context from Revit's external command.
    /// </summary>
    public class REXDirectRevitAccess
    {
        public void PresetContext(ref ExternalCommandData data, ref string message, ref ElementSet elements, ref REXContext context)
        {
            context.Product.Type = REXInterfaceType.Revit;
            context.Product.CommandData = data;
        }
    }

    #endregion

    #region Extension

    /// <summary>
    /// An extension: the framework services it uses and the life cycle the framework drives:
    /// <see cref="Create"/> (<see cref="OnCreate"/>), then <see cref="OnCreateDialogs"/>, <see cref="OnCreateLayout"/>,
    /// <see cref="OnSetDialogs"/>, <see cref="OnSetData"/>, the main form (<see cref="GetForm"/>) with Run, Cancel and Clear,
    /// and <see cref="OnClose"/>.
    /// </summary>
    public class REXExtension
    {
        /// <summary>
        /// Answers the framework's questions and takes its messages (caption, text; true = yes) instead of a
        /// message box, for hosts and tests that run without a user. Null shows message boxes.
        /// </summary>
        public static Func<string, string, bool> UserAnswer { get; set; }

        private REXExtensionForm shownForm;

        public REXExtension(REXApplication app)
        {
            ThisApplication = app;
            System = new REXSystem(this);
            UI = new REXUI();
            Layout = new REXLayout();
            Units = new REXUnits();
            DFM = new REXDFM();
            Revit = new REXRevitAccess(this);
            Progress = new REXProgressForm();
        }

        #region Services

        public REXApplication ThisApplication { get; }
        /// <summary>The run context.</summary>
        public REXContext Context => ThisApplication.Context2;
        /// <summary>The run context (its Control.RunContext names the current operation).</summary>
        public REXContext ExtensionContext => ThisApplication.Context2;
        public REXSystem System { get; }
        public REXUI UI { get; }
        public REXLayout Layout { get; }
        public REXUnits Units { get; }
        public REXDFM DFM { get; }
        public REXRevitAccess Revit { get; }
        public IREXProgress Progress { get; }

        /// <summary>The window to own the extension's message boxes: the main form while shown.</summary>
        public IWin32Window GetWindowForParent()
        {
            return (IWin32Window)shownForm ?? (Context?.Control.Parent as IWin32Window);
        }

        /// <summary>Asks a yes/no question; true on yes.</summary>
        public bool RunQuestion(string caption, string text)
        {
            if (UserAnswer != null)
                return UserAnswer(caption, text);
            return MessageBox.Show(GetWindowForParent(), text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion

        #region Life cycle

        public virtual bool Create()
        {
            OnCreate();
            return true;
        }

        public virtual void Setup() { }
        public virtual void OnCreate() { }
        public virtual void OnCreateDialogs() { }
        public virtual void OnCreateLayout() { }
        public virtual void OnSetDialogs() { }
        public virtual void OnSetData() { }
        public virtual bool OnCanRun() => true;
        public virtual void OnRun() { }
        public virtual void OnShowResults() { }
        public virtual bool OnCanClose(REXCanCloseType type) => true;
        public virtual void OnClose() { }
        public virtual void OnActivateLayout(REXLayoutItem item, bool activated) { }
        public virtual void OnErrorSelected(REXErrorsEventArgs args) { }
        public virtual string OnGetText(string name) => name;

        /// <summary>Clears what earlier runs made; <paramref name="implemented"/> tells whether the extension clears at all.</summary>
        public virtual bool OnClear(out bool implemented)
        {
            implemented = false;
            return true;
        }

        public virtual object Command(ref REXCommand command) => null;
        public virtual object Event(ref REXEvent e) => null;

        /// <summary>Called before data is loaded from a host element; false stops the load.</summary>
        public virtual bool OnDataLoad() => true;
        /// <summary>Called after data was loaded from a host element.</summary>
        public virtual void OnDataLoaded(bool success) { }
        /// <summary>Called before data is saved on a host element; false stops the save.</summary>
        public virtual bool OnDataSave() => true;
        /// <summary>Called after data was saved on a host element.</summary>
        public virtual void OnDataSaved(bool success) { }

        public virtual REXExtensionForm GetForm() => null;
        public virtual REXExtensionControl GetControl() => null;
        public virtual REXResults GetResults() => null;
        public virtual REXData GetData() => null;
        public virtual REXExtensionSettings GetSettings() => null;

        /// <summary>
        /// Creates the dialogs and the layout, sets them, and shows the main form modally.
        /// The form's Run, Cancel and Clear set the context's Extension.Result (CancelByUser if it is closed otherwise).
        /// </summary>
        internal bool ShowDialogs()
        {
            OnCreateDialogs();
            OnCreateLayout();
            OnSetDialogs();
            OnSetData();
            Context.Extension.Result = REXResultType.CancelByUser;
            shownForm = GetForm();
            try
            {
                shownForm.ShowDialog(Context.Control.Parent as IWin32Window);
            }
            finally
            {
                shownForm = null;
            }
            OnClose();
            return Context.Extension.Result == REXResultType.Succeeded;
        }

        #endregion
    }

    /// <summary>
    /// An object working for an extension.
    /// </summary>
    public class REXExtensionObject
    {
        public REXExtensionObject(REXExtension ext)
        {
            ThisExtension = ext;
        }

        public REXExtension ThisExtension { get; }
        public REXApplication ThisApplication => ThisExtension.ThisApplication;
    }

    #endregion

    #region Data

    /// <summary>
    /// Base of the extension's data and results.
    /// </summary>
    public class REXExtensionData : REXExtensionObject
    {
        /// <summary>What the data holds: one wall or element, a block of them, or a removal.</summary>
        public enum DataMode { Wall, Element, Block, Removal }

        public REXExtensionData(REXExtension ext) : base(ext) { }
    }

    /// <summary>
    /// The extension's data, saved on and loaded from host elements as a binary stream:
    /// the version, then what the derived class writes in <see cref="OnSave"/>.
    /// </summary>
    public class REXData : REXExtensionData
    {
        public REXData(REXExtension ext) : base(ext) { }

        /// <summary>Version written with the data.</summary>
        public long VersionCurrent { get; set; }
        /// <summary>Version of the data last loaded.</summary>
        public long VersionLoaded { get; private set; }
        /// <summary>What the data holds (Wall).</summary>
        public DataMode Mode { get; }

        /// <summary>Sets the default values.</summary>
        public void SetDefaults()
        {
            OnSetDefaults(REXUnitsSystemType.Metric);
        }

        protected virtual void OnSetDefaults(REXUnitsSystemType unitsSystem) { }
        protected virtual bool OnSave(ref BinaryWriter data) => true;
        protected virtual bool OnLoad(ref BinaryReader data) => true;

        /// <summary>The data as bytes, or null when the derived class fails to save.</summary>
        internal byte[] Save()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(VersionCurrent);
            if (!OnSave(ref writer))
                return null;
            writer.Flush();
            return stream.ToArray();
        }

        /// <summary>Restores the data from bytes written by <see cref="Save"/>.</summary>
        internal bool Load(byte[] bytes)
        {
            var reader = new BinaryReader(new MemoryStream(bytes));
            VersionLoaded = reader.ReadInt64();
            return OnLoad(ref reader);
        }
    }

    /// <summary>The extension's results.</summary>
    public class REXResults : REXExtensionData
    {
        public REXResults(REXExtension ext) : base(ext) { }
    }

    /// <summary>The extension's settings, parsed from XML.</summary>
    public class REXExtensionSettings : REXExtensionObject
    {
        public REXExtensionSettings(REXExtension ext) : base(ext) { }

        public virtual bool OnParse(XmlNode node) => true;
    }

    #endregion
}
