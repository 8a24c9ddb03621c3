/*
 * Gives qbXML element names as string constants, so code that builds or reads vendor XML spells
 * each tag the same way. Each value equals the constant name after its xmlTag_ prefix. A tag's
 * spelling is therefore changed by editing the value alone, and callers keep using the same
 * constant.
 */
namespace DALROTIX.Quick
{
    /// <summary>
    /// qbXML element names as xmlTag_ constants, used by the vendor class.
    /// </summary>
    public static class BaseAppDefinitions
    {
        public const string xmlTag_AccountNumber = "AccountNumber";
        public const string xmlTag_AltContact = "AltContact";
        public const string xmlTag_AltPhone = "AltPhone";
        public const string xmlTag_BillingRateRef = "BillingRateRef";
        public const string xmlTag_CompanyName = "CompanyName";
        public const string xmlTag_CreditLimit = "CreditLimit";
        /// <summary>
        /// DataExtRet and EditSequence have no matching column in the VendorData row of
        /// DALROTIXQuickVendor.
        /// </summary>
        public const string xmlTag_DataExtRet = "DataExtRet";
        public const string xmlTag_EditSequence = "EditSequence";
        public const string xmlTag_Fax = "Fax";
        public const string xmlTag_IsActive = "IsActive";
        public const string xmlTag_IsVendorEligibleFor1099 = "IsVendorEligibleFor1099";
        public const string xmlTag_ListID = "ListID";
        public const string xmlTag_MiddleName = "MiddleName";
        public const string xmlTag_Name = "Name";
        public const string xmlTag_NameOnCheck = "NameOnCheck";
        public const string xmlTag_Salutation = "Salutation";
        public const string xmlTag_TermsRef = "TermsRef";
        public const string xmlTag_VendorAddress = "VendorAddress";
        public const string xmlTag_VendorTaxIdent = "VendorTaxIdent";
        public const string xmlTag_VendorTypeRef = "VendorTypeRef";
    }
}
