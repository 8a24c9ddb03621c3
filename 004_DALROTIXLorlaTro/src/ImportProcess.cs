/*
 * Drives a row-by-row import over a DevExpress grid view, leaving the per-row work to derived
 * classes. Post sets up two result logs and runs the PostPreCheck hook once. It then calls
 * PostProcess through Process for every row, or only the selected rows, and finishes with
 * PostPostCheck. A row failure is logged with a running count and does not stop the loop, while
 * any other failure ends the run in Post's catch. The ParseDataRow helpers read cells of varying
 * stored types and report failure through an out flag instead of throwing.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX.MelsaFen;
using DALROTIX.DALROTIXLibForm;
using DALROTIX.DALROTIXLibMisc;
using DALROTIX.DALROTIXLibQXML6;

namespace DALROTIX.LorlaTro
{
	public class ImportProcess
	{
		/// <summary>
		/// Set from Post's argument and exposed read-only, so overrides can tell a verify pass from
		/// a real posting.
		/// </summary>
		private bool verify;
		private GridView workingView;
		/// <summary>
		/// Both logs are rebuilt at the start of each Post, so entries never carry over between
		/// runs; protected so derived hooks can add entries.
		/// </summary>
		protected DALROTIXResult badResult;
		protected DALROTIXResult goodResult;
		protected CCRQParmCommon companyParm;
		/// <summary>
		/// Rows attempted in the current run; it is reset in Post and incremented before each hook
		/// call, so failed rows are counted too.
		/// </summary>
		private int counter;
		private bool debugFlag;
		private BaseForm displayForm;
		/// <summary>
		/// Suppresses the warning and error dialogs and the final result windows; failures are
		/// still written to the error log.
		/// </summary>
		private bool silentTreatment;

        //
		// constructors
        //

		public ImportProcess(CCRQParmCommon inParm)
		{
			companyParm = inParm;
		}

        //
		// properties
        //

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

		public BaseForm DisplayForm
		{
			get
			{
				return displayForm;
			}
		}
        
		public bool DebugFlag
		{
			get
			{
				return debugFlag;
			}
			set
			{
				debugFlag = value;
			}
		}

		public bool Verify
		{
			get
			{
				return verify;
			}
		}
        
        //
        // -------------
        // Methods for overriding in derived classes
        // -------------
        //

		protected virtual bool PostPreCheck(out string message)
		{
			// Returning false from an override stops Post before any row is touched, and the
			// message goes to the error log.
			message = "";
			return true;
		}

		protected virtual void PostPostCheck()
		{
		}

		/// <summary>
		/// An exception thrown here is caught by Process and logged as a row error rather than
		/// aborting the run.
		/// </summary>
		protected virtual void PostProcess(DataRow workingRow)
		{
		}
        
        //
        // --------------
        // main posting method
        // --------------
        //


		/// <param name="inVerify"> when true, this is only a verify</param>
		/// <param name="all"> when false, indicates only process the selected row(s)</param>
		/// <param name="inView">grid view for posting</param>
		/// <param name="inForm">parent form for posting</param>

		public void Post(bool inVerify, bool all, GridView inView, BaseForm inForm)
		{
			// Stored before the try because the finally block calls StatusClose and ProgBarEnd on
			// it whatever happens.
			displayForm = inForm;
			DisplayForm.StatusWait("Processing...");
			try
			{
				verify = inVerify;
				workingView = inView;


				badResult = new DALROTIXResult("Error List", "ImportError", (DALROTIXParmUser)companyParm.ApplicationParm);
				badResult.SetLogger("ImportError");

				goodResult = new DALROTIXResult("Successful Transactions", "ImportSuccess", (DALROTIXParmUser)companyParm.ApplicationParm);
				goodResult.SetLogger("ImportSuccess");

				if (verify)
				{
					goodResult.Post(ENLogRequest.Info, "Verify", enResultStatus.NoStatus, "Verifying, not posting");
				}

				counter = 0;

				string message;
				if (!PostPreCheck(out message))
				{
					badResult.Post(ENLogRequest.Error, "Cannot post this file", enResultStatus.Failure, message);
					if (!SilentTreatment)
					{
                        DALROTIXError.Warning("Cannot post this file: " + message);
					}
					// The finally block still runs, so the status closes and the error log is
					// shown.
					return;
				}

				if (all)
				{
					DisplayForm.ProgBarStart(workingView.RowCount);
					for (int index = 0; index < workingView.RowCount; index++)
					{
						DisplayForm.ProgBarStep();
                        Process(workingView.GetDataRow(index));
					}
				}
				else
				{
					DisplayForm.ProgBarStart(workingView.GetSelectedRows().Length);
					foreach (int rowHandle in workingView.GetSelectedRows())
					{
						DisplayForm.ProgBarStep();
						Process(workingView.GetDataRow(rowHandle));
					}

				}

				// Reached only when the loop completes; an exception from either hook skips to the
				// catch below instead.
				PostPostCheck();
			}
			catch (Exception ex)
			{
				badResult.Post(ENLogRequest.Error, "Posting Error", enResultStatus.Failure, ex.Message);
				if (!SilentTreatment)
				{
					using (DALROTIXError e = new DALROTIXError("Posting Error", ex))
					{
						e.ShowDialog();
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

		private void Process(DataRow workingRow)
		{
			try
			{
				// Incremented before the hook, so the error entry carries a 1-based ordinal: the
				// third row processed logs "3".
				counter++;

				PostProcess(workingRow);

			}
			catch (Exception e)
			{
				if (debugFlag)
				{
					using (DALROTIXError eError = new DALROTIXError("Row processing error", e))
					{
						eError.ShowDialog();
					}
				}
				badResult.Post(ENLogRequest.Warning, "Row Processing Error", enResultStatus.Error, e.Message, counter.ToString());
			}
		}
        
        //
        // --------------
        // formatting data row
        // --------------
        //

		protected string ParseDataRow(DataRow workingRow, string fieldName, out bool success)
		{
			string desired = "";
			success = true;
			try
			{
				// A string cell is trimmed and upper-cased, so " abc " gives "ABC"; any other
				// stored type fails the cast and falls through to the typed fallbacks.
				desired = ((string)workingRow[fieldName]).Trim().ToUpper();
			}
			catch
			{
				// Fallbacks run in order int, double, date: an int 42 gives "42", and a decimal
				// 3.5 fails the int unbox and returns through ParseDataRowDouble as "3.5". A
				// DBNull cell fails all of them and gives an empty string with success false.
				desired = ParseDataRowInt(workingRow, fieldName, out success).ToString();
				if (!success)
				{
					desired = ParseDataRowDouble(workingRow, fieldName, out success).ToString();
					if (!success)
					{
						desired = ParseDataRowDate(workingRow, fieldName, out success).ToShortDateString();
						if (!success)
						{
							desired = "";
						}
					}
				}
			}

			return desired;
		}

		protected int ParseDataRowInt(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			int value = 0;
			try
			{
				// Unboxing needs the stored value to be exactly int, so a long or short cell fails
				// and returns 0 with success false.
				value = (int)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return value;
		}

		protected DateTime ParseDataRowDate(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			// Today is returned when the cast fails, so callers must check success rather than the
			// value.
			DateTime value = DateTime.Today;
			try
			{
				value = (DateTime)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return value;
		}

		protected double ParseDataRowDouble(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			double value = 0.0;
			try
			{
				value = (double)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			if (!success)
			{
				// Tried in order decimal, int, then text through DALROTIXConvert, so a string cell
				// such as " 12.5 " is trimmed and parsed only after every typed unbox fails.
				decimal sourceDecimal = ParseDataRowDecimal(workingRow, fieldName, out success);
				if (success)
				{
					value = Decimal.ToDouble(sourceDecimal);
				}
				else
				{
					int sourceInt = ParseDataRowInt(workingRow, fieldName, out success);
					if (success)
					{
						value = (double)sourceInt;
					}
					else
					{
						try
						{
							value = DALROTIXConvert.Double(((string)workingRow[fieldName]).Trim());
							success = true;
						}
						catch
						{
							success = false;
						}
					}
				}
			}
			return value;
		}

		protected decimal ParseDataRowDecimal(DataRow workingRow, string fieldName, out bool success)
		{
			success = true;
			decimal value = 0.0m;
			try
			{
				value = (decimal)workingRow[fieldName];
			}
			catch
			{
				success = false;
			}
			return value;
		}

	}
}
