// --------------------------------------------------
// DALROTIXDataset.cs
// --------------------------------------------------
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace DALROTIX
{
	/// <summary>
	/// Contains the EventArges for the DataSetChanged and DataSetLoaded Events.
	/// </summary>
	public class DALROTIXDatasetEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the current dataset.
		/// </summary>
		public DALROTIXDataset Data { get; private set; }
		/// <summary>
		/// The Constructor, used by the DALROTIXDataset class to transfer the current dataset in the event.
		/// </summary>
		public DALROTIXDatasetEventArgs(DALROTIXDataset inData) { this.Data= inData; }
	}
}
