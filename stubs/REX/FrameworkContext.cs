// Stand-in for Autodesk's REX framework (Autodesk.REX.Framework): the run context, engine start-up,
// commands, events and the progress interface, written from the callers in src/; not Autodesk's code.
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace Autodesk.REX.Framework
{
    #region Enumerations

    /// <summary>How the extension is started.</summary>
    public enum REXMode { XtraProgram }

    /// <summary>The host that controls the extension.</summary>
    public enum REXControlMode { Revit }

    /// <summary>Outcome of a run of the extension (None until the form closes).</summary>
    public enum REXResultType { None, Succeeded, CancelByUser, Failed }

    /// <summary>Version asked of the application.</summary>
    public enum REXVersionType { Program, Map, Profile, Engine, ATawSystem }

    /// <summary>The product interface the extension runs in.</summary>
    public enum REXInterfaceType { Revit, Dialog, ExternalAnalytical }

    /// <summary>Kind of a command sent to the extension.</summary>
    public enum REXCommandType { User }

    /// <summary>Unit system given to the data defaults.</summary>
    public enum REXUnitsSystemType { Metric }

    #endregion

    #region Context

    /// <summary>
    /// The run context shared by the framework, the application and the extension.
    /// </summary>
    public class REXContext
    {
        /// <summary>How the extension is controlled, its parent window and the current operation.</summary>
        public REXContextControl Control { get; } = new REXContextControl();
        /// <summary>The extension's name and the outcome of its run.</summary>
        public REXContextExtension Extension { get; } = new REXContextExtension();
        /// <summary>The product (Revit) the extension runs in.</summary>
        public REXContextProduct Product { get; } = new REXContextProduct();
    }

    /// <summary>Control part of <see cref="REXContext"/>.</summary>
    public class REXContextControl
    {
        public REXMode Mode { get; set; }
        public REXControlMode ControlMode { get; set; }
        /// <summary>Parent window of the extension's windows (an IWin32Window or null).</summary>
        public object Parent { get; set; }
        /// <summary>The operation being run ("OperationClear" while clearing).</summary>
        public string RunContext { get; set; }
    }

    /// <summary>Extension part of <see cref="REXContext"/>.</summary>
    public class REXContextExtension
    {
        /// <summary>Name of the extension: the key of its data on host elements.</summary>
        public string Name { get; set; }
        public REXResultType Result { get; set; }
    }

    /// <summary>Product part of <see cref="REXContext"/>.</summary>
    public class REXContextProduct
    {
        public REXInterfaceType Type { get; set; }
        /// <summary>Revit's command data (application and active document).</summary>
        public ExternalCommandData CommandData { get; set; }
    }

    #endregion

    /// <summary>
    /// The framework engine of a version.
    /// </summary>
    public class REXEnvironment
    {
        public REXEnvironment(string versionName)
        {
        }

        /// <summary>Prepares the engine for the context: ready when the context holds Revit's command data.</summary>
        public bool LoadEngine(ref REXContext context)
        {
            context.Extension.Result = REXResultType.None;
            return context.Product.CommandData != null;
        }
    }

    /// <summary>A command sent to the extension.</summary>
    public class REXCommand
    {
        public REXCommandType Command { get; }
        public object CommandObject { get; }
    }

    /// <summary>An event sent to the extension.</summary>
    public class REXEvent
    {
    }

    /// <summary>Arguments of an error selected in the error list.</summary>
    public class REXErrorsEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A progress window advancing one step per <see cref="Step"/> out of <see cref="Steps"/>.
    /// </summary>
    public interface IREXProgress
    {
        string Header { set; }
        int Steps { set; }
        void Step();
        void Show(IWin32Window owner);
        void Hide();
    }
}
