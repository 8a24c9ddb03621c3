/*--------------------------------------------------------------------------
 *	Terms.cs 
 *	This class describes the terms.
 *--------------------------------------------------------------------------
*/

using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for Terms.
	/// </summary>
	public class Terms : BaseFileObject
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
		/// <summary>
		/// Indicates whether this record is active (false = disabled)
		/// </summary>
		private bool fldIsActive;
		
		// Constructors
		public Terms(Session inSession) : base("", inSession){Clear();}
		
		/// <summary>
		/// Builds one record from a query result node; List uses it for each match.
		/// </summary>
		private Terms(XmlNode inData, Session inSession) : base("", inSession)
		{
			Clear();
			TransferIn(inData);
		}

		public override string ClassName(){return "Terms";}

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
		 *  Query Terms 
		 */
		protected override string QueryRequest()  { return "TermsQueryRq"; }
		
		protected override string QueryResponse() { return "TermsQueryRs"; }

		public override enObjectType ObjectType() { return enObjectType.TermsRet; }

		protected override	enObjectClass ObjectClass() { return enObjectClass.Base; }

		/// <summary>
		/// This method moves the data from the XML fields into usable
		/// variables within the class. We do check for information here 
		/// (nodes that might indicate an error).
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			Clear();
			originalData = inData;
			// A null or childless node leaves the record cleared, with originalData set to that
			// node or to null.
			if (inData == null) return;
			if (!inData.HasChildNodes) return;
			XmlNodeList inList = inData.ChildNodes;

			foreach (XmlNode inNode in inList)
			{
				// Each child node is parsed in its own try, so a bad value is logged and the
				// remaining fields still load.
				try
				{
					// Terms take their name from the Name element, the same element NameList reads
					// below.
					if (inNode.Name.Equals("Name"))
                        this.SetName(inNode.InnerText);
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
				}
				catch (Exception ex)
				{
					DALROTIXInfo.CurrentLogger.logError(ex.Message);
				}
			}
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Terms are queried with a maximum version of 1.0.
			double maxVersion = 1.0d;
			XmlNodeList results = base.Query(maxVersion, inFilter);
			return results;
		}

		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.nNotSet;
		}

		/**
		 *  Public methods - for general use
		 */
		public Terms[] List(params Filter[] inFilter)
		{
			try
			{
				Terms[] theValues;
				XmlNodeList matches = Query(inFilter);
				if (matches != null)
				{
					// Slots whose constructor throws stay null, so callers must skip null entries.
					theValues = new Terms[matches.Count];
					for(int i = 0; i < matches.Count; i++)
					{
						try
						{
							theValues[i] = new Terms(matches[i], localSession);
						}
						catch {}
					}
					return theValues;
				}
				// A null query result gives null, not an empty array.
				return null;
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				// Other failures are logged as critical and rethrown with code 3300, keeping the
				// cause as the inner exception.
				throw new DALROTIXException(this, 3300, 
					"Cannot create a list of " + "Terms" + " records", ex);
			}
		}

		public string[] NameList(params Filter[] inFilter)
		{
			return NameListQuery("Name", null, inFilter);
		}
	}
}
