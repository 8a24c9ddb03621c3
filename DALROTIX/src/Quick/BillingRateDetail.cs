/*
 * Holds one per-item billing rate: an item reference made of a full name and a list ID, a rate, a
 * flag saying whether that rate is a percentage, and a delete flag. The class is a plain property
 * holder, and its only behaviour is that setting FullName replaces the whole item reference.
 */
using System;
namespace DALROTIX.Quick
{
   /// <summary>
   /// BillingRateDetail
   /// </summary>
   public class BillingRateDetail
   {
      /// <summary>
      /// Read as a percentage when IsPercentage is true and as a plain rate otherwise, matching how
      /// BillingRate.TransferIn fills both fields.
      /// </summary>
      private double customRate;
      /// <summary>
      /// Defaults to false, and nothing in this class acts on it.
      /// </summary>
      private Boolean _delete = false;
      private Boolean _isPercentage = false;
      /// <summary>
      /// Starts with a default reference, so FullName and ListID can be read before anything is
      /// set.
      /// </summary>
      private FullNameListID _itemRef = new FullNameListID();

      /// <summary>
      /// Constructor
      /// </summary>
      public BillingRateDetail()
      {
      }

      /// <summary>
      /// Flag to delete a BillingRateDetail
      /// </summary>
      public Boolean ToDelete
      {
         get
         {
            return _delete;
         }
         set
         {
            _delete = value;
         }
      }
      

      /// <summary>
      /// Full Name
      /// </summary>
      public string FullName
      {
         get
         {
            return _itemRef.FullName;
         }
         set
         {
            // Builds a new reference object instead of editing the current one, so an ItemRef
            // taken earlier no longer tracks this line.
            _itemRef = new FullNameListID(value);
         }
      }


      /// <summary>
      /// ListID
      /// </summary>
      public string ListID
      {
         get
         {
            return _itemRef.ListID;
         }
         set
         {
            // Edits the current reference in place, unlike the FullName setter.
            _itemRef.ListID=value;
         }
      }

      /// <summary>
      /// ItemRef
      /// </summary>
      public FullNameListID ItemRef
      {
         get
         {
            return _itemRef;
         }
      }

      /// <summary>
      /// CustomRate
      /// </summary>
      public double CustomRate
      {
         get
         {
            return customRate;
         }
         set
         {
            customRate = value;
         }
      }

      /// <summary>
      /// IsPercentage
      /// </summary>
      public Boolean IsPercentage
      {
         get
         {
            return _isPercentage;
         }
         set
         {
            _isPercentage = value;
         }
      }
   }
}
