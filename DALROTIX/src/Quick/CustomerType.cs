using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Customer type (generally used for reporting purposes).
    /// </summary>
    /// <remarks>LIST - this object is read-only.</remarks>
    public class CustomerType : BaseFileObject
    {
        #region PropertiesAndVariables
        /// <summary>
        /// The short Name, kept apart from the FullName that goes to SetName.
        /// </summary>
        private string fldName;
        /// <summary>
        /// The parent reference as read from ParentRef.
        /// </summary>
        private FullNameListID fldParent;
        /// <summary>
        /// The nesting depth, filled from Sublevel on read only.
        /// </summary>
        private int fldSubLevel;
        #endregion PropertiesAndVariables

        #region Constructors

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="inSession"></param>
        public CustomerType(Session inSession)
            : base("", inSession)
        {
            // Starts empty; the fields are filled only through TransferIn.
            Clear();
        }

        // This is the list construct
        private CustomerType(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            // Used by List to build one object per returned record node.
            Clear();
            TransferIn(inData);
        }
        #endregion Constructors

        #region Overriden Functions

        /// <summary>
        /// Class name
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "CustomerType";
        } // ClassName

        /// <summary>
        /// Canada and TSA items
        /// </summary>
        protected override void UpdateCustomFieldDefinitions()
        {
        } //  UpdateCustomFieldDefinitions

        /// <summary>
        /// Clear the object of values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Get the string that creates the Customer Type query through the QBFC interface
        /// </summary>
        /// <returns></returns>
        protected override string QueryRequest()
        {
            return "CustomerTypeQueryRq";
        } // QueryRequest

        /// <summary>
        /// Get the string that recieves the query response from QBw
        /// </summary>
        /// <returns></returns>
        protected override string QueryResponse()
        {
            return "CustomerTypeQueryRs";
        } // QueryResponse

        /// <summary>
        /// Returns CustomerType
        /// </summary>
        /// <returns></returns>
        public override enObjectType ObjectType()
        {
            return enObjectType.CustomerType;
        } // ObjectType

        /// <summary>
        /// Transaction or List?  List
        /// </summary>
        /// <returns></returns>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        } // ObjectClass

        /// <summary>
        /// Transferring data from the QBFC interface into the actual data object.
        /// </summary>
        /// <param name="inData"></param>
        protected override void TransferIn(XmlNode inData)
        {
            // Yes, we set everything to nothing before we copy the data in--not that we're likely to be changing it...
            Clear();

            // The node is stored before the null and empty checks, so even an empty record keeps a
            // reference to what it was built from.
            originalData = inData;
            if (inData == null) return;
            if (!inData.HasChildNodes) return;

            XmlNodeList childList = inData.ChildNodes;

            // Child elements are matched by exact name, and any element not listed here is
            // ignored.
            foreach (XmlNode cNode in childList)
            {
                // A bad value in one element is logged and the remaining elements are still read,
                // so a record may load only in part.
                try
                {
                    if (cNode.Name.Equals("FullName"))
                    {
                        // FullName, not Name, becomes the object name, so sub-types are named with
                        // their full path.
                        SetName(cNode.InnerText);
                    }
                    else if (cNode.Name.Equals("Name"))
                    {
                        fldName = cNode.InnerText;
                    }
                    else if (cNode.Name.Equals("ListID"))
                    {
                        SetID(cNode.InnerText);
                    }
                    else if (cNode.Name.Equals("TimeCreated"))
                    {
                        TimeCreated = xmlToDateTime(cNode.InnerText);
                    }
                    else if (cNode.Name.Equals("TimeModified"))
                    {
                        TimeModified = xmlToDateTime(cNode.InnerText);
                    }
                    else if (cNode.Name.Equals("EditSequence"))
                    {
                        EditSequence = cNode.InnerText;
                    }
                    else if (cNode.Name.Equals("IsActive"))
                    {
                        IsActive = xmlToBool(cNode.InnerText);
                    }
                    else if (cNode.Name.Equals("ParentRef"))
                    {
                        fldParent = new FullNameListID(cNode);
                    }
                    else if (cNode.Name.Equals("Sublevel"))
                    {
                        fldSubLevel = xmlToInt(cNode.InnerText);
                    } // This cannot be changed
                }
                catch(Exception exc)
                {
                    DALROTIXInfo.CurrentLogger.logError(exc.Message);
                }
            } // foreach
        } //  TransferIn


        /// <summary>
        /// Returns a list of Customer Type records.
        /// </summary>
        /// <param name="inFilter">Filter representing criteria for creating the list.</param>
        /// <returns></returns>
        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
        {
            // The query runs at MinLevel, which is version 1.0.
            return Query(MinLevel(), inFilter);
        } // Query
        #endregion Overriden Functions

        #region Static Functions
        /// <summary>
        /// The minimum version QBXML Version that is available for this object/report.
        /// </summary>
        /// <returns></returns>
        public override bool PassMinLevel()
        {
            // True when the current session supports the version MinLevel returns.
            return CurrentSession.VersionTest(MinLevel());
        }

        /// <summary>
        /// The minimum version QBXML Version that is available for this object/report.
        /// </summary>
        /// <returns></returns>
        public static double MinLevel()
        {
            return 1.0;
        }

        /// <summary>
        /// Customer is a Pro object.
        /// </summary>
        /// <returns></returns>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Returns a list of CustomerType records.
        /// </summary>
        /// <param name="inFilter">Filter representing criteria for creating the list.</param>
        /// <returns></returns>
        public CustomerType[] List(Filter[] inFilter)
        {
            try
            {
                // The filters go into the query itself, unlike Template, which filters after the
                // query.
                XmlNodeList iData = Query(inFilter);

                if (iData != null)
                {
                    // The array is sized to the number of returned nodes before any of them is
                    // loaded.
                    CustomerType[] arrayCustomerType = new CustomerType[iData.Count];

                    for (int x = 0; x < iData.Count; x++)
                    {
                        try
                        {
                            // A record that throws here leaves a null at its index, so callers
                            // must expect null entries in the array.
                            arrayCustomerType[x] = new CustomerType(iData[x], localSession);
                        }
                        catch
                        {
                            // This happens when someone has purchased a Quickbooks product version that is not QBXML enabled.
                            // Some exceptions cannot be detected as I didn't notice a way to detect the software:
                            // AutoMitigate and AutoCreate require additional TAD licenses and I didn't see anything
                            // in the Session object to tell me that. 
                        }
                    }

                    // The array length always equals the number of returned nodes, whether or not
                    // each one loaded.
                    return arrayCustomerType;
                }
                // A null query result returns null, not an empty array.
                return null;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                // Query failures are logged as critical and rethrown with code 3050.
                throw new DALROTIXException(this, 3050, "Cannot create a list of CustomerType records", exc);
            }
        } // List

        /// <summary>
        /// Create a string[], either the same size as the list filtered by the inFilter or size 0, of names of records filtered by the inFilter.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        public string[] NameList(params Filter[] inFilter)
        {
            // Names are read from the FullName element, so sub-types come back with their full
            // path.
            return NameListQuery("FullName", null, inFilter);
        } // NameList
        #endregion Static Functions
    } // class CustomerType
} // namespace DALROTIX.Quick
