/*
 * Loads DevExpress report layouts from repx files and fills the reports' named parameters from a
 * string dictionary. It then previews, prints, exports to PDF or opens the designer, depending on
 * the requested print method. SetReportDef reads the layout at FileNameWPath into the base-class
 * reportDef, and PrintReport casts it back and applies repParameters before any output. In design
 * mode the designer's Save and Save As commands are replaced, so layouts are written under
 * FilePath with this instance's Prefix. List scans FilePath for matching files and wraps each one
 * in a new instance, alongside any reports passed in.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UserDesigner.Native;
using DALROTIX;
using DALROTIX.Quick;
using System;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace DALROTIX {
   ///<summary>Report Express based on DevExpress</summary>
   public class DALROTIXReportExpress : DALROTIXReportBase {
      /// <summary>
      /// Set through SuppressMarginWarning; when true, PrintReport turns off the printing system's
      /// margins warning before any output.
      /// </summary>
      private bool suppressMarginWarning;
      /// <summary>
      /// Holds values keyed by report parameter name. Every constructor creates it empty through
      /// setup, but SetParameters can replace it with null, after which AddParameters and
      /// UpdateParameters do nothing.
      /// </summary>
      private Dictionary<string, string> repParameters;

      public DALROTIXReportExpress(string inPrefix, string inTitle, DALROTIXParmBase inParm, XtraReport inReportDef) :
         base(inPrefix, inTitle, inParm, inReportDef) {
         setup();
      }

      public DALROTIXReportExpress(string inPref, DALROTIXParmBase inParm):
         base( inPref, inParm) {
            setup();
      }
      public DALROTIXReportExpress( string inPrefix, string inTitle, DALROTIXParmBase inParm):
         base(inPrefix, inTitle, inParm) {
            setup();
      }
      public bool SuppressMarginWarning {
         set { suppressMarginWarning = value; }
      }
      public Dictionary<string, string> SetParameters {
         set {
            repParameters = value;
         }
      }
      /// <summary>
      /// A repeated key overwrites the earlier value, so the last call wins; any exception is
      /// swallowed silently.
      /// </summary>
      public void AddParameters(string key, string value) {
         try {
            if (repParameters != null) {
               if (repParameters.ContainsKey(key)) {
                  repParameters[key] = value;
               } else {
                  repParameters.Add(key, value);
               }
            }
         } catch (Exception) {

         }
      }
      /// <summary>
      /// Replaces the whole dictionary and discards values added earlier with AddParameters, so
      /// call this first when both are used.
      /// </summary>
      public void GetCompanyInfo(DALROTIX.Quick.Session inSession) {
         SetParameters = DALROTIXReportExpressEdit.CompanyInfo(inSession);
      }
      private void setup() {
         repParameters = new Dictionary<string,string>();
      }
      public override string FileExtension() {
         return "repx";
      }

      /// <summary>
      /// On a load failure the message is logged, false is returned and reportDef keeps its
      /// previous value.
      /// </summary>
      protected override bool SetReportDef() {
         XtraReport prt;
         try {
            prt = XtraReport.FromFile(this.FileNameWPath, true);
            reportDef = (object)prt;
         } catch (Exception exc) {
            DALROTIXInfo.CurrentLogger.logError(exc.Message);
            return false;
         }
         return true;
      }
      /// <summary>
      /// Returns silently when no definition is loaded. Parameters are applied for every print
      /// method, including Design, which does not assign dataSource. Exceptions are shown in an
      /// error dialog and not rethrown.
      /// </summary>
      protected override void PrintReport(enReportPrint printMethod) {
         if (reportDef == null) {
            return;
         }
         XtraReport prt = (XtraReport)reportDef;
         
         if (suppressMarginWarning ) {
            prt.PrintingSystem.ShowMarginsWarning = false;
         }
         try {
            UpdateParameters(prt);   
            switch (printMethod) {
               case enReportPrint.PrintPreview:
                  prt.DataSource = dataSource;
                  prt.ShowPreviewDialog();
                  break;
               case enReportPrint.PrintDialog:
                  prt.DataSource = dataSource;
                  prt.PrintDialog();
                  break;
               case enReportPrint.Design:
                  prt.DesignerLoaded += new DesignerLoadedEventHandler(OnDesignerLoaded);
                  prt.ShowDesignerDialog();
                  break;
               case enReportPrint.PrintPDF:
                  prt.DataSource = dataSource;
                  string pdfFile;
                  // Blank settings fall back to defaults, and the defaults are written back to the
                  // properties, so later calls reuse them. For example, PdfPath "C:\Docs" with
                  // PdfFileName "Sales" gives "C:\Docs\Sales.PDF". A name already ending in
                  // ".pdf", in any case, gets no extra extension.
                  if ( DALROTIXConvert.IsBlank( PdfPath )) {
                     PdfPath = DALROTIXInfo.LocalDocumentPath;
                  }
                  if( DALROTIXConvert.IsBlank( PdfFileName ) ) {
                     PdfFileName = "PDF";
                  }
                  if( !PdfFileName.EndsWith(".PDF",StringComparison.OrdinalIgnoreCase)){
                     PdfFileName += ".PDF";
                  }
                  if( PdfPath.EndsWith("\\"))  {
                     pdfFile = PdfPath + PdfFileName;
                  } else {
                     pdfFile = PdfPath + "\\"+ PdfFileName;
                  }
                  prt.ExportToPdf(pdfFile);
                  break;

               case enReportPrint.Print:
               // Print and any value not listed above both send the report straight to the
               // printer.
               default:
                  prt.DataSource = dataSource;
                  prt.Print();
                  break;
            }
         } catch (Exception exc) {
            using (DALROTIXError inf = new DALROTIXError(exc)) {
               inf.ShowDialog();
            }
         }
      }
      /// <summary>
      /// Report parameters with no matching key keep their current value, and keys with no matching
      /// parameter are ignored; every value is assigned as a string.
      /// </summary>
      private void UpdateParameters(XtraReport workReport) {
         if (repParameters == null) { return; }
         if (repParameters.Count < 1) { return; }
         DevExpress.XtraReports.Parameters.ParameterCollection pc = workReport.Parameters;
         string val;
         foreach (DevExpress.XtraReports.Parameters.Parameter prm in pc) {
            if (repParameters.TryGetValue(prm.Name, out val)) {
               prm.Value = val;
            }
         }
      }
      ///<summary>Load from disk</summary>
      ///<param name="nameList">List of report titles</param>
      ///<param name="inReports">List of defined reports, which is attached to static ones on disk</param>
      ///<returns>List of reports (combination of disk and input lists)</returns>
      public DALROTIXReportExpress[] List(out string[] nameList, params DALROTIXReportExpress[] inReports) {
         // Reports passed in come first in the result, followed by one report per file found on
         // disk. When neither source yields a report, both the returned array and nameList stay
         // null.
         DALROTIXReportExpress[] reportList = null;
         ArrayList customList = new ArrayList();
         if( inReports != null) {
            customList.AddRange(inReports);
         }
         nameList = null;
         try {
            // With Prefix "INV" the pattern becomes "INV*.repx"; with no prefix, every repx file
            // in FilePath matches.
            string searchString = "*." + this.FileExtension();
            if (this.Prefix != null && Prefix != "") {
               searchString = Prefix + searchString;
            }
            string[] saveFiles = Directory.GetFiles(FilePath, searchString);
            if (saveFiles != null) {
               foreach (string sf in saveFiles) {
                  string titleSize = Path.GetFileNameWithoutExtension(sf);
                  // Each found file gets a new instance with the same prefix and parm, and its
                  // FileName is set to the file name without extension.
                  DALROTIXReportExpress workReport = new DALROTIXReportExpress(this.Prefix,this.Parm);
                  workReport.FileName = titleSize;
                  customList.Add(workReport);
               }
            }
            if (customList.Count > 0) {
               reportList = new DALROTIXReportExpress[customList.Count];
               nameList = new string[customList.Count];
               for (int iRpt = 0; iRpt < customList.Count; iRpt++) {
                  reportList[iRpt] = (DALROTIXReportExpress)customList[iRpt];
                  nameList[iRpt] = reportList[iRpt].Title;
               }
            }

         } catch (Exception exc) {
            using (DALROTIXError inf = new DALROTIXError("DALROTIXReportExpress List Error", exc)) {
               inf.ShowDialog();
            }
            DALROTIXInfo.CurrentLogger.logError(exc.Message);
         }
         return reportList;
      }

      /// <summary>
      /// Attached in the Design case before the designer dialog opens. Removes the designer's
      /// built-in Save As and Save commands and registers this class's handlers under the same
      /// command IDs.
      /// </summary>
      void OnDesignerLoaded( object sender, DevExpress.XtraReports.UserDesigner.DesignerLoadedEventArgs e ) {
            IMenuCommandService cs = (IMenuCommandService)e.DesignerHost.GetService( typeof( IMenuCommandService ) );
            MenuCommand saveAsCommand = cs.FindCommand( UICommands.SaveFileAs );
            cs.RemoveCommand( saveAsCommand );
            cs.AddCommand( new MenuCommand( OnSaveFileAs, UICommands.SaveFileAs ) );
            MenuCommand saveCommand = cs.FindCommand( UICommands.SaveFile );
            cs.RemoveCommand( saveCommand );
            cs.AddCommand( new MenuCommand( OnSaveFile, UICommands.SaveFile ) );
        }
        void OnSaveFileAs( object sender, EventArgs e ) {
         DialogResult dr;
         using(AskQuestion aq = new AskQuestion()) {
            aq.Title = "Save Report As";
            aq.MinLength = 1;
            aq.Question = "Enter a name for this report";
            dr = aq.ShowDialog();
            // A blank answer is treated as a cancel, whatever button was pressed.
            if (DALROTIXConvert.IsBlank(aq.Answer) ){
               DALROTIXError.Warning("Blank name, file isn't saved");
               dr = DialogResult.Cancel;
            }
         
            if (dr == DialogResult.OK) {
               string saveFile;
               if (Prefix != null && Prefix != "") {
                  // For example, FilePath "C:\Rep", Prefix "INV" and answer "Monthly" give
                  // "C:\Rep\INVMonthly.repx", which List finds again through the same prefix.
                  saveFile = FilePath + @"\" + Prefix + aq.Answer + "." + FileExtension();
               } else {
                  saveFile = FilePath + @"\" + aq.Answer + "." + FileExtension();

               }
               // An existing file is never overwritten here; the user must choose another name.
               if (File.Exists(saveFile)) {
                  DALROTIXError.Warning("File " + saveFile + " already exists, file isn't saved");
                  return;
               }
               XtraReport innerSheet = (XtraReport)reportDef;
               innerSheet.SaveLayout(saveFile);
               // After the layout is written, the design panel's state is set to Saved.
               XRDesignPanel view = (XRDesignPanel)innerSheet.Site.GetService(typeof(XRDesignPanel));
               view.ReportState = ReportState.Saved;
            }
         }
      }
      void OnSaveFile( object sender, EventArgs e ) {
         // Reports that are not custom are routed to Save As, so a new named file is created
         // instead of writing to FileNameWPath.
         if (!this.IsCustom ) {
            OnSaveFileAs(sender, e);
            return;
         }
         XtraReport workReport = (XtraReport)reportDef;
         // Custom reports overwrite their existing layout file without any prompt.
         workReport.SaveLayout(this.FileNameWPath);

      XRDesignPanel view = (XRDesignPanel) workReport.Site.GetService( typeof( XRDesignPanel ) );
      view.ReportState = ReportState.Saved;
      }
   }
}
