// --------------------------------------------------
// SalesTax.cs
// --------------------------------------------------
using System.Collections.Generic;

using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// provides the base dataset class to DALROTIXDataSet specificly for sales tax data.
	/// </summary>
	public class DALROTIXDatasetSalesTax : DALROTIXDataset
	{
		private SalesTax workSalesTax;
		private SalesTaxGroup workGroup;
		public DALROTIXDatasetSalesTax(BaseIIForm inForm) : base(inForm)
		{
			workSalesTax= new SalesTax(Session.ActiveSession);
			workGroup= new SalesTaxGroup(Session.ActiveSession);
		}

		protected override string LoadMsg { get { return "Loading sales tax data"; } }

		protected override void LoadData()
		{
			data=null;
			// For a Canadian company file the method stops here with both data and _nameList null,
			// so callers must allow a null name list.
			if(Session.ActiveSession.IsCanada)
			{
				// this does not apply
				this._nameList= null;
				return;
			}
			System.Collections.ArrayList items= new System.Collections.ArrayList();
			string[]wList;
			// Sales tax item names come first, then sales tax group names; a null result from
			// either query is skipped, and duplicates between the two lists are kept.
			wList= workSalesTax.NameList(new Filter[] { });
			if(wList!=null)
				items.AddRange(wList);
			wList= workGroup.NameList(new Filter[] { });
			if(wList!=null)
				items.AddRange(wList);
			// If both queries return null the result is an empty array, not null.
			this._nameList= (string[]) items.ToArray(typeof(string));
		}
	}
}
