/*
 * Holds one linked transaction's values as plain settable properties. It also converts raw strings
 * into typed values: SetTxnType parses an enObjectType name, and SetLinkType sets the quantity
 * flag.
 */
using System;

namespace DALROTIX
{
    public class LinkedTxn
    {
        private string _TxnID;
        public string TxnID
        {
            get { return _TxnID; }
            set {_TxnID = value; }
        }

        private DALROTIX.Quick.enObjectType _TxnType;
        public DALROTIX.Quick.enObjectType TxnType
        {
            get { return _TxnType; }
            set { _TxnType = value; }
        }

        private DateTime _TxnDate;
        public DateTime TxnDate
        {
            get { return _TxnDate; }
            set {_TxnDate = value; }
        }

        private string _RefNumber;
        public string RefNumber
        {
            get { return _RefNumber; }
            set { _RefNumber = value; }
        }

        private double _Amount;
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private bool _isQuantity;
        public bool isQuantity
        {
            get { return _isQuantity; }
            set { _isQuantity = value; }
        }

        public void SetTxnType(string value)
        {
            try
            {
                // If parsing throws for any reason, the message is logged and TxnType falls back
                // to Unknown, so a bad or null string never escapes as an exception.
                TxnType = Enum<DALROTIX.Quick.enObjectType>.Parse(value);
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
                TxnType = DALROTIX.Quick.enObjectType.Unknown;
            }
        }

        public void SetLinkType(string value)
        {
            // Only the exact, case-sensitive string "QUANTYPE" sets isQuantity; any other value,
            // including null or "quantype", clears it.
            if (value == "QUANTYPE")
                isQuantity = true;
            else
                isQuantity = false;
        }



    }
}
