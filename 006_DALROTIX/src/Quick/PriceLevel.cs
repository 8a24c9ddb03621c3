#region Using
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using DALROTIX;
using DALROTIX.Quick;
#endregion Using

namespace DALROTIX.Quick
{
	/// <summary>
	///		Use Case UC 3.36, QBFC8
	///		Wrapper for PriceLevelQuery message set (IDN 701B)
	/// </summary>
	public class PriceLevel:BaseFileObject
	{
		#region PrivateMembers
		private DateTime fldTimeCreated;
		private DateTime fldTimeModified;
		private string fldEditSequence;
		private double fldPercentage;
		private SortedList<string,PriceLevelDetail> detailList;
		private bool fldIsActive = true;
		/// <summary>
		/// Any type text other than "FixedPercentage" is treated as per item.
		/// </summary>
		private string fldPriceLevelType = "FixedPercentage";
		/// <summary>
		/// Static, so the setting applies to every instance and all sorted lists built afterwards.
		/// </summary>
		private static bool	_keyUpperCase = false;
		/// <summary>
		/// Minimum qbXML version used to gate List, NameList and the query and commit requests.
		/// </summary>
		private static double minLevel = 4.0;
		#endregion PrivateMembers
		#region Constructors
		/// <summary>
		///		Constructor for empty object
		/// </summary>
		/// <param name="inSession">Session</param>
		/// <exception cref="DALROTIXException">DALROTIX error wrapper</exception>
		public PriceLevel( Session inSession):base("",inSession)
		{
			Clear();
		}

		/// <summary>
		///		Internal constructor populted with PriceLevelQueryRs XmlNode
		/// </summary>
		/// <param name="inData">XmlNode PriceLevelQueryRs</param>
		/// <param name="inSession">Session</param>
		/// <exception cref="DALROTIXException">DALROTIX error wrapper</exception>
		private PriceLevel(XmlNode inData, Session inSession):base("",inSession)
		{
			Clear();
			TransferIn(inData);
		}
		#endregion Constructors
		#region PublicProperties

		/// <summary>
		///		Property Key Uppercase enabled instance wide for sortable list object. 
		///		Default is does not Uppper case key.
		/// </summary>
		public static bool	KeyUpperCase
		{
			get{ return _keyUpperCase; }
			set{ _keyUpperCase = value; }
		}
		
		/// <summary>
		///		Property
		///		Per item price details of this price level.
		/// </summary>
		public System.Collections.Generic.SortedList<string,PriceLevelDetail> DetailList
		{
			get{ return detailList; }
		}

		/// <summary>
		///		Indicates if IsFixedPercentage price level. 
		/// </summary>
		public bool	IsFixedPercentage
		{
			get
			{
				if(fldPriceLevelType=="FixedPercentage"){ return true;}
				return false;
			}
		}
		/// <summary>
		///		Fixed percentage increase
		/// </summary>
		public  double Percentage
		{
			get{ return fldPercentage; }
			set { fldPercentage = value; }
		}

		#endregion PublicProperties
		#region Methods

		/// <summary>
		///		Needed to explicitly cast object to base in collection
		/// </summary>
		/// <returns>class name</returns>
		public override string ClassName()
		{
			return "PriceLevel";
		}
		/// <summary>
		///		Reset variables
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
			detailList = new SortedList<string,PriceLevelDetail>();
		}
		
		/// <summary>
		///		Request message type
		/// </summary>
		/// <returns>Request message type</returns>
		protected override string QueryRequest()
		{
			return "PriceLevelQueryRq";
		}

