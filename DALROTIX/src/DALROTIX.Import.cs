/*
 * Loads a comma- or tab-delimited text file into a grid and hands the grid to an import process
 * for posting. DoImport saves the chosen path into the stored parameter and writes a schema.ini
 * beside the file. ConnectCSV then parses the file itself, types each column and binds a sorted
 * and filtered DataView to the grid. The process buttons stay disabled until a load succeeds, and
 * then pass the grid to WorkingImport.Post for all rows or for the selected ones. When the command
 * line supplies a path, the constructor runs the load and the post unattended and exits the
 * application.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Microsoft.VisualBasic.FileIO;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Import : BaseIIForm
    {
        private SimpleButton btnFilePath;
        private SimpleButton btnImport;
        private SimpleButton btnProcessAll;
        private SimpleButton btnProcessSelected;
        private IContainer components;
        private CCRQParmCommon companyParm;
        private CheckEdit checkDebug;
        private CheckEdit checkVerify;
        private CheckEdit chkHeader;
        private GridControl dgData;
        private OpenFileDialog dlgOpenFIle;
        /// <summary>
        /// Row filter and sort expression applied to the DataView in ConnectCSV; an empty string
        /// means none, and the setters below only affect the next load.
        /// </summary>
        private string filterString;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl lblTitle;
        private GridView gridView1;
        /// <summary>
        /// Stored parameter holding the last file path; DoImport copies the text box into it and
        /// saves the company parameters before each load.
        /// </summary>
        private ParmletValue ImportFileLocation;
        private string prefix;
        private RadioGroup rgFormat;
        private string sortString;
        private TextEdit txtFilePath;
        private ImportProcess WorkingImport;
        /// <summary>
        /// Set only when the command line supplies a path; the constructor then imports, posts and
        /// exits without showing the form.
        /// </summary>
        private bool FromCommandLine;

        public Import(CCRQParmCommon inParm, ParmletValue inFileLocation, string inPrefix, ImportProcess inImpProc)
        {
            this.InitializeComponent();
            this.companyParm = inParm;
            this.ImportFileLocation = inFileLocation;
            // A value for the "-2" command line switch overrides the stored path for this run; it
            // is only persisted when DoImport saves the parameters.
            string str = Session.CommandLineValue("-2");
            if (str != null)
            {
                this.ImportFileLocation.Value = str;
                this.FromCommandLine = true;
            }
            this.prefix = inPrefix;
            this.txtFilePath.Text = this.ImportFileLocation.ParmValue;
            this.WorkingImport = inImpProc;
            this.filterString = "";
            this.sortString = "";
            // The unattended run happens inside the constructor, before the form is shown or
            // Import_Load runs, and posts with true as the second argument, as btnInvoiceAll_Click
            // does.
            if (this.FromCommandLine)
            {
                this.WorkingImport.SilentTreatment = true;
                this.DoImport();
                this.WorkingImport.Post(this.checkVerify.Checked, true, this.gridView1, this);
                this.companyParm.CurrentSession.Close();
                Application.Exit();
            }
        }

        /// <summary>
        /// Leaves companyParm null, so Import_Load skips the grid parmlet setup.
        /// </summary>
        private Import()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads the text file into a table, as the ODBC text driver did, and shows it in the grid.
        /// Errors are shown in a message box and an empty or partly filled DataSet is still
        /// returned; the process buttons are only enabled when the load succeeds.
        /// </summary>
        public DataSet ConnectCSV(string pathName, string fileName)
        {
            DataSet dataSet = new System.Data.DataSet();
            try
            {
                // The Windows ODBC text driver cannot be had here, so the framework's CSV reader
                // fills the table with what schema.ini tells the driver: the header row, comma or
                // tab, and each column typed from its first 25 values (integer, double, date or
                // text; a value that is not of the type, or empty, is null).
                DataTable table = dataSet.Tables.Add(fileName);
                List<string[]> lines = new List<string[]>();
                using (TextFieldParser parser = new TextFieldParser(Path.Combine(pathName, fileName)))
                {
                    parser.SetDelimiters((bool)this.rgFormat.EditValue ? "," : "\t");
                    while (!parser.EndOfData) lines.Add(parser.ReadFields());
                }
                // Without the header option the header is empty and every column is named F1, F2
                // and so on; with it, a header row longer than any data row still gives a column
                // per header field, because the column count below takes the longest of header and
                // data rows.
                string[] header = this.chkHeader.Checked && lines.Count > 0 ? lines[0] : new string[0];
                lines = lines.Skip(this.chkHeader.Checked ? 1 : 0).ToList();
                // Example: header A,B and a data row of three fields give columns A, B and F3; an
                // empty file gives no columns, since the only row counted is the empty header.
                for (int c = 0; c < lines.Concat(new[] { header }).Max(l => l.Length); c++)
                {
                    List<string> scan = lines.Take(25).Where(l => c < l.Length && l[c] != "").Select(l => l[c]).ToList();
                    // Types are tried in the order int, double, DateTime: scanned values 1 and 2.5
                    // fail int but pass double, so the column is double; a column whose first 25
                    // rows are all empty or missing is string.
                    Type type = scan.Count == 0 ? typeof(string) : scan.All(v => int.TryParse(v, out _)) ? typeof(int)
                        : scan.All(v => double.TryParse(v, out _)) ? typeof(double) : scan.All(v => DateTime.TryParse(v, out _)) ? typeof(DateTime) : typeof(string);
                    table.Columns.Add(c < header.Length ? header[c] : "F" + (c + 1), type);
                }
                foreach (string[] line in lines)
                {
                    table.Rows.Add(table.Columns.Cast<DataColumn>().Select(col =>
                    {
                        // Conversion uses the current culture; a value that does not convert, such
                        // as text in an int column beyond the first 25 rows, becomes DBNull
                        // instead of failing the row.
                        try { return col.Ordinal < line.Length && line[col.Ordinal] != "" ? Convert.ChangeType(line[col.Ordinal], col.DataType) : DBNull.Value; }
                        catch (Exception) { return DBNull.Value; }
                    }).ToArray());
                }
                if (this.checkDebug.Checked)
                {
                    string xmlSchema = dataSet.GetXmlSchema();
                    MessageBox.Show(xmlSchema, "Schema");
                }
                DataView view = new DataView(dataSet.Tables[0]);
                if (this.sortString != "")
                {
                    view.Sort = this.sortString;
                }
                if (this.filterString != "")
                {
                    view.RowFilter = this.filterString;
                }
                this.dgData.DataSource = view;
                // Reached only if nothing above threw, so a failed parse leaves the buttons
                // disabled as DoImport left them.
                this.btnProcessAll.Enabled = true;
                this.btnProcessSelected.Enabled = true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            return dataSet;
        }

        private void DoImport()
        {
            try
            {
                base.StatusWait("Importing...");
                // Disabled first so that a failed or skipped load leaves the process buttons off.
                this.btnProcessAll.Enabled = false;
                this.btnProcessSelected.Enabled = false;
                if (this.txtFilePath.Text != "")
                {
                    // The path is saved before reading, so it is kept even if the load then fails.
                    this.ImportFileLocation.Value = this.txtFilePath.Text;
                    this.companyParm.Save();
                    string fileName = Path.GetFileName(this.txtFilePath.Text);
                    string pathName = Path.GetDirectoryName(this.txtFilePath.Text);
                    string strFormat = "TabDelimited";
                    if ((bool)this.rgFormat.EditValue)
                    {
                        strFormat = "CSVDelimited";
                    }
                    // writeSchema reports its own errors and does not rethrow, so the file is
                    // still parsed when schema.ini cannot be written.
                    this.writeSchema(pathName, fileName, strFormat);
                    this.ConnectCSV(pathName, fileName);
                }
                else
                {
                    MessageBox.Show("The File Path cannot be empty.", "Warning");
                }
            }
            catch (Exception exception1)
            {
                MessageBox.Show(exception1.Message);
            }
            finally
            {
                base.StatusClose();
            }
        }

        private void writeSchema(string pathName, string fileName, string strFormat)
        {
            try
            {
                // FileMode.Create overwrites any schema.ini already in the file's folder; the
                // section is named after the file, and ColNameHeader takes the check box as True
                // or False.
                FileStream stream = new FileStream(pathName + @"\schema.ini", FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(stream);
                string str = string.Format("[{0}]", fileName);
                string str2 = "ColNameHeader=" + this.chkHeader.Checked;
                string str3 = "Format=" + strFormat;
                writer.WriteLine(string.Format("{0}\n{1}\n{2}\n{3}\n{4}", new object[] { str, str2, str3, "MaxScanRows=25", "CharacterSet=OEM" }));
                writer.Close();
                stream.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnFilePath_Click(object sender, EventArgs e)
        {
            // Starting folder preference: the text box, then the stored path, then the root of
            // drive C.
            if (this.txtFilePath.Text != "")
            {
                this.dlgOpenFIle.InitialDirectory = this.txtFilePath.Text;
            }
            else if (this.ImportFileLocation.ParmValue != "")
            {
                this.dlgOpenFIle.InitialDirectory = this.ImportFileLocation.ParmValue;
            }
            else
            {
                this.dlgOpenFIle.InitialDirectory = @"C:\";
            }
            if (this.dlgOpenFIle.ShowDialog() == DialogResult.OK)
            {
                this.txtFilePath.Text = this.dlgOpenFIle.FileName.Trim();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.DoImport();
        }

        private void btnInvoiceAll_Click(object sender, EventArgs e)
        {
            // The debug check box is copied into the process before each post; the two handlers
            // differ only in the boolean passed second to Post, true here and false in
            // btnInvoiceSelected_Click.
            this.WorkingImport.DebugFlag = this.checkDebug.Checked;
            this.WorkingImport.Post(this.checkVerify.Checked, true, this.gridView1, this);
        }

        private void btnInvoiceSelected_Click(object sender, EventArgs e)
        {
            this.WorkingImport.DebugFlag = this.checkDebug.Checked;
            this.WorkingImport.Post(this.checkVerify.Checked, false, this.gridView1, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Import_Load(object sender, EventArgs e)
        {
            if (this.companyParm != null)
            {
                // The grid parmlet is keyed by the prefix plus Import and exports to a matching
                // .xls name, so forms built with different prefixes use different keys and file
                // names.
                ParmletGridAdv parmletAdv = new ParmletGridAdv(this.prefix + "Import", this.companyParm.ApplicationParm, this.dgData, this);
                parmletAdv.ExcelFileName = this.prefix + "Import.xls";
                base.SetParmlet(new ParmletWindow[] { parmletAdv });
                base.EnableActivity = true;
            }
        }

        public string FilterString
        {
            set
            {
                this.filterString = value;
            }
        }

        public string SortString
        {
            set
            {
                this.sortString = value;
            }
        }

        public string Title
        {
            set
            {
                this.lblTitle.Text = value;
            }
        }
    }
}
