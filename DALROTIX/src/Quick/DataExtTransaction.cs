using System;
using DALROTIX;
using System.Windows.Forms;
using System.Xml;
namespace DALROTIX.Quick
{
	/// <summary>
	/// Special processing for Transaction Data Extensions
	/// </summary>
	public class DataExtTransaction : DataExt
	{
		public enObjectType transactionType;
		public string parentTransactionID;
		public string transactionID;
		public DataExtTransaction(XmlNode objRet, enObjectType inType, string inParentID, string inTransID)
			: base(objRet)
		{
			transactionType = inType;
			parentTransactionID = inParentID;
			transactionID = inTransID;
		}
		public DataExtTransaction()
		{
			transactionType = enObjectType.Invoice;
			parentTransactionID = "";
			transactionID = "";
		}
		/// <summary>
		/// Provide the classname for automation
		/// </summary>
		/// <returns></returns>
		public override string ClassName()
		{
			return "DataExtTransaction";
		}
		/// <returns>Pro, Premier, or Enterprise</returns>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
		}
		/// <summary>
		/// GUTS of Line Item Update Data Extension -  Which also include the Memo field in POs and Transfer transactions
		/// </summary>
		/// <param name="localSession">Source of this transaction</param>
		/// <param name="inValue">String value for this update</param>
		/// <param name="message">(out) results of this request.</param>
		/// <returns>True or False</returns>
		public bool UpdateTrans(Session localSession, string inValue, out string message)
		{
			ExtFieldValue = inValue;
			return UpdateTrans(localSession, out message);
		}
		/// <summary>
		/// GUTS of Line Item Update Data Extension -  Which also include the Memo field in POs and Transfer transactions
		/// </summary>
		/// <param name="localSession">Source of this transaction</param>
		/// <param name="message">(out) results of this request.</param>
		/// <returns>True or False</returns>
		public bool UpdateTrans(Session localSession, out string message)
		{
			XmlDocument xDoc = null;
			XmlElement xElmRoot;
			XmlDocument xDocRet = null;
			message = "";
			try
			{
				string strQuery;
				string strElement;
				string strResponse;
				// A blank value turns the request into a delete instead of a modify.
				if (DALROTIXConvert.IsBlank(ExtFieldValue))
				{
					strQuery = "DataExtDelRq";
					strElement = "DataExtDel";
					strResponse = "DataExtDelRs";
				}
				else
				{
					strQuery = "DataExtModRq";
					strElement = "DataExtMod";
					strResponse = "DataExtModRs";
				}
				XmlNodeList xErrorRets;
				// create the request base objects in the xDocument
				xDoc = localSession.MakeRequest(strQuery, out xElmRoot);

				XmlElement xElmItem = xDoc.CreateElement(strElement);
				xElmRoot.AppendChild(xElmItem);
				xElmItem.AppendChild(xDoc.CreateElement("OwnerID")).InnerText = ID;
				xElmItem.AppendChild(xDoc.CreateElement("DataExtName")).InnerText = FullName;
				xElmItem.AppendChild(xDoc.CreateElement("TxnDataExtType")).InnerText = DataExtType(transactionType).ToString();
				xElmItem.AppendChild(xDoc.CreateElement("TxnID")).InnerText = parentTransactionID;
				if (!DALROTIXConvert.IsBlank(transactionID))
				{
					xElmItem.AppendChild(xDoc.CreateElement("TxnLineID")).InnerText = transactionID;
				}

				// A value of exactly one space, or a delete request, leaves out DataExtValue.
				if (ExtFieldValue != " " && !DALROTIXConvert.IsBlank(ExtFieldValue))
					xElmItem.AppendChild(xDoc.CreateElement("DataExtValue")).InnerText = ExtFieldValue;
				if (!localSession.Response(xDoc, strResponse, FullName, 2.0, out xDocRet, out xErrorRets, out message))
					return false;
			}
			catch (DALROTIXException e)
			{
				// Status 3150 is logged and treated as success rather than an error.
				if (e.StatusCode == 3150)
				{
					DALROTIXInfo.CurrentLogger.logError("Code 3150 with blank inValue - ignore");
					return true;
				}
				string s = string.Format("Data Extension Update error: {0}, {1}", FullName, e.Message);
				// Other session errors are rethrown with code 40, carrying the request and reply
				// documents.
				throw new DALROTIXException
					(this, 40, s, e.StatusCode, xDoc, xDocRet, e);
			}
			catch (Exception e)
			{
				string s = string.Format("Data Extension Update error: {0}, {1}", FullName, e.Message);
				throw new DALROTIXException(this, 40, s, e);
			}
			return true;
		}
		/// <summary>
		/// GUTS of Line Item Add Data Extension
		
