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
		public DALROTIXDatasetSalesTaxCode(CCRQParmCommon inParm, BaseForm inForm) : base(inParm, inForm)
		{
			workRecord = new SalesTaxCode(this.workParm.CurrentSession);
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
			if (this.workParm.CurrentSession.IsCanada)
			{
				this.list = null;
				return;
			}
			this.list = this.workRecord.NameList();
		}
		#endregion
	}
}
