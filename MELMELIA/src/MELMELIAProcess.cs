/*
 * Collects assembly requirements from orders. ProcessOrder reads a row's RefNumber and finds the
 * order of the configured type: sales order, estimate or invoice. It walks the order's detail
 * lines, including lines nested one level inside groups. Each assembly line is looked up as an
 * explosion and merged by item into the Requirement dataset, and is also recorded in RequiredList.
 * Problems are posted to the shared result object, and callers read the accumulated data through
 * MasterData and ListOfRequired once orders are processed.
 */
using System;
using System.Data;
using System.Linq;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class MELMELIAProcess
    {
        private enum enOstatus { Failed = 0, Processed = 1 };

        MELMELIAParmCommon companyParm;
        DALROTIXResult result;
        string orderType;
        Requirement dsRequiredOrders;
        RequiredList _ListOfRequired;


        /// <summary>
        /// A null inResult is replaced with one built from inParm.ApplicationParm, so inParm must
        /// not be null. A null or empty type defaults to "Invoice".
        /// </summary>
        public MELMELIAProcess(MELMELIAParmCommon inParm, DALROTIXResult inResult, string inType  )
        {
            if (inResult == null) inResult = new DALROTIXResult("Results", "MELMELIAProcess", inParm.ApplicationParm);
            result = inResult;

            companyParm = inParm;
            if (inType == null || inType == "") 
                orderType = "Invoice";
            else
                orderType = inType;

            dsRequiredOrders = new Requirement();
            _ListOfRequired = new RequiredList();
        }

        public RequiredList ListOfRequired
        {
            get { return _ListOfRequired;  }
        }

       public Requirement MasterData
       {
            get { return dsRequiredOrders;  }
        }

      
       /// <summary>
       /// The RefNumber cast sits outside the try, so a missing or non-string column throws to the
       /// caller. An exception from the lookup is posted quietly and then shown in a dialog. An
       /// order that is not found is posted as an error.
       /// </summary>
       public void ProcessOrder(DataRow workRow)
       {
           Item.SetCustomFieldDefinitions(companyParm);

           string nextRefNumbr = (string)workRow["RefNumber"];

           try
           {
                if (! getOrders(nextRefNumbr) )
                {
                    result.Post(ENLogRequest.Normal, nextRefNumbr, enResultStatus.Error, "Cannot find this order");
                    return;
                }
           }
           catch (Exception exc)
           {
                result.Post(ENLogRequest.Quiet, nextRefNumbr, enResultStatus.Error, string.Format("Cannot process order: {0}", exc.Message));
                using (DALROTIXError errorMessage = new DALROTIXError("Cannot process order", exc))
                    errorMessage.ShowDialog();
            }

         }


        /// <summary>
        /// Type names must match exactly. Any other type returns false, which ProcessOrder reports
        /// as "Cannot find this order".
        /// </summary>
        private bool getOrders(string refNumber)
        {

            switch (orderType)
            {
                case "Sales Order":
                    SalesOrder salesOrder = new SalesOrder(companyParm.ApplicationParm.CurrentSession);
                    return GetAssyFromOrder(salesOrder, refNumber);

                case "Estimate":
                    Estimate estimateOrder = new Estimate(companyParm.ApplicationParm.CurrentSession);
                    return GetAssyFromOrder(estimateOrder, refNumber);

                case "Invoice":
                    Invoice invoiceOrder = new Invoice(companyParm.ApplicationParm.CurrentSession);
                    return GetAssyFromOrder(invoiceOrder, refNumber);
            }
            return false;
        }


        private bool GetAssyFromOrder(Order workingOrder, string refNumber)
        {

            // Searches by reference number with a read filter. If Find returns false, no lines are
            // examined.
            if (!workingOrder.Find(new Filter(enFilterType.RefNumber, refNumber), new Filter(enFilterType.Read)))
                return false;

           
            // Only assembly lines count. Group lines are searched one level deep, and all other
            // line types are skipped.
            if ( workingOrder.DetailLines != null && workingOrder.DetailLines.Count > 0)
            foreach ( OrderDetail workingOrderLine in workingOrder.DetailLines )
            {
                if ( workingOrderLine.LineItemType == enObjectType.Assembly)
                {
                    addAssembly( workingOrderLine.ItemRefName,  workingOrderLine.Quantity);
                }
                else
                if ( workingOrderLine.LineItemType == enObjectType.Group)
                {
                    foreach ( OrderDetail groupOrderRow in workingOrderLine.GroupLines)
                    {
                        if ( groupOrderRow.LineItemType  == enObjectType.Assembly)
                        {
                            addAssembly( groupOrderRow.ItemRefName, groupOrderRow.Quantity);
                        }
                    }
                }
            }

            return true;
        }

        private void addAssembly(string assyFullName, double quantity)
        {
            
            Explosion workingExplosion = new Explosion(Session.ActiveSession, null);
            // If the assembly is not found, only a warning is posted, and neither the dataset nor
            // the list changes.
            if (!workingExplosion.Find(
                new Filter(enFilterType.Name, assyFullName),
                new Filter (new DALROTIXGuidCustom() )
                ))
            {
                result.Post(ENLogRequest.Normal, assyFullName, enResultStatus.Warning, "Cannot find this Assembly");
                return;
            }

            // The item name is passed through SearchString before it goes into the filter
            // expression, so an assembly that appears on several lines or orders matches its
            // existing row.
            Requirement.MasterDataRow[] exisitingRequirement = (Requirement.MasterDataRow[]) dsRequiredOrders.MasterData.Select(string.Format("ItemID = '{0}'", DALROTIXConvert.SearchString(assyFullName)));
            if (exisitingRequirement.Length < 1)
            {
                // A new row is filled from the explosion and the line quantity before it is added.
                Requirement.MasterDataRow nextRequirement = dsRequiredOrders.MasterData.NewMasterDataRow();
                MELMELIAExplosion.ReqMasterRow(workingExplosion, quantity, nextRequirement);
                dsRequiredOrders.MasterData.Rows.Add(nextRequirement);
            }
            else
            {
                // For example, with Available 10, a Quantity of 8 plus 5 gives 13, and Shortage
                // becomes 10 - 13 = -3, a negative number. Shortage is left unchanged while
                // Quantity stays within Available.
                exisitingRequirement[0].Quantity += quantity;
                if (exisitingRequirement[0].Available < exisitingRequirement[0].Quantity)
                {
                    exisitingRequirement[0].Shortage = exisitingRequirement[0].Available - exisitingRequirement[0].Quantity;
                }
            }

            // Every found assembly line is passed here with its own quantity, whether its dataset
            // row was new or merged.
            this._ListOfRequired.AddRequirement(assyFullName, quantity);
        }

     }
}
