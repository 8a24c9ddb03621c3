/*
 * Turns one billing-rate list record from an XML response node into object state, and supplies the
 * request and response names, product tier and version floor that the shared base query code
 * needs. The private constructor builds an instance from one returned node by clearing it and then
 * running TransferIn. The public constructor yields an empty instance. TransferIn matches each
 * child element by name, filling the header fields, the rate type and the fixed rate, and turning
 * each per-item block into a BillingRateDetail stored in a sorted list keyed by item full name.
 * NameList returns null unless the session passes both the product and version checks.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
   /// <summary>
   /// BillingRate
   /// </summary>
   public class BillingRate : BaseFileObject
   {
      /// <summary>
      /// Holds the value parsed from the FixedBillingRate element; Percentage reads and writes it
      /// directly.
      /// </summary>
      private double fldPercentage;
      /// <summary>
      /// Per-item rates keyed by item full name, upper-cased when KeyUpperCase is set; Clear swaps
      /// in a new empty list, so each TransferIn starts from no details.
      /// </summary>
      private SortedList<string, BillingRateDetail> detailList;
      /// <summary>
      /// Starts as Fixed; TransferIn sets it from the BillingRateType element, and Clear does not
      /// touch it.
      /// </summary>
      private enBillingRateType fldBillingRateType = enBillingRateType.Fixed;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="inSession"></param>
      public BillingRate(Session inSession): base("", inSession)
      {
         // Clear creates the detail list, so DetailList is non-null as soon as the object exists.
         Clear(); 
      }


      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="inData"></param>
      /// <param name="inSession"></param>
      private BillingRate(XmlNode inData, Session inSession): base("", inSession)
      {
         Clear();
         TransferIn(inData);
      }


    
      /// <summary>
      /// DetailList
      /// </summary>
      public SortedList<string, BillingRateDetail> DetailList
      {
         get
         {
            // Returns the live list, not a copy, so callers that add or remove entries change this
            // object's details.
            return detailList;
         }
      }

      /// <summary>
      /// BillingRateType
      /// </summary>
      public enBillingRateType BillingRateType
      {
         get
         {
            return fldBillingRateType;
         }
      }

      

      /// <summary>
      /// Percentage
      /// </summary>
      public double Percentage
      {
         get
         {
            return fldPercentage;
         }
         set
         {
            fldPercentage = value;
         }
      }
      /// <summary>
      /// ClassName
      /// </summary>
      /// <returns></returns>
      public override string ClassName()
      {
         return "BillingRate";
      }

      /// <summary>
      /// UpdateCustomFieldDefinitions
      /// </summary>
      protected override void UpdateCustomFieldDefinitions()
      {
         // nothing to see here
      }

      /// <summary>
      /// Clear
      /// </summary>
      protected override void Clear()
      {
         base.Clear();
         // A fresh list drops every detail from any earlier load.
         detailList = new SortedList<string, BillingRateDetail>();
      }

      /// <summary>
      /// QueryRequest
      /// </summary>
      /// <returns></returns>
      protected override string QueryRequest()
      {
         return "BillingRateQueryRq";
      }

      /// <summary>
      /// QueryResponse
      /// </summary>
      /// <returns></returns>
      protected override string QueryResponse()
      {
         return "BillingRateQueryRs";
      }


      /// <summary>
      /// ObjectType
      /// </summary>
      /// <returns></returns>
      public override enObjectType ObjectType()
      {
         return enObjectType.BillingRate;
      }

      /// <summary>
      /// ObjectClass
      /// </summary>
      /// <returns></returns>
      protected override enObjectClass ObjectClass()
      {
         return enObjectClass.List;
      }



      /// <summary>
      /// TransferIn
      /// </summary>
      /// <param name="inData"></param>
      protected override void TransferIn(XmlNode inData)
      {
         // State is cleared and the node is stored as originalData before the null and empty
         // checks, so a null or childless node leaves a cleared object whose originalData is that
         // node.
         Clear();
         this.originalData = inData;
         if (inData == null)
         {
            return;
         }
         if (!inData.HasChildNodes)
         {
            return;
         }

         XmlNodeList childNodes = inData.ChildNodes;
         foreach (XmlNode childNode in childNodes)
         {
            // Each child is parsed inside its own try, so a bad value in one element is logged and
            // the remaining elements are still read.
            try
            {
               if (childNode.Name.Equals("Name"))
               {
                  this.SetName(childNode.InnerText);
               }
               else if (childNode.Name.Equals("ListID"))
               {
                  this.SetID(childNode.InnerText);
               }
               else if (childNode.Name.Equals("TimeCreated"))
               {
                  this.TimeCreated = xmlToDateTime(childNode.InnerText);
               }
               else if (childNode.Name.Equals("TimeModified"))
               {
                  TimeModified = xmlToDateTime(childNode.InnerText);
               }
               else if (childNode.Name.Equals("EditSequence"))
               {
                  this.EditSequence = childNode.InnerText;
               }
               else if (childNode.Name.Equals("BillingRateType"))
               {
                  // Only the exact text "FixedRate" selects Fixed; any other text, including an
                  // empty one, selects PerItem.
                  if (childNode.InnerText == "FixedRate")
                  {
                     fldBillingRateType = enBillingRateType.Fixed;
                  }
                  else
                     fldBillingRateType = enBillingRateType.PerItem;
               }
               else if (childNode.Name.Equals("FixedBillingRate"))
               {
                  fldPercentage = xmlToDouble(childNode.InnerText);
               }
               else if (childNode.Name.Equals("BillingRatePerItemRet") && childNode.HasChildNodes)
               {
                  // One detail per BillingRatePerItemRet block: ItemRef supplies ListID and
                  // FullName, and CustomRate or CustomRatePercent sets the rate together with
                  // IsPercentage; if both rate elements appear, the later one wins.
                  BillingRateDetail newLine = new BillingRateDetail();
                  foreach (XmlNode childRet in childNode)
                  {
                     if (childRet.Name.Equals("ItemRef"))
                     {
                        if(childRet.HasChildNodes)
                        {
                           foreach (XmlNode itemRefRet in childRet)
                           {
                              if (itemRefRet.Name.Equals("ListID"))
                              {
                                 newLine.ListID = itemRefRet.InnerText;
                              }
                              else if (itemRefRet.Name.Equals("FullName"))
                              {
                                 newLine.FullName = itemRefRet.InnerText;
                              }
                           }
                        }
                     }
                     else if (childRet.Name.Equals("CustomRate"))
                     {
                        newLine.CustomRate = xmlToDouble(childRet.InnerText);
                        newLine.IsPercentage = false;
                     }
                     else if (childRet.Name.Equals("CustomRatePercent"))
                     {
                        newLine.CustomRate = xmlToDouble(childRet.InnerText);
                        newLine.IsPercentage = true;
                     }
                  }
                  // A detail whose raw full name is already a key is skipped; if Add still meets
                  // an existing key it throws, and the catch below logs it before moving on to the
                  // next child.
                  if (!detailList.ContainsKey(newLine.FullName))
                  {
                     string keyHolder;
                     if (KeyUpperCase)
                        keyHolder = newLine.FullName.ToUpper();
                     else
                        keyHolder = newLine.FullName;
                     detailList.Add(keyHolder, newLine);
                  }
               }
            }
            catch (Exception ex)
            {
               // Only the exception message is logged; fields set from earlier children stay in
               // place.
               DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
         }
      }

      /// <summary>
      /// PassMinLevel
      /// </summary>
      /// <returns></returns>
      public override bool PassMinLevel()
      {
         // Passes when the session's version test accepts the minimum of 6 returned by MinLevel.
         return CurrentSession.VersionTest(MinLevel());
      }
      /// <summary>
      /// MinLevel
      /// </summary>
      /// <returns></returns>
      public static double MinLevel()
      {
         // The version floor shared by PassMinLevel, Query and NameList.
         return 6;
      }
      /// <summary>
      /// Query
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      protected override XmlNodeList Query(params Filter[] inFilter)
      {
         // Hands the version floor of 6 to the base query together with the caller's filters.
         return base.Query(MinLevel(), inFilter);
      }

      /// <summary>
      /// QBProductRequired
      /// </summary>
      /// <returns></returns>
      public override enQBProduct QBProductRequired()
      {
         // NameList checks this tier against the session before querying.
         return enQBProduct.Premier;
      }

      /// <summary>
      /// NameList
      /// </summary>
      /// <param name="inFilter"></param>
      /// <returns></returns>
      public string[] NameList(params Filter[] inFilter)
      {
         // Returns null instead of throwing when the session's product level does not meet
         // Premier.
         if (!CurrentSession.ProductLevelOK(QBProductRequired()))
            return null;
         // Also returns null when the session's supported version is below 6, for example 5.
         if (base.CurrentSession.SupportedVersionNo < MinLevel())
            return null;
         // Names come from each record's Name element.
         return NameListQuery("Name", null, inFilter);
      }
   }
}
