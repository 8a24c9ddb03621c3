namespace DALROTIX {
   /// <summary>
   /// How a report is printed. Quick opens the template editor (Design); ImmediatePrint and
   /// DirectPrintNoPreview print at once (Print); the others print to the preview.
   /// </summary>
   public enum enReportPrint {
      Print,
      PrintDialog,
      PrintPreview,
      Design,
      PrintPDF,
      Email,
      Label,
      enPrint,
      MDIOnly,
      Detail,
      Document,
      CreateSpreadsheet,
      Expression,
      Package,
      barLabelAll,
      Quick = Design,
      ImmediatePrint = Print,
      DirectPrintNoPreview = Print
   }
}
