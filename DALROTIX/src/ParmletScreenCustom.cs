/*
 * Holds one screen-customization setting as a ParmletQValue with three companion Parmlets for
 * read-only, check-box and order-enable flags. Each companion is named from the main name plus a
 * suffix and shares the same parameter base and XML node. The flags are read and written through
 * the three bool properties. Save writes all four, and clears the flags first when the main value
 * is disabled.
 */
using System;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class ParmletScreenCustom : ParmletQValue
    {
        private Parmlet _readOnly;
        private Parmlet _checkBox;
        private Parmlet _orderEnable;

        public ParmletScreenCustom(String name, DALROTIXParmBase inParm,
          XmlNode inNode, ref System.Collections.ArrayList holdParmlets, enQParmUserType inUserType,
          int inOptionNumber) : base (name, inParm, inNode)
        {
            // Adds itself to the caller's collection before init runs, so it stays registered even
            // if building the companion Parmlets throws.
            holdParmlets.Add(this);
            init(name, inParm, inNode, inUserType, inOptionNumber);
        }

        public ParmletScreenCustom(String name, DALROTIXParmBase inParm,
          XmlNode inNode, enQParmUserType inUserType, int inOptionNumber)
            : base(name, inParm, inNode)
        {
            init(name, inParm, inNode, inUserType, inOptionNumber);
        }

        private void init(String name, DALROTIXParmBase inParm,
          XmlNode inNode, enQParmUserType inUserType, int inOptionNumber)
        {
            OptionType = inUserType;
            OptionNumber = inOptionNumber;
            // For the name "Grid" the companions are "Grid-ReadOnly", "Grid-CheckBox" and
            // "Grid-OrderEnable".
            _readOnly = new Parmlet(String.Format("{0}-ReadOnly",
              name), inParm, inNode);
            _checkBox = new Parmlet(String.Format("{0}-CheckBox",
              name), inParm, inNode);
            _orderEnable = new Parmlet(String.Format("{0}-OrderEnable",
              name), inParm, inNode);
        }

        public override String ClassName()
        {
            return "ParmletScreenCustom";
        }

        public override void Save()
        {
            // A disabled setting forces all three flags off in memory before saving, so later
            // reads of the status properties also return false.
            if (!Enabled)
            {
                _checkBox.Enabled = false;
                _readOnly.Enabled = false;
                _orderEnable.Enabled = false;
            }

            _readOnly.Save();
            _checkBox.Save();
            _orderEnable.Save();
            base.Save();
        }

        public bool ReadOnlyStatus
        {
            get { return _readOnly.Enabled; }

            set { _readOnly.Enabled = value; }
        }

        public bool CheckBoxStatus
        {
            get { return _checkBox.Enabled; }

            set { _checkBox.Enabled = value; }
        }

        public bool OrderEnable
        {
            get { return _orderEnable.Enabled; }

            set { _orderEnable.Enabled = value; }
        }

    }
}
