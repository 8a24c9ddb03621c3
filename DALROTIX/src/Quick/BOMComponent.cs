/*
 * Models one line of an assembly item's bill of materials, holding a name, a list ID, a quantity
 * and an optional linked Item. It can be built from a name, ID and quantity, from an existing
 * Item, or by parsing an ItemInventoryAssemblyLine XML node. Its query and transfer overrides do
 * nothing, so its data comes only from the constructors and setters. The working properties hold
 * rounded quantities and level flags for callers that walk a component tree.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Base assembly item component
    /// </summary>
    public class BOMComponent : BaseFileObject
    {

        private double _quantity;
        private Item _componentItem;
        private bool _xmlOK;
        
        private double _workingQuantity;
        private double _singleWorkingQuantity;


        /// <summary>
        /// Quantity goes through its setter here, so a negative input is stored as 1.
        /// </summary>
        public BOMComponent(string inName, string inID, double inQuantity, Session inSession) : base(inName, inSession)
        {
            Quantity = inQuantity;
            Clear();
            SetID(inID);
        }

        public BOMComponent(Item defItem, double inQuantity) : base(defItem.FullName, defItem.CurrentSession)
        {
            Quantity = inQuantity;
            Clear();
            if (defItem != null) 
            {   
                SetID(defItem.ID);
                // Assigning a non-null item marks the component Initialized, which ComponentType
                // depends on.
                ComponentItem = defItem;
            }
        }

        public BOMComponent(XmlNode inData, Session inSession) : base("", inSession)
        {
            Clear();
            // XmlOK becomes true only for a non-empty ItemInventoryAssemblyLine node, and a child
            // that throws sets it back to false while later children are still read.
            _xmlOK = false;
            
            if (inData == null)
                return;

            if (!inData.HasChildNodes)
                return;

            // The element name must match exactly, since Equals is case-sensitive.
            if (!inData.Name.Equals("ItemInventoryAssemblyLine"))
                return;
            
            _xmlOK = true;


            XmlNodeList nl = inData.ChildNodes;
            foreach (XmlNode n in nl)
            {
                try
                {
                    if (n.Name.Equals("Quantity"))
                    {
                        // A parsed negative quantity is clamped to 1 by the setter.
                        Quantity = xmlToDouble(n.InnerText);
                    }
                    else
                        if (n.Name.Equals("ItemInventoryRef") && n.HasChildNodes)
                        {
                            // Within the reference, ListID sets the ID and FullName sets the name,
                            // and other children are ignored; ComponentItem is not set, so the
                            // component stays uninitialized.
                            XmlNodeList nl2 = n.ChildNodes;
                            foreach (XmlNode n2 in nl2)
                            {
                                if (n2.Name.Equals("ListID"))
                                {
                                    SetID(n2.InnerText);
                                }
                                else
                                    if (n2.Name.Equals("FullName"))
                                    {
                                        SetName(n2.InnerText);
                                    }
                            }
                        }

                }
                catch (Exception e)
                {
                    // The error is logged and the loop moves on to the next child.
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                    _xmlOK = false;
                }
            }
        }

        public override string ClassName()
        {
            return "Component";
        }
        public double Quantity
        {
            get { return _quantity; }
            set {
                // The change check uses the raw value before clamping, so setting -5 when the
                // quantity is already 1 flags Changed and then stores 1 again.
                if (value != _quantity)
                    currentStatus = enUpdateStatus.Changed;
                
                _quantity = value;

                if (_quantity < 0)
                    _quantity = 1;
            }

            
        }
        public Item ComponentItem
        {
            get { return _componentItem; }
            // Setting null clears the item but leaves Initialized as it was.
            set { 
                    _componentItem = value;
                    if (value != null)
                        Initialized = true;
            }
        }
        public int Sequence { get; set; }
        public string Designator { get; set;  }
        public string Note { get; set; }
        public bool XmlOK { get { return _xmlOK; } }
        public int WorkingLevel { get; set; }
        /// <summary>
        /// Both working quantities are rounded through QuantityRound on every assignment, so the
        /// getters return only rounded values.
        /// </summary>
        public double WorkingQuantity { get { return _workingQuantity; } set { _workingQuantity = CCRQConvert.QuantityRound(value); } }
        public double SingleWorkingQuantity { get { return _singleWorkingQuantity; } set { _singleWorkingQuantity = CCRQConvert.QuantityRound(value); } }
        public bool WorkingLowest { get; set; }


        protected override void UpdateCustomFieldDefinitions() { }

        public override bool PassMinLevel()
        {
            // Passes when the session's version test accepts the minimum level of 1.0.
            return CurrentSession.VersionTest(MinLevel());
        }
        public static double MinLevel()
        {
            return 1.0;
        }

        /// <summary>
        /// The empty request and response strings, the null Query result and the empty TransferIn
        /// all mean a component is never fetched on its own.
        /// </summary>
        protected override string QueryRequest()
        {
            return "";
        }
        protected override string QueryResponse()
        {
            return "";
        }
        public override enObjectType ObjectType()
        {
            return enObjectType.Component;
        }
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Unknown;
        }
     
        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        protected override void Clear()
        {
            base.Clear();
        }

        protected override void TransferIn(System.Xml.XmlNode inData)
        {
           
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }



        /// <summary>
        /// Returns NotSet until an item is linked, and otherwise reports the linked item's own
        /// object type.
        /// </summary>
        public enObjectType ComponentType()
        {
            if (!Initialized || ComponentItem == null)
                return enObjectType.NotSet;
            else
                return ComponentItem.ObjectType();
        }

           


    }

}
