/*--------------------------------------------------------------------------
 *	CustomerType.cs 
 *	This class describes the Customer types.
 *--------------------------------------------------------------------------
*/
using System;
using DALROTIX;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for CustomerType.
	/// </summary>
	public class CustomerType :  BaseFileObject
	{
		/// <summary>
		/// Time this record was created
		/// </summary>
		private DateTime fldTimeCreated;
		/// <summary>
		/// Last time this record was modified
		/// </summary> 
		private DateTime fldTimeModified;
		/// <summary>
		/// Revision this was created
		/// </summary> 
		private string fldEditSequence;
		/// <summary>Individual Sub-tag</summary>		
		/// <value>Property: Name</value>
		/// <remarks>
		///  This is field Name
		/// </remarks>		
		private string fldName;
		/// <summary>
		/// Indicates whether this record is active (false = disabled)
		/// </summary>
		private bool fldIsActive;
		/// <summary>
		/// This is the parent customer type
		/// </summary> 
		private FullNameListID fldParent;
		/// <summary>
		/// This is the level in the customer type hierarchy
		/// </summary> 
		private int fldSubLevel;

		// Constructors
		public CustomerType(Session inSession) : base("", inSession){ Clear();}
		/// <summary>
		/// Builds one record from a query result node; List uses it for each match.
		/// </summary>
		private CustomerType(XmlNode inData, Session inSession) : base("", inSession)
		{
			Clear();
			TransferIn(inData);
		}

		public override string ClassName() {return "CustomerType";}

		/// <summary>
		/// Clear the arrays we are storing
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
		}

		/// <summary>
		/// Protected Methods
		/// </summary>

		/**
		 *  Query 
		 */
		protected override string QueryRequest()  { return "CustomerTypeQueryRq"; }
		
		protected override string QueryResponse() { return "CustomerTypeQueryRs"; }

		public override enObjectType ObjectType() { return enObjectType.CustomerTypeRet; }

		protected override	enObjectClass ObjectClass() { return enObjectClass.Base; }

		/// <summary>
		/// This method moves the data from the XML fields into usable
		/// variables within the CustomerType. We do check for 
		/// information here 
		/// (nodes that might indicate an error).
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			Clear();
			originalData = inData;
			// A null or childless node leaves the record in its cleared state, with originalData
			// set to that node or to null.
			if (inData == null) return;
			if (!inData.HasChildNodes) return;
			XmlNodeList inList = inData.ChildNodes;

			foreach (XmlNode inNode in inList)
			{
				// Each child node is parsed in its own try, so one bad value is logged and skipped
				// while the other fields still load.
				try
				{
					// The record's name comes from FullName; the Name element only fills fldName
					// and does not change FullName.
					if (inNode.Name.Equals("FullName"))
                        this.SetName(inNode.InnerText);
					else if (inNode.Name.Equals("Name"))
						this.fldName = inNode.InnerText;
					else if (inNode.Name.Equals("ListID"))
                        this.SetID(  inNode.InnerText);
					else if (inNode.Name.Equals("TimeCreated"))
						this.fldTimeCreated = xmlToDateTime(inNode.InnerText);
					else if (inNode.Name.Equals("TimeModified"))
						this.fldTimeModified = xmlToDateTime(inNode.InnerText);
					else if (inNode.Name.Equals("EditSequence"))
						this.fldEditSequence = inNode.InnerText;
					else if (inNode.Name.Equals("IsActive"))
						this.fldIsActive = xmlToBool(inNode.InnerText);
					else if (inNode.Name.Equals("ParentRef"))
						fldParent = new FullNameListID(inNode);
					else if (inNode.Name.Equals("Sublevel"))
						this.fldSubLevel = xmlToInt(inNode.InnerText);
				}
				catch (Exception ex)
				{
					DALROTIXInfo.CurrentLogger.logError(ex.Message);
				}
			}
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Customer types are queried with a maximum version of 1.0.
			double maxVersion = 1.0d;
			XmlNodeList results = base.Query(maxVersion, inFilter);
			return results;
		}

		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.nNotSet;
		}


		/// <summary>
		/// Returns an array of the CustomerType records that match the filter.
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		public CustomerType[] List(Filter[] inFilter)
		{
			try
			{
				CustomerType[] theValues;
				XmlNodeList matches = Query(inFilter);
				if (matches != null)
				{
					// Slots whose constructor throws stay null, so callers must skip null entries.
					theValues = new CustomerType[matches.Count];
					for(int i = 0; i < matches.Count; i++)
					{
						try
						{
							theValues[i] = new CustomerType(matches[i],localSession);
						}
						catch{}
					}
					return theValues;
				}
				// A null query result gives null, not an empty array.
				return null;
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				// Any other failure is logged as critical and rethrown with code 3050, keeping the
				// cause as the inner exception.
				throw new DALROTIXException(this, 3050,
					"Cannot create a list of " + "CustomerType" + " records", ex);
			}
		}

		/**
		 *  Returns Array of string containing List of all fullname values
		 *  in db.
		 */
		public string[] NameList(params Filter[] inFilter)
		{
			// Matches the name source used in TransferIn, so these names are the FullName values.
			return NameListQuery("FullName", null, inFilter);
		}

	}
}
