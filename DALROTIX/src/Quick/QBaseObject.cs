/*
 * Abstract base for objects that carry a list ID and a full name in one FullNameListID, plus the
 * XML node they were read from. SetID and SetName write into that identifier. SetNewFullName
 * builds colon-joined hierarchical names through the virtual SetName, so an override sees every
 * name set. Static helpers collapse detail and item subtypes to a parent enumerated type, and
 * translate field-type codes to and from enFieldType. Each subclass must report the product it
 * requires.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
{
    public abstract class QBaseObject : ICCRBaseObject
    {
        #region Core members and key methods

        /// <summary>
        /// Assigned in the constructor before any member reads it; ID, FullName, ToString and every
        /// setter go through this one field.
        /// </summary>
        FullNameListID id;
        public string ID { get { return id.ListID; } }
        public string FullName { get { return id.FullName; } }

        public override string ToString() { return FullName; }

        public FullNameListID BaseID { get { return id; } }

        public QBaseObject() { id = new FullNameListID(); }

        /// <summary>
        /// original XML data from the query
        /// </summary>
        protected System.Xml.XmlNode originalData;
        /// <summary>
        /// Returns originalData, which is null here until a subclass assigns it.
        /// </summary>
        public System.Xml.XmlNode Data { get { return originalData; }   }

        public void SetID(string inID) { id.ListID = inID; }

        /// <summary>
        /// Virtual because SetNewFullName also routes through it, so an override applies to both
        /// plain and joined names.
        /// </summary>
        public virtual void SetName(string inName) { id.FullName = inName; }

        public void SetNewFullName(string inParent, string inName)
        {
            // A parent that DALROTIXConvert.IsBlank rejects leaves the name unqualified, just
            // inName.
            if (DALROTIXConvert.IsBlank(inParent))
            {
                SetName(inName);
                return;
            }
            string ss = inParent;
            char[] cc = new char[1];
            cc[0] = ':';
            // Trailing colons are trimmed so the result gets exactly one separator: parent
            // "Parts::" with name "Bolt" gives "Parts:Bolt". Leading or inner colons in the
            // parent, and any colons in inName, are kept as they are.
            string parentName = ss.TrimEnd(cc);
            SetName(string.Format("{0}:{1}", parentName, inName));
            return;
        }

        /// <summary>
        /// Translate QBaseObject type to QAPI enumerated type
        /// </summary>
        protected static enObjectType DataExtType(enObjectType inType)
        {
            // Detail types collapse to their header transaction type, with both BillDetail and
            // BillExpenseDetail giving Bill. The listed item subtypes all collapse to Item. Every
            // other value comes back unchanged, whether it is listed explicitly or reaches
            // default. For example, EstimateDetail gives Estimate, Service gives Item, and Terms
            // gives Terms.
            switch (inType)
            {
                case enObjectType.InvoiceDetail:
                    return enObjectType.Invoice;
                case enObjectType.PurchaseOrderDetail:
                    return enObjectType.PurchaseOrder;
                case enObjectType.SalesOrderDetail:
                    return enObjectType.SalesOrder;
                case enObjectType.CreditMemoDetail:
                    return enObjectType.CreditMemo;
                case enObjectType.SalesReceiptDetail:
                    return enObjectType.SalesReceipt;
                case enObjectType.EstimateDetail:
                    return enObjectType.Estimate;
                case enObjectType.ItemReceiptDetail:
                    return enObjectType.ItemReceipt;
                case enObjectType.BillDetail:
                    return enObjectType.Bill;
                case enObjectType.BillExpenseDetail:
                    return enObjectType.Bill;
                case enObjectType.BuildAssemblyDetail:
                    return enObjectType.BuildAssembly;
                case enObjectType.Assembly:
                case enObjectType.Inventory:
                case enObjectType.NonInventory:
                case enObjectType.Service:
                case enObjectType.OtherCharge:
                case enObjectType.FixedAsset:
                case enObjectType.Subtotal:
                case enObjectType.Discount:
                case enObjectType.Payment:
                case enObjectType.SalesTax:
                case enObjectType.SalesTaxGroup:
                case enObjectType.Group:
                    return enObjectType.Item;
                case enObjectType.NotSet:
                    return enObjectType.NotSet;
                case enObjectType.Unknown:
                    return enObjectType.Unknown;
                case enObjectType.Component:
                    return enObjectType.Component;
                case enObjectType.Comment:
                    return enObjectType.Comment;
                case enObjectType.SalesTaxCode:
                    return enObjectType.SalesTaxCode;
                case enObjectType.Field:
                    return enObjectType.Field;
                case enObjectType.Class:
                    return enObjectType.Class;
                case enObjectType.CustomerType:
                    return enObjectType.CustomerType;
                case enObjectType.Terms:
                    return enObjectType.Terms;
                case enObjectType.SalesRep:
                    return enObjectType.SalesRep;
                case enObjectType.PriceLevel:
                    return enObjectType.PriceLevel;
                default:
                    return inType;
            }


        }

        #endregion  //Core

        /// <summary>
        /// Each concrete subclass states which product edition it needs.
        /// </summary>
        public abstract enQBProduct QBProductRequired();

        /// <summary>
        /// True only for a non-null string of length one or more, so a string of spaces counts as
        /// present.
        /// </summary>
        protected static bool hasString(string inValue)
        {
            if (inValue == null)
                return false;
            if (inValue.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Format field type based on XML data from the query
        /// </summary>
        protected static enFieldType FieldType(string infield)
        {
            // Matching is exact and case-sensitive. Any unrecognised code, including null or
            // "STR255TYPE", falls through to String.
            switch (infield)
            {
                case "AMTTYPE":
                    return enFieldType.Amount;
                case "STR1024TYPE":
                    return enFieldType.BigString;
                case "DATETIMETYPE":
                    return enFieldType.DateTime;
                case "INTTYPE":
                    return enFieldType.Integer;
                case "PERCENTTYPE":
                    return enFieldType.Percent;
                case "PRICETYPE":
                    return enFieldType.Price;
                case "QUANTYPE":
                    return enFieldType.Quantity;
                default:
                    return enFieldType.String;
            }
        }

        /// <summary>
        /// Inverse of FieldType for the seven named types. String and any other unlisted value
        /// produce "STR255TYPE", which FieldType reads back as String.
        /// </summary>
        protected static string FieldTypeString(enFieldType infield)
        {
            switch (infield)
            {
                case enFieldType.Amount:
                    return "AMTTYPE";
                case enFieldType.BigString:
                    return "STR1024TYPE";
                case enFieldType.DateTime:
                    return "DATETIMETYPE";
                case enFieldType.Integer:
                    return "INTTYPE";
                case enFieldType.Percent:
                    return "PERCENTTYPE";
                case enFieldType.Price:
                    return "PRICETYPE";
                case enFieldType.Quantity:
                    return "QUANTYPE";
                default:
                    return "STR255TYPE";
            }
        }

        /// <summary>
        /// Subclasses override this to report their own name; the base returns the literal
        /// "QBaseObject".
        /// </summary>
        public virtual string ClassName() { return "QBaseObject"; }

    }
}
