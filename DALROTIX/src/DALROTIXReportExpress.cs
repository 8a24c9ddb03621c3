using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using DevExpress.XtraReports.Parameters;

namespace DALROTIX
{
    public class DALROTIXReportExpress : DALROTIXReportBase, IDisposable
    {
        public DALROTIXReportExpress(String inPrefix, String inTitle, DALROTIXParmBase inParm, XtraReport inReportDef)
            : base(inPrefix, inTitle, inParm, inReportDef) {
            setup();
            // A default of one copy, because the print handler always writes this value to the
            // printer settings.
            NumberOfCopies = 1;
        }

        /// <summary>
        /// File-based report: no title, so Print first asks the user which file to open.
        /// </summary>
        public DALROTIXReportExpress(String inPref, DALROTIXParmBase inParm)
            : base(inPref, inParm) {
            setup();
            NumberOfCopies = 1;

        }

        public DALROTIXReportExpress(String inPrefix, String inTitle, DALROTIXParmBase inParm)
            : base(inPrefix, inTitle, inParm) {
            setup();
            NumberOfCopies = 1;
        }
        /**
         * PrinterSet 
         *  Developer let's us tweak the print settings we want to use in special reports which can't normally be done with 
         *  report viewer, you must print from the report reference and pass in your own settings
         */
        public PrinterSettings PrintSet { get; set; }           // Developer use - tweak Printer Settings

        public short NumberOfCopies { get; set; }               // Developer use - DevExpress ignores this setting in reporter

        public email emailMapi { get; set; }                    // MAPI Opens up default mail application, if blank no email attachment
        public email emailSMTP { get; set; }                    // SMTP semd email via settings in report engine.  (if not prompting for email needs to be in report).

        /// <summary>
        /// Disposes the report layout in use, so a caller can hold the report in a using block.
        /// </summary>
        public void Dispose() {
            IDisposable layout = reportDef as IDisposable;
            if (layout != null) {
                layout.Dispose();
            }
        }

        public static string ExpressFileExtension {
            get {
                return "repx";
            }
        }

        /// <summary>The reports given and those on disk, as Express reports</summary>
        public DALROTIXReportExpress[] List(out string[] nameList, params DALROTIXReportExpress[] inReports) {
            DALROTIXReportBase[] reports = base.List(out nameList, inReports);
            return reports == null ? null : Array.ConvertAll(reports, report => (DALROTIXReportExpress)report);
        }

        protected override DALROTIXReportBase GetReport(string inprefix, DALROTIXParmBase inparm) {
            return new DALROTIXReportExpress(inprefix, inparm);
        }

        public override string FileExtension() {
            return DALROTIXReportExpress.ExpressFileExtension;
        }

        protected override bool SetReportDef() {
            try {
                XtraReport workReport;
                try {
                    // If FromFile fails, LoadLayout is tried as a fallback on the same path. If
                    // that also throws, the outer catch logs it and returns false, which makes
                    // Print ask for a file.
                    workReport = XtraReport.FromFile(FileNameWPath, true);
                } catch(Exception e) {
                    DALROTIXInfo.CurrentLogger.logCritical(string.Format("Report Def FromFile Error{0}", e.Message));
                    workReport = new XtraReport();
                    workReport.LoadLayout(FileNameWPath);
                }
                reportDef = workReport;
            } catch(Exception e) {
                DALROTIXInfo.CurrentLogger.logCritical(string.Format("Report Def LoadLayout Error{0}", e.Message));
                return false;
            }
            return true;
        }

