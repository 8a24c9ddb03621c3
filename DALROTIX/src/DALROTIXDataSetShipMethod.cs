// --------------------------------------------------
// ShipMethod.cs
// --------------------------------------------------

using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// provides the base dataset class to DALROTIXDataSet specificly for shipping method data.
	/// </summary>
	public class DALROTIXDataSetShipMethod : DALROTIXDataset
	{
		private ShipMethod workShip;
		public DALROTIXDataSetShipMethod(BaseIIForm inForm) : base(inForm)
		{
			workShip= new ShipMethod(Session.ActiveSession);
		}

		protected override string LoadMsg { get { return "Loading shipping method data"; } }

		/// <summary>
		/// Only the name list is loaded; data is cleared so no full records are kept.
		/// </summary>
		protected override void LoadData()
		{
			data=null;
			this._nameList= workShip.NameList(null);
		}
	}
}
