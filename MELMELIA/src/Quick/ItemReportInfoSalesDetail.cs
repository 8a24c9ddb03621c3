/*
 * Plain data holder for one line of an item sales detail report, with no logic of its own.
 */
using System;
using System.Windows.Forms;

namespace DALROTIX.Quick
{    
    #region Reports
    /// <summary>
    /// Values are only set and read; nothing here derives one property from another, so Amount and
    /// Balance hold whatever the filler stores.
    /// </summary>
    public class ItemReportInfoSalesDetail
    {
        #region Item Data
        public String ItemName { get; set; }
        #endregion

        #region Txn Data
        public String Type { get; set; }
        public DateTime Date { get; set; }
        public String RefNum { get; set; }
        public String Memo { get; set; }
        public String Name { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
        public double Amount { get; set; }
        public double Balance { get; set; }
        #endregion  
      
        #region Additional Item Info
        /// <summary>
        /// Extra fields sit beside the transaction data, so one object carries a whole report line.
        /// </summary>
        public String NameCity { get; set; }
        public String NameState { get; set; }
        public String NameZip { get; set; }
        public double Cost { get; set; }
        #endregion  
    }
    #endregion
}
