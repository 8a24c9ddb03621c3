/*
 * Abstract base for a report that either receives its layout object directly or loads it from a
 * file named prefix plus title plus extension under FilePath. Which case applies is chosen by the
 * constructors, and getFileName decides whether the user must first pick the file in an open
 * dialog. Print stores the data source and, for custom reports, resolves the file through OpenFile
 * and the derived SetReportDef. It then hands the chosen output method to the derived PrintReport.
 * List scans FilePath for matching files and builds one report per file through the derived
 * GetReport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace DALROTIX {
	public abstract class DALROTIXReportBase {

		private bool isCustom;						// is this a custom report that holds a file name for report def
		protected bool getFileName;					// Ask where the custom file is if file not in path
		private string title = "";                  // title of report (without header)
		private string prefix = "";
		protected object dataSource;		    // pointer to the object that holds the data
		protected object reportDef;			    // pointer to the report definition - will be a derived class for each format
		private DALROTIXParmBase localParm;          // who starts the report?		
		protected Dictionary<string, string> repParameters;	// a dynamic array of paremeters to update report params - derived calls will handle implementation

		/// <summary>
		/// Non-custom: the supplied definition is printed as given and no file is ever looked up.
		/// </summary>
		public DALROTIXReportBase(string inPrefix, string inTitle, DALROTIXParmBase inParm, object inReportDef) {
			Setup(inPrefix, inTitle, inParm);
			isCustom = false;
			getFileName = false;
			reportDef = inReportDef;
		}

        /// <summary>
        /// Custom with a known title, so the layout is read from FileNameWPath only when Print
        /// runs.
        /// </summary>
        public DALROTIXReportBase(string inPrefix, string inTitle, DALROTIXParmBase inParm) {
            Setup(inPrefix, inTitle, inParm);
            isCustom = true;
            getFileName = false;
            reportDef = null;
        }

        /// <summary>
        /// The title is empty and getFileName is set, so the first Print shows the open dialog
        /// before loading.
        /// </summary>
        public DALROTIXReportBase(string inPrefix, DALROTIXParmBase inParm) {
            Setup(inPrefix, "", inParm);
            isCustom = true;
            getFileName = true;
            reportDef = null;
        }

        public String PdfPath { get; set; }                             // to control where PDF gets saved if No send in path of current report definition
        public String PdfFileName { get; set; }                         // to control the PDF file name if default PDF.PDF.  Extension must be .PDF

		public abstract string FileExtension();

		public string Prefix {
			get {
				return prefix;
			}
		}

		public string Title {
			get {
				return title;
			}
		}

		public string FilePath { get; set; }

		public bool IsCustom {
			get {
				return isCustom;
			}
		}

		/// <summary>
		/// The setter drops as many leading characters as the prefix has; with prefix "INV",
		/// "INVMonthly" gives title "Monthly" and the getter returns "INVMonthly" again. A null
		/// value, or one no longer than the prefix, clears the title and sets getFileName, so the
		/// next Print asks for a file.
		/// </summary>
		public string FileName {
			get {
				return prefix + title;
			}
			set {
				if (value != null && value != "" && value.Length >= prefix.Length + 1) {
					title = value.Substring(prefix.Length);
					getFileName = false;
				} else {
					title = "";
					getFileName = true;
				}
			}
		}

		/// <summary>
		/// With FilePath "C:\Rep", FileName "INVMonthly" and extension "repx" this yields
		/// "C:\Rep\INVMonthly.repx" on Windows; with no FilePath it is the bare name without an
		/// extension.
		/// </summary>
		public string FileNameWPath {
			get {
				if (FilePath != null && FilePath.Length > 0)
					return string.Format("{0}{1}{2}.{3}", FilePath, Path.DirectorySeparatorChar, FileName, FileExtension());
				else
					return FileName;
			}
		}

        /// <summary>
        /// Limits the open dialog to files starting with the prefix, e.g. "Report Files|INV*.repx".
        /// </summary>
        public string FileFilter {
			get {
				if (prefix == null || prefix == "")
					return string.Format("Report Files|*.{0}", FileExtension());
                else
                    return string.Format("Report Files|{0}*.{1}", prefix, FileExtension());
			}
		}

        public DALROTIXParmBase Parm {
			get {
				return localParm;
			}
		}

        public bool SuppressMarginWarning { get; set; }           // drills to XtraReporte.PrintingSystem.ShowMarginWarning variable
        public bool RequestParameters { get; set; }               // drills to XtraReport.RequestParameters variable - will display UI for setting (runtime)parameters - not varies that are set in designer

		public Dictionary<String, String> SetParameters {
			set {
				repParameters = value;
			}
		}

		/// <summary>
		/// An existing key is overwritten; if no dictionary exists yet the call does nothing, and
		/// any exception, such as a null key, is swallowed.
		/// </summary>
		public void AddParameters(string key, string value) {
            try {
                if(repParameters != null) {
                    if(repParameters.ContainsKey(key)) {
                        repParameters[key] = value;
                    } else {
                        repParameters.Add(key, value);
                    }
                }
            } catch(Exception) {
            }
		}

        /// <summary>
        /// Replaces the whole dictionary, so values added earlier through AddParameters are lost.
        /// </summary>
        public void GetCompanyInfo(DALROTIX.Quick.Session inSession) {
            SetParameters = DALROTIXReportEdit.CompanyInfo(inSession);
        }

		/// <summary>
		/// Derived constructors call this to give each report an empty parameter dictionary and to
		/// turn off parameter prompting.
		/// </summary>
		protected void setup() {
			repParameters = new Dictionary<string, string>();
            RequestParameters = false;
		}

		private void Setup(string inPrefix, string inTitle, DALROTIXParmBase inParm) {
			localParm = inParm;
			// With no parameter object the global local path is the starting directory.
			if(inParm == null) {
				FilePath = DALROTIXInfo.LocalParmPath;
			} else {
				FilePath = inParm.BaseDirectory;
			}
			title = inTitle;
			prefix = inPrefix;
		}

		/// <summary>
		/// On OK the FileName setter strips the prefix and clears getFileName, and FilePath moves
		/// to the chosen folder, so FileNameWPath then points at the picked file; on cancel nothing
		/// changes.
		/// </summary>
		protected DialogResult OpenFile(string title) {
			DialogResult answer;
			using(OpenFileDialog openReport = new OpenFileDialog()) {
				openReport.DefaultExt = FileExtension();
                openReport.Filter = FileFilter;
				openReport.Title = title;
				openReport.InitialDirectory = FilePath;
				answer = openReport.ShowDialog();
				if (answer == DialogResult.OK) {
                    FileName = Path.GetFileNameWithoutExtension(openReport.FileName);
                    FilePath =  Path.GetDirectoryName(openReport.FileName);
				}
			}

			return answer;
		}

        // we want to be able to control what sort of report we are printing from the UI, annoying enums in C#
        public void Print(object inSource, string printMethod) {
            enReportPrint choice; 
            // Any unrecognised string, including null, falls through to PrintPreview; no string
            // selects the Email member.
            switch(printMethod) {
                case "Design":
                    choice = enReportPrint.Design;
                    break;

                case "PrintPDF":
                    choice = enReportPrint.PrintPDF;
                    break;

                case "Print":
                    choice = enReportPrint.Print;
                    break;

                case "PrintDialog":
                    choice = enReportPrint.PrintDialog;
                    break;

                default:
                    choice = enReportPrint.PrintPreview;
                    break;
            }
            Print(inSource, choice);
        }

		public void Print(object inSource, enReportPrint printMethod) {
			// Without data the user is warned and the error logged, and the previous data source
			// is kept.
			if(inSource == null) {
				string message = "The report cannot be printed/edited, as it contains no data reference. Please notify technical support";
				DALROTIXError.Warning(message);
				DALROTIXInfo.CurrentLogger.logError(message);
				return;
			} else {
				dataSource = inSource;
			}

            // Non-custom reports skip file resolution and print the layout given to the
            // constructor.
            if(isCustom) {
                DialogResult openReport;
                if(getFileName) {
                    openReport = OpenFile("Open Report");
                } else {
                    openReport = DialogResult.OK;
                }

                if(openReport != DialogResult.OK) {
                    return;
                }
                // A failed load gives the user one more pick; cancelling it or a second failed
                // load ends Print without output.
                if(!SetReportDef()) {
                    if(OpenFile("Cannot find report file") != DialogResult.OK || !SetReportDef()) {
                        return;
                    } 
                }  
            }
            PrintReport(printMethod);
        }

        /// <summary>
        /// The given reports come first, then one per file found; if there are none at all, both
        /// the result and nameList are null.
        /// </summary>
        public DALROTIXReportBase[] List(out string[] nameList, params DALROTIXReportBase[] inReports) {
            DALROTIXReportBase[] answer = null;
            ArrayList holdList = new ArrayList();
            if(inReports != null) {
                holdList.AddRange(inReports);
            }
            nameList = null;
            try {
                string search = string.Format("*.{0}", FileExtension());
                if(Prefix != null && Prefix != "") {
                    search = Prefix + search;
                }
                // For prefix "INV" the pattern is "INV*.repx"; a missing directory throws, which
                // shows the error dialog, logs it and returns null.
                string[] dirs = System.IO.Directory.GetFiles(FilePath, search);
                nameList = GetNameList(ref answer, holdList, dirs);
            } catch(Exception e) {
                using(DALROTIXError cerror = new DALROTIXError("DALROTIXReportBase List Error", e)) {
                    cerror.ShowDialog();
                }
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return answer;
        }

        /// <summary>
        /// Each file gets a fresh report of the derived type, built with this object's prefix and
        /// parameter object, whose FileName is set from the file name so its Title is that name
        /// without the prefix. The two arrays share an index, and nameList holds the titles.
        /// </summary>
        private string[] GetNameList(ref DALROTIXReportBase[] answer, ArrayList holdList, string[] dirs) {
            string[] nameList = null;
            if(dirs != null) {
                foreach(string s in dirs) {
                    string start = Path.GetFileNameWithoutExtension(s);
                    DALROTIXReportBase workRb = GetReport(Prefix, Parm);
                    workRb.FileName = start;
                    holdList.Add(workRb);
                }
            }
            {
                int items;
                if(holdList.Count > 0) {
                    answer = new DALROTIXReportBase[ holdList.Count ];
                    nameList = new string[ holdList.Count ];
                    for(items = 0; items < holdList.Count; items++) {
                        answer[items] = (DALROTIXReportBase)holdList[items];
                        nameList[items] = answer[items].Title;
                    }
                }
           }
           return nameList;
        }

        /// <summary>
        /// Returns false when the layout cannot be loaded, which lets Print offer the retry dialog.
        /// </summary>
        protected abstract bool SetReportDef();

        protected abstract void PrintReport(enReportPrint printMethod);

        /// <summary>
        /// Lets List build reports of the same derived type as this one.
        /// </summary>
        protected abstract DALROTIXReportBase GetReport(string inprefix, DALROTIXParmBase inlocalparm);
	}
}