		/// </summary>
		/// <param name="localSession">Source of this transaction</param>
		/// <param name="inValue">Value to set</param>
		/// <param name="message">(out) A message from the processing request</param>
		/// <returns>True or False</returns>
		public bool AddTrans(Session localSession, string inValue, out string message)
		{
			ExtFieldValue = inValue;
			return AddTrans(localSession, out message);
		}
		/// <summary>
		/// GUTS of Line Item Add Data Extension -  Which also include the Memo field in POs and Transfer transactions
		/// </summary>
		/// <param name="localSession">Source of this transaction</param>
		/// <param name="message">(out) results of this request.</param>
		/// <returns>True or False</returns>
		public bool AddTrans(Session localSession, out string message)
		{
			XmlDocument xDoc = null;
			XmlElement xElmRoot;
			XmlDocument xDocRet = null;
			message = "";
			// A blank value sends nothing and still reports success.
			if (DALROTIXConvert.IsBlank(ExtFieldValue))
				return true;
			try
			{
				XmlNodeList xErrorRets;

				xDoc = localSession.MakeRequest("DataExtAddRq", out xElmRoot);

				XmlElement xElmItem = xDoc.CreateElement("DataExtAdd");
				xElmRoot.AppendChild(xElmItem);
				xElmItem.AppendChild(xDoc.CreateElement("OwnerID")).InnerText = ID;
				xElmItem.AppendChild(xDoc.CreateElement("DataExtName")).InnerText = FullName;
				xElmItem.AppendChild(xDoc.CreateElement("TxnDataExtType")).InnerText = DataExtType(transactionType).ToString();
				xElmItem.AppendChild(xDoc.CreateElement("TxnID")).InnerText = parentTransactionID;
				// TxnLineID is only sent when a line ID exists and the session supports version
				// 3.0 or later.
				if (transactionID != null && transactionID.Length > 0 && localSession.SupportedVersionNo >= 3.0)
					xElmItem.AppendChild(xDoc.CreateElement("TxnLineID")).InnerText = transactionID;
				xElmItem.AppendChild(xDoc.CreateElement("DataExtValue")).InnerText = ExtFieldValue;
				// Ignore3180 is set before the call so a 3180 status comes back as a false result
				// instead of an exception, which lets the code below fall back to an update.
				localSession.Ignore3180 = true;
				if (!localSession.Response(xDoc, "DataExtAddRs", FullName, 2.0, out xDocRet, out xErrorRets, out message))
				{
					// On status 3180 the add is retried as a modify or delete through UpdateTrans.
					if (localSession.StatusCode == 3180)
					{
						// try it with an update
						try
						{
							if (UpdateTrans(localSession, ExtFieldValue, out message))
								return true;
							DALROTIXInfo.CurrentLogger.logCritical("Data Extension, can't add or update: " + message);
							return false;
						}
						catch (Exception e)
						{
							throw new DALROTIXException(this, 20, "Data Extension, can't add or update: ", e);
						}
					}
					else
						return false;
				}
			}
			catch (DALROTIXException e)
			{
				string s = string.Format("Data Extension Add error: {0}, {1}", FullName, e.Message);
				throw new DALROTIXException
					(this, 20, s, e.StatusCode, xDoc, xDocRet, e);
			}
			catch (Exception e)
			{
				string s = string.Format("Data Extension Add error: {0}, {1}", FullName, e.Message);
				throw new DALROTIXException(this, 20, s, e);
			}
			return true;
		}
	}
}
