/*
 * Sends list data-extension changes through a Session: AddList creates a value, and UpdateList
 * modifies it or deletes it when the value is null. Each request is an XmlDocument from
 * Session.MakeRequest, filled with the owner ID, the extension name, the converted list type and a
 * ListObjRef holding listID, then submitted with Session.Response at version 2.0. A
 * DALROTIXException with status 3150 counts as success, and other failures are rewrapped with code
 * 40 for updates and 20 for adds.
 */
using System;
using System.Collections.Generic;
using DALROTIX;
using System.Windows.Forms;
using System.Xml;
namespace DALROTIX.Quick
{
	/// <summary>
	/// Special processing for List Data Extensions
	/// </summary>
	public class DataExtList : DataExt
	{
		/// <summary>
		/// Passed through DataExtType to fill the ListDataExtType element of every request; the
		/// parameterless constructor leaves it Unknown.
		/// </summary>
		public enObjectType extensionType;
		/// <summary>
		/// Sent as the ListID inside ListObjRef, naming the list record that owns the extension
		/// value.
		/// </summary>
		public string listID;
		/// <summary>
		/// base(objRet) first reads owner ID, name, type and value from a DataExtRet node, then the
		/// list type and ID are stored.
		/// </summary>
		public DataExtList(XmlNode objRet, enObjectType inType, string inListID)
			: base(objRet)
		{
			extensionType = inType;
			listID = inListID;
		}
		public DataExtList()
		{
			extensionType = enObjectType.Unknown;
			listID = "";
		}
		/// <summary>
		/// Provide the classname for automation
		/// </summary>
		/// <returns></returns>
		public override string ClassName()
		{
			return "DataExtList";
		}
		/// <returns>Pro, Premier, or Enterprise</returns>
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}
		/// <summary>
		/// GUTS of Line Item Update Data Extension
		/// </summary>
		/// <param name="inValue">Value to update to</param>
		/// <param name="message">Results report</param>
		/// <returns>True or False</returns>
		internal bool UpdateList(Session localSession, string inValue, out string message)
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
				// Only null selects a delete; an empty string still builds a modify request.
				if (inValue == null)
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
				xElmItem.AppendChild(xDoc.CreateElement("ListDataExtType")).InnerText = DataExtType(extensionType).ToString();
				XmlElement xElmListObject = xDoc.CreateElement("ListObjRef");
				xElmItem.AppendChild(xElmListObject);
				xElmListObject.AppendChild(xDoc.CreateElement("ListID")).InnerText = listID;
				// Delete requests carry no DataExtValue element.
				if (inValue != null)
					xElmItem.AppendChild(xDoc.CreateElement("DataExtValue")).InnerText = inValue;
				// A false reply from the session returns false, with the session's text left in
				// message.
				if (!localSession.Response(xDoc, strResponse, FullName, 2.0, out xDocRet, out xErrorRets, out message))
					return false;
			}
			catch (DALROTIXException e)
			{
				// Status 3150 from the session is reported as success rather than rethrown.
				if (e.StatusCode == 3150)
					return true;
				string s = string.Format("Data Extension Update error: {0}, {1}", FullName, e.Message);
				// The request and any reply document are attached for diagnosis; xDocRet stays
				// null if the failure came before a reply.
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
		/// <param name="inValue">A string value, if blank then nothing happens</param>
		/// <param name="message">Results report</param>
		/// <returns>True or False</returns>
		internal bool AddList(Session localSession, string inValue, out string message)
		{
			XmlDocument xDoc = null;
			XmlElement xElmRoot;
			XmlDocument xDocRet = null;
			message = "";
			// A value that IsBlank reports as blank returns true without contacting the session.
			if (DALROTIXConvert.IsBlank(inValue))
				return true;
			try
			{
				XmlNodeList xErrorRets;
				// create the request base objects in the xDocument
				xDoc = localSession.MakeRequest("DataExtAddRq", out xElmRoot);

				XmlElement xElmItem = xDoc.CreateElement("DataExtAdd");
				xElmRoot.AppendChild(xElmItem);
				xElmItem.AppendChild(xDoc.CreateElement("OwnerID")).InnerText = ID;
				xElmItem.AppendChild(xDoc.CreateElement("DataExtName")).InnerText = FullName;
				xElmItem.AppendChild(xDoc.CreateElement("ListDataExtType")).InnerText = DataExtType(extensionType).ToString();
				XmlElement xElmListObject = xDoc.CreateElement("ListObjRef");
				xElmItem.AppendChild(xElmListObject);
				xElmListObject.AppendChild(xDoc.CreateElement("ListID")).InnerText = listID;
				// Always sent here, because blank values already returned above.
				xElmItem.AppendChild(xDoc.CreateElement("DataExtValue")).InnerText = inValue;
				if (!localSession.Response(xDoc, "DataExtAddRs", FullName, 2.0, out xDocRet, out xErrorRets, out message))
				{
					return false;
				}
			}
			catch (DALROTIXException e)
			{
				// Same 3150 handling as UpdateList, so the add is reported as done.
				if (e.StatusCode == 3150)
					return true;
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
