/*
 * Keeps per-window user settings in an XML settings store and in layout files. Parmlet keeps one
 * on/off switch in an element under a caller-given node, reading it when built and writing it in
 * Save. ParmletWindow instead finds a "Window" element by its Name attribute, loads height and
 * width (at least 200 each), resizes the form, and on Save stores the form's current size and
 * writes the settings. ParmletGridAdv and ParmletTreeList add layout files in the settings base
 * directory, restored when built and written on Save before the size. Disable clears the stored
 * element's children and deletes those files, and Print and ExportExcel act on the grid or tree.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Xml;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace DALROTIX
{
    /// <summary>
    /// A setting node: one switch, kept as an element named after the setting under the node the
    /// caller gives (the application's node of a settings file), with the switch in its "Enabled"
    /// child. Without a node nothing is read or written. Subclasses add a value (ParmletValue) or
    /// keep their own elements (ParmletWindow).
    /// </summary>
    public class Parmlet
    {
        /// <summary>
        /// The store for every lookup and write; subclasses also take the base directory from it.
        /// </summary>
        protected DALROTIXParmBase baseParm;
        /// <summary>
        /// This setting's own element; null until it is found in the settings or first saved.
        /// </summary>
        protected XmlNode workingNode;
        /// <summary>
        /// Used both to find the element under parentNode and to name a new one on first save.
        /// </summary>
        protected string parmName;
        private XmlNode parentNode;
        /// <summary>
        /// True only when the stored "Enabled" text equals bool.TrueString ("True"); a missing
        /// element or any other text leaves it false.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// For subclasses that find and keep their own element.
        /// </summary>
        protected Parmlet(DALROTIXParmBase inParm)
        {
            baseParm = inParm;
        }

        public Parmlet(string name, DALROTIXParmBase inParm, XmlNode inNode)
        {
            baseParm = inParm;
            parmName = name;
            parentNode = inNode;
            if (parentNode != null)
            {
                // May be null when the setting was never saved; it is still passed to FindElement.
                workingNode = parentNode.SelectSingleNode(name);
                string sValue;
                // The comparison is case-sensitive, so "true" does not enable; Save writes
                // Enabled.ToString(), which gives "True" or "False" and reads back correctly.
                if (baseParm.FindElement(workingNode, "Enabled", out sValue))
                    enabled = (sValue == bool.TrueString);
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Short name used for storage
        /// </summary>
        public virtual string ClassName()
        {
            return "Parmlet";
        }

        /// <summary>
        /// Writes the switch; the first save creates the element.
        /// </summary>
        public virtual void Save()
        {
            // A parmlet built without a node (including through the protected constructor) never
            // writes here.
            if (parentNode == null)
            {
                return;
            }
            if (workingNode == null)
            {
                // Created once; later saves reuse the kept element.
                workingNode = baseParm.AddElement(parentNode, parmName, parmName);
            }
            baseParm.AddElement(workingNode, "Enabled", "Enabled", Enabled.ToString());
        }
    }

    /// <summary>
    /// Summary description for ParmletWindow.
    /// </summary>
    public class ParmletWindow : Parmlet
    {
        /// <summary>
        /// Starts as the form's size and is then replaced by stored values, all passing through the
        /// clamping setters.
        /// </summary>
        private Size dimension;
        private string windowName;
        private XtraForm workForm;
        protected bool canPrint = false;
        protected bool canExportExcel = false;
        protected string excelFileName = "export.xls";


        /// <summary>
        /// Uses the protected base constructor, so parentNode stays null and the window keeps its
        /// own "Window" element in the store.
        /// </summary>
        public ParmletWindow(string name, DALROTIXParmUser inParm, XtraForm inForm) : base(inParm)
        {
            windowName = name;
            // Any exception while loading is swallowed; because the form is resized last, a
            // failure leaves the form at its designed size.
            try
            {
                workForm = inForm;
                if (workForm != null)
                {
                    dimension = workForm.Size;
                    // Finding the element means the window was saved before, so the parmlet starts
                    // enabled.
                    workingNode = baseParm.GetByAttribute("Window", "Name", name);
                    if (workingNode != null)
                    {
                        Enabled = true;
                        // A stored height or width that is missing is written from the form's
                        // clamped size, so later loads find both values.
                        string sValue;
                        // populate
                        if (baseParm.FindElement(workingNode, "height", out sValue))
                            Height = DALROTIXConvert.Int(sValue);
                        else
                            baseParm.AddElement(workingNode, "height", "height", Height.ToString());
                        if (baseParm.FindElement(workingNode, "width", out sValue))
                            Width = DALROTIXConvert.Int(sValue);
                        else
                            baseParm.AddElement(workingNode, "width", "width", Width.ToString());
                        if (inForm != null)
                        {
                            // Stored 150 by 800 is applied as height 200, width 800 after the
                            // setters clamp it.
                            inForm.Size = Dimension;
                        }

                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Short named used for storage
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "ParmletWindow";
        }
        public int Height
        {
            get { return dimension.Height; }
            set
            {
                // Any size assignment turns the parmlet on.
                Enabled = true;
                // Minimum of 200 in each direction: 120 becomes 200, while 640 is kept.
                if (value < 200)
                    value = 200;
                dimension.Height = value;
            }
        }
        public int Width
        {
            get { return dimension.Width; }
            set
            {
                Enabled = true;
                if (value < 200)
                    value = 200;
                dimension.Width = value;
            }
        }
        public Size Dimension
        {
            get { return new Size(Width, Height); }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Turn off the parmlet.  Opposite of Enable()
        /// </summary>
        public virtual void Disable()
        {
            // With no stored element there is nothing to clear, and the switch is left as it is.
            if (workingNode != null)
            {
                Enabled = false;
                baseParm.DeleteChildren(workingNode);
            }
        }

        public override void Save()
        {
            // A window parmlet without a form never saves.
            if (workForm == null)   // no pointer to the form
            {
                return;
            }
            // This goes through the Width and Height setters, which set Enabled to true, so a
            // parmlet turned off by Disable is enabled again here and saved.
            Dimension = workForm.Size;
            if (!Enabled)
            {
                return;
            }
            if (workingNode == null)
            {
                // On first save it creates the Window element with its Name attribute, then looks
                // it up again so later saves reuse it.
                baseParm.AddMainElementAttribute("Window", "Name", windowName);
                workingNode = baseParm.GetByAttribute("Window", "Name", windowName);
            }

            baseParm.AddElement(workingNode, "height", "height", Height.ToString());
            baseParm.AddElement(workingNode, "width", "width", Width.ToString());
            // Unlike Parmlet.Save, this writes the whole settings store out.
            baseParm.WriteSettings();

        }
        public bool CanPrint
        {
            get { return canPrint; }
            set { canPrint = value; }
        }
        public bool CanExportExcel
        {
            get { return canExportExcel; }
            set { canExportExcel = value; }
        }
        /// <summary>
        /// Does nothing here; the grid and tree subclasses override it.
        /// </summary>
        public virtual void Print()
        {
        }
        public virtual void ExportExcel()
        {
        }

        /// <summary>
        /// Write-only; used as the file name offered in the export dialog.
        /// </summary>
        public string ExcelFileName
        {
            set { excelFileName = value; }
        }
    }

    public class ParmletGridAdv : ParmletWindow
    {
        protected DevExpress.XtraGrid.GridControl theGrid;
        /// <summary>
        /// An optional extra view whose layout is kept in its own file, next to the main view's
        /// file.
        /// </summary>
        protected DevExpress.XtraGrid.Views.Grid.GridView theView;

        protected string basefileName;
        /// <summary>
        /// The base constructor runs first, so the form is already resized before any layout is
        /// restored.
        /// </summary>
        public ParmletGridAdv(string name, DALROTIXParmUser inParm, GridControl inGrid, XtraForm inForm, GridView inView) : base(name, inParm, inForm)
        {
            Setup(name, inGrid, inView);
        }
        public ParmletGridAdv(string name, DALROTIXParmUser inParm, GridControl inGrid, XtraForm inForm) : base(name, inParm, inForm)
        {
            Setup(name, inGrid, null);
        }


        /// <summary>
        /// A missing or unreadable layout file is ignored and the designed layout stays; printing
        /// and export are turned on only when a grid is given.
        /// </summary>
        private void Setup(string name, GridControl inGrid, GridView inView)
        {

            basefileName = name;
            if (inGrid != null)
            {
                theGrid = inGrid;
                CanPrint = true;
                CanExportExcel = true;
                try
                {
                    theGrid.MainView.RestoreLayoutFromXml(fileName(basefileName));
                }
                catch
                {
                }
            }
            if(inView != null)
            {
                theView = inView;
                try
                {
                    // Appending the view's Name gives each view its own file.
                    theView.RestoreLayoutFromXml(fileName(basefileName + theView.Name));
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// full path of the layout file for the given name
        /// </summary>
        protected string fileName(string name)
        {
            // Base directory C:\Data and name Orders give C:\Data\DALROTIXFormOrders.XML. A view's
            // file appends the view name, as in DALROTIXFormOrdersgridView1.XML.
            return string.Format("{0}{1}DALROTIXForm{2}.XML", baseParm.BaseDirectory, Path.DirectorySeparatorChar, name);
        }
        /// <summary>
        /// what is the short name used for storage
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "ParmletGridAdv";
        }
        public override void Save()
        {
            if (theGrid != null)
            {
                theGrid.MainView.SaveLayoutToXml(fileName(basefileName), null);
            }
            if (theView != null)
            {
                // Layout files are written whether or not the switch is on, and are written before
                // base.Save stores the size.
                theView.SaveLayoutToXml(fileName(basefileName + theView.Name), null);
            }
            base.Save();
        }
        public override void Disable()
        {
            try
            {
                base.Disable();
                // check for grids
                if (theGrid != null || theView != null)
                {
                    // For the name Orders this gives the pattern DALROTIXFormOrders*.XML, which
                    // matches DALROTIXFormOrders.XML and DALROTIXFormOrdersgridView1.XML.
                    string sFilename = fileName(basefileName + "*");
                    string[] files;
                    // GetFileName passes only the pattern part, and GetFiles searches only the top
                    // level of the base directory.
                    files = Directory.GetFiles(baseParm.BaseDirectory, Path.GetFileName(sFilename));
                    if (files != null && files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch (Exception p)
            {
                // Errors are logged by message and not rethrown, so Disable never throws to its
                // caller.
                DALROTIXInfo.CurrentLogger.logError(p.Message);
            }
        }

        public override void Print()
        {
            try
            {
                if (CanPrint && theGrid != null)
                {
                    theGrid.ShowPrintPreview();
                }
            }
            catch (Exception p)
            {
                DALROTIXInfo.CurrentLogger.logError(p.Message);
            }
        }

        public override void ExportExcel()
        {
            if (!CanExportExcel || theGrid == null)
                return;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "xls";
            saveFileDialog1.InitialDirectory = DALROTIXInfo.LocalDocumentPath;
            saveFileDialog1.FileName = excelFileName;
            saveFileDialog1.Filter = "Excel Files|*.xls";
            saveFileDialog1.Title = "Save Report to Excel";

            // The filter and default extension give an .xls name, and the export runs only if the
            // user confirms.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DevExpress.XtraGrid.Views.Grid.GridView myView = theGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                myView.ExportToXls(saveFileDialog1.FileName);
            }
        }
    }


    public class ParmletTreeList : ParmletWindow
    {
        DevExpress.XtraTreeList.TreeList theTree;
        /// <summary>
        /// Full path of the tree's layout file, built the same way as ParmletGridAdv.fileName.
        /// </summary>
        string fileName;
        public ParmletTreeList(string name, DALROTIXParmUser inParm, DevExpress.XtraTreeList.TreeList inTree, XtraForm inForm)
            : base(name, inParm, inForm)
        {
            // Base directory C:\Data and name Tasks give C:\Data\DALROTIXFormTasks.XML.
            fileName = baseParm.BaseDirectory + Path.DirectorySeparatorChar + "DALROTIXForm" + name + ".XML";
            if (inTree != null)
            {
                theTree = inTree;
                // Only printing is turned on; CanExportExcel stays false and ExportExcel keeps the
                // empty base version.
                CanPrint = true;
                try
                {
                    // A missing or unreadable file is ignored and the designed layout stays.
                    theTree.RestoreLayoutFromXml(fileName);     
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// what is the short name used for storage
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "ParmletTreeList";
        }
        public override void Save()
        {
            if (theTree != null)
            {
                theTree.SaveLayoutToXml(fileName);
            }
            base.Save();
        }
        public override void Disable()
        {
            try
            {
                base.Disable();
                // check for grids
                if (theTree != null)
                {
                    // File.Delete does not throw when the file is absent; any other failure is
                    // logged below.
                    File.Delete(fileName);
                }
            }
            catch (Exception p)
            {
                DALROTIXInfo.CurrentLogger.logError(p.Message);
            }
        }

        public override void Print()
        {
            try
            {
                if (CanPrint && theTree != null)
                {
                    // Any preview failure is logged rather than shown to the user.
                    theTree.ShowPrintPreview();
                }
            }
            catch (Exception p)
            {
                DALROTIXInfo.CurrentLogger.logError(p.Message);
            }
        }
    }
}
