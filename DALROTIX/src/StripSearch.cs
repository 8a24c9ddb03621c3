// --------------------------------------------------
// StripSearch.cs
// --------------------------------------------------
using System;
using System.Collections.Generic;
using System.Text;

namespace DALROTIX
{
	/// <summary>
	/// use this class to setup a string replace for strings destined for QuickBooks
	/// (updated variable QuickStringSearch)
	/// </summary>
	public abstract class StripSearch
	{
		/// <summary>
		/// The list is sorted by key, so the replacements always run in key order and not in the
		/// order they were added.
		/// </summary>
		private static System.Collections.Generic.SortedList<string, StripSearch> _strippers;

		/// <summary>
		/// Sets up an empty list before first use, which lets ReplaceAll and ReverseAll run even
		/// when no search has been added.
		/// </summary>
		static StripSearch()
		{
			ClearSearch();
		}

		/// <summary>
		/// when true, nothing will convert
		/// </summary>
		public static bool Suspend { get; set; }

		/// <summary>
		/// key:value of the search, for example 'trademark' for value '™'
		/// </summary>
		public abstract string KeyValue();

		/// <summary>
		/// replaced the string with value
		/// </summary>
		public abstract string Replace(string source);

		/// <summary>
		/// replaced the string with value
		/// </summary>
		public abstract string Reverse(string source);

		/// <summary>
		/// clears the static list of searches
		/// </summary>
		public static void ClearSearch()
		{
			// Clearing also turns Suspend off again.
			_strippers= new System.Collections.Generic.SortedList<string, StripSearch>();
			Suspend= false;
		}

		/// <summary>
		/// adds a search process to "Clean Up" a string destined for Quickbooks, the output from this is predefined string encoding, AnsiPC, if you need UTF8 run DALROTIXConvert.Convert(string,encoding)
		/// </summary>
		public static void AddSearch(StripSearch addMe)
		{
			// Keys are unique, so adding a second search with the same key does nothing and the
			// first one stays in place.
			if(_strippers.ContainsKey(addMe.KeyValue()))
				return; // already in there
			_strippers.Add(addMe.KeyValue(), addMe);
		}

		/// <summary>
		/// replaces all searches forwards
		/// </summary>
		public static string ReplaceAll(string source)
		{
			string result= source;
			// When no searches are registered, or conversion is suspended, the source comes back
			// unchanged, including a null source.
			if(_strippers.Count<1 || Suspend)
				return result; // bail out now
			if(_strippers.Count>0 && !Suspend)
			{
				// Each search works on the output of the one before it, in key order.
				foreach(KeyValuePair<string, StripSearch> props in _strippers)
				{
					result= props.Value.Replace(result); // this is an object, so no need to alter the collection
				}
			}
			return result;
		}

		/// <summary>
		/// replaces all searches reverse
		/// </summary>
		public static string ReverseAll(string source)
		{
			string result= source;
			if(_strippers.Count<1 || Suspend)
				return result; // bail out now
			if(_strippers.Count>0 && !Suspend)
			{
				foreach(KeyValuePair<string, StripSearch> props in _strippers)
				{
					result= props.Value.Reverse(result); // this is an object, so no need to alter the collection
				}
			}
			return result;
		}

	}

	/// <summary>
	/// Removes the ASCII trademark
	/// </summary>
	public class StripSearchTrademark : StripSearch
	{
		/// <summary>
		/// Replaces all searches forwards.
		/// </summary>
		public override string Replace(string source)
		{
			string result= source;
			try
			{
				// Turns the numeric entity into the symbol. If source is null, the exception is
				// caught and null is returned.
				result= result.Replace("&#153;", "™");
			}
			catch(System.Exception) {}
			return result;
		}

		/// <summary>
		/// Returns the original value "trademark";
		/// </summary>
		public override string KeyValue()
		{
			return "trademark";
		}
		/// <summary>
		/// Replaces all searches Reversed.
		/// </summary>
		public override string Reverse(string source)
		{
			// The symbol becomes a different entity from the one Replace reads, so Reverse
			// followed by Replace does not give back the starting string. A null source is not
			// caught here.
			return source.Replace("™", "&#8482;");
		}
	}
}
