// Stand-in for Autodesk's REX framework (REX.Common): the extension's main form, its controls and panels,
// written from the callers in src/; not Autodesk's code.
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// The extension's main window: the layout items as tab pages, each showing its dialog beside the item's view,
    /// and the buttons Run, Cancel and Clear. Hosts and tests without a user drive the buttons through
    /// <see cref="RunExtension"/>, <see cref="CancelExtension"/> and <see cref="ClearExtension"/>, for example
    /// from the static <see cref="Opened"/> event.
    /// </summary>
    public class REXExtensionForm : Form
    {
        /// <summary>Raised when a main form has been shown (modally, by the framework).</summary>
        public static event Action<REXExtensionForm> Opened;

        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill, ImageList = new ImageList() };
        private readonly Panel viewPanel = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private REXCanCloseType closeType = REXCanCloseType.Cancel;
        private REXLayoutItem activeItem;

        public REXExtensionForm(REXExtension ext)
        {
            ThisExtension = ext;
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterParent;
            AddButton("buttonCancel", "Cancel", CancelExtension);
            AddButton("buttonRun", "Run", RunExtension);
            AddButton("buttonClear", "Clear", ClearExtension);
            var dialogPanel = new Panel { Dock = DockStyle.Left, Width = 530 };
            dialogPanel.Controls.Add(tabs);
            Controls.Add(viewPanel);
            Controls.Add(dialogPanel);
            Controls.Add(buttons);
            tabs.SelectedIndexChanged += (s, e) => ActivatePage();
        }

        public REXExtension ThisExtension { get; }

        /// <summary>Run: asks the extension whether it can run, runs it, shows errors and results, and closes with Succeeded.</summary>
        public void RunExtension()
        {
            if (!ThisExtension.OnCanRun())
                return;
            ThisExtension.OnRun();
            ShowErrors();
            ThisExtension.OnShowResults();
            Finish(REXResultType.Succeeded, DialogResult.OK);
        }

        /// <summary>Cancel: closes with CancelByUser.</summary>
        public void CancelExtension()
        {
            Finish(REXResultType.CancelByUser, DialogResult.Cancel);
        }

        /// <summary>Clear: runs the extension's clear path (OnClear, then OnRun, in the run context "OperationClear");
        /// closes with Succeeded when cleared, otherwise shows the errors and stays open.</summary>
        public void ClearExtension()
        {
            REXContextControl control = ThisExtension.ExtensionContext.Control;
            string runContext = control.RunContext;
            control.RunContext = "OperationClear";
            bool cleared = ThisExtension.OnClear(out bool implemented);
            if (cleared && implemented)
                ThisExtension.OnRun();
            control.RunContext = runContext;
            ShowErrors();
            if (cleared)
                Finish(REXResultType.Succeeded, DialogResult.OK);
        }

        protected override void OnLoad(EventArgs e)
        {
            Text = ThisExtension.System.Caption ?? Text;
            if (tabs.TabPages.Count == 0)
            {
                foreach (REXLayoutItem item in ThisExtension.Layout.Items)
                {
                    var page = new TabPage(item.Name) { ToolTipText = item.Description, Tag = item };
                    if (item.Image != null)
                    {
                        tabs.ImageList.Images.Add(item.Image);
                        page.ImageIndex = tabs.ImageList.Images.Count - 1;
                    }
                    item.Dialog.Dock = DockStyle.Fill;
                    page.Controls.Add(item.Dialog);
                    tabs.TabPages.Add(page);
                }
            }
            foreach (Control button in buttons.Controls)
                button.Visible = !ThisExtension.UI.HiddenCommands.Contains(button.Name);
            ActivatePage();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Opened?.Invoke(this);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !ThisExtension.OnCanClose(closeType);
            base.OnFormClosing(e);
        }

        private void AddButton(string name, string text, Action action)
        {
            var button = new Button { Name = name, Text = text, Width = 90 };
            button.Click += (s, e) => action();
            buttons.Controls.Add(button);
        }

        /// <summary>Puts the selected item's view beside the tabs and tells the extension.</summary>
        private void ActivatePage()
        {
            if (!(tabs.SelectedTab?.Tag is REXLayoutItem item) || item == activeItem)
                return;
            activeItem = item;
            if (item.View != null && item.View.Parent != viewPanel)
            {
                viewPanel.Controls.Clear();
                item.View.Dock = DockStyle.Fill;
                viewPanel.Controls.Add(item.View);
            }
            ThisExtension.OnActivateLayout(item, true);
        }

        private void ShowErrors()
        {
            REXErrors errors = ThisExtension.System.Errors;
            if (!errors.Is)
                return;
            errors.Show(true, this);
            errors.Clear();
        }

        private void Finish(REXResultType result, DialogResult dialogResult)
        {
            closeType = dialogResult == DialogResult.OK ? REXCanCloseType.Ok : REXCanCloseType.Cancel;
            ThisExtension.Context.Extension.Result = result;
            DialogResult = dialogResult;
        }
    }

    /// <summary>
    /// A control of an extension (a page or a sub-control).
    /// </summary>
    public class REXExtensionControl : UserControl
    {
        public REXExtensionControl()
        {
        }

        public REXExtensionControl(REXExtension ext)
        {
            ThisExtension = ext;
        }

        public REXExtension ThisExtension { get; }
    }

    /// <summary>
    /// A panel hosting a sub-control inside a page. A sub-control may be hosted by several pages: it moves into
    /// the panel whenever the owner page becomes visible.
    /// </summary>
    public class REXExtensionPanel : Panel
    {
        public REXExtension ThisExtension { get; set; }

        public void SetControl(Control control, Control owner, bool fill)
        {
            void Attach()
            {
                if (control.Parent == this)
                    return;
                if (fill)
                    control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            Attach();
            owner.VisibleChanged += (s, e) => { if (owner.Visible) Attach(); };
        }
    }
}
