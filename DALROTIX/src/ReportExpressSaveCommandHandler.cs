/*
 * Takes over the report designer's Save and Save As commands and writes the report layout to disk.
 * CanHandleCommand claims just those two commands and stops the chain, so the designer's default
 * saving does not also run. Save writes straight to fileNameWithPath for custom reports and
 * otherwise falls back to the Save As prompt. SaveAs builds a path from a name the user types and
 * refuses to overwrite an existing file. Errors are logged rather than thrown, and disposing the
 * handler also disposes the design panel.
 */
using DevExpress.XtraReports.UserDesigner;
using System;
using System.IO;
using System.Windows.Forms;

namespace DALROTIX
{
  public class ReportExpressSaveCommandHandler : ICommandHandler, IDisposable
  {
    private string Prefix;
    private XRDesignPanel panel;
    private string filePath;
    private string fileExtension;
    private string fileNameWithPath;
    private bool isCustomReport;

    public ReportExpressSaveCommandHandler(XRDesignPanel inPanel, bool inIsCustomReport, string inPrefix, string inFilePath, string inFileExtension, string inFileNameWithPath)
    {
      this.panel = inPanel;
      this.fileNameWithPath = inFileNameWithPath;
      this.isCustomReport = inIsCustomReport;
      this.Prefix = inPrefix;
      this.filePath = inFilePath;
      this.fileExtension = inFileExtension;
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // The panel is disposed only on an explicit Dispose; the finalizer path leaves it alone, and
      // nulling it makes a repeated Dispose do nothing.
      if (!disposing || this.panel == null)
        return;
      this.panel.Dispose();
      this.panel = null;
    }

    ~ReportExpressSaveCommandHandler()
    {
      this.Dispose(false);
    }

    public virtual void HandleCommand(ReportCommand command, object[] args)
    {
      bool useNextHandler = true;
      // The useNextHandler result is not needed here, since it only matters to the designer's own
      // dispatch.
      if (!this.CanHandleCommand(command, ref useNextHandler))
        return;
      if (command == ReportCommand.SaveFileAs)
        this.SaveAs();
      else
        this.Save();
    }

    public virtual bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
    {
      // Commands other than the two save commands return false with useNextHandler true, so later
      // handlers still get them.
      useNextHandler = true;
      switch (command)
      {
        case ReportCommand.SaveFile:
          useNextHandler = false;
          return true;
        case ReportCommand.SaveFileAs:
          useNextHandler = false;
          return true;
        default:
          useNextHandler = true;
          return false;
      }
    }

    private void Save()
    {
      try
      {
        // Reports that are not custom have no file of their own yet, so they must be named first.
        if (!this.isCustomReport)
        {
          this.SaveAs();
          return;
        }
        this.panel.Report.SaveLayout(this.fileNameWithPath);
        // Marking the state Saved tells the designer the layout has no unsaved changes.
        this.panel.ReportState = ReportState.Saved;
      }
      catch (Exception ex)
      {
        DALROTIXInfo.CurrentLogger.logCritical(string.Format("DALROTIXReportExpressSaveCommandHandler:Save {0}", ex.Message));
      }
    }

    private void SaveAs()
    {
      using (AskQuestion askQuestion = new AskQuestion())
      {
        askQuestion.Title = "Save Report As";
        askQuestion.MinLength = 1;
        askQuestion.Question = "Enter a name for this report";
        DialogResult result = askQuestion.ShowDialog();
        // A blank answer overrides even an OK click, so nothing is saved.
        if (DALROTIXConvert.IsBlank(askQuestion.Answer))
        {
          DALROTIXError.Warning("Blank name, file isn't saved");
          result = DialogResult.Cancel;
        }
        if (result != DialogResult.OK)
          return;
        try
        {
          // For example, with filePath "Reports", Prefix "X_", answer "Sales" and extension
          // "repx", this gives "Reports\X_Sales.repx"; a null or empty Prefix gives
          // "Reports\Sales.repx".
          string str = this.Prefix == null || !(this.Prefix != "") ? string.Format("{0}\\{1}.{2}", this.filePath, askQuestion.Answer, this.fileExtension) : string.Format("{0}\\{1}{2}.{3}", this.filePath, this.Prefix, askQuestion.Answer, this.fileExtension);
          // An existing file is never replaced; the user is warned and the report stays unsaved.
          if (File.Exists(str))
          {
            DALROTIXError.Warning(string.Format("File {0} already exists, file isn't saved", str));
          }
          else
          {
            this.panel.Report.SaveLayout(str);
            this.panel.ReportState = ReportState.Saved;
          }
        }
        catch (Exception ex)
        {
          DALROTIXInfo.CurrentLogger.logCritical(string.Format("DALROTIXReportExpress:OnSaveFileAs: {0}", ex.Message));
        }
      }
    }
  }
}
