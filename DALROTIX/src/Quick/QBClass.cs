using System;
using System.Collections.Generic;
using System.Xml;
namespace DALROTIX.Quick
{
	/// <summary>
	/// A repository for all data and tools required for retrieval and manipulation of Class data between this application and
	/// QuickBooks. All transactions are documented by update of the TimeModified value and an increment on the EditSequnece
	/// value.
	/// </summary>
	public class QBClass : BaseFileObject
	{
		string fldName;
		FullNameListID fldParent;
		int fldSubLevel;
		#region 1/2 Basic Functions
		/// <summary>
		/// Constructor with primary session variable set.
		/// </summary>
		/// <param name="inSession"></param>
		public QBClass(Session inSession)
			: base("", inSession)
		{
			Clear();
		}
		/// <summary>
		/// Constructor with primary session variable set.
		/// </summary>
		/// <param name="inSession"></param>
		private QBClass(XmlNode inData, Session inSession)
			: base("", inSession)
		{
			// This constructor does not call Clear itself; TransferIn calls it first.
			TransferIn(inData);
		}
		#endregion
		#region 2/2 Public Fields and Properties
		public string Name
		{
			get { return fldName; }
			set { fldName = value; }
		}
		public string ParentName
		{
			get { return fldParent.FullName; }
			set
			{
				// Setting ParentName replaces the whole reference, which drops any ParentID set
				// before it; set ParentID after ParentName.
				fldParent = new FullNameListID(value);
			}
		}
		public string ParentID
		{
			get { return fldParent.ListID; }
			set
			{
				fldParent.ListID = value;
			}
		}
		#endregion

		/// <returns>Pro, Premier, or Enterprise</returns>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}
		/// <summary>
		/// Given the filter collection, return an array of Class objects.
		/// </summary>
		/// <param name="inFilter">FilterCollection class, each filter will be applied with a logical "and"</param>
		/// <returns>Null if no matches on conditions</returns>
		public QBClass[] List(Filter[] inFilter)
		{
			try
			{
				XmlNodeList xml = Query(inFilter);
				if (xml != null)
				{
					// Entries whose construction fails stay null in the array, so callers must
					// check each element.
					QBClass[] retRefs = new QBClass[xml.Count];
					for (int i = 0; i < xml.Count; i++)
						try
						{
							retRefs[i] = new QBClass(xml[i], localSession);
						}
						catch { }
					return retRefs;
				}
				// Returns null when the query returns null, which is not the same as an empty
				// array.
				return null;
			}
			catch (Exception e)
			{
				string message = "Cannot create a list of Class records: ";
				DALROTIXInfo.CurrentLogger.logCritical(message + e.Message);
				throw new DALROTIXException(this, 30, message, e);
			}
		}

