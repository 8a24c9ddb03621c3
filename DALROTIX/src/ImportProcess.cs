using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DALROTIX
{
    /// <summary>
    /// Base for import processes that post the rows of a grid view one at a time and report
    /// the successful and failed rows.
    /// </summary>
    public class ImportProcess
    {
        /// <summary>
        /// TRUE = Simulate posting - don't actually import data
        /// </summary>
		private bool verify;
        protected GridView workingView;
		protected DALROTIXResult badResult;
        protected DALROTIXResult goodResult;
        protected CCRQParmCommon companyParm;
		private int counter;

		private bool debugFlag;
		private BaseIIForm displayForm;

        private bool _upperCase = true;

        private bool silentTreatment;

        public ImportProcess(CCRQParmCommon inParm)
        {
            companyParm = inParm;
        }

        ///  <summary>
        /// A counter of records imported thus far.
        ///  </summary>
        public int Counter
        {
            get
            {
                return counter;
            }
        }

        public bool SilentTreatment
        {
            get
            {
                return silentTreatment;
            }
            set
            {
                silentTreatment = value;
            }
        }

        public bool UpperCase
        {
            get
            {
                return _upperCase;
            }
            set
            {
                _upperCase = value;
            }
        }
        
		public BaseIIForm DisplayForm
		{
			get{
				return displayForm;
			}
		}

		public bool DebugFlag
		{
			get{
				return debugFlag;
			}
			set{
				debugFlag = value;
			}
		}
		/// <summary>
		/// Provides indication that testing and not posting is the intent.
		/// </summary>
		public bool Verify
		{
			get{
				return verify;
			}
		}


        /// <summary>
        /// A post to check for any pre-requisites in setting up the parent transaction, etc.  If there is some error then
        /// it would make sense to collect and give one message and eliminate the file from any row import.  I.E. List does
        /// not exist.
        /// </summary>
        /// <returns>True if ready, false if error</returns>
        protected virtual bool PostPreCheck(out string message)
        {
            message = "";
            return true;
        }
        /// <summary>
        /// A post to check for any post-requisites in processing the parent transaction, etc.  If there is some error then
        /// it would make sense open a message box and to do something about it.  I.E. A purchase order is outstanding.
        /// </summary>
        protected virtual void PostPostCheck()
        {

        }

		/// <summary>
		/// This feature allows for a single related transaction to be processed outside of an enter cycle, i.e. an invoice would
		/// have a virtual ProcessRow that would do the work for just that transaction; passed by row.
		/// </summary>
		/// <param name="workingRow"></param> Current row of iterative data to be processed
		protected virtual void PostProcess(DataRow workingRow)
		{

		}

        /// <summary>
        /// The main gateway for any import process to go thru so that consistancies can be assumed among all implentations.
        /// </summary>
        /// <param name="inVerify">True if it is to be verified and a False is to act on the requests, one at a time or all</param>
        /// <param name="all">True if the entire file is to be processed, False if only the currently selected records</param>
        /// <param name="inView">The view of all data possible for this implentation whether it is to be deal with one row or many rows</param>
        public void Post(bool inVerify, bool all, GridView inView, BaseIIForm inForm)
		{
			displayForm = inForm;
			// The wait status is shown before the try block, and the finally block closes it even
			// when the pre-check returns early.
			DisplayForm.StatusWait("Processing...");
			try
			{
				verify = inVerify;
				workingView = inView;
				// A new result list is made on each call, so errors and successes from earlier
				// runs are not carried over.
				badResult = new DALROTIXResult("Error List", "ImportError", companyParm.ApplicationParm);
				badResult.SetLogger("ImportError");
				goodResult = new DALROTIXResult("Successful Transactions", "ImportSuccess", companyParm.ApplicationParm);
				goodResult.SetLogger("ImportSuccess");

				if (verify)
				{
					goodResult.Post(ENLogRequest.Both, "Verify",
						 enResultStatus.Success, "Verifying, not posting");
				}
				// The counter restarts at zero for each post and counts rows attempted, whether or
				// not they succeed.
				counter = 0;

				// Get the answer to the questions before going thru checking the entire file and then processing the 
				// entire file happens when the all flag is set. Otherwise, it's the selection rows and that can be one or many rows!
				string message;
				if (!PostPreCheck(out message))
				{
					badResult.Post(ENLogRequest.MessageBoxOnly, "Cannot post this file",
					enResultStatus.StartupError, message);
					if (!SilentTreatment)
						DALROTIXError.Warning(string.Format("Cannot post this file: {0}", message));
					// Returning here still runs the finally block, so the result lists are shown
					// unless SilentTreatment is set.
					return;
				}

				if (all)
				{
					DisplayForm.ProgBarStart(workingView.RowCount);
					// walk thru each row and process the record on a single access
					for (int i = 0; i < workingView.RowCount; i++)
					{
						DisplayForm.ProgBarStep();
						// Each row is handled on its own; Process catches row errors, so one bad
						// row does not stop the rest.
						Process(workingView.GetDataRow(i));
					}
				}
				else
				{
					// Only the selected rows are posted; with no selection the progress bar starts
					// at 0 and nothing is processed.
					DisplayForm.ProgBarStart(workingView.GetSelectedRows().Length);
					foreach (int i in workingView.GetSelectedRows())
					{
						DisplayForm.ProgBarStep();

						Process(workingView.GetDataRow(i));
					}
				}
				// PostPostCheck runs only when the loop finishes; an exception jumps past it to
				// the catch.
				PostPostCheck();
			}
			catch (Exception e)
			{
				badResult.Post(ENLogRequest.MessageBoxOnly, "Posting Error",
					enResultStatus.StartupError, e.Message);
				if (!SilentTreatment)
				{
					using (DALROTIXError mEdit = new DALROTIXError("Posting Error", e))
					{
						mEdit.ShowDialog();
					}
				}
			}
			finally
			{
				DisplayForm.StatusClose();
				DisplayForm.ProgBarEnd();
				if (!SilentTreatment)
				{
					badResult.Show();
					goodResult.Show();
				}
			}

		}
		/// <summary>
		/// Dispatch a signle access from the workingRow gridView to a method - in this object or one that is overidden
		/// in the instance.
		/// </summary>
		/// <param name="workingRow"></param>
		private void Process(DataRow workingRow)
		{
			try
			{
				// The counter is increased before the row is processed, so the error entry records
				// this row's 1-based position.
				counter++;
				PostProcess(workingRow);
			}
			catch (Exception e)
			{
				if (debugFlag)
					using (DALROTIXError sError = new DALROTIXError("Row processing error", e))
					{
						sError.ShowDialog();
					}
				// Row errors go only to the log entry, and a dialog appears only when debugFlag is
				// set.
				badResult.Post(ENLogRequest.LogOnly, "Row Processing Error", enResultStatus.Failure, e.Message, counter.ToString());
			}
            
		}
        /// <summary>
        /// Parse Data Rows has an interesting machinery about it so that it: a) returns one
        /// data type to a string var type, b) can attempt to parse but skip if the type is neither a string,  or a number - 
        /// or a date - but can be the string of any kind - the beauty of this method is that issue is a string which will
        /// never error and throw a type cast error.
        /// </summary>
        /// <param name="workingRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="success"></param>
        /// <returns></returns>
		protected string ParseDataRow(DataRow workingRow, string fieldName, out bool success)
		{
			string retStr = "";
			success = true;
			try
			{
                // The cast throws for a non-string value, including DBNull, and the catch then
                // tries int, double and date in that order.
                string inStr = (string)workingRow[fieldName];
				string drStr = inStr.Trim();
                // Text is upper-cased unless UpperCase has been turned off; it defaults to on.
                if (_upperCase)
                    retStr = drStr.ToUpper();
                else
                    retStr = drStr;
			}
			catch
			{
				retStr = ParseDataRowInt(workingRow, fieldName, out success).ToString();
				if (!success)
				{
					retStr = ParseDataRowDouble(workingRow, fieldName, out success).ToString();
					if (!success)
					{
						// A date value becomes short-date text; when nothing matches, the result
						// is an empty string and success is false.
						retStr = ParseDataRowDate(workingRow, fieldName, out success).ToShortDateString();
						if (!success)
						{
							retStr = "";
						}
					}
				}
			}

			return retStr;
		}

        /// <summary>
        /// Parse Data Rows has an interesting machinery about it so that it: a) returns one
        /// data type to a string var type, b) can attempt to parse but skip if the type is neither a string,  or a number - 
        /// or a date - but can be the string of any kind - the beauty of this method is that issue is a string which will
        /// never error and throw a type cast error.
        /// </summary>
        /// <param name="workingRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="success"></param>
        /// <returns></returns>
		protected int ParseDataRowInt(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			int retInt = 0;
			try
			{
				retInt = (int)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return retInt;
		}
        /// <summary>
        /// Parse Data Rows has an interesting machinery about it so that it: a) returns one
        /// data type to a string var type, b) can attempt to parse but skip if the type is neither a string,  or a number - 
        /// or a date - but can be the string of any kind - the beauty of this method is that issue is a string which will
        /// never error and throw a type cast error.
        /// </summary>
        /// <param name="workingRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="success"></param>
        /// <returns></returns>

		protected DateTime ParseDataRowDate(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			// On failure this returns today's date, so check success before using the value.
			DateTime retDate = System.DateTime.Today;
			try
			{
				retDate = (DateTime)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return retDate;
		}

        /// <summary>
        /// Parse Data Rows has an interesting machinery about it so that it: a) returns one
        /// data type to a string var type, b) can attempt to parse but skip if the type is neither a string,  or a number - 
        /// or a date - but can be the string of any kind - the beauty of this method is that issue is a string which will
        /// never error and throw a type cast error.
        /// </summary>
        /// <param name="workingRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="success"></param>
        /// <returns></returns>

		protected double ParseDataRowDouble(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			double retDbl = 0.0;
			try
			{
				// Each cast is tried in turn, double then decimal then int then trimmed text, and
				// the first that works wins.
				retDbl = (double)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			if (!success)
			{
				Decimal dec = ParseDataRowDecimal(workingRow, fieldName, out success);
				if (success)
					retDbl = Decimal.ToDouble(dec);
				else
				{
					int i = ParseDataRowInt(workingRow, fieldName, out success);
					if (success)
						retDbl = i;
					else
					{
						try
						{
							string refData =(string) workingRow[fieldName];
							string data = refData.Trim();
							retDbl = DALROTIXConvert.Double(data);
							success = true;
						}
						catch { success = false; }
					}
				}
			}

			return retDbl;
		}
        /// <summary>
        /// Parse Data Rows has an interesting machinery about it so that it: a) returns one
        /// data type to a string var type, b) can attempt to parse but skip if the type is neither a string,  or a number - 
        /// or a date - but can be the string of any kind - the beauty of this method is that issue is a string which will
        /// never error and throw a type cast error.
        /// </summary>
        /// <param name="workingRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="success"></param>
        /// <returns></returns>
		protected decimal ParseDataRowDecimal(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			// The fallback value is zero stored with a scale of 1, which prints as "0.0".
			decimal retDec = new decimal(0, 0, 0, false, 1);
			try
			{
				retDec = (decimal)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return retDec;
		}
	}
}
