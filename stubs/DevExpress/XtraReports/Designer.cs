// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
// The report designer is a plain form that lists the report's controls, edits the selected one's
// properties, previews the report and saves through the command handlers (or the Save/Save As
// menu commands) that the caller installs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportCommand { SaveFile, SaveFileAs }

    public enum ReportState { None, Opened, Changed, Saved }

    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args);
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
    }

    public static class UICommands
    {
        private static readonly Guid Group = new Guid("5b7e3c1a-0f4e-4d6b-9a51-6c2f3e8d7a10");
        public static readonly CommandID SaveFile = new CommandID(Group, 1);
        public static readonly CommandID SaveFileAs = new CommandID(Group, 2);
    }

    public delegate void DesignerLoadedEventHandler(object sender, DesignerLoadedEventArgs e);

    public class DesignerLoadedEventArgs : EventArgs
    {
        public DesignerLoadedEventArgs(IDesignerHost designerHost) { DesignerHost = designerHost; }

        public IDesignerHost DesignerHost { get; }
    }

    /// <summary>
    /// This form holds only the design panel. The XtraReports designer form also has toolbars, a
    /// toolbox and docked panels such as the field list and the property grid.
    /// </summary>
    public class XRDesignFormEx : Form
    {
        public XRDesignFormEx()
        {
            Text = "Report Designer";
            Size = new Size(960, 560);
            StartPosition = FormStartPosition.CenterParent;
            DesignPanel = new XRDesignPanel { Dock = DockStyle.Fill };
            Controls.Add(DesignPanel);
        }

        public XRDesignPanel DesignPanel { get; }
    }

    public class XRDesignPanel : UserControl
    {
        private readonly List<ICommandHandler> handlers = new List<ICommandHandler>();
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Right, Width = 280, HelpVisible = false, ToolbarVisible = false };
        private DesignSurface surface;

        public XRDesignPanel()
        {
            foreach (string column in new[] { "Band", "Control", "Type", "Text", "Binding" })
                list.Columns.Add(column, column == "Binding" ? 240 : 120);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var saveAs = new Button { Text = "Save As...", AutoSize = true };
            var save = new Button { Text = "Save", AutoSize = true };
            var preview = new Button { Text = "Preview", AutoSize = true };
            saveAs.Click += (s, e) => ExecCommand(ReportCommand.SaveFileAs);
            save.Click += (s, e) => ExecCommand(ReportCommand.SaveFile);
            preview.Click += (s, e) => Report?.ShowPreviewDialog();
            buttons.Controls.AddRange(new Control[] { saveAs, save, preview });
            list.SelectedIndexChanged += (s, e) =>
                properties.SelectedObject = list.SelectedItems.Count == 0 ? null : list.SelectedItems[0].Tag;
            properties.PropertyValueChanged += (s, e) => ShowChange();
            Controls.Add(list);
            Controls.Add(properties);
            Controls.Add(buttons);
        }

        public XtraReport Report { get; private set; }
        public ReportState ReportState { get; set; }

        public void AddCommandHandler(ICommandHandler handler) => handlers.Add(handler);

        /// <summary>Lists the report's controls, puts the report on a designer site that serves this panel
        /// and the menu commands, and raises the report's DesignerLoaded.</summary>
        public void OpenReport(XtraReport report)
        {
            Report = report;
            list.Items.Clear();
            foreach (Band band in report.Bands)
                AddRows(band.Name, band.Controls);

            var services = new ServiceContainer();
            var commands = new MenuCommandService(services);
            // Save and Save As both run the same file dialog here. In XtraReports, Save writes to
            // the file the report was loaded from or last saved to, and asks for a name only when
            // there is none.
            commands.AddCommand(new MenuCommand((s, e) => SaveWithDialog(), UICommands.SaveFile));
            commands.AddCommand(new MenuCommand((s, e) => SaveWithDialog(), UICommands.SaveFileAs));
            services.AddService(typeof(IMenuCommandService), commands);
            services.AddService(typeof(XRDesignPanel), this);
            surface = new DesignSurface(services);
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            report.Site = new PanelSite(report, surface);
            ReportState = ReportState.Opened;
            report.OnDesignerLoaded(new DesignerLoadedEventArgs(host));
        }

        public void CloseReport()
        {
            if (Report != null)
                Report.Site = null;
            surface?.Dispose();
            surface = null;
            Report = null;
            list.Items.Clear();
            properties.SelectedObject = null;
            ReportState = ReportState.None;
        }

        private void AddRows(string band, IEnumerable<XRControl> controls)
        {
            foreach (XRControl control in controls)
            {
                XRBinding binding = control.DataBindings.FirstOrDefault();
                list.Items.Add(new ListViewItem(new[] { band, control.Name, control.GetType().Name, control.Text,
                    binding == null ? "" : binding.PropertyName + ": " + binding.DataMember }) { Tag = control });
                AddRows(band, control.Controls);
            }
        }

        /// <summary>After a property is edited: the row shows the control's new name and text, and the report is changed.</summary>
        private void ShowChange()
        {
            foreach (ListViewItem row in list.SelectedItems)
            {
                var control = (XRControl)row.Tag;
                row.SubItems[1].Text = control.Name;
                row.SubItems[3].Text = control.Text;
            }
            ReportState = ReportState.Changed;
        }

        /// <summary>The handlers added last are asked first; one that clears useNextHandler ends the
        /// search, otherwise the designer's menu command runs.</summary>
        private void ExecCommand(ReportCommand command)
        {
            for (int i = handlers.Count - 1; i >= 0; i--)
            {
                bool useNextHandler = true;
                if (handlers[i].CanHandleCommand(command, ref useNextHandler))
                    handlers[i].HandleCommand(command, new object[0]);
                if (!useNextHandler)
                    return;
            }
            var commands = (IMenuCommandService)surface?.GetService(typeof(IMenuCommandService));
            commands?.FindCommand(command == ReportCommand.SaveFile ? UICommands.SaveFile : UICommands.SaveFileAs)?.Invoke();
        }

        private void SaveWithDialog()
        {
            using (var dialog = new SaveFileDialog { Filter = "Report layout|*.repx", DefaultExt = "repx" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Report.SaveLayout(dialog.FileName);
                ReportState = ReportState.Saved;
            }
        }

        private class PanelSite : ISite
        {
            private readonly IServiceProvider services;

            public PanelSite(IComponent component, IServiceProvider services)
            {
                Component = component;
                this.services = services;
            }

            public IComponent Component { get; }
            public IContainer Container => null;
            public bool DesignMode => true;
            public string Name { get; set; }
            public object GetService(Type serviceType) => services.GetService(serviceType);
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner.Native { internal static class NamespaceHolder { } }
