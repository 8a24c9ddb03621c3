using System.Windows.Forms;

namespace DALROTIX
{
	abstract public class DALROTIXReportBase
	{
		//=========
		// CONSTRUCTORS
		//=========
		
		///constructors
		/// base constructor - always passes the report definition in
		public DALROTIXReportBase( string inPrefix, string inTitle, DALROTIXParmBase inParm, object inReportDef ) 
		{
			// Setup runs first in every constructor because it sets filePath, title and prefix,
			// which FileName and the dialogs read.
			Setup( inPrefix, inTitle, inParm );
			this.isCustom		= false ;
			this.getFileName	= false ;
			this.reportDef		= inReportDef ;
		}
		/// use when the report definition is in an external file - prefix & title are provided
		public DALROTIXReportBase( string inPrefix, string inTitle, DALROTIXParmBase inParm ) 
		{
			Setup( inPrefix, inTitle, inParm );
			this.isCustom		= true ;
			this.getFileName	= false ;
			this.reportDef		= null ;
		}
		/// use when the report definition is in an external file - prefix only is provided; user must press [Enter] on dialog
		/// during running to configure the report, before printing
		public DALROTIXReportBase( string inPrefix, DALROTIXParmBase inParm )
		{
			// Empty title and getFileName true: the file name is not known until the user picks
			// one at the first Print.
			Setup( inPrefix, "", inParm );
			this.isCustom		= true ;
			this.getFileName	= true ;
			this.reportDef		= null ;
		}

		private string _pdfPath;

        public string PdfPath
        {
            get { return _pdfPath; }
            set { _pdfPath = value; }
        }
	    
		private string _pdfFileName;

        public string PdfFileName
        {
            get { return _pdfFileName; }
            set { _pdfFileName = value; }
        }
	
		// ========
		// PROPERTIES
		// ========

		// title
		private string title = "";

		// prefix
		private string prefix = "";

		///public read-only - returns the report prefix value
		public string Prefix
		{
			get { return prefix; }
		}

		///public read-only - returns the report title by itself, without the filename prefix
		public string Title
		{
			get { return title; }
		}
	
		// file path
		private string filePath;
		///public get/set - path to the file 	
		public string FilePath
		{
			get{ return filePath; }
			set{ filePath = value; }
		}

		// isCustom
		private bool isCustom;

		///public read-only - flags whether the report definition is in an external file (true) or embedded in the source file (false)
		public bool IsCustom
		{
			get{ return isCustom; }
		}

		// file name
		///public get/set - the name of the file - a get/set property to turn title+prefix into a single value
		public string FileName
		{
			get{ return prefix + title; }
			set 
			{ 
				// Anything shorter than the prefix plus one character counts as no name: the title
				// is cleared and getFileName is set again, so the next Print asks the user for the
				// file.
				if ( value == null || value == "" || value.Length < (prefix.Length + 1) ) 
				{
					title = "";
					getFileName = true ;
				}
				else
				{
					// Assumes the name starts with the prefix and cuts that many characters off
					// the front without checking them; with prefix "AR" and value "ARSales", the
					// title becomes "Sales".
					title = value.Substring(prefix.Length);
					getFileName = false ;
				}

			}
		}

		///public read-only - returns the filepath and filename as a single value (if available, else just the filename)
		public string FileNameWPath
		{
			get
			{
				if ( (filePath != null) && (filePath.Length > 0) ) 
				{ 
					// The extension is added only when a path is known. Without a path the bare
					// prefix+title is returned, with no extension.
					return filePath + System.IO.Path.DirectorySeparatorChar + FileName + "." + FileExtension(); 
				} 
				else 
				{ 
					return FileName;
				};
			}
		}

		// file extension
		///public abstract function - returns the class file extension
		abstract public string FileExtension();


		// file filter
		///file dialog filter - to get the selection prefixed as appropriate to the report.
		private string FileFilter
		{
			get
			{
				if ( prefix == null  || prefix == "" ) 
				{
					return "Report Files|*." + FileExtension();
				}
				else 
				{
					// The prefix goes into the pattern, so the dialog lists only this report's
					// files; for example, prefix "AR" with extension "rpt" gives "Report
					// Files|AR*.rpt".
					return "Report Files|" + prefix + "*." + FileExtension();
				}
			}
		}

		// parm string
		// a local instance of the parms - used in SetReportDef
		private DALROTIXParmBase localParm;

		///public read-only - used to get the parameters for the report - mainly for the descendant class.
		public DALROTIXParmBase Parm
		{
			get { return localParm ; }
		}


		// set up
		// common setup routine used by each constructor to handle the common parts of the relevant component parts
		private void Setup( string inPrefix, string inTitle, DALROTIXParmBase inParm )
		{
			this.localParm	= inParm;

			// With no parms the local parm path is the starting folder for the file dialog and for
			// FileNameWPath.
			if ( inParm == null ) 
			{ 
				this.filePath	= DALROTIXInfo.LocalParmPath; 
			} 
			else 
			{ 
				this.filePath	= inParm.BaseDirectory; 
			}
			
			this.title		= inTitle;
			this.prefix		= inPrefix;	
		}

