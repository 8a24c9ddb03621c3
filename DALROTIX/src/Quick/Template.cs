using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Template.
    /// </summary>
    public class Template : BaseFileObject
    {
        /// <summary>
        /// The template type
        /// </summary>
        public enTemplateType TemplateType { set; get; }

        #region Constructors

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="inSession"></param>
        public Template(Session inSession)
            : base("", inSession)
        {
            // Starts empty; the fields are filled only through TransferIn.
            Clear();
        }

        // This is the list construct
        private Template(XmlNode inData, Session inSession)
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
            return "Template";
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
        /// Get the string that creates the template query through the QBFC interface
        /// </summary>
        /// <returns></returns>
        protected override string QueryRequest()
        {
            return "TemplateQueryRq";
        } // QueryRequest

        /// <summary>
        /// Get the string that recieves the query response from QBw
        /// </summary>
        /// <returns></returns>
        protected override string QueryResponse()
        {
            return "TemplateQueryRs";
        } // QueryResponse

        /// <summary>
        /// Returns Template
        /// </summary>
        /// <returns></returns>
        public override enObjectType ObjectType()
        {
            return enObjectType.Template;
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

            // The node is stored before the null and empty checks.
            originalData = inData;
            if (inData == null) return;
            if (!inData.HasChildNodes) return;

            XmlNodeList childList = inData.ChildNodes;

            foreach (XmlNode cNode in childList)
            {
                try
                {
                    // Templates are named from the Name element; there is no FullName element to
                    // read.
                    if (cNode.Name.Equals("Name"))
                    {
                        SetName(cNode.InnerText);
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
                    else if (cNode.Name.Equals("TemplateType"))
                    {
                        try
                        {
                            // The type is parsed ignoring case, so the text only has to match an
                            // enTemplateType name.
                            TemplateType = (enTemplateType)Enum.Parse(typeof(enTemplateType), cNode.InnerText, true);
                        }
                        catch (Exception exc)
                        {
                            // This is in case f a change in the name of the enum or the qbfc type because in the past this view
                            // returned a 'TemplateType True' boolean.
                            if (cNode.InnerText == "true")
                            {
                                TemplateType = enTemplateType.BuildAssembly;
                            }
                            else
                            {
                                TemplateType = enTemplateType.All;
                            }
                            
                            DALROTIXInfo.CurrentLogger.logError(exc.Message);
                        }
                    }                  
                }
                catch(Exception exc)
                {
                    DALROTIXInfo.CurrentLogger.logError(exc.Message);
                }
            } // foreach
        } //  TransferIn


        /// <summary>
        /// Returns a list of Template records.
        /// </summary>
        /// <param name="inFilter">Filter representing criteria for creating the list.</param>
        /// <returns></returns>
        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
        {
            // The query runs at MinLevel, which is version 3.0.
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
            // True when the current session supports version 3.0.
            return CurrentSession.VersionTest(MinLevel());
        }

        /// <summary>
        /// The minimum version QBXML Version that is available for this object/report.
        /// </summary>
        /// <returns></returns>
        public static double MinLevel()
        {
            return 3.0;
        }

        /// <summary>
        /// Template view restrictions
        /// </summary>
        /// <returns></returns>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Returns a list of Template records.
        /// </summary>
        /// <param name="inFilter">Filter representing criteria for creating the list.</param>
        /// <returns></returns>
        public Template[] List(params Filter[] inFilter)
        {
            try
            {
                System.Collections.ArrayList templates = new System.Collections.ArrayList();
                // The query always runs without filters, and every template is fetched; the
                // filters passed in are applied below, in memory.
                XmlNodeList iData = Query(new Filter[] { });

                if (iData != null)
                {
                    for (int x = 0; x < iData.Count; x++)
                    {
                        try
                        {
                            bool ToAdd = true;

                            Template ItemTemplate = new Template(iData[x], localSession);

                            // Check to be sure that the record passes the criteria that matters to my subclasses:
                            if (inFilter.Length > 0)
                            {
                                foreach (Filter filter in inFilter)
                                {
                                    // Only ActiveStatus and TemplateType filters are checked here;
                                    // other filter types are ignored.
                                    if (filter.FilterType == enFilterType.ActiveStatus)
                                    {
                                        // A filter value other than ActiveOnly or InactiveOnly
                                        // keeps both active and inactive templates.
                                        if ((filter.ParmValue == enActiveStatus.ActiveOnly.ToString()) && (!ItemTemplate.IsActive)) ToAdd = false;
                                        if ((filter.ParmValue == enActiveStatus.InactiveOnly.ToString()) && (ItemTemplate.IsActive)) ToAdd = false;
                                    }
                                    else if (filter.FilterType == enFilterType.TemplateType)
                                    {
                                        // A type filter of All keeps every type; any other value
                                        // must match the parsed type name exactly, case included.
                                        if (filter.ParmValue != enTemplateType.All.ToString())
                                        {
                                            if (ItemTemplate.TemplateType.ToString() != filter.ParmValue) ToAdd = false;
                                        }
                                    }
                                }
                            }

                            // A record is kept only when it passes every filter, because any one
                            // failing filter sets ToAdd to false.
                            if (ToAdd)
                            {
                                templates.Add(ItemTemplate);
                            }
                        }
                        catch
                        {
                            // This happens when someone has purchased a Quickbooks product version that is not QBXML enabled.
                            // Some exceptions cannot be detected as I didn't notice a way to detect the software:
                            // AutoMitigate and AutoCreate require additional TAD licenses and I didn't see anything
                            // in the Session object to tell me that. 
                        }
                    }

                    // Only the templates that passed are returned, so the array may be shorter
                    // than the query result.
                    return (Template[])templates.ToArray(typeof(Template));
                }
                // A null query result returns null, not an empty array.
                return null;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                // Failures are logged as critical and rethrown with code 3300.
                throw new DALROTIXException(this, 3300, "Cannot create a list of Template records", exc);
            }
        } // List

        /// <summary>
        /// Create a string[], either the same size as the list filtered by the inFilter or size 0, of names of records filtered by the inFilter.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        public string[] NameList(params Filter[] inFilter)
        {
            Template[] tList = List(inFilter) ?? new Template[0];
            // The result has one name per template that passed the filters, in query order.
            string[] NameList = new string[tList.Length];
            for (int x = 0; x < NameList.Length; x++)
            {
                NameList[x] = tList[x].FullName;
            }
            return NameList;
        } // NameList

        /// <summary>
        /// Create a string[], either the same size as the list filtered by the inFilter or size 0, of names of records filtered by the inFilter.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        public static string[] TemplateNameList(params Filter[] inFilter)
        {
            // Builds a throwaway template on the active session so the name list can be fetched
            // without an instance.
            Template iTemplate = new Template(Session.ActiveSession);
            return iTemplate.NameList(inFilter);
        } // static NameList
        #endregion Static Functions
    } // class Template
} // namespace DALROTIX.Quick
