using System;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for ShipMethod.
	/// </summary>
	public class ShipMethod : BaseFileObject
	{
		private DateTime fldTimeCreated;
		private DateTime fldTimeModified;
		private string fldEditSequence;
		private bool fldIsActive;
	
		/// <summary>
		/// Constructor for a new ShipMethod
		/// </summary>
		/// <param name="inSession"></param>
		public ShipMethod(Session inSession) : base ("", inSession) 
		{
			Clear();
		}

		/// <summary>
		/// Constructor for an ShipMethod from a QBXML node
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="inSession"></param>
		private ShipMethod(XmlNode inData, Session inSession) : base ("", inSession) 
		{
			Clear();
			TransferIn(inData);
		}

		/// <summary>
		/// Return the object's class (e.g., Invoice)
		/// </summary>
		/// <returns></returns>
		public override string ClassName() {return "ShipMethod";}
        
		/// <summary>
		/// An indicator of whether this ship method is active or inactive in QB.
		/// </summary>
		public bool IsActive { 
			get {return fldIsActive;}
			set {fldIsActive = value;}
		}

		// Private methods :::::::::::::::::::::::::::::
			
		/// <summary>
		/// Clear the values in this ShipMethod data item
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
		}
	
		/// <summary>
		/// The QBXML query request tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryRequest() {return "ShipMethodQueryRq";}

		/// <summary>
		/// The QBXML query response tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryResponse() {return "ShipMethodQueryRs";}

		/// <summary>
		/// The QB ObjectType for this object
		/// </summary>
		/// <returns></returns>
		public override enObjectType ObjectType() {return enObjectType.ShipMethod;}

		/// <summary>
		/// The QC ObjectClass for this object
		/// </summary>
		/// <returns></returns>
		protected override enObjectClass ObjectClass() {return enObjectClass.List;}

		/// <summary>
		/// Transfer values from a QBXML query response into this ShipMethod's data items
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			// Clearing first means fields missing from this node keep their defaults rather than a
			// previous record's values.
			Clear();
			this.originalData = inData;
			
			if(inData == null) {return;}
			if(!inData.HasChildNodes) {return;}
			XmlNodeList xlist1 = inData.ChildNodes;
			foreach (XmlNode xnode1 in xlist1) 
			{
				// A bad value in one child is logged and skipped, so the rest of the record still
				// loads.
				try
				{
					if(xnode1.Name.Equals("ListID"))
						{SetID(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TimeCreated"))
						{fldTimeCreated = xmlToDateTime(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TimeModified"))
						{fldTimeModified = xmlToDateTime(xnode1.InnerText);}
					else if(xnode1.Name.Equals("EditSequence"))
						fldEditSequence = xnode1.InnerText;
					else if(xnode1.Name.Equals("IsActive"))
						fldIsActive = xmlToBool(xnode1.InnerText);
					else if(xnode1.Name.Equals("Name"))
						{SetName(xnode1.InnerText);}
				}
				catch (Exception exc)
					{DALROTIXInfo.CurrentLogger.logError(exc.Message);}
			}
			return;
		}

		/// <summary>
		/// Do we require DesktopEditions?
		/// </summary>
		/// <returns></returns>
		public override enQBProduct QBProductRequired() {return enQBProduct.Any;}

		/// <summary>
		/// Return a set of ShipMethods based on the supplied filter
		/// </summary>
		/// <param name="inFilter">Filter object defining what should 
		///  be included in the returned set.</param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Ship methods are queried at request version 1.0, unlike the transactions, which ask
			// for newer versions.
			double version = 1.0;
			XmlNodeList xlist1 = base.Query(version, inFilter);
			return xlist1;
		}

		/// <summary>
		/// Return a set of ship methods based on the supplied filter
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		public ShipMethod[] List(Filter[] inFilter)
		{
			try
			{
	        
				ShipMethod[] itemlist;
				XmlNodeList xlist1 = Query(inFilter);
				
				if(xlist1 != null)
				{
					// The array is sized to the node count, so an entry whose constructor threw
					// stays null and callers must allow for gaps.
					itemlist = new ShipMethod[xlist1.Count];
           
					for(int x1 = 0; x1 < xlist1.Count; x1++)
					{
						try
							{itemlist[x1] = new ShipMethod(xlist1[x1], localSession);}
						catch {}
					}
					return itemlist;
				}
				// A null node list gives null rather than an empty array.
				return null;
			}
			catch(Exception exc)
			{
				DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
				// Any failure outside the per-node guard is logged as critical and rethrown with
				// code 3400.
				throw new DALROTIXException(3400, "Cannot create a list of ShipMethod records", exc);
			}
		}

		/// <summary>
		/// Return a string array containing the names of ship methods
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		public string[] NameList(Filter[] inFilter)
		{
			// Names come from each record's Name element.
			return NameListQuery("Name", null, inFilter);
		}
	}
}
