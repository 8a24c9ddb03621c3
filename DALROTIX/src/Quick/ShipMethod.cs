/*
 * Represents one shipping-method list record and runs the query that returns such records. List
 * sends ShipMethodQueryRq with the given filters at minimum level 1.0. It then builds one object
 * per returned node through the private constructor, which clears the fields and copies the known
 * child elements in TransferIn. NameList asks the base class for only the Name values of matching
 * records.
 */
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick {

	public class ShipMethod : BaseFileObject {
		public ShipMethod(Session    inSession) : base("", inSession) {
			Clear();
		}
        private ShipMethod(XmlNode   inData,    Session    inSession) : base("", inSession){ //When reading from a data file
			Clear();
			TransferIn(inData);
		}

		public override string    ClassName() { 
			return "ShipMethod"; 
		}

        protected override void UpdateCustomFieldDefinitions() {
            //no custom fields
        }
        protected override void  Clear() {
			base.Clear();
		}
		protected override string QueryRequest() { 
			return "ShipMethodQueryRq"; 
		}
		protected override string QueryResponse() { 
			return "ShipMethodQueryRs"; 
		}

        public override enObjectType ObjectType() {
            return enObjectType.ShipMethod;
        }
        protected override enObjectClass ObjectClass() {
            return enObjectClass.List;
        }

		/// <summary>
		/// Resets the fields and keeps the raw node before reading it; a null or childless node
		/// leaves the object cleared. Unrecognised child names are ignored. Each child is parsed in
		/// its own try, so a bad value is logged and the remaining children are still read.
		/// </summary>
		protected override void TransferIn(XmlNode inData) {
            Clear();
            originalData = inData;

            if (inData == null) {
                return;
            }
            if (!inData.HasChildNodes) {
                return;
            }

            XmlNodeList childData = inData.ChildNodes;

            foreach (XmlNode childNode in childData) {
				try {
                    if (childNode.Name.Equals("ListID")) {
                        SetID(childNode.InnerText);
                    }
                    else if (childNode.Name.Equals("TimeCreated")) {
                        TimeCreated = xmlToDateTime(childNode.InnerText);
                    }
                    else if (childNode.Name.Equals("TimeModified")) {
                        TimeModified  = xmlToDateTime(childNode.InnerText);
                    }
                    else if (childNode.Name.Equals("EditSequence")) {
                        EditSequence = childNode.InnerText; 
                    }
                    else if (childNode.Name.Equals("IsActive")) {
                        IsActive = xmlToBool(childNode.InnerText);
                    }
                    else if (childNode.Name.Equals("Name")) {
						SetName(childNode.InnerText);
                    }

				}
				catch (System.Exception e) {
					DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
			}

		}

		public override enQBProduct QBProductRequired() { 
			return enQBProduct.Pro; 
		}

		/// <summary>
		/// Passes when the session's version test accepts MinLevel, which is 1.0.
		/// </summary>
		public override bool        PassMinLevel() { 
			return CurrentSession.VersionTest(MinLevel()); 
		}
		public static double MinLevel() { return 1.0; }


		protected override XmlNodeList Query(params Filter[] inFilter) {
            return Query(MinLevel(), inFilter);
		}

		/// <summary>
		/// Returns null when the query yields no node list. A record whose constructor throws
		/// leaves a null slot in the array rather than stopping the loop. Any other failure is
		/// logged as critical and rethrown as a DALROTIXException with code 3400 that wraps the
		/// original exception.
		/// </summary>
		public ShipMethod[] List(Filter[] inFilter) {
            try {
                ShipMethod[]    myArray;
				XmlNodeList     pReturnList = Query(inFilter);

                if (pReturnList != null) {
                    myArray = new ShipMethod[pReturnList.Count];

                    for (int i = 0; i < pReturnList.Count; i++) {
                        try {
                            myArray[i] = new ShipMethod(pReturnList[i], localSession);
                        }
                        catch {
                        }
                    }

                    return myArray;
                }
                else {
                    return null;
                }
            }
		    catch (System.Exception e) {
		        DALROTIXInfo.CurrentLogger.logCritical(e.Message);
		        throw new DALROTIXException(3400, "Cannot create a list of ShipMethod records", e);
		    }
        }

		/// <summary>
		/// Passes Name as the element to collect, together with the caller's filters.
		/// </summary>
		public string[] NameList(Filter[] inFilter) {
			return NameListQuery("Name", null, inFilter);
		}
	}
}
