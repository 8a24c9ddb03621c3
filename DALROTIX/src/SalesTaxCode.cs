/*
 * Reads sales tax code list entries from SalesTaxCodeQueryRs results and returns them as an array,
 * a sorted map or a list of names. Each entry holds a name, ID, timestamps, edit sequence, active
 * flag, taxable flag and description. Query and every list method return early without a request
 * when the session reports IsCanada. Each result node becomes a new SalesTaxCode through the
 * private XML constructor, which fills it through TransferIn. The minimum version is 1.0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#region using System.Xml;

using System.Xml;

#endregion

namespace DALROTIX
{
    namespace Quick
    {
        public class SalesTaxCode
            : BaseFileObject
        {
            public SalesTaxCode(Session inSession)
                :
                    base("", inSession)
            {
                this.Clear();
            }


            private SalesTaxCode
                (XmlNode inData, Session inSession)
                :
                    base("", inSession)
            {
                // TransferIn clears again itself, so this first Clear only repeats the reset.
                this.Clear();
                this.TransferIn(inData);
            }
            #region overrides

            public override string ClassName()
            {
                return "SalesTaxCode";
            }

            #endregion
            #region      IsTaxable -bool
            private bool         fldIsTaxable;
            public bool      IsTaxable        
            {
                get { return this.fldIsTaxable;; }
                set
                {
                    this.fldIsTaxable = value;
                }
            }
            #endregion

            #region      Description -String
            private string       fldDescription;
            public string    Description      
            {
                get { return this.fldDescription; }
                set
                {
                    // The setter passes text through maxString with a limit of 31; TransferIn
                    // writes the Desc element to the field directly, bypassing it.
                    this.fldDescription = BaseFileObject.maxString(value, 31);
                }
            }
            #endregion

            #region abstract methods

            protected override void UpdateCustomFieldDefinitions()
            {
                //Do Nothing for now
            }

            /// <summary>
            /// Only base state is reset here; fldIsTaxable and fldDescription are not, so on a
            /// reused instance a missing IsTaxable or Desc element keeps the previous value.
            /// </summary>
            protected override void Clear()
            {
                base.Clear();

            }
            protected override string QueryRequest()
            {
                return "SalesTaxCodeQueryRq";
            }

            protected override string QueryResponse()
            {
                return "SalesTaxCodeQueryRs";
            }

            public override enObjectType ObjectType()
            {
                return enObjectType.SalesTaxCode;
            }

            protected override enObjectClass ObjectClass()
            {
                return enObjectClass.List;
            }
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
                        // Element names are matched exactly; the Desc element feeds Description
                        // and Name feeds the object name.
                        if (XMLnd.Name.Equals("ListID"))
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
                        else if (XMLnd.Name.Equals("Name"))
                        {
                            this.SetName(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("IsTaxable"))
                        {
                            this.fldIsTaxable = xmlToBool(XMLnd.InnerText);
                        }
                        else if (XMLnd.Name.Equals("Desc"))
                        {
                            this.fldDescription = XMLnd.InnerText;
                        }
                    }
                    catch (Exception Exp)
                    {
                        DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                    }
                }

            }
            public override enQBProduct QBProductRequired()
            {
                return enQBProduct.Pro;
            }
            #endregion


            protected override XmlNodeList Query(params Filter[] inFilter)
            {
                // When the session reports IsCanada, no request is sent and null is returned.
                if (this.localSession.IsCanada) return null;
                return Query(MinLevel(), inFilter);
            }
            public override bool PassMinLevel()
            {
                return this.CurrentSession.VersionTest(SalesTaxCode.MinLevel());
            }
            public static double MinLevel() { return 1.0; }

            #region List methods

            /// <summary>
            /// The array has one slot per result node; a node whose construction throws leaves null
            /// in its slot. Null is returned when Query returns null, including for IsCanada.
            /// </summary>
            public SalesTaxCode[] List(Filter[] inFilter)
            {
                try
                {
                    if (this.localSession.IsCanada) return null;

                    SalesTaxCode[] Names;
                    XmlNodeList XMLList = Query(inFilter);
                    if (null != XMLList)
                    {
                        Names = new SalesTaxCode[XMLList.Count];
                        for (int j = 0; j < XMLList.Count; j++)
                        {
                            try
                            {
                                Names[j] = new SalesTaxCode(XMLList[j], this.localSession);
                            }

                            catch { }
                        }
                        return Names;
                    }
                    else { return null; }
                }
                catch (Exception Exp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(Exp.Message);
                    // Failures outside the per-node try are logged as critical and rethrown with
                    // the DataErrXML code.
                    throw new DALROTIXException(
                        enExceptionCode.DataErrXML,
                        "Cannot create a list of SalesTaxCode records",
                        Exp);
                }
            }

            public void MultiList
                (out string[] nameListout,
                out SortedList<string, SalesTaxCode> sortListout,
                params Filter[] inFilter)
            {
                try
                {
                    // sortListout is assigned before the IsCanada return so both outputs are
                    // always set; nameListout stays null for IsCanada or when Query returns null.
                    sortListout = new SortedList<string, SalesTaxCode>();
                    nameListout = null;
                    if (this.localSession.IsCanada) return;

                    XmlNodeList XMLList = Query(inFilter);
                    if (null != XMLList)
                    {
                        SalesTaxCode taxCode;
                        for (int j = 0; j < XMLList.Count; j++)
                        {
                            try
                            {
                                taxCode = new SalesTaxCode(XMLList[j], this.localSession);
                                // Keys are upper-cased full names, so "Tax" and "TAX" collide; the
                                // second Add throws, is caught, and that code is left out.
                                sortListout.Add(taxCode.FullName.ToUpper(), taxCode);
                            }

                            catch { }
                        }

                        // Names are copied in the SortedList's key order and are therefore
                        // upper-case.
                        IList<string> keys = sortListout.Keys;
                        nameListout = new string[keys.Count];
                        keys.CopyTo(nameListout, 0);
                    }
                }
                catch (Exception Exp)
                {
                    DALROTIXInfo.CurrentLogger.logCritical(Exp.Message);
                    throw new DALROTIXException(
                        enExceptionCode.DataErrXML,
                        "Cannot create a list of SalesTaxCode records",
                        Exp);
                }
            }

            public string[] NameList(params Filter[] inFilter)
            {
                if (this.localSession.IsCanada) return null;

                // Asks the base for the Name element of each result, with no extra option, unless
                // the session reports IsCanada.
                return NameListQuery
                    ("Name", null, inFilter);
            }
            #endregion
        }
    }
}
