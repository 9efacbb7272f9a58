// Stand-in for Autodesk's REX framework (REX.Common): the system object (caption, error list), the progress
// window, the UI commands and the layout pages, written from the callers in src/; not Autodesk's code.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Common
{
    #region System and errors

    /// <summary>Severity of an error.</summary>
    public enum REXErrorLevel { Error, Warning, Serious }

    /// <summary>
    /// The extension's system object: the main window caption and the error list.
    /// </summary>
    public class REXSystem
    {
        private readonly REXExtension extension;

        internal REXSystem(REXExtension ext)
        {
            extension = ext;
            SystemBase = new REXSystemBase();
        }

        /// <summary>The main window caption, set by <see cref="SetCaption"/>.</summary>
        public string Caption { get; private set; }
        public REXSystemBase SystemBase { get; }
        public REXErrors Errors => SystemBase.Errors;

        /// <summary>Sets the main window caption to the application's module description.</summary>
        public void SetCaption()
        {
            Caption = extension.ThisApplication.GetText("REX_ModuleDescription");
        }
    }

    /// <summary>Holder of the error list.</summary>
    public class REXSystemBase
    {
        public REXErrors Errors { get; } = new REXErrors();
    }

    /// <summary>
    /// Errors collected during a step, shown together in a message box.
    /// </summary>
    public class REXErrors
    {
        private readonly List<(string Module, string Message, REXErrorLevel Level)> errors = new List<(string, string, REXErrorLevel)>();

        /// <summary>True when any error is queued.</summary>
        public bool Is => errors.Count > 0;

        public void AddError(string module, string message, object tag)
        {
            AddError(module, message, tag, REXErrorLevel.Error);
        }

        public void AddError(string module, string message, object tag, REXErrorLevel level)
        {
            errors.Add((module, message, level));
        }

        /// <summary>Shows the queued errors in a message box (or gives them to <see cref="REXExtension.UserAnswer"/>).</summary>
        public void Show(bool modal, IWin32Window owner)
        {
            if (!Is)
                return;
            string caption = errors[0].Module;
            string text = string.Join("\n", errors.Select(e => e.Level + ": " + e.Message));
            if (REXExtension.UserAnswer != null)
                REXExtension.UserAnswer(caption, text);
            else
                MessageBox.Show(owner, text, caption, MessageBoxButtons.OK,
                    errors.Any(e => e.Level != REXErrorLevel.Warning) ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
        }

        public void Clear()
        {
            errors.Clear();
        }
    }

    #endregion

    #region Progress

    /// <summary>
    /// A small window with a progress bar advancing one step per <see cref="Step"/>.
    /// </summary>
    internal sealed class REXProgressForm : Form, IREXProgress
    {
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Step = 1 };

        public REXProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 28);
            Controls.Add(bar);
        }

        public string Header { set => Text = value; }

        public int Steps
        {
            set
            {
                bar.Value = 0;
                bar.Maximum = value;
            }
        }

        public void Step()
        {
            bar.PerformStep();
            bar.Update();
        }

        void IREXProgress.Show(IWin32Window owner)
        {
            if (Visible)
                return;
            if (owner == null)
                Show();
            else
                Show(owner);
            Update();
        }
    }

    #endregion

    #region UI and layout

    /// <summary>
    /// The extension's UI commands.
    /// </summary>
    public class REXUI
    {
        /// <summary>How a layout item is shown.</summary>
        [System.Flags]
        public enum SetupOptions { TabPage = 1 }

        /// <summary>Names of the hidden commands (the main form hides its controls of these names).</summary>
        internal HashSet<string> HiddenCommands { get; } = new HashSet<string>();

        public void HideCommand(string commandName)
        {
            HiddenCommands.Add(commandName);
        }
    }

    /// <summary>
    /// One page of the main form: caption, dialog, the view beside it and the tab icon.
    /// </summary>
    public class REXLayoutItem
    {
        public enum LayoutType { Form }

        public REXLayoutItem(LayoutType type, string name, string group, string description, REXUI.SetupOptions options, Control dialog, Control view, Image image)
        {
            Name = name;
            Description = description;
            Dialog = dialog;
            View = view;
            Image = image;
        }

        public string Name { get; }
        public string Description { get; }
        public Control Dialog { get; }
        public Control View { get; }
        public Image Image { get; }
    }

    /// <summary>
    /// The pages of the main form.
    /// </summary>
    public class REXLayout
    {
        /// <summary>Layout option flags (stored; the plain main form needs none of them).</summary>
        public long ConstOptions { get; set; }
        /// <summary>The pages, in order.</summary>
        public List<REXLayoutItem> Items { get; } = new List<REXLayoutItem>();

        public void AddLayout(REXLayoutItem item)
        {
            Items.Add(item);
        }
    }

    #endregion
}
