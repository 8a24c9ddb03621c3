// --------------------------------------------------
// DALROTIXDataset.cs
// --------------------------------------------------
using System;
using System.Collections.Generic;
using System.Data;

using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// Called when a DALROTIXDataset has loaded or refreshed its data.
	/// </summary>
	public delegate void DALROTIXDatasetEventHandler(DALROTIXDatasetEventArgs e);

	/// <summary>
	/// A list (data set and name list) of the open company loaded once on first use and kept
	/// until Refresh, or until Reinit marks every loader for a reload (Session.Close).
	/// Subclasses fill data and _nameList in LoadData.
	/// </summary>
	public abstract class DALROTIXDataset
	{
		private static readonly List<WeakReference> allSets = new List<WeakReference>();

		/// <summary>The loaded data set (null for a name-only list).</summary>
		protected DataSet data;
		/// <summary>The loaded names.</summary>
		protected string[] _nameList;
		/// <summary>The data is loaded.</summary>
		protected bool init;
		/// <summary>The form that shows the loading message.</summary>
		protected BaseIIForm msgFormII;
		/// <summary>The filters of the query LoadData runs.</summary>
		protected List<Filter> qryFilter = new List<Filter>();

		private event DALROTIXDatasetEventHandler dataSetLoaded;

		protected DALROTIXDataset(BaseIIForm inForm)
		{
			msgFormII = inForm;
			init = false;
			lock (allSets)
			{
				allSets.Add(new WeakReference(this));
			}
		}

		/// <summary>Queries the company and sets data and _nameList.</summary>
		protected abstract void LoadData();

		/// <summary>The message shown while loading.</summary>
		protected abstract string LoadMsg { get; }

		/// <summary>
		/// The data set, loaded on first use.
		/// </summary>
		public DataSet InternalData
		{
			get
			{
				if (!init)
				{
					Refresh();
				}
				return data;
			}
		}

		/// <summary>
		/// The names, loaded on first use; never null.
		/// </summary>
		public string[] NameList
		{
			get
			{
				if (!init)
				{
					Refresh();
				}
				return _nameList ?? new string[0];
			}
		}

		/// <summary>
		/// Loads the data again (with the form's wait message) and tells the subscribers.
		/// </summary>
		public void Refresh()
		{
			if (msgFormII != null)
			{
				msgFormII.StatusMainWait(LoadMsg);
			}
			try
			{
				LoadData();
				init = true;
			}
			finally
			{
				if (msgFormII != null)
				{
					msgFormII.StatusMainClose();
				}
			}
			RefreshAlt();
		}

		/// <summary>
		/// Tells the subscribers that the data changed, without loading it again.
		/// </summary>
		protected void RefreshAlt()
		{
			DALROTIXDatasetEventHandler handler = dataSetLoaded;
			if (handler != null)
			{
				handler(new DALROTIXDatasetEventArgs(this));
			}
		}

		public void SubscribeEvent(DALROTIXDatasetEventHandler inHandler)
		{
			dataSetLoaded += inHandler;
		}

		public void UnsubscribeEvent(DALROTIXDatasetEventHandler inHandler)
		{
			dataSetLoaded -= inHandler;
		}

		/// <summary>
		/// Removes the query filters.
		/// </summary>
		protected void ClearFilter()
		{
			qryFilter = new List<Filter>();
		}

		/// <summary>
		/// Marks every loader for a reload on its next use (the company was closed or changed).
		/// </summary>
		public static void Reinit()
		{
			lock (allSets)
			{
				for (int i = allSets.Count - 1; i >= 0; i--)
				{
					DALROTIXDataset set = allSets[i].Target as DALROTIXDataset;
					if (set == null)
					{
						allSets.RemoveAt(i);
					}
					else
					{
						set.init = false;
					}
				}
			}
		}
	}
}
