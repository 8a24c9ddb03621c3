using System;
using System.Xml;

namespace DALROTIX
{
    /// <summary>
    /// A setting with a text value besides the switch, kept in the "Value" child of its element.
    /// Setting the value switches the setting on.
    /// </summary>
    public class ParmletValue : Parmlet
    {
        private string parmValue;

        public ParmletValue(string name, DALROTIXParmBase inParm, XmlNode inNode)
            : base(name, inParm, inNode)
        {
            string sValue;
            if (baseParm.FindElement(workingNode, "Value", out sValue))
                parmValue = sValue;
        }

        /// <summary>
        /// The default is used, and switches the setting on, only when no value is stored.
        /// </summary>
        public ParmletValue(string name, DALROTIXParmBase inParm, XmlNode inNode, string defaultValue)
            : this(name, inParm, inNode)
        {
            if (parmValue == null)
                Value = defaultValue;
        }

        /// <summary>
        /// The stored value, null when none was ever set.
        /// </summary>
        public string Value
        {
            get { return parmValue; }
            set
            {
                parmValue = value;
                Enabled = true;
            }
        }

        /// <summary>
        /// The value while the setting is on, otherwise "".
        /// </summary>
        public string ParmValue
        {
            get
            {
                if (Enabled && parmValue != null)
                    return parmValue;
                return "";
            }
        }

        /// <summary>
        /// The field this setting names: the value, or the setting's own name when it has none (the
        /// custom-field lists name their entries by the field). Off while the setting is off.
        /// </summary>
        public FieldMap MAP
        {
            get
            {
                FieldMap map = new FieldMap(DALROTIXConvert.IsBlank(parmValue) ? parmName : parmValue, parmName);
                map.Enabled = Enabled;
                return map;
            }
        }

        public override string ClassName()
        {
            return "ParmletValue";
        }

        public override void Save()
        {
            base.Save();
            if (workingNode != null && parmValue != null)
            {
                baseParm.AddElement(workingNode, "Value", "Value", parmValue);
            }
        }
    }
}
