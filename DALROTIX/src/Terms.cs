/*
 * Reads payment terms list entries from TermsQueryRs results: the name, ID, creation and
 * modification times, edit sequence and active flag. List turns each result node into a Terms
 * object through the private XML constructor and TransferIn. NameList returns only the names
 * through the base NameListQuery. Query passes the minimum version 1.0 to the base query.
 */
using System;
using System.Collections.Generic;

#region using System.Xml;

using System.Xml;

#endregion

namespace DALROTIX
{
    namespace Quick
    {
        public class Terms
            :
                    BaseFileObject
        {
            public Terms(Session inSession)
                :
                    base("", inSession)
            {
                this.Clear();
            }

            private Terms
                (XmlNode inData,
                Session inSession)
                :
                    base("", inSession)
            {
                // TransferIn clears again itself, so this first Clear only repeats the reset.
                this.Clear();
                this.TransferIn(inData);
            }

            public override string ClassName() { return "Terms"; }
            #region abstract methods

            protected override void UpdateCustomFieldDefinitions()
            {
                //Do Nothing for now
            }

            /// <summary>
            /// Terms has no fields of its own, so only base state is reset.
            /// </summary>
            protected override void Clear()
            {
                base.Clear();

            }
            protected override string QueryRequest()
            {
                return "TermsQueryRq";
            }

            protected override string QueryResponse()
            {
                return "TermsQueryRs";
            }

            public override enObjectType ObjectType()
            {
                return enObjectType.Terms;
            }

            protected override enObjectClass ObjectClass()
            {
                return enObjectClass.List;
            }

            /// <summary>
            /// Transfers in the data from the XML.
            /// </summary>
            /// <param name="inData">The daata.</param>
            protected override void TransferIn(XmlNode inData)
            {

                Clear();
                originalData = inData;
                if (null == inData)
                {
                    return;
                }

                if (false == inData.HasChildNodes)
                {
                    return;
                }

                //guarded by null reference check
                XmlNodeList XMLNodes = inData.ChildNodes;

                foreach (XmlNode XMLnd in XMLNodes)
                {
                    try
                    {
                        // Element names are matched exactly and case-sensitively; any element not
                        // listed here, such as the terms' day or discount details, is skipped.
                        if (XMLnd.Name.Equals("Name"))
                        {
                            this.SetName(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("ListID"))
                        {
                            this.SetID(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("TimeCreated"))
                        {
                            this.TimeCreated = xmlToDateTime(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("TimeModified"))
                        {
                            this.TimeModified = xmlToDateTime(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("EditSequence"))
                        {
                            this.EditSequence = XMLnd.InnerText;
                        }
                        else if (XMLnd.Name.Equals("IsActive"))
                        {
                            this.IsActive = xmlToBool(XMLnd.InnerText);
                        }
                    }
                    catch (Exception Exp)
                    {
                        // A value that fails to convert is logged, and the remaining elements are
                        // still read.
                        DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                    }
                }
            }

            protected override XmlNodeList Query(params Filter[] inFilter)
            {
                return Query(MinLevel(), inFilter);
            }

            public override bool PassMinLevel()
            {
                return this.CurrentSession.VersionTest(Terms.MinLevel());
            }

            public static double MinLevel() { return 1.0; }

            /// <summary>
            /// The QuickBooks product required for Terms.
            /// </summary>
            public override enQBProduct QBProductRequired()
            {
                return enQBProduct.Pro;
            }
            #endregion

            #region List methods


            /// <summary>
            /// get a list of Terms objects from QuickBooks.
            /// </summary>
            /// <param name="inFilter">The filters for the query.</param>
            /// <returns>An array of Terms objects, or null if nothing was returned.</returns>
            public Terms[] List(params Filter[] inFilter)
            {
                try
                {
                    Terms[] termsList;
                    XmlNodeList XMLList = Query(inFilter);
                    if (null != XMLList)
                    {
                        // One slot per result node; a node whose construction throws leaves null
                        // in its slot.
                        termsList = new Terms[XMLList.Count];
                        for (int j = 0; j < XMLList.Count; j++)
                        {
                            try
                            {
                                termsList[j] = new Terms(XMLList[j], this.localSession);
                            }

                            catch { }
                        }
                        return termsList;
                    }
                    else { return null; }
                }
                catch (Exception Exp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(Exp.Message);
                    // Failures outside the per-node try are logged as critical and rethrown with
                    // the DataErrList code and this object attached.
                    throw new DALROTIXException(
                        this,
                        enDALROTIXExceptionCode.DataErrList,
                        "Cannot create a list of Terms records",
                        Exp);
                }
            }

            /// <summary>
            /// Get a list of the names from QuickBooks
            /// </summary>
            public string[] NameList(params Filter[] inFilter)
            {
                // Requests only the Name element of each result, with no extra option.
                return NameListQuery
                    ("Name", null, inFilter);
            }

            #endregion

        }
    }

}
