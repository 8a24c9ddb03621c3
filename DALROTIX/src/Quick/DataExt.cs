using System;
using DALROTIX;
using System.Windows.Forms;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Data Extensions are multi-purpose custom fields that are created within QuickBooks Pro and are 
    /// assigned to any of a variety of QuickBooks objects. They can be attached to transaction lines or
    /// at the header/footer level, or to any of the list object files, excluding Employees, Users, and
    /// Vendors.
    /// </summary>
    public abstract class DataExt : QBaseObject
    {
        enFieldType extfieldType;
        string extfieldValue;
        enUpdateStatus extUpdateStatus;
        protected QuickFieldMap fieldMap;
        public DataExt()
        {
            extfieldType = enFieldType.String;
            extfieldValue = "";
            extUpdateStatus = enUpdateStatus.Normal;
        }
        public DataExt(XmlNode objRet)
        {
            extfieldType = enFieldType.String;
            extfieldValue = "";
            extUpdateStatus = enUpdateStatus.Normal;
            // originalData is kept even when the node is null or not a DataExtRet, so the object
            // still records what it was built from.
            originalData = objRet;
            if (objRet == null) return;
            if (!objRet.HasChildNodes) return;
            // A node with any other name leaves the field as an empty string of type String.
            if (!objRet.Name.Equals("DataExtRet")) return;
            //initialize common elements
            XmlNodeList iNL = objRet.ChildNodes;
            foreach (XmlNode iNode in iNL)
            {
                if (iNode.Name.Equals("OwnerID"))
                    SetID(iNode.InnerText);
                if (iNode.Name.Equals("DataExtName"))
                    SetName(iNode.InnerText);
                if (iNode.Name.Equals("DataExtType"))
                    ExtFieldType = FieldType(iNode.InnerText);
                if (iNode.Name.Equals("DataExtValue"))
                    ExtFieldValue = iNode.InnerText;
            }

        }
        public string ExtFieldValue
        {
            get
            {
                return extfieldValue;
            }
            set
            {
                extfieldValue = value;
                // String values are cut to 30 characters only while ID is "0"; for example, a
                // 45-character value keeps its first 30. A null value throws here.
                if (extfieldType == enFieldType.String && ID == "0" && value.Length > 30)
                    extfieldValue = value.Substring(0,30);
            }
        }
        public enFieldType ExtFieldType
        {
            get
            {
                return extfieldType;
            }
            set
            {
                extfieldType = value;
            }
        }
        public enUpdateStatus UpdateStatus
        {
            get
            {
                return extUpdateStatus;
            }
            set
            {
                extUpdateStatus = value;
            }
        }
        public QuickFieldMap FieldMap
        {
            get
            {
                return fieldMap;
            }
            set
            {
                fieldMap = value;
            }
        }
        /// <summary>
        /// Provide the classname for automation
        /// </summary>
        /// <returns></returns>
		public override string ClassName()
		{
			return "DataExt";
		}
    }
}
