namespace DALROTIX {
   /// <summary>
   /// How a report is printed. Quick opens the template editor (Design); ImmediatePrint prints at
   /// once (Print); the others print to the preview. Under Mono, ToString of a value with two names
   /// depends on where they stand: keep Print and Design the names these values print as.
   /// </summary>
   public enum enReportPrint {
      ImmediatePrint,
      Print = ImmediatePrint,
      PrintDialog,
      PrintPreview,
      Quick,
      Design = Quick,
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
      DirectPrintNoPreview
   }
}