		/// <summary>
		///		Response message type
		/// </summary>
		/// <returns>Response message type</returns>
		protected override string	QueryResponse()
		{
			return "PriceLevelQueryRs";
		}
		/// <summary>
		///		Object type identifier for PriceLevel
		/// </summary>
		/// <returns>ObjectType identifier</returns>
		public override enObjectType ObjectType()
		{
			return enObjectType.PriceLevelObj;
		}
		/// <summary>
		///		Classification of object
		/// </summary>
		/// <returns>ObjectClass indentified</returns>
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.ListObj;
		}

		/// <summary>
		///		Translate data from PriceLevelQueryRs into properties
		/// </summary>
		/// <param name="inData">PriceLevelQueryRs data</param>
		/// <remarks>Minimum supported QBXML 4.0</remarks>
		protected override void TransferIn(XmlNode inData)
		{
			// Resets the detail list before reading, so loading the same object again does not mix
			// old and new items.
			Clear();
			originalData = inData;
			// A null or empty node leaves the object cleared, with originalData set to that node.
			if(inData == null){ return;}
			if(!inData.HasChildNodes){ return; }
			XmlNodeList	nl = inData.ChildNodes;
			foreach(XmlNode node in nl)
			{
				// Each child is parsed in its own try, so one bad value is logged and the rest
				// still load.
				try
				{
					if(node.Name.Equals("Name")){ SetName(node.InnerText); }
					else if(node.Name.Equals("ListID")) { SetID(node.InnerText); }
					else if(node.Name.Equals("TimeCreated")) { fldTimeCreated = xmlToDateTime(node.InnerText); }
					else if(node.Name.Equals("TimeModified")) { fldTimeModified = xmlToDateTime(node.InnerText); }
					else if(node.Name.Equals("EditSequence")) { fldEditSequence = node.InnerText; }
					else if(node.Name.Equals("IsActive")) { fldIsActive = xmlToBool(node.InnerText); }
					else if(node.Name.Equals("PriceLevelType")) { fldPriceLevelType = node.InnerText; }
					else if(node.Name.Equals("PriceLevelFixedPercentage")) { fldPercentage = xmlToDouble(node.InnerText); }
					else if(node.Name.Equals("PriceLevelPerItemRet") && node.HasChildNodes)
					{
						PriceLevelDetail	detail = new PriceLevelDetail();
						foreach(XmlNode item in node)
						{
							if(item.Name.Equals("ItemRef"))
							{
								if(item.HasChildNodes)
								{
									foreach(XmlNode element in item)
									{
										if(element.Name.Equals("ListID")){ detail.ListID = element.InnerText; }
										else if(element.Name.Equals("FullName")){ detail.FullName = element.InnerText; }
									}
								}
							}
							else if(item.Name.Equals("CustomPrice"))
							{
								// CustomPrice and CustomPricePercent share one field; IsPercentage
								// records which one was read, and the last one read wins.
								detail.CustomPrice = xmlToDouble(item.InnerText);
								detail.IsPercentage = false;
							}
							else if(item.Name.Equals("CustomPricePercent"))
							{
								detail.CustomPrice = xmlToDouble(item.InnerText);
								detail.IsPercentage = true;
							}
						}
						// The duplicate check uses the raw FullName while the stored key may be
						// upper-cased, so with KeyUpperCase on, two items differing only in case
						// pass this check and the second Add throws; the outer catch logs it and
						// the item is dropped.
						if(!detailList.ContainsKey(detail.FullName))
						{
							string	strFind;
							if(KeyUpperCase){ strFind = detail.FullName.ToUpper(); }
							else { strFind = detail.FullName; }
							detailList.Add(strFind,detail);
						}
					}
				}
				catch(Exception ex){ DALROTIXInfo.CurrentLogger.logError(ex.Message); }
			}
		}			
		
		/// <summary>
		///		Base XmlNodeList query to QB.
		/// </summary>
		/// <param name="inFilter">params Filter[] to apply to QB Request</param>
		/// <returns>XmlNodeList</returns>
		/// <exception cref="DALROTIXException">Execution failure</exception>
		/// <remarks>
		///		
		///		NOTE OrTerm are not supported for QBStandard
		///		
		///		QBStandard SDK Version: 2.0-3.0.
		///		
		///		QuickBooks version 2002-2007	
		///			Query(new Filter(...), new Filter(...), new Filter(...), ...);	
		///			
		///		QuickBooks guide..(except for List FilterGuidList)
		///		
		///		<pre>
		///			SUPPORTED
		///				*, minDate, minModDate, maxDate, maxModDate, begVal, endVal 
		///		
		///			NOT SUPPORTED
		///				FullName, nameFilter, and FilterGuidList	
		///		</pre>.
		///		
		///		QBFC SDK Version 4.0 +.
		///		
		///			QuickBooks Application version 2002+
		///			Query(new FilterAdd(...), new Filter(...), ...);		
		///			
		///		QuickBooks guide..
		///		
		///		<pre>
		///			SUPPORTED Name, FullNameFilter, autoListFilter, numValFilter
		///		
		///			NOT SUPPORTED
		///				FullName
		///		
		///		</pre>
		/// </remarks>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			XmlNodeList nl = base.Query(minLevel, inFilter);
			return nl;
		}
		/// <summary>
		///		indicate version required
		/// </summary>
		/// <returns>Version required</returns>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.QBNone;
		}
		
		/// <summary>
		///		Calculated price for item using this pricelevel. 
		/// </summary>
		/// <param name="inRate">Original price to be marked up</param>
		/// <param name="inItem">Item to calculate</param>
		/// <param name="newRate">calculated rate if requirement met return true</param>
		/// <returns>true or false</returns>
		public bool Price(double inRate, string inItem, out double newRate)
		{
			// newRate always leaves holding a value: the original rate whenever the method returns
			// false.
			newRate = inRate;
			try
			{
				if(IsFixedPercentage)
				{
					// Marks up by the fixed percentage and rounds to two places, e.g. rate 12.50
					// at 10 percent gives 12.50 + 1.25 = 13.75; a negative percentage marks down.
					double x =  inRate + (inRate * (fldPercentage / 100.00));
					newRate = Math.Round(x,2);
					return true;
				}
				else
				{
					if(inItem == null) { return false; }
					// Matches on the exact, case-sensitive FullName rather than the list key, so
					// the lookup works whether or not keys were upper-cased.
					foreach(KeyValuePair<string,PriceLevelDetail> kpr in detailList)
					{
						PriceLevelDetail method = kpr.Value;
						if(method.FullName==inItem)
						{
							// A percent detail marks up the original rate by that percent, as the
							// fixed percentage does; a price detail is returned as is.
							if(method.IsPercentage)
							{ newRate = Math.Round(inRate + (inRate * (method.CustomPrice / 100.00)),2); }
							else { newRate = method.CustomPrice; }
							return true;
						}
					}
				}
			}
			catch(Exception ex){ DALROTIXInfo.CurrentLogger.logError(ex.Message); }
			return false;
		}
		/// <summary>
		///		Creates a list of objects populated with data from the QuickBooks QueryRq.
		/// </summary>
		/// <param name="inFilter">params Filter[] to apply to QB Request</param>
		/// <returns>List of PriceLevel objects.</returns>
		/// <exception cref="DALROTIXException">Object fails to create list</exception>
		/// <example>
		///		PriceLevel	obj = new PriceLevel(session);
		///		PriceLevel[]	list = obj.List();
		///		foreach(PriceLevel itm in list)
		///		{
		///			// do something
		///		}
		///	</example>
		public PriceLevel[] List(params Filter[] inFilter)
		{
			// Returns null, not an empty array, when the session version is below the minimum
			// level of 4.0.
			if(localSession.SupportedVersionNo < minLevel){ return null; }
			try
			{
				XmlNodeList	nl = Query(inFilter);
				if(nl != null)
				{
					PriceLevel[] list = new PriceLevel[nl.Count];
					for(int i=0;i < nl.Count;i++)
					{
						// An entry that fails to load is left as a null element, so callers must
						// check each element for null.
						try{ list[i] = new PriceLevel(nl[i],localSession); }
						catch{}
					}
					return list;
				}
				else { return null; }
			}
			catch(Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this,3080,"Cannot create a list of PriceLevel records",ex);
			}
		}	
		/// <summary>
		///		Creates a sorted list of PriceLevel objects populated with data from 
		///		the QuickBooks response message.
		/// </summary>
		/// <param name="qryFilter">params Filter[] to apply to QB Request</param>
		/// <returns>Sorted list of PriceLevel objects.</returns>
		public SortedList<string,PriceLevel> SortList(params Filter[] qryFilter)
		{
			SortedList<string,PriceLevel> list = new SortedList<string,PriceLevel>();
			try
			{
				XmlNodeList	nl = Query(qryFilter);
				if(nl != null)
				{
					for(int i=0;i < nl.Count;i++)
					{
						try
						{
							PriceLevel res = new PriceLevel(nl[i],localSession);
							string key;
							// Keys follow the static KeyUpperCase setting at the time of the call;
							// ListFind must run under the same setting or lookups miss.
							if(KeyUpperCase){ key = res.FullName.ToUpper(); }
							else { key = res.FullName; }
							// A duplicate key makes Add throw; the inner catch logs it and that
							// level is left out.
							list.Add(key,res);
						}
						catch(Exception ex){ DALROTIXInfo.CurrentLogger.logError(ex.Message); }
					}
				}
			}
			catch(Exception ex){ throw new DALROTIXException(this,0,"Cannot create a sorted list of pricelevels: " + ex.Message,ex); }
			return list;
		}				
		/// <summary>
		///		Sort to find PriceLevel object by full name from a populated sorted list.
		/// </summary>
		/// <param name="fullLevelName">Full and case sensitive name</param>
		/// <param name="list">Populated Sorted list</param>
		/// <returns>PriceLevel if found or null if not found</returns>
		/// <remarks>
		///		Keys in sortedlist must be uppercase; supporting not case sensitive search.
		///		See PriceLevel Query method SortList(params Filter[] qryFilter) 
		///		and PriceLevel property KeyUpperCase.
		/// </remarks>
		public static PriceLevel ListFind(string fullLevelName, SortedList<string,PriceLevel> list)
		{
			PriceLevel	obj;
			string		strFind;
			// The lookup key is folded only when KeyUpperCase is on, matching how SortList and
			// TransferIn build keys.
			if(KeyUpperCase){ strFind = fullLevelName.ToUpper(); }
			else{ strFind = fullLevelName; }
			if(list.TryGetValue(strFind,out obj))
			{ return obj; }
			return null;
		}
		
		/// <summary>
		///		Update or commit changes to QB
		/// </summary>
		/// <param name="message">response message</param>
		/// <returns>true if updated</returns>
		public bool Update(out string message)
		{ return AddOrUpdate(false, out message); }
		
		/// <summary>
		///		Add or update commit to QB
		/// </summary>
		/// <param name="addIt">true=Add, false=Update</param>
		/// <param name="message">response message</param>
		/// <returns>true if succeeds</returns>
		private bool AddOrUpdate(bool addIt,out string message)
		{
			string	msgRequest;
			string	msgAdd;
			string	msgResponse;
			string	msgElements;
			if(addIt)
			{
				msgRequest = "PriceLevelAddRq";
				msgAdd = "PriceLevelAdd";
				msgResponse = "PriceLevelAddRs";
				msgElements = "PriceLevelRet";
			}
			else
			{
				msgRequest = "PriceLevelModRq";
				msgAdd = "PriceLevelMod";
				msgResponse = "PriceLevelModRs";
				msgElements = "PriceLevelRet";
			}
			XmlNodeList	nlSearch;
			List<string>	dlLister = new List<string>();
			try
			{
				XmlDocument	doc;
				XmlElement	phRequest;
				
				doc = localSession.MakeRequest(msgRequest,msgAdd,out phRequest);
				// Blank values are refused only while building an add request; the finally block
				// puts AllowBlanks back to true on every exit path.
				if(addIt){ localSession.AllowBlanks = false; }
				else
				{
					localSession.AppendRequest(doc,phRequest,"ListID",ID);
					// An update needs the EditSequence from the last query or commit; without it
					// the request cannot be sent, so the method returns before Response is called.
					if(fldEditSequence == null) 
					{
						message = "Cannot update: EditSequence is blank for " + FullName;
						return false;
					}
					localSession.AppendRequest(doc,phRequest,"EditSequence",fldEditSequence);
				}
				localSession.AppendRequest(doc,phRequest,"Name",FullName);
				localSession.AppendRequest(doc,phRequest,"IsActive",fldIsActive);
				if(IsFixedPercentage)
				{
					localSession.AppendRequest(doc,phRequest,"PriceLevelFixedPercentage",fldPercentage);
				}
				else
				{ 
					foreach(KeyValuePair<string,PriceLevelDetail> kpDet in detailList)
					{
						PriceLevelDetail	detail = kpDet.Value;
						XmlElement pnDetail = doc.CreateElement("PriceLevelPerItem");
						phRequest.AppendChild(pnDetail);
						
						localSession.AppendRequest(doc,pnDetail,"ItemRef",detail.ItemRef);
						// A detail marked ToDelete is sent with an empty price element, and its
						// key is collected so it can be removed from detailList afterwards.
						if(detail.ToDelete)
						{
							if(detail.IsPercentage)
							{ localSession.AppendRequest(doc,pnDetail,"CustomPricePercent",""); }
							else
							{ localSession.AppendRequest(doc,pnDetail,"CustomPrice",""); }
							dlLister.Add(kpDet.Key);
						
						}
						else if(detail.IsPercentage)
						{
							localSession.AppendRequest(doc,pnDetail,"CustomPricePercent",CCRQConvert.Price(detail.CustomPrice));
						}
						else
						{
							localSession.AppendRequest(doc,pnDetail,"CustomPrice",CCRQConvert.Price(detail.CustomPrice));
						}
					}
				}
				// On a rejected request the method returns false with the message from Response,
				// and ID, EditSequence, details and status stay as they were.
				if(!localSession.Response(doc,msgResponse,FullName,minLevel,out doc,out nlSearch,out message)){ return false; }
				// Removal happens only once the request was accepted, and after the loop because
				// a SortedList cannot be changed while it is being enumerated.
				foreach(string strRemove in dlLister)
				{
					detailList.Remove(strRemove);
				}
			}
			catch(Exception ex)
			{
				string msgErr = string.Format("Cannot add/update PriceLevel: {0}, {1}",FullName,ex.Message);
				throw new DALROTIXException(this,0,msgErr,ex);
			}
			finally
			{
				localSession.AllowBlanks = true;
			}
			try
			{
				// The returned record refreshes ListID, timestamps and EditSequence so a later
				// Update sends the current EditSequence.
				if(nlSearch.Count > 0)
				{
					if(nlSearch.Item(0).Name.Equals(msgElements))
					{                            
						XmlNodeList nl = nlSearch.Item(0).ChildNodes;            
                        
						foreach(XmlNode node in nl)
						{
							if(node.Name.Equals("ListID")){ SetID(node.InnerText); }
							else if(node.Name.Equals("TimeCreated")) { fldTimeCreated = xmlToDateTime(node.InnerText); }
							else if(node.Name.Equals("TimeModified")) { fldTimeModified = xmlToDateTime(node.InnerText); }
							else if(node.Name.Equals("EditSequence")) { fldEditSequence = node.InnerText; }
						}						
					}
				}
			}
			catch(Exception ex) 
			{ 
				string msgCritical = "Cannot add/update PriceLevel " + FullName;
				DALROTIXInfo.CurrentLogger.logCritical(msgCritical + " : " + ex.Message);
				throw new DALROTIXException(this,2003,msgCritical,ex); 
			}
			message = FullName;
			// Status is set only after the response was read back without error.
			if(addIt){ currentStatus = enUpdateStatus.Added; }
			else { currentStatus = enUpdateStatus.Changed; }
			return true;
		}
		/// <summary>
		///		List of string for this object type
		/// </summary>
		/// <param name="inFilter">params Filter[] to apply to QB Request</param>
		/// <returns>Name list</returns>
		public string[] NameList(params Filter[] inFilter)
		{
			// Returns null below the minimum supported version, as List does.
			if(CurrentSession.SupportedVersionNo < minLevel){ return null; }
			return NameListQuery("Name",(string)null,inFilter);
		}			
		/// <summary>
		///		List as object dataset  
		/// </summary>
		/// <param name="typeSelected">
		///		Type selected to do filtering and breaks down data into
		///		Master - PriceLevel
		///		Detail - PriceLevelDetail
		/// </param>
		/// <returns>data object</returns>
		/// <exception cref="DALROTIXException">QB request failure</exception>
		/// <example>
		///		PriceLevel	obj = new PriceLevel(session);
		///		dtaPriceLevel	data = obj.DataList(enPriceLevelType.All);
		///		foreach(dtaPriceLevel.PriceLevelRow row in data.PriceLevel)
		///		{
		///			// do something
		///		}
		/// </example>
		public dtaPriceLevel DataList(enPriceLevelType typeSelected)
		{
			dtaPriceLevel	objDta = new dtaPriceLevel();
			try
			{
				XmlNodeList	nl = Query();
				if(nl != null)
				{
					for(int i=0;i < nl.Count;i++)
					{
						try
						{
							PriceLevel res = new PriceLevel(nl[i],localSession);
							// Fixed and PerItem select by IsFixedPercentage; All keeps every
							// level.
							if((typeSelected == enPriceLevelType.All) ||
								(typeSelected == enPriceLevelType.Fixed && res.IsFixedPercentage) ||
								(typeSelected == enPriceLevelType.PerItem && !res.IsFixedPercentage))
							{
								dtaPriceLevel.PriceLevelRow rowPriceLevel = objDta.PriceLevel.NewPriceLevelRow();
								rowPriceLevel.Name = res.FullName;
								if(res.IsFixedPercentage)
								{
									rowPriceLevel.Type = "Fixed %";
									rowPriceLevel.Percentage = res.Percentage;
								}
								else { rowPriceLevel.Type = "Per Item"; }
								objDta.PriceLevel.AddPriceLevelRow(rowPriceLevel);
								// Only per item levels produce detail rows; each detail row
								// carries the level name so it links to its master row.
								if(!res.IsFixedPercentage)
								{
									foreach(KeyValuePair<string,PriceLevelDetail> kpr in res.detailList)
									{
										PriceLevelDetail detail = kpr.Value;
										dtaPriceLevel.PriceLevelDetailRow rowDetail = objDta.PriceLevelDetail.NewPriceLevelDetailRow();
										rowDetail.Name = rowPriceLevel.Name;
										rowDetail.Item = detail.ItemRef.FullName;
										rowDetail.CustomPrice = detail.CustomPrice;
										objDta.PriceLevelDetail.AddPriceLevelDetailRow(rowDetail);
									}
								}
							}
						}
						catch(Exception ex){ DALROTIXInfo.CurrentLogger.logError(ex.Message); }
					}
				}
			}
			catch(Exception ex)
			{ throw new DALROTIXException(this,0,"Cannot create a data list of pricelevels: " + ex.Message,ex); }
			return objDta;
		}
		#endregion Methods
	}
	/// <summary>
	///		PriceLevel detail
	/// </summary>
	public class PriceLevelDetail
	{	
		private FullNameListID _itemRef = new FullNameListID();
		private double	customPrice = 0.00;
		private bool	_delete = false;
		private bool	_isPercentage = false;
		/// <summary>
		///		Instance of pricelevel item
		/// </summary>
		public PriceLevelDetail(){}
		/// <summary>
		///		Mark item as deleted.
		/// </summary>
		public bool ToDelete
		{
			get{ return _delete; }
			set{ _delete = value; }
		}
		/// <summary>
		///		Property FullName exposed from internal object
		/// </summary>
		public string	FullName
		{ 
			get{ return _itemRef.FullName; } 
			set{ _itemRef.FullName = value; }
		}
		/// <summary>
		///		Property ListID exposed for internal object
		/// </summary>
		public string	ListID 
		{ 
			get{ return _itemRef.ListID; }
			set{ _itemRef.ListID = value; }
		}
		/// <summary>
		///		Custom price detail item object.
		/// </summary>
		public FullNameListID ItemRef
		{ get{ return _itemRef; } }

		/// <summary>
		///		Custom price
		/// </summary>
		public double CustomPrice
		{
			get{ return customPrice; }
			set{ customPrice = value; }
		}
		/// <summary>
		///		Custom rate is percentage
		/// </summary>
		public bool IsPercentage
		{
			get{ return _isPercentage; }
			set{ _isPercentage = value; }
		}
	}
}