		/// <summary>
		/// Given the filter collection, return a sorted list of Class objects.
		/// </summary>
		/// <param name="inFilter">FilterCollection class, each filter will be applied with a logical "and"</param>
		/// <returns>Null if no matches on conditions</returns>
		public SortedList<string, QBClass> SortList(params Filter[] inFilter)
		{
			SortedList<string, QBClass> retList = new SortedList<string, QBClass>();
			try
			{
                XmlNodeList xml = Query(inFilter);
                if (xml != null)
                {
                    for (int i = 0; i < xml.Count; i++)
                        try
                        {
							QBClass qbClass = new QBClass(xml[i], localSession);
							// A duplicate FullName throws on Add; that entry is logged and
							// skipped.
							retList.Add(qbClass.FullName, qbClass);
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    return retList;
                }
                // Unlike Service.SortList, this returns null rather than an empty list when the
                // query returns null.
                return null;
			}
			catch (Exception e)
			{
				string message = "Cannot create a sorted list of Class records: ";
				DALROTIXInfo.CurrentLogger.logCritical(message + e.Message);
				throw new DALROTIXException(this, 30, message, e);
			}

		}
		/// <summary>
		/// Find an existing Class within the file fill its data into the current object instance.
		/// </summary>
		/// <param name="inReference">The "FullName" reference expected within a SubAccount:Account string</param>
		/// <returns></returns>
		public bool Find(string inReference)
		{
			try
            {
                Filter[] filter = new Filter[1];
                filter[0] = new Filter(enFilterType.FullName, inReference);
                XmlNodeList xml = Query(filter);
                if (xml == null)
                    return false;
                // An empty result leaves the current fields untouched and returns false.
                if (xml.Count < 1)
                    return false;
                XmlNode objRet = xml[0];
                // Only the first match is loaded even if the filter matches more than one record.
                TransferIn(objRet);
			}
			catch (System.Exception e)
			{
				string message = "Cannot find Class: ";
				DALROTIXInfo.CurrentLogger.logCritical(e.Message);
				throw new DALROTIXException(this, 50, message, e);
			}
			return true;
		}
		protected override void UpdateCustomFieldDefinitions
	()
		{

		}
		protected override string QueryRequest()
		{
			return "ClassQueryRq";
		}
		protected override string QueryResponse()
		{
			return "ClassQueryRs";
		}
		public override enObjectType ObjectType()
		{
			return enObjectType.Class;
		}
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.List;
		}
		/// <summary>
		/// Upon receiving any xml data that applies to the object at any decision level, all attributes will be tested and initialized
		/// using this or derived class code.
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs first so that fields missing from this reply do not keep values from an
			// earlier load.
			Clear();
			originalData = inData;
			if (inData == null)
				return;
			if (!inData.HasChildNodes)
				return;
			//initialize common elements
			XmlNodeList iNL = inData.ChildNodes;
			foreach (XmlNode iNode in iNL)
			{
				// Each field is parsed in its own try block, so one bad value is logged and the
				// rest of the record still loads.
				try
				{
					if (iNode.Name.Equals("FullName"))
						SetName(iNode.InnerText);
					else if (iNode.Name.Equals("Name"))
						fldName = iNode.InnerText;
					else if (iNode.Name.Equals("ListID"))
						SetID(iNode.InnerText);
					else if (iNode.Name.Equals("TimeCreated"))
						TimeCreated = xmlToDateTime(iNode.InnerText);
					else if (iNode.Name.Equals("TimeModified"))
						TimeModified = xmlToDateTime(iNode.InnerText);
					else if (iNode.Name.Equals("EditSequence"))
						EditSequence = iNode.InnerText;
					else if (iNode.Name.Equals("IsActive"))
						IsActive = xmlToBool(iNode.InnerText);

					// specific to objectType - parent sub account node
					else if (iNode.Name.Equals("ParentRef"))
						fldParent = new FullNameListID(iNode);
					else if (iNode.Name.Equals("Sublevel"))
						fldSubLevel = xmlToInt(iNode.InnerText);
				}
				catch (Exception e)
				{
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
			}

		}
		/// <summary>
		/// The definition of data to erase for new and refill.
		/// </summary>
		protected virtual void Clear()
		{
			base.Clear();
			IsActive = true;
			Name = "";
			fldParent = new FullNameListID();
			fldSubLevel = 0;
		}

		/// <summary>
		/// Given a sub-parure of the minimum readable version, this method screens its version upon requested
		/// filter query class.
		/// </summary>
		/// <returns>True if query testVersion is greater equal minLevel</returns>
		public override bool PassMinLevel()
		{
            // Canadian sessions need version 2.0; all others need MinLevel, which is 1.0.
            if (localSession.IsCanada)
                return CurrentSession.VersionTest(2.0);
            return CurrentSession.VersionTest(MinLevel());
		}
		public static double MinLevel()
		{
			return 1.0;
		}

		/// <summary>
		/// This method the most basic version of executing a defined data object request using the filter. And returning a definable
		/// set of data, hopefully, in a node array to be examined, each node item identifying a single
		/// </summary>
		/// <param name="inFilter">One of the available enFilterTypes</param>
		/// <returns>Result is a one-dimensional array of XMLNodes for easy access</returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			return Query(MinLevel(), inFilter);
		}

		/// <summary>
		/// Provide the classname for automation
		/// </summary>
		/// <returns></returns>
		public override string ClassName()
		{
			return "QBClass";
		}

		/// <summary>
        /// This static method retrieves a query based on a provided filter.
		/// </summary>
		/// <returns>C# Sorted Dictionary with the tag defined as the item FullName - then a sub (item level) is a sorted dictionary
		/// of SubAccount items and this item's level</returns>
		public static SortedList<string, QBClass> GetSortList(params Filter[] inFilter)
		{
			QBClass iQBClass = new QBClass(Session.ActiveSession);
			return iQBClass.SortList(inFilter);
		}

		/// <summary>
		/// Speciality method to return a C# arrayList of a filented name property and to be used with its sort list
		/// </summary>
		/// <param name="SortList"></param>
		/// <returns></returns>
		public static string[] Names(SortedList<string, QBClass> SortList)
		{
			// The keys come out in SortedList order, so the names are sorted by FullName.
			IList<string> iKeys = SortList.Keys;
			string[] retNames = new string[iKeys.Count];
			iKeys.CopyTo(retNames, 0);

			return retNames;
		}
	}
}
