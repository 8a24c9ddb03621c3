// Stand-in for DevExpress XtraReports/XtraPrinting, written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UserDesigner;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report: bands of controls filled from the rows of DataSource/DataMember.</summary>
    public class XtraReport : Component, ISupportInitialize
    {
        /// <summary>Page size in hundredths of an inch (US Letter).</summary>
        internal const float PageWidth = 850F, PageHeight = 1100F;

        public BandCollection Bands { get; } = new BandCollection();
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();
        public string Version { get; set; } = "";
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        /// <summary>
        /// This is only stored. Nothing here prompts for parameters, as DevExpress does before a
        /// preview.
        /// </summary>
        public bool RequestParameters { get; set; } = true;
        public ReportPrintingSystem PrintingSystem { get; } = new ReportPrintingSystem();

        /// <summary>Pages built by the last CreateDocument.</summary>
        internal List<ReportPage> Pages { get; private set; } = new List<ReportPage>();

        public event DesignerLoadedEventHandler DesignerLoaded;

        public void BeginInit() { }

        public void EndInit() { }

        public void CreateDocument() => Pages = ReportLayout.Build(this);

        public void ShowPreview() => ShowPreview(false);

        public void ShowPreviewDialog() => ShowPreview(true);

        private void ShowPreview(bool modal)
        {
            CreateDocument();
            new ReportPrintDocument(this).ShowPreview(modal);
        }

        public void Print()
        {
            CreateDocument();
            using (var document = new ReportPrintDocument(this))
                document.Print();
        }

        public void PrintDialog()
        {
            CreateDocument();
            using (var document = new ReportPrintDocument(this))
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    document.Print();
            }
        }

        public void ExportToPdf(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToPdf(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            CreateDocument();
            PdfExport.Write(this, stream);
        }

        public void SaveLayout(string path) => ReportLayoutFile.Save(this, path);

        public void LoadLayout(string path) => ReportLayoutFile.Load(this, path);

        /// <summary>
        /// loadState is ignored here. DevExpress uses it to decide whether the saved report state
        /// is restored.
        /// </summary>
        public static XtraReport FromFile(string path, bool loadState)
        {
            var report = new XtraReport();
            report.LoadLayout(path);
            return report;
        }

        public void ShowDesignerDialog()
        {
            using (var form = new XRDesignFormEx())
            {
                form.DesignPanel.OpenReport(this);
                form.ShowDialog();
                form.DesignPanel.CloseReport();
            }
        }

        internal void OnDesignerLoaded(DesignerLoadedEventArgs e) => DesignerLoaded?.Invoke(this, e);
    }

    /// <summary>The report's printing settings; StartPrint is raised before a print job starts.</summary>
    public class ReportPrintingSystem : PrintingSystem
    {
        public bool ShowMarginsWarning { get; set; } = true;
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        public event PrintDocumentEventHandler StartPrint;

        internal void OnStartPrint(PrintDocument document) =>
            StartPrint?.Invoke(this, new PrintDocumentEventArgs(document));
    }
}
