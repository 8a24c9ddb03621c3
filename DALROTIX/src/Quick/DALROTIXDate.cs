/*
 * Static lookup between date-range option names and enDateOption values. An array index is treated
 * as the matching enum value. Three variants of the name list serve different pickers.
 */
using System;
using System.Collections;

namespace DALROTIX.Quick
{
public class DALROTIXDate
{
	private static string[] externalNames;

	static DALROTIXDate ()
	{
		// Each position must line up with an enDateOption value, because Search casts the index
		// and Name indexes by the cast value.
		externalNames = new string[35];
		externalNames[0] = "Custom";
		externalNames[1] = "All";
		externalNames[2] = "Today";
		externalNames[3] = "This Week";
		externalNames[4] = "This Week-to-date";
		externalNames[5] = "This Month";
		externalNames[6] = "This Month-to-date";
		externalNames[7] = "This Calendar Quarter";
		externalNames[8] = "This Calendar Quarter-to-date";
		externalNames[9] = "This Calendar Year";
		externalNames[10] = "This Calendar Year-to-date";
		externalNames[11] = "Yesterday";
		externalNames[12] = "Last Week";
		externalNames[13] = "Last Week-to-date";
		externalNames[14] = "Last Month";
		externalNames[15] = "Last Month-to-date";
		externalNames[16] = "Last Calendar Quarter";
		externalNames[17] = "Last Calendar Quarter-to-date";
		externalNames[18] = "Last Calendar Year";
		externalNames[19] = "Last Calendar Year-to-date";
		externalNames[20] = "This Fiscal Quarter";
		externalNames[21] = "This Fiscal Quarter-to-date";
		externalNames[22] = "This Fiscal Year";
		externalNames[23] = "This Fiscal Year-to-date";
		externalNames[24] = "Last Fiscal Quarter";
		externalNames[25] = "Last Fiscal Quarter-to-date";
		externalNames[26] = "Last Fiscal Year";
		externalNames[27] = "Last Fiscal Year-to-date";
		externalNames[28] = "Next Week";
		externalNames[29] = "Next Four Weeks";
		externalNames[30] = "Next Month";
		externalNames[31] = "Next Calendar Quarter";
		externalNames[32] = "Next Calendar Year";
		externalNames[33] = "Next Fiscal Quarter";
		externalNames[34] = "Next Fiscal Year";
	}

	public DALROTIXDate()
	{
	}

	public static string[] DisplayNames
	{
		// Callers get the shared array itself, so changes they make to it affect every lookup.
		get { return (externalNames); }
	}

	public static string[] DisplayNamesWOCustom
	{
		get
		{
			// Leaves out index 0, "Custom", which gives 34 names in the original order.
			string[] tmpNames = new string[externalNames.Length - 1];
			Array.Copy(externalNames, 1, tmpNames, 0, tmpNames.Length);
			return (tmpNames);
		}
	}

	public static string[] ReportNames
	{
		get
		{
			ArrayList tmpNames = new ArrayList();
			string tmpName;
			foreach (string date in externalNames)
			{
				tmpName = date;
				// Drops "Custom" and every fiscal name. No name starts with "Fiscal", so a match
				// always has IndexOf greater than 0.
				if ((!IsCustomDate(date)) && (date.IndexOf("Fiscal")) <= 0)
				{
					if ((date.IndexOf("Calendar") > 0))
					{
						// For example, "Last Calendar Quarter-to-date" becomes "Last
						// Quarter-to-date".
						tmpName = date.Replace(" Calendar ", " ");
					}
					tmpNames.Add(tmpName);
				}
			}
			return (string[])tmpNames.ToArray(typeof (string));
		}
	}

	public static bool IsCustomDate(string inDate)
	{
		// The match ignores case, so "custom" also counts. A null input throws
		// NullReferenceException.
		if (inDate.ToUpper() == "CUSTOM")
		{
			return (true);
		}
		else
		{
			return (false);
		}
	}

	public static enDateOption Search(string strSearch)
	{
		// The match is exact and case-sensitive. An unknown or null string falls through to
		// enDateOption.All, and no error is raised.
		for (int i = 0; i < externalNames.Length; i++)
		{
			if (externalNames[i] == strSearch)
			{
				return ((enDateOption)i);
			}
		}
		return (enDateOption.All);
	}

	public static string Name(enDateOption inDate)
	{
		// An enum value outside 0 to 34 throws IndexOutOfRangeException.
		return (externalNames[(int)inDate]);
	}
}

}
