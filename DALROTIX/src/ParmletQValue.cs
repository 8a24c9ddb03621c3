/*
 * Represents one selectable Quick field as a parameter value, tagged with a field group
 * (enQParmUserType) and a 1-based option number. The setting key names are formatted from that
 * group and number. The static builders fill lists from the field names QuickField returns for the
 * CurrentSession of a CCRQParmCommon, numbering them in order. ReportParmList instead reads the
 * option values already stored on that parameter object and keeps only the non-blank ones.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class ParmletQValue : ParmletValue
    {
        /// <summary>
        /// The builders set these after construction; the constructor leaves them at the enum's
        /// zero value and 0.
        /// </summary>
        private enQParmUserType optionType;
        private int optionNumber;

        public ParmletQValue(String name, DALROTIXParmBase inParm, XmlNode inNode)
            : base(name, inParm, inNode)
        {
        }

        public Quick.enQParmUserType OptionType
        {
            get
            {
                return optionType;
            }
            set
            {
                optionType = value;
            }
        }
        public int OptionNumber
        {
            get
            {
                return optionNumber;
            }
            set
            {
                optionNumber = value;
            }
        }

        public String OptionValue
        {
            get
            {
                // Key for the text form of this option; for example, Customer with number 7 gives
                // "CustomerOption007".
                return OptionText(true, optionType);

            }
        }

        public String OptionValueNumeric
        {
            get
            {
                // Key for the numeric form; the same option gives "CustomerOptionNum007".
                return OptionText(false, optionType);

            }
        }

        /// <summary>
        /// typeToMake lets a caller build a key for another group while keeping this object's
        /// number. {0} prints the enum member name and {1:000} pads the number to at least three
        /// digits, so 12 becomes "012" while 1234 stays "1234".
        /// </summary>
        public String OptionText(Boolean isString, enQParmUserType typeToMake)
        {
            String s;
            if (isString)
            {
                s = string.Format
                        ("{0}Option{1:000}",
                        typeToMake, optionNumber);
            }
            else
            {
                s = string.Format
                    ("{0}OptionNum{1:000}",
                    typeToMake, optionNumber);

            }
            return s;
        }
        public override String ClassName()
        {
            return "ParmletQValue";
        }

        public QuickFieldMap mapClassification()
        {
            // Copies the external and internal names of MAP into a new QuickFieldMap.
            return new QuickFieldMap(this.MAP.ExternalName, this.MAP.InternalName);
        }

        public static List<ParmletQValue> ParmListItem(CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            // The Item and Detail lists come from the same item names and differ only in the group
            // stamped on each entry.
            return ParmListItemBase(enQParmUserType.Item, inParm, inList);

        }
        public static List<ParmletQValue> ParmListDetail(CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            return ParmListItemBase(enQParmUserType.Detail, inParm, inList);

        }

        /// <summary>
        /// Appends to inList when one is given. Calling it twice on the same list therefore adds a
        /// second run whose numbering starts again at 1.
        /// </summary>
        private static List<ParmletQValue> ParmListItemBase(enQParmUserType inType, CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            try
            {
                if (inList == null)
                {
                    inList = new List<ParmletQValue>();
                }
                String[] a = QuickField.ListItemNames(inParm.CurrentSession);
                int n = 1;
                ParmletQValue newPq;
                foreach (string s in a)
                {
                    newPq = new ParmletQValue(s, inParm, null);
                    newPq.OptionType = inType;
                    // Numbers follow the order of the returned names, starting at 1: with names A,
                    // B, C the entries get 1, 2 and 3.
                    newPq.OptionNumber = n++;
                    inList.Add(newPq);
                }
            }
            catch (Exception e)
            {
                // A failure in the name lookup or while adding is logged as critical and
                // swallowed. The caller gets the list as it stood at that point, which may be
                // empty or partly filled.
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
            }
            return inList;
        }

        public static List<ParmletQValue> ParmListCustomer(CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            // Customer and Order share the customer name list in the same way that Item and Detail
            // share the item list.
            return ParmListCustomerBase(enQParmUserType.Customer, inParm, inList);
        }
        public static List<ParmletQValue> ParmListOrder(CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            return ParmListCustomerBase(enQParmUserType.Order, inParm, inList);
        }
        private static List<ParmletQValue> ParmListCustomerBase(enQParmUserType inType, CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            try
            {
                if (inList == null)
                {
                    inList = new List<ParmletQValue>();
                }
                String[] a = QuickField.ListCustomerNames(inParm.CurrentSession);
                int n = 1;
                ParmletQValue newPq;
                foreach (string s in a)
                {
                    newPq = new ParmletQValue(s, inParm, null);
                    newPq.OptionType = inType;
                    newPq.OptionNumber = n++;
                    inList.Add(newPq);
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
            }
            return inList;
        }
        /// <summary>
        /// Same pattern as the shared builders, written out inline, and every entry is stamped
        /// Vendor.
        /// </summary>
        public static List<ParmletQValue> ParmListVendor(CCRQParmCommon inParm, List<ParmletQValue> inList)
        {
            try
            {
                if (inList == null)
                {
                    inList = new List<ParmletQValue>();
                }
                String[] a = QuickField.ListVendorNames(inParm.CurrentSession);
                int n = 1;
                ParmletQValue newPq;
                foreach (string s in a)
                {
                    newPq = new ParmletQValue(s, inParm, null);
                    newPq.OptionType = enQParmUserType.Vendor;
                    newPq.OptionNumber = n++;
                    inList.Add(newPq);
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
            }
            return inList;
        }
        public static List<ParmletQValue> ReportParmList(CCRQParmCommon inParm, params enQParmUserType[] typeArray)
        {
            // Each call starts a fresh list. Entries follow the order of typeArray, then slot
            // order within each type. A repeated type adds its entries again, and a type with no
            // case below adds nothing.
            List<ParmletQValue> newList = new List<ParmletQValue>();
            foreach (Quick.enQParmUserType qType in typeArray)
            {
                switch (qType)
                {


                    case enQParmUserType.Customer:
                    case enQParmUserType.Order:
                        // Customer and Order both read CustomerOption, so they produce the same
                        // names under different groups. Slots run from 1 to the field count
                        // inclusive.
                        for (int i = 1; i <= CCRQParmCommon.NumberOfCustomerFields; i++)
                        {
                            makeWidget(newList, inParm.CustomerOption[i], qType, i, inParm);
                        }
                        break;
                    case enQParmUserType.Detail:
                    case enQParmUserType.Item:
                        for (int i = 1; i <= CCRQParmCommon.NumberOfItemFields; i++)
                        {
                            makeWidget(newList, inParm.ItemOption[i], qType, i, inParm);
                        }
                        break;
                    case Quick.enQParmUserType.Vendor:
                        for (int i = 1; i <= CCRQParmCommon.NumberOfVendorFields; i++)
                        {
                            makeWidget(newList, inParm.VendorOption[i], qType, i, inParm);
                        }
                        break;
                }
            }
            return newList;
        }
        /// <summary>
        /// The stored value becomes the new entry's name and the slot index becomes its number.
        /// With slots 1 and 3 filled and slot 2 blank, the entries are numbered 1 and 3, not 1 and
        /// 2.
        /// </summary>
        private static void makeWidget(List<ParmletQValue> inList, ParmletQValue inParmlet, enQParmUserType qType, int parmno, CCRQParmCommon inParm)
        {
            String dx = inParmlet.ParmValue;
            if (DALROTIXConvert.IsBlank(dx))
            {
                return;
            }

            ParmletQValue newItem = new ParmletQValue(dx, inParm, null);
            newItem.OptionType = qType;
            newItem.OptionNumber = parmno;
            inList.Add(newItem);
        }
    }
}
