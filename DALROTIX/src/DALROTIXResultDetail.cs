namespace DALROTIX
{
	/// <summary>
	/// Detail of one Post operation.
	/// </summary>
	public class DALROTIXResultDetail
	{
		#region Public variables
		// reference value
		public string reference;
		
		// result status
		public enResultStatus status;
		
		// comment
		public string comment;
		
		// options
		public string option001 = "";
		/// <summary>
		/// Options default to "" rather than null, so a detail posted through Post fills all five
		/// option fields.
		/// </summary>
		public string option002 = "";
		public string option003 = "";
		public string option004 = "";
		public string option005 = "";

		// DALROTIX logging status
		public ENLogRequest logReq;
		#endregion

		/// <summary>
		/// Post results detail.
		/// </summary>
		/// <param name="inLog">DALROTIX logging level.</param>
		/// <param name="inreference">Reference field.</param>
		/// <param name="instatus">Enumerated status.</param>
		/// <param name="incomment">Comment.</param>
		/// <param name="options">Options.</param>
		public DALROTIXResultDetail(ENLogRequest inLog, string inreference, enResultStatus instatus, string incomment, params string[] options)
		{
			// The logging level and the fields are copied as given. Null reference or comment
			// values are not checked here.
			reference = inreference;
			status = instatus;
			comment = incomment;
			logReq = inLog;

			// options
			if(options!=null)
			{
				if(options.Length > 0)
				{
					option001 = options[0];
				}

				if(options.Length > 1)
				{
					option002 = options[1];
				}

				if(options.Length > 2)
				{
					option003 = options[2];
				}

				if(options.Length > 3)
				{
					option004 = options[3];
				}

				// Options beyond the fifth are dropped, and fewer than five keep the "" defaults.
				if(options.Length > 4)
				{
					option005 = options[4];
				}
			}
		}
	}
}
