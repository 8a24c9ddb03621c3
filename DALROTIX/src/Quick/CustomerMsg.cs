using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for Customer Msg .
	/// </summary>
	public class CustomerMsg:BaseFileObject
	{
		//*********************************
		// Instance Members
		//*********************************
		private DateTime fldTimeCreated;
		private DateTime fldTimeModified;
		private string fldEditSequence;
		private bool fldIsActive;
		//*********************************
		// Constructors
		//*********************************
		/// <summary>
		/// This constructor defines a new empty customer message object.
		/// </summary>
		public CustomerMsg(Session inSession):base ("", inSession)
		{
			// Clears
			Clear();
		}
		/// <summary>
		/// This constructor defines a customer message object from response data.
		/// </summary>
		private CustomerMsg (XmlNode inData, Session inSession):base ("", inSession)
		{
			// Clear runs twice here because TransferIn also clears first; both calls only reset
			// the base state.
			Clear();
			TransferIn(inData);
		}
		//*********************************
		// Class Properties
		//*********************************
		/// <summary>
		/// The Class Name.
		/// </summary>
		public override string ClassName ()
		{
			return "CustomerMsg";
		}
		/// <summary>
		/// The IsActive flag tells whether the object is active or not.
		/// </summary>
		public bool IsActive
		{
			get {return fldIsActive;}
			set {fldIsActive = value;}
		}
		//*********************************
		// Methods  protected
		//*********************************
		protected override void Clear ()
		{
			// Clear Parent
			base.Clear ();
		}
		// Query Request
		protected override string QueryRequest ()
		{
			return "CustomerMsgQueryRq";
		}
		// Query Response
		protected override string QueryResponse ()
		{
			return "CustomerMsgQueryRs";
		}
		public override enObjectType ObjectType ()
		{
			return enObjectType.CustomerMsg;
		}
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.ListObject;
		}
		protected override void TransferIn(XmlNode inData)
		{
			Clear();
			// Store original data
			originalData = inData;

			// Check inData
			if (inData == null) { return;}
			if (!inData.HasChildNodes) { return;}
			// Walk the ChildNodes
			XmlNodeList children = inData.ChildNodes;
			// Unknown children are passed over, and a value that fails to convert keeps its
			// earlier value after the error is logged.
			foreach (XmlNode curNode in children)
			{
				try
				{
					if (curNode.Name.Equals("ListID"))
						this.SetID(curNode.InnerText);
					else if (curNode.Name.Equals("TimeCreated"))
						fldTimeCreated = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("TimeModified"))
						fldTimeModified = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("EditSequence"))
						fldEditSequence = curNode.InnerText;
					else if (curNode.Name.Equals("IsActive"))
						fldIsActive = xmlToBool(curNode.InnerText);
					else if (curNode.Name.Equals("Name"))
						this.SetName(curNode.InnerText);
				}
				catch (Exception err)
				{
					DALROTIXInfo.CurrentLogger.logError(err.Message);
				}
			}
		}
		public override void SetName (string inName)
		{
			// Names are cut to 101 characters however they are set, including names read from a
			// response.
			base.SetName (maxString(inName, 101));
		}
		public override bool PassMinLevel ()
		{
			// Customer message queries are made at request version 1.0.
			return CurrentSession.VersionTest (1.0);
		}
		public override enQBProduct QBProductRequired ()
		{
			return enQBProduct.All;
		}

		protected override XmlNodeList Query (params Filter[] inFilter)
		{
			// Customer message queries are always made at request version 1.0.
			double requestVersion = 1.0;
			// Call base
			return base.Query (requestVersion, inFilter);

		}
		public CustomerMsg [] List(Filter[] inFilter)
		{
			try
			{
				CustomerMsg [] resultList;
				XmlNodeList nodeList = this.Query(inFilter);
				if (nodeList != null)
				{
					// The array is sized to the node count, and a record that fails to build
					// leaves a null entry, so callers must check each item.
					resultList = new CustomerMsg[nodeList.Count];
					for (int i=0; i < nodeList.Count; i++)
					{
						try
						{
							resultList[i] = new CustomerMsg(nodeList[i], localSession);
						}
						catch
						{
						}
					}
					return resultList;
				}
				else return null;
			}
			catch (Exception err)
			{
				DALROTIXInfo.CurrentLogger.logCritical(err.Message);
				// Any failure outside the per-item catch is logged as critical and rethrown with
				// code 3500.
				throw new DALROTIXException(3500, "Cannot create a list of Customer Message records", err); 
			}
		}
		public string [] NameList(params Filter[] inFilter)
		{
			return this.NameListQuery("Name", null, inFilter);
		}
	}
}
