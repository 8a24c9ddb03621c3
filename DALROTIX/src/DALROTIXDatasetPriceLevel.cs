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
         // The data table and the name list are fetched as two separate queries, so they can
         // differ if price levels change between the calls.
         dtaPriceLevel workData = workPriceLevel.DataList(_currentType);
         this.data = workData;
         this._nameList = workPriceLevel.NameList();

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
