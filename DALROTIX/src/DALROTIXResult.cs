using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// Stores and displays DALROTIX results.
	/// </summary>
	public class DALROTIXResult
	{
		#region Private variables 

		// data
		private dataResult dsResult;

		// user's parameters
		private DALROTIXParmUser localParm;

		// title to be used for display
		private string title;

		// option descriptions
		private string reference = "Reference";
		private string status = "Status";
		private string comment = "Comment";
		private string option1 = "Option 1";
		private string option2 = "Option 2";
		private string option3 = "Option 3";
		private string option4 = "Option 4";
		private string option5 = "Option 5";

		// force display at end of process even if empty
		private bool forceShow;

		// name to save
		private string saveName;

		// maximum status post
		private enResultStatus highestStatus;

		// loggers
		private BaseLogger logger;

		#endregion

		/// <summary>
		/// Invoke.
		/// </summary>
		/// <param name="inTitle">Title used for form.</param>
		/// <param name="insaveName">Load/save name.</param>
		/// <param name="inParm">User's parameters.</param>
		public DALROTIXResult(string inTitle, string insaveName, DALROTIXParmUser inParm)
		{
			dsResult = new dataResult();
			localParm = inParm;
			title = inTitle;
			saveName = insaveName;
			// Post only ever raises this value. With no posts HighestStatus stays Successful, and
			// the comparison depends on enResultStatus's numeric order.
			highestStatus = enResultStatus.Successful;
		}



		#region Properties

		/// <summary>
		/// Forces display to be called even if empty.
		/// </summary>
		public bool ForceShow 
		{
			// This property is write-only and starts false, so by default Show does nothing when
			// no rows were posted.
			set{forceShow = value;}
		}

		/// <summary>
		/// Displays highest status recorded by Post.
		/// </summary>
		public enResultStatus HighestStatus 
		{
			get{return highestStatus;}
		}

		/// <summary>
		/// Reference Heading.
		/// </summary>
		public string ReferenceHeading		{ set { reference = value; } }

		/// <summary>
		/// Status Heading.
		/// </summary>
		public string StatusHeading			{ set { status = value; } }

		/// <summary>
		/// Comment Heading.
		/// </summary>
		public string CommentHeading		{ set { comment = value; } }

		/// <summary>
		/// Option 001 Heading.
		/// </summary>
		public string Option001Heading		{ set { option1 = value; } }

		/// <summary>
		/// Option 002 Heading.
		/// </summary>
		public string Option002Heading		{ set { option2 = value; } }

		/// <summary>
		/// Option 003 Heading.
		/// </summary>
		public string Option003Heading		{ set { option3 = value; } }

		/// <summary>
		/// Option 004 Heading.
		/// </summary>
		public string Option004Heading		{ set { option4 = value; } }

		/// <summary>
		/// Option 005 Heading.
		/// </summary>
		public string Option005Heading		{ set { option5 = value; } }

		/// <summary>
		/// Dataset for result storage.
		/// </summary>
		public dataResult ResultData			{ get { return dsResult; } }

		/// <summary>
		/// Does this object have results to show?
		/// </summary>
		public bool HasResults			{ get { if(dsResult.ResultData.Count>0) return true; else return false; } }

		#endregion

		#region Methods

		/// <summary>
		/// Set up a logging file to receive output then the Post message
		/// is called.
		/// </summary>
		/// <param name="filename">Log file name.</param>
		public void SetLogger(string filename)
		{
			// A null name or one shorter than two characters returns early, which keeps any logger
			// set by an earlier call.
			if(filename == null || filename.Length<2)	// nothing to do
				return;

			// log file
			logger = new BaseLogger(filename,ENLogLevel.DEBUG);
		}


		/// <summary>
		/// Display results.
		/// </summary>
		public void Show()
		{
			// if no data get out
			if(forceShow == false && dsResult.ResultData.Count<1)
				return;

			// The dialog binds straight to this dataset's ResultData. The using block disposes the
			// dialog once the modal window closes.
			using(DALROTIXResultDisplay dlg = new DALROTIXResultDisplay(title,saveName,localParm, dsResult))
			{
				// heading
				dlg.ReferenceHeading = this.reference;
				// Headings are applied after construction, overriding the designer captions. Note
				// the default option headings here are "Option 1" to "Option 5", not the grid's
				// "Option001".
				dlg.StatusHeading = this.status;
				dlg.CommentHeading = this.comment;
				dlg.Option001Heading = this.option1;
				dlg.Option002Heading = this.option2;
				dlg.Option003Heading = this.option3;
				dlg.Option004Heading = this.option4;
				dlg.Option005Heading = this.option5;

				// show
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Insert results.
		/// </summary>
		/// <param name="inLog">DALROTIX logging level.</param>
		/// <param name="reference">Reference field.</param>
		/// <param name="status">Enumerated status.</param>
		/// <param name="comment">Comment.</param>
		/// <param name="options">Options.</param>
		public void Post(ENLogRequest inLog, string reference, enResultStatus status, string comment, params string[] options)
		{
			// Frame 1 is the caller of this public overload, so the logged method is the caller's.
			// Building the frame inside the private Post would name this overload instead.
			StackFrame st = new StackFrame(1, true);

			Post(st,inLog,  reference,  status,  comment, options);
		
		}

		/// <summary>
		/// Insert results.
		/// </summary>
		/// <param name="inDetail">Detail record to post.</param>
		public void Post(DALROTIXResultDetail inDetail)
		{
			// Same as above: the frame is taken here so the caller, not this method, is logged.
			StackFrame st = new StackFrame(1, true);

			// Detail options default to empty strings, so all five are always passed and appended
			// to the log text, even when empty.
			Post(st, inDetail.logReq,  inDetail.reference,  inDetail.status,  inDetail.comment, 
								inDetail.option001, inDetail.option002, inDetail.option003, 
									inDetail.option004, inDetail.option005);
		
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Post results.
		/// </summary>
		/// <param name="st">Stack frame.</param>
		/// <param name="inLog">DALROTIX logging level.</param>
		/// <param name="reference">Reference field.</param>
		/// <param name="status">Enumerated status.</param>
		/// <param name="comment">Comment.</param>
		/// <param name="options">Options.</param>
		void Post(StackFrame st, ENLogRequest inLog, string reference, enResultStatus status, string comment, params string[] options)
		{
			// build comment
			StringBuilder sb = new StringBuilder();
			// For example, reference "A1", status Warning and comment "late" give "A1: Warning:
			// late".
			sb.AppendFormat(@"{0}: {1}: {2}",reference, status.ToString(), comment);

			// method
			string method = st.GetMethod().DeclaringType.Name+":"+st.GetMethod().Name;

			// add record
			dataResult.ResultDataRow row = dsResult.ResultData.NewResultDataRow();
			// The status is recorded before the row is stored, so it counts even if a later step
			// throws.
			if(status>highestStatus)
				highestStatus = status;

			row.Reference = reference;
			row.Status = status.ToString();
			row.Comment = comment;

			// options
			if(options!=null)
			{
				// Options past the fifth are ignored, and missing ones leave their row fields
				// unset. For example, {"x","y"} appends ". Option 1: x. Option 2: y" using the
				// current headings.
				if(options.Length > 0)
				{
                    sb.AppendFormat(". {0}: {1}", option1, options[0]);
					row.Option001 = options[0];
				}

				if(options.Length > 1)
				{
                    sb.AppendFormat(". {0}: {1}", option2, options[1]);
					row.Option002 = options[1];
				}

				if(options.Length > 2)
				{
                    sb.AppendFormat(". {0}: {1}", option3, options[2]);
					row.Option003 = options[2];
				}

				if(options.Length > 3)
				{
                    sb.AppendFormat(". {0}: {1}", option4, options[3]);
					row.Option004 = options[3];
				}

				if(options.Length > 4)
				{
                    sb.AppendFormat(". {0}: {1}", option5, options[4]);
					row.Option005 = options[4];
				}
			}

			// The row is stored before logging, so a logger failure still leaves the result in the
			// grid.
			dsResult.ResultData.AddResultDataRow(row);


			// post to appropriate loggers
			if(DALROTIXInfo.CurrentLogger!=null)
				DALROTIXInfo.CurrentLogger.logAll(inLog, method, sb.ToString());
			// The file logger gets the same text at info level, regardless of inLog and without
			// the method name.
			if(logger!=null)
				logger.logInfo(sb.ToString());
		}
		#endregion
	}
}
