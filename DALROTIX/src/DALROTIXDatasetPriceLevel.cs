using DALROTIX.Quick;

namespace DALROTIX
{
   /// <summary>
   /// DALROTIXDatasetPriceLevel
   /// </summary>
   public class DALROTIXDatasetPriceLevel : DALROTIXDataset
   {
      private PriceLevel workPriceLevel;
      /// <summary>
      /// Fixed at construction; every load filters by this price level type.
      /// </summary>
      private enPriceLevelType _currentType;

      /// <summary>
      /// DALROTIXDatasetPriceLevel
      /// </summary>
      /// <param name="inType"></param>
      /// <param name="inForm"></param>
      public DALROTIXDatasetPriceLevel(enPriceLevelType inType, BaseIIForm inForm): base(inForm)
      {
         workPriceLevel = new PriceLevel(DALROTIX.Quick.Session.ActiveSession);
         _currentType = inType;
      }


      /// <summary>
      /// getter for the fldCurrentType field
      /// </summary>
      public enPriceLevelType CurrentType
      {
         get
         {
            return _currentType;
         }
      }

      /// <summary>
      /// LoadMsg
      /// </summary>
      protected override string LoadMsg
      {
         get { return "Loading price level data"; }
      }

      /// <summary>
      /// LoadData
      /// </summary>
      protected override void LoadData()
      {
         // The name list is read from the data table, so it holds the levels of the current type
         // alone, as the table does.
         dtaPriceLevel workData = workPriceLevel.DataList(_currentType);
         this.data = workData;
         this._nameList = new string[workData.PriceLevel.Count];
         for (int loop = 0; loop < this._nameList.Length; loop++)
            this._nameList[loop] = workData.PriceLevel[loop].Name;

      }

      /// <summary>
      /// The datasource for the PriceLevel object
      /// </summary>
      public dtaPriceLevel Data
      {
         // The cast fails if InternalData holds anything but the table set in LoadData, so read
         // this only after a load.
         get { return (dtaPriceLevel)this.InternalData; }
      }
   }
}