		// ========
		// METHODS
		// ========
		// getFileName
		// flag for the print/design functions to indicate whether - true => user hits [Enter] to get a file title,
		// otherwise false - the file title is provided within the class
		private bool getFileName;

		///file selection dialog method 
		private System.Windows.Forms.DialogResult OpenFile(string title)
		{		
			System.Windows.Forms.DialogResult selection;
			System.Windows.Forms.OpenFileDialog fDialog = new System.Windows.Forms.OpenFileDialog();

			// now set up the file dialog and call it
			fDialog.DefaultExt		= FileExtension();
			fDialog.Filter			= FileFilter;
			fDialog.Title			= title;
			fDialog.InitialDirectory= filePath ;
			selection				= fDialog.ShowDialog();

			// cancel if cancelled, we're done
			if( selection != System.Windows.Forms.DialogResult.OK )
			{
				// On cancel, FileName and filePath keep their earlier values.
				return selection ;
			}
			else 
			{ 
				// otherwise, extract the appropriate pieces and save the filename and path
				FileName				= System.IO.Path.GetFileNameWithoutExtension(fDialog.FileName);
				// FileName is set before filePath. A name too short for the prefix sets
				// getFileName again, so the next Print asks the user for the file again.
				filePath				= System.IO.Path.GetDirectoryName(fDialog.FileName) ;
			}
			return selection ;
		}

        /// <summary>
        /// print a report
        /// </summary>
        /// <param name="inSource">data source object</param>
        /// <param name="printMethod">string indicating the print method to use for the report</param>
        public void Print(object inSource, string printMethod)
        {
            enReportPrint printMethodEnum;

            // The match is exact and case-sensitive. Any other string, including null, falls back
            // to PrintPreview.
            switch (printMethod)
            {
                case "Design":
                    printMethodEnum = enReportPrint.Design;
                    break;
                case "PrintPDF":
                    printMethodEnum = enReportPrint.PrintPDF;
                    break;
                case "Print":
                    printMethodEnum = enReportPrint.Print;
                    break;
                case "PrintDialog":
                    printMethodEnum = enReportPrint.PrintDialog;
                    break;
                default:
                    printMethodEnum = enReportPrint.PrintPreview;
                    break;
            }

            Print(inSource, printMethodEnum);
        }

        /// <summary>
		/// print a report
		/// </summary>
		/// <param name="inSource">data source object</param>
		/// <param name="printMethod">enumerated type indicating the print method to use for the report</param>
        public void Print(object inSource, enReportPrint printMethod)
		{
			// objects for printing					
			if( inSource == null ) 
			{
                // With no data source nothing is printed or designed; the user is warned, the
                // message is logged, and dataSource keeps its earlier value.
                string errorMessage = "The report cannot be printed/edited, as it contains no data reference. Please notify technical support";
                DALROTIXError.Warning(errorMessage);
                DALROTIXInfo.CurrentLogger.logError(errorMessage);
				return ;
			}

			// Stored before the custom-file checks, so it is replaced even if the user then
			// cancels.
			dataSource = inSource ;

			// the external file is set when 
			// a) the isCustom flag is set
			// 
			if( isCustom) 
			{
				System.Windows.Forms.DialogResult result ;

				// if getFileName is set, then user intervention is requested - we import
				// the report definition through an OK open file dialog
				if( getFileName ) 
				{ 
					result = OpenFile( "Open Report" ); 
				} 
				else 
				{ 
					// The file name is already known, so this acts as if the dialog had returned
					// OK.
					result = System.Windows.Forms.DialogResult.OK ; 
				}
				// if OK, then 
				if( result == System.Windows.Forms.DialogResult.OK ) 
				{ 
					// whether first time or subsequently, allow the descendant class to set the report
					// definition - cancel if this fails
					if ( !SetReportDef() )
					{
						// if the report def can't be set, we go ahead with the dialog, to allow the user to:
						// 1. correct either an invalid file path
						// 2. restore a report that's missing
						if ( OpenFile("Cannot find report file") == System.Windows.Forms.DialogResult.OK ) 
						{
							// if OK, try setting the report definition again
							if ( !SetReportDef() ) { return ; }
						}
						else
						{ 
						return; 
						}
					}
				}
				// cancel if turned off
				else
				{
					return;
				}
			} // otherwise, if isCustom is NOT set, then the report defintion already exists and is skipped

			// Reached only when the report is embedded or its definition was loaded.
			PrintReport( printMethod );

		} // endfunction

		///abstract method - sets the report definition - document or file - uses the Util routine for set the definition
		abstract protected bool SetReportDef(); 

		///abstract method - actually prints the report
        abstract protected void PrintReport(enReportPrint printMethod);

		///report definition - not initialised here, as we expect each descendent class to have its own unique type
		protected object reportDef ;

		///report data source
		protected object dataSource;

	} // endclass
} // endnamespace