        protected override void PrintReport(enReportPrint printMethod) {
            string job = printMethod.ToString();
            // If no definition was loaded, nothing is printed and no message is shown.
            if(reportDef == null) {
                return;
            }
            XtraReport workReport = (XtraReport)reportDef;

            if(SuppressMarginWarning) {
                workReport.PrintingSystem.ShowMarginsWarning = false;
            }
            try {
                // for some reason grabbing the system PrinterSettings from XtraReport.Print will not change the settings.
                workReport.PrintingSystem.StartPrint += new PrintDocumentEventHandler(reportPrintHandler);
                // update our parameter report elements
                UpdateParameters(workReport);
                // RequestParameters is applied after UpdateParameters, so a parameter prompt shows
                // the supplied values.
                workReport.RequestParameters = RequestParameters;
                switch(printMethod) {
                    case enReportPrint.PrintPreview:
                        workReport.DataSource = dataSource;
                        if(emailMapi != null) {
                            emailMapi.SetupMAPI(workReport, true);
                        }
                        workReport.ShowPreviewDialog();    // within report 
                        break;

                    case enReportPrint.PrintDialog:
                        workReport.DataSource = dataSource;
                        workReport.PrintDialog();    // within report 
                        break;

                    case enReportPrint.Design:
                        // Design does not bind the data source; the save handler receives the
                        // current path and extension so it writes to the same definition file.
                        using(XRDesignFormEx designForm = new XRDesignFormEx()) {
                            XRDesignPanel designPanel = designForm.DesignPanel;

                            designPanel.AddCommandHandler(new ReportExpressSaveCommandHandler(designPanel, IsCustom, Prefix,
                                FilePath, FileExtension(), FileNameWPath));

                            designPanel.OpenReport(workReport);
                            designForm.ShowDialog();
                            designPanel.CloseReport();
                        }
                        break;

                    case enReportPrint.PrintPDF:
                        workReport.DataSource = dataSource;
                        // Defaults: the local document folder and "PDF.PDF". Example: "Invoice" in
                        // "C:\Docs" becomes "C:\Docs\Invoice.PDF". These defaults persist on the
                        // object for later exports.
                        if(DALROTIXConvert.IsBlank(PdfPath)) {
                            PdfPath = DALROTIXInfo.LocalDocumentPath;
                        }
                        if(DALROTIXConvert.IsBlank(PdfFileName)) {
                            PdfFileName = "PDF";
                        }
                        if(!PdfFileName.EndsWith(".PDF", StringComparison.OrdinalIgnoreCase)) {
                            PdfFileName = String.Format("{0}.PDF", PdfFileName);
                        }
                        string outPdf;
                        if(PdfPath.EndsWith("\\")) {
                            outPdf = PdfPath + PdfFileName;
                        } else {
                            outPdf = String.Format(@"{0}\{1}", PdfPath, PdfFileName);
                        }
                        // The output path is added to the job text so an export error names the
                        // file.
                        job = String.Format("{0}:{1}", job, outPdf);
                        workReport.ExportToPdf(outPdf);
                        break;

                    case enReportPrint.Print:
                        workReport.DataSource = dataSource;
                        workReport.Print();    // use the settings from the project when creating the report
                        break;

                    // Email only binds the data; the SMTP send below does the sending.
                    case enReportPrint.Email:
                        workReport.DataSource = dataSource;
                        break;
                }
                // SMTP sending runs after every method, including preview and print, whenever
                // emailSMTP is set.
                if(emailSMTP != null) {
                    emailSMTP.SendSmtp(workReport);
                }
            } catch(Exception e) {
                using(DALROTIXError cerror = new DALROTIXError(job, e)) {
                    cerror.ShowDialog();
                }
            }
        }

        // 4/6/2012 Device recommended past handlers of printer settings to Print or ShowPreviewDialog, not the method used to begin printing the report
        private void reportPrintHandler(object sender, PrintDocumentEventArgs e) {
            // The first job captures the printer's settings, and later jobs reuse them. Copies
            // always come from NumberOfCopies, overriding any copies chosen in a print dialog.
            if(PrintSet == null) {
                PrintSet = e.PrintDocument.PrinterSettings;
            } else {
                e.PrintDocument.PrinterSettings = PrintSet;
            }
            e.PrintDocument.PrinterSettings.Copies = NumberOfCopies;
        }

        // update our parameter fields
        private void UpdateParameters(XtraReport workReport) {
            if(repParameters == null) {
                return;
            }
            // Only report parameters whose names match a key are set; keys with no matching
            // parameter are ignored, and values are assigned as strings.
            if(repParameters.Count < 1) {
                return;
            }
            ParameterCollection repParms = workReport.Parameters;
            foreach(Parameter p in repParms) {
                string value;
                if(repParameters.TryGetValue(p.Name, out value)) {
                    p.Value = value;
                }
            }
        }
    }
}
