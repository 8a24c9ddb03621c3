/*
 * Represents one component line of an assembly build, loaded from a ComponentItemLineRet node. A
 * line counts as initialized only when it carries an ItemRef, and the parent build keeps only
 * initialized lines. The line is not queried on its own: Query returns null, and lines come from
 * the parent build's response.
 */
using System;
using System.Xml;
using System.Globalization;

namespace DALROTIX.Quick
{
    public class BuildAssemblyDetail : BaseFileObject
    {
        private FullNameListID fldItemRef = null;

        public BuildAssemblyDetail(Session inSession) : base(" ", inSession)
        {
            Clear();
        }

        internal BuildAssemblyDetail(XmlNode inData, Session inSession) : base(" ", inSession)
        {
            // A node with any other name is treated as null, so TransferIn only clears the object
            // and does not set Initialized.
            if (!inData.Name.Equals("ComponentItemLineRet"))
                inData = null;
            TransferIn(inData);
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        protected override String QueryRequest()
        {
            return "Rq";
        }

        protected override String QueryResponse()
        {
            return "Rs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.BuildAssemblyDetail;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1d;
        }

        public bool IsInitialized
        {
            get { return Initialized; }
        }
        public String Description { get; set; }

        public String ItemRefID
        {
            get
            {
                if (fldItemRef == null)
                    return "";
                else
                    return fldItemRef.ListID;
            }
            set
            {
                // Creates the reference when it is missing but keeps an existing FullName, whereas
                // the ItemRefName setter replaces the whole reference.
                if (fldItemRef == null)
                    fldItemRef = new FullNameListID();
                fldItemRef.ListID = value;
            }
        }
        public String ItemRefName
        {
            get
            {
                if (fldItemRef == null)
                    return "";
                else
                    return fldItemRef.FullName;
            }
            set
            {
                fldItemRef = new FullNameListID(value);
            }
        }

        public double QuantityOnHand { get; set; }
        public double QuantityNeeded { get; set; }


        protected virtual void Clear()
        {
            base.Clear();
            // The ID is reset to a single space, matching the string the constructors pass to the
            // base.
            SetID(" ");
            Description = "";
            fldItemRef = null;
            QuantityNeeded = 0;
            QuantityOnHand = 0;
        }

        protected override void TransferIn(XmlNode inData)
        {
            // Tracks whether an ItemRef child appeared; the line is usable only then.
            bool RequiredSeen = false;
            Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;
            XmlNodeList list = inData.ChildNodes;
            foreach (XmlNode child in list)
            {
                // Each child parses in its own try: quantities use the invariant culture, so "2.5"
                // reads as 2.5 in any locale, and a value that fails to parse is logged and left
                // at 0.
                try
                {
                    if (child.Name.Equals("ItemRef"))
                    {
                        fldItemRef = new FullNameListID(child);
                        RequiredSeen = true;
                    }
                    else if (child.Name.Equals("Desc"))
                        Description = child.InnerText;
                    else if (child.Name.Equals("QuantityOnHand"))
                        QuantityOnHand = double.Parse(child.InnerText, CultureInfo.InvariantCulture);
                    else if (child.Name.Equals("QuantityNeeded"))
                        QuantityNeeded = double.Parse(child.InnerText, CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
            // Without an ItemRef the line is cleared again and its source node dropped, so the
            // parent build discards it.
            if (!RequiredSeen)
            {
                Clear();
                originalData = null;
                return;
            }
            // Initialized is set only on this path, after an ItemRef was seen.
            Initialized = true;
        }

        public override String ClassName()
        {
            return "BuildAssemblyDetail";
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

    }
}
