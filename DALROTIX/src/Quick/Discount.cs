/*
 * Represents a discount item, a list record whose rate is either a fixed amount or a percentage.
 * Parsed child elements reach TransferRest, which stores the income account and sets the rate
 * through the properties, so the rate kind follows whichever rate element was read last. On add or
 * modify, ItemAddUpdateRest writes the parent, description, tax code, one of the two rate forms
 * and the account. Query and SortList fetch discount records, with a higher version threshold for
 * Canadian sessions.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick {
    public class Discount : Item{
        private double fldDiscountRate;
        private double fldDiscountRatePercent;

        public Discount(Session inSession) : base(inSession) {
            Clear();
            ItemType = enObjectType.Discount;
        }

        private Discount(XmlNode inData, Session inSession) : base(inSession) {
            Clear();
            ItemType = enObjectType.Discount;
            TransferIn(inData);
        }

        public Discount(Item inItem)
            : base(inItem.CurrentSession) {
            TransferIn(inItem.Data);
        }

        public override string ClassName() {
            return "Discount";
        }

        /// <summary>
        /// Setting either rate property records the rate kind in rateType and zeroes the other
        /// rate, so after a setter runs at most one of the two is nonzero.
        /// </summary>
        public double DiscountRate {
            get { return fldDiscountRate; }
            set {
                rateType = enOrderRate.Rate;
                fldDiscountRate = value;
                fldDiscountRatePercent = 0;
            }
        }

        public double DiscountRatePercent {
            get { return fldDiscountRatePercent; }
            set {
                rateType = enOrderRate.RatePercent;
                fldDiscountRatePercent = value;
                fldDiscountRate = 0;
            }
        }

        protected override void Clear() {
            fldDiscountRatePercent = 0;
            fldDiscountRate = 0;
            base.Clear();
        }

        protected override string QueryRequest() {
            return "ItemDiscountQueryRq";
        }
        protected override string QueryResponse() {
            return "ItemDiscountQueryRs";
        }

        public override enObjectType ObjectType() {
            return ItemType;
        }
        protected override enObjectClass ObjectClass() {
            return enObjectClass.List;
        }
        
        protected override void TransferRest(XmlNode xnodeRet) {
            if (xnodeRet.Name.Equals(Strings.AccountRef)) {
                fldIncomeAccount = new FullNameListID(xnodeRet);
            } else if (xnodeRet.Name.Equals(Strings.DiscountRate)) {
                DiscountRate = xmlToDouble(xnodeRet.InnerText);
            } else if (xnodeRet.Name.Equals(Strings.DiscountRatePercent)) {
                DiscountRatePercent = xmlToDouble(xnodeRet.InnerText);
            }
        }

        protected override Item GetItem(XmlNode inData, Session localSession) {
            return new Discount(inData, localSession);
        }
        /// <summary>
        /// Add and modify use separate request, element and response names but share the returned
        /// element name, passing 2.0 and 3.0 respectively as the numeric argument to ItemAddUpdate.
        /// </summary>
        protected override bool AddOrUpdate(bool addIt, out string message) {
            if (addIt) {
                return ItemAddUpdate(addIt, 02.0, "ItemDiscountAddRq", Strings.ItemDiscountAdd, "ItemDiscountAddRs", "ItemDiscountRet", out message);
            } else {
                return ItemAddUpdate(addIt, 03.0, "ItemDiscountModRq", Strings.ItemDiscountMod, "ItemDiscountModRs", "ItemDiscountRet", out message);
            }
        }
        protected override void ItemAddUpdateRest(bool addIt, System.Xml.XmlDocument xdocRequest, System.Xml.XmlElement xelmRequest) {
            Session.AppendRequest(xdocRequest, xelmRequest, Strings.ParentRef, fldParent);
            localSession.AppendRequest(xdocRequest, xelmRequest, Strings.ItemDesc, Description);
            Session.AppendRequest(xdocRequest, xelmRequest, Strings.SalesTaxCodeRef, fldSalesTaxCode);
            
   
            // Only one rate element is written, chosen by RateType; any kind other than
            // RatePercent sends DiscountRate, even when it is zero.
            if (RateType== enOrderRate.RatePercent) {
                Session.AppendRequest(xdocRequest, xelmRequest, Strings.DiscountRatePercent, fldDiscountRatePercent);
            } else {
                Session.AppendRequest(xdocRequest, xelmRequest, Strings.DiscountRate, fldDiscountRate);
            }
            // The account reference is always sent on add, but on modify only when the session
            // supports qbVersion7 or later.
            if (addIt || localSession.SupportedVersionNo >= qbVersion7) {
                Session.AppendRequest(xdocRequest, xelmRequest, Strings.AccountRef, fldIncomeAccount);
            }
        }

        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop) {
            return base.ItemRow(dsItem, loop);
        }

        /// <summary>
        /// Keys are the FullName as returned, without upper-casing. A node that fails to parse, or
        /// whose name is already a key, throws inside the inner try and is logged and skipped. A
        /// failing query is wrapped in DALROTIXException.
        /// </summary>
        public System.Collections.Generic.SortedList<string, Discount> SortList(params Filter[] qryFilter) {
            System.Collections.Generic.SortedList<string, Discount> list = new System.Collections.Generic.SortedList<string, Discount>();
            try {
                XmlNodeList fldNodes = Query(qryFilter);
                if (fldNodes != null) {
                    for (int loop = 0; loop < fldNodes.Count; loop++) {
                        try {
                            Discount item = new Discount(fldNodes[loop], localSession);
                            list.Add(item.FullName, item);
                        } catch (Exception e) {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
            } catch(Exception e) {
                throw new DALROTIXException(this, 0, "Cannot create a sorted list of Discount items: " + e.Message, e);
            }
            return list;
        }

        /// <summary>
        /// Canadian sessions need qbVersion3 instead of qbVersion2 before the query is sent.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter) {
            double minRel = qbVersion2;
            if (localSession.IsCanada) {
                minRel = qbVersion3;
            }
            return Query(minRel, inFilter);
        }
    }
}
