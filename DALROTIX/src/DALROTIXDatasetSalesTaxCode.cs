using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// Loads sales tax code names for a form's pick list.
	/// </summary>
	public class DALROTIXDatasetSalesTaxCode : DALROTIXDataset
	{
		#region Data Fields
		private SalesTaxCode workRecord;
		#endregion

		#region Constructors
		public DALROTIXDatasetSalesTaxCode(BaseIIForm inForm) : base(inForm)
		{
			workRecord = new SalesTaxCode(Session.ActiveSession);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Only the code TAX, compared without case, is taxable, as 006's copy of OrderDetail
		/// tests it in place.
		/// </summary>
		public static bool Taxable(string inCode)
		{
			return inCode != null && inCode.ToUpper() == "TAX";
		}
		#endregion

		#region Protected methods and properties
		protected override string LoadMsg
		{
			get
			{
				return "Loading sales tax code data";
			}
		}
		protected override void LoadData()
		{
			// Only the name list is loaded here, so any earlier data set is dropped first.
			this.data = null;
			// Canadian company files get no name list, so the pick list is left empty for them.
			if (Session.ActiveSession.IsCanada)
			{
				this._nameList = null;
				return;
			}
			this._nameList = this.workRecord.NameList();
		}
		#endregion
	}
}
