/*
 * Describes one condition or option of a query request and writes it into that request's XML. A
 * filter is built with a type and at most one payload: a string value, a flag, a date option, a
 * date range or a guid. AppendRequest later records the object class it is applied to and checks
 * that class against what the type expects. It then adds the matching elements through
 * Session.AppendRequest. Pass groups filter types into numbered tiers, FindTest rejects a set
 * holding an empty identifying value, and DateParameter renders a date filter as text.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick {
	public class Filter : ICCRBaseObject {
		private enFilterType    type;
		private string          parmValue;
		/// <summary>
		/// Only read for IncludeLineItems and IncludeLinkedTxns; it stays at its default false
		/// unless the single-argument constructor sets it.
		/// </summary>
		private bool            boolValue;
		/// <summary>
		/// Holds its default until AppendRequest stores the class passed in; testingClass, the
		/// ModifiedDateRange branch and the Class getter all read it.
		/// </summary>
		private enObjectClass   filterClass;
		/// <summary>
		/// Written to the request only by the TxnDateRangeMacro and ReportDateMacro types, as the
		/// enum member's name; the date-range constructor switches it to Custom.
		/// </summary>
		private enDateOption    dateSelection = enDateOption.All;
		/// <summary>
		/// Both range ends default to today, so a range filter built without explicit dates covers
		/// a single day until the setters or OldestStartDate change them.
		/// </summary>
		private DateTime        rangeBegin = DateTime.Today;
		private DateTime        rangeEnd = DateTime.Today;

		/// <summary>
		/// Sets the flag true for the two Include types, so a filter built with only one of these
		/// types asks for the extra data; every type keeps parmValue null.
		/// </summary>
		public Filter(enFilterType inType) {
			type = inType;
			parmValue = null;
			if (inType == enFilterType.IncludeLineItems || inType == enFilterType.IncludeLinkedTxns) {
				boolValue = true;
			}
            Guid = new DALROTIXGuidCustom();
        }
		public Filter(enFilterType inType, string   inValue) {
			type = inType;
			parmValue = inValue;
            Guid = new DALROTIXGuidCustom();
        }
		/// <summary>
		/// Stores the column as the enum member's name, which AppendRequest later writes as
		/// IncludeColumn.
		/// </summary>
		public Filter(enIncludeColumn inColumn) {
			type = enFilterType.ReportIncludeColumn;
			parmValue = inColumn.ToString();
            Guid = new DALROTIXGuidCustom();
        }
		public Filter(enFilterType inType, enDateOption  inDate) {
			type = inType;
			parmValue = null;
			dateSelection = inDate;
            Guid = new DALROTIXGuidCustom();
        }
		/// <summary>
		/// Builds a TxnDateRange filter; the two dates are stored exactly as passed.
		/// </summary>
		public Filter(DateTime startDate, DateTime endDate) {
			type = enFilterType.TxnDateRange;
			parmValue = null;
			dateSelection = enDateOption.Custom;
			rangeBegin = startDate;
			rangeEnd = endDate;
		}
		/// <summary>
		/// The status is kept as the enum member's name; AppendRequest substitutes ActiveOnly only
		/// when the value is null.
		/// </summary>
		public Filter(enActiveStatus inStatus) {
			type = enFilterType.ActiveStatus;
			parmValue = inStatus.ToString();
		}
		public Filter(enQAccountType inAccount) {
			type = enFilterType.AccountType;
			parmValue = inAccount.ToString();
		}

		public Filter(enTemplateType inTemplate) {
			type = enFilterType.TemplateType;
			parmValue = inTemplate.ToString();
		}


        /// <summary>
        /// If the guid passed here is null, AppendRequest logs an error and appends nothing for
        /// this filter.
        /// </summary>
        public Filter(DALROTIXGuid inGuid) {
            type = enFilterType.Guid;
            parmValue = null;
            Guid = inGuid;
        }

		public virtual string ClassName() { 
			return "Filter"; 
		}

		#region Properties
		public enObjectClass Class {
			get { 
				return filterClass; 
			}
		}

		public string ParmValue {
			get { 
				return parmValue; 
			}
		}

		public enFilterType FilterType {
			get { 
				return type; 
			}
		}

		public enDateOption DateSelection {
			set {
                dateSelection = value; 
			}
		}

		public DateTime DateRangeBegin {
			get { 
				return rangeBegin; 
			}
			set { 
				rangeBegin = value; 
			}
		}

		public DateTime DateRangeEnd {
			get { 
				return rangeEnd; 
			}
			set { 
				rangeEnd = value; 
			}
		}

        public DALROTIXGuid Guid { get; set; }
        #endregion

		/// <summary>
		/// Moves only the start of the range to OldestDate, so the range runs from
		/// DateTime.MinValue to the current end.
		/// </summary>
		public void OldestStartDate() {
			rangeBegin = OldestDate();
		}

		/// <summary>
		/// Sorts filter types into tiers: IncludeLineItems, IncludeLinkedTxns, IncludeRetElement
		/// and Guid get 2 to 5, and every other type gets 1. For example, a TxnDateRange filter
		/// returns 1 and an IncludeLinkedTxns filter returns 3.
		/// </summary>
		public int Pass {
			get {
				switch (type) {
					case enFilterType.IncludeLineItems:
						return 2;
					case enFilterType.IncludeLinkedTxns:
						return 3;
					case enFilterType.IncludeRetElement:
						return 4;
                    case enFilterType.Guid:
                        return 5;
					default:
						return 1;
				}
			}
		}

		/// <summary>
		/// Writes this filter into the request element. The class argument is stored first because
		/// testingClass and the ModifiedDateRange branch read it. Several branches replace a null
		/// or invalid parmValue in the field itself, so the substituted value persists for later
		/// calls.
		/// </summary>
		public void AppendRequest(Session inSession, XmlDocument xdocRequest, XmlElement xelmRequest, enObjectClass testClass){
			filterClass = testClass; // stored here so that we do not have to pass to various functions
            XmlElement xelmNew;

			switch (type) {
				case enFilterType.Execute:
					FilterRequest(inSession, xdocRequest, xelmRequest);
					break;
				case enFilterType.ActiveStatus:
					// A class mismatch is only logged, and the element is still appended.
					testingClass(enObjectClass.List);
					if (parmValue == null) {
						parmValue = "ActiveOnly";
					}
					inSession.AppendRequest(xdocRequest, xelmRequest, "ActiveStatus", parmValue);
					break;
				case enFilterType.ListID:
					testingClass(enObjectClass.List);
					inSession.AppendRequest(xdocRequest, xelmRequest, "ListID", parmValue);
					break;
				case enFilterType.FullName:
					testingClass(enObjectClass.List);
					inSession.AppendRequest(xdocRequest, xelmRequest, "FullName", parmValue);
					break;

				case enFilterType.EntityFullName:
					testingClass(enObjectClass.Transaction);
					xelmNew = xdocRequest.CreateElement("EntityFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullName", parmValue);

					break;
				case enFilterType.EntityFullNameWithChildren:
					testingClass(enObjectClass.Transaction);
					xelmNew = xdocRequest.CreateElement("EntityFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullNameWithChildren", parmValue);
					break;

                case enFilterType.EntityListID:
                    testingClass(enObjectClass.Transaction);
                    xelmNew = xdocRequest.CreateElement("EntityFilter");
                    xelmRequest.AppendChild(xelmNew);
                    inSession.AppendRequest(xdocRequest, xelmNew, "ListID", parmValue);
                    break;

				case enFilterType.TxnID:
					testingClass(enObjectClass.Transaction);
					inSession.AppendRequest(xdocRequest, xelmRequest, "TxnID", parmValue);
					break;
				case enFilterType.RefNumber:
					testingClass(enObjectClass.Transaction);
					// Before version 4.0 the value is sent as RefNumber, and from 4.0 on as
					// RefNumberCaseSensitive. For example, 3.0 gives RefNumber and 4.0 gives
					// RefNumberCaseSensitive.
					if (inSession.SupportedVersionNo < 4.0) {
						inSession.AppendRequest(xdocRequest, xelmRequest, "RefNumber", parmValue);
					}
					else {
						inSession.AppendRequest(xdocRequest, xelmRequest, "RefNumberCaseSensitive", parmValue);
					}

					break;

				case enFilterType.ModifiedDateRange:
					// This type has no class check. A Transaction wraps both dates in
					// ModifiedDateRangeFilter, a List writes them directly on the request, and any
					// other class writes nothing.
					if (filterClass == enObjectClass.Transaction) {
						xelmNew = xdocRequest.CreateElement("ModifiedDateRangeFilter");
						xelmRequest.AppendChild(xelmNew);
						Session.AppendRequest(xdocRequest, xelmNew, "FromModifiedDate", rangeBegin);
						Session.AppendRequest(xdocRequest, xelmNew, "ToModifiedDate", rangeEnd);
					}
					else if (filterClass == enObjectClass.List) {
						Session.AppendRequest(xdocRequest, xelmRequest, "FromModifiedDate", rangeBegin);
						Session.AppendRequest(xdocRequest, xelmRequest, "ToModifiedDate", rangeEnd);
					}
					break;
				case enFilterType.TxnDateRange:
					testingClass(enObjectClass.Transaction);
					xelmNew = xdocRequest.CreateElement("TxnDateRangeFilter");
					xelmRequest.AppendChild(xelmNew);
					Session.AppendRequest(xdocRequest, xelmNew, "FromTxnDate", rangeBegin);
					Session.AppendRequest(xdocRequest, xelmNew, "ToTxnDate", rangeEnd);
					break;
				case enFilterType.TxnDateRangeMacro:
					testingClass(enObjectClass.Transaction);
					xelmNew = xdocRequest.CreateElement("TxnDateRangeFilter");
					xelmRequest.AppendChild(xelmNew);
					// The date option is sent as its enum member's name under DateMacro, inside a
					// TxnDateRangeFilter wrapper.
					inSession.AppendRequest(xdocRequest, xelmNew, "DateMacro", dateSelection.ToString());
					break;

				case enFilterType.ReportPeriod:
					testingClass(enObjectClass.Report);
					xelmNew = xdocRequest.CreateElement("ReportPeriod");
					xelmRequest.AppendChild(xelmNew);
					Session.AppendRequest(xdocRequest, xelmNew, "FromReportDate", rangeBegin);
					Session.AppendRequest(xdocRequest, xelmNew, "ToReportDate", rangeEnd);
					break;
				case enFilterType.ReportDateMacro:
					testingClass(enObjectClass.Report);
					inSession.AppendRequest(xdocRequest, xelmRequest, "ReportDateMacro", dateSelection.ToString());
					break;
				case enFilterType.ReportBasis:
					testingClass(enObjectClass.Report);
					// Null becomes None, and any other value outside Cash, Accrual and None is
					// logged and also replaced by None. For example, "cash" fails the
					// case-sensitive Equals and is sent as None.
					if (parmValue == null) {
						parmValue = "None";
					}
					else {
						if (!parmValue.Equals("Cash") && !parmValue.Equals("Accrual") && !parmValue.Equals("None")) {
							String message = "Filter ReportBasis invalid";
							DALROTIXInfo.CurrentLogger.logError(String.Format("{0}: {1}", message, parmValue));
							parmValue = "None";
						}
					}
					inSession.AppendRequest(xdocRequest, xelmRequest, "ReportBasis", parmValue);
					break;
				case enFilterType.ReportActivity:
					testingClass(enObjectClass.Report);
					// Follows the same pattern as ReportBasis, with All, NonZero and ActiveOnly
					// allowed and ActiveOnly as the default; the value is written under the
					// element name ReturnRows.
					if (parmValue == null) {
						parmValue = "ActiveOnly";
					}
					else {
						if (!parmValue.Equals("All") && !parmValue.Equals("NonZero") && !parmValue.Equals("ActiveOnly")) {
							String message = "Filter ReportActivity invalid";
							DALROTIXInfo.CurrentLogger.logError(String.Format("{0}: {1}", message, parmValue));
							parmValue = "ActiveOnly";
						}
					}
					inSession.AppendRequest(xdocRequest, xelmRequest, "ReturnRows", parmValue);
					break;
				case enFilterType.ReportItemFilterFullName:
					testingClass(enObjectClass.Report);
					// Returning before the wrapper is created keeps an empty ReportItemFilter out
					// of the request when no name was given; the other report name filters below
					// do the same.
					if (parmValue == null || parmValue.Equals("")) {
						return;
					}
					xelmNew = xdocRequest.CreateElement("ReportItemFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullName", parmValue);
					break;

				case enFilterType.ReportEntityFullName:
					testingClass(enObjectClass.Report);
					if (parmValue == null || parmValue.Equals("")) {
						return;
					}
					xelmNew = xdocRequest.CreateElement("ReportEntityFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullName", parmValue);

					break;
				case enFilterType.ReportEntityFullNameWithChildren:
					testingClass(enObjectClass.Report);
					if (parmValue == null || parmValue.Equals("")) {
						return;
					}
					xelmNew = xdocRequest.CreateElement("ReportEntityFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullNameWithChildren", parmValue);
					break;

				case enFilterType.ReportAccount:
					testingClass(enObjectClass.Report);
					if (parmValue == null || parmValue.Equals("")) {
						return;
					}
					xelmNew = xdocRequest.CreateElement("ReportAccountFilter");
					xelmRequest.AppendChild(xelmNew);
					inSession.AppendRequest(xdocRequest, xelmNew, "FullName", parmValue);
					break;
				case enFilterType.ReportIncludeColumn:
					testingClass(enObjectClass.Report);
					inSession.AppendRequest(xdocRequest, xelmRequest, "IncludeColumn", parmValue);
					break;

				case enFilterType.IncludeLineItems:
					testingClass(enObjectClass.Transaction);
					// Sends the flag set by the single-argument constructor; a filter built with
					// the type-and-string constructor sends false.
					Session.AppendRequest(xdocRequest, xelmRequest, "IncludeLineItems", boolValue);
					break;
				case enFilterType.IncludeLinkedTxns:
					testingClass(enObjectClass.Transaction);
					Session.AppendRequest(xdocRequest, xelmRequest, "IncludeLinkedTxns", boolValue);
					break;
				// AccountType is written without a class check, unlike most neighbouring types.
				case enFilterType.AccountType:
					inSession.AppendRequest(xdocRequest, xelmRequest, "AccountType", parmValue);
					break;
				case enFilterType.IncludeRetElement:
					// Below version 4.0 this filter is dropped without a log entry.
					if (inSession.SupportedVersionNo >= 4.0) {
						inSession.AppendRequest(xdocRequest, xelmRequest, "IncludeRetElement", parmValue);
                    }
					break;
                case enFilterType.Guid:
                    if (Guid == null) {
                        String message = "Filter is guid type, no guid assigned";
                        DALROTIXInfo.CurrentLogger.logError(message);
                        return;
                    }

                    // The guid is written through its ToString as OwnerID.
                    inSession.AppendRequest(xdocRequest, xelmRequest, "OwnerID", Guid.ToString());
                    break;

				// These types are accepted but add nothing to the request.
				case enFilterType.NoSelection:
				case enFilterType.EstimateActiveOnly: 
				case enFilterType.TemplateType: // Template.List applies it to the answer
					break;
				// Types without a branch are logged as unsupported and add nothing.
				default:
					String message1 = "Filter query type not supported";
					DALROTIXInfo.CurrentLogger.logError(message1);
					break;
			}
		}

		/// <summary>
		/// Compares the class stored by AppendRequest with the class a branch expects. It only logs
		/// on a mismatch, so the caller continues either way.
		/// </summary>
		protected void testingClass(enObjectClass shouldBe) {
			if (filterClass != shouldBe) {
				string message = String.Format("Filter Class Mismatch: {0} != {1}", this.Class, shouldBe);
				DALROTIXInfo.CurrentLogger.logError(message);
			}
		}

		/// <summary>
		/// Returns false if the array is null or any ListID, FullName, TxnID or RefNumber filter
		/// has a null or empty value. Null entries and other types are skipped, so an empty array
		/// returns true. For example, { FullName "", TxnDateRange } gives false, while { null,
		/// ActiveStatus } gives true.
		/// </summary>
		public static bool FindTest(params Filter[] testArray) {

			if (testArray == null) {
				return false; // no filters, so this test returns false
			}

			foreach (Filter thisFilter in testArray) {
				if (thisFilter != null) {
					switch (thisFilter.FilterType) {
						case enFilterType.ListID:
							if (thisFilter.parmValue == null || thisFilter.parmValue == "") {
								return false; //empty listID filter, so cannot do
							}
							break;
						case enFilterType.FullName:
							if (thisFilter.parmValue == null || thisFilter.parmValue == "" ) {
								return false; //empty FullName filter, so cannot do
							}
							break;
						case enFilterType.TxnID:
							if (thisFilter.parmValue == null || thisFilter.parmValue == "" ) {
								return false; //empty TxnID filter, so cannot do
							}
							break;
						case enFilterType.RefNumber:
							if (thisFilter.parmValue == null || thisFilter.parmValue == "" ) {
								return false; //empty refNumber filter, so cannot do
							}
							break;
                        default:
                            break;
					}
				}
			}

			return true;
		}

		#region Virtual Functions
		/// <summary>
		/// AppendRequest calls this only for the Execute type; this base version adds nothing, so
		/// only an override contributes elements.
		/// </summary>
		protected virtual void      FilterRequest(Session inSession, XmlDocument xdocRequest, XmlElement xelmRequest) {
			//For future revisions.  Allows specific call from the class of Filter. 
		}

        /// <summary>
        /// Builds display text: short dates for a TxnDateRange, the option name for a
        /// TxnDateRangeMacro, and a single space for every other type.
        /// </summary>
        public       string         DateParameter() {
            if (FilterType == enFilterType.TxnDateRange) {
                return String.Format("For: {0}  To: {1}", DateRangeBegin.ToShortDateString(), DateRangeEnd.ToShortDateString());
            } else {
				if (FilterType == enFilterType.TxnDateRangeMacro) {
                    return String.Format("For: {0}", dateSelection);
				} else {
                    return " ";
                }
            }
		}
		#endregion

		/// <summary>
		/// new DateTime() is DateTime.MinValue, the earliest value the type can hold.
		/// </summary>
		public static DateTime OldestDate() {
			return new DateTime();
		}
	}
}
