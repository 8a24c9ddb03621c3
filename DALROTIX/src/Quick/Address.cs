using System;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A postal address as qbXML gives it (Addr1-Addr4, City, State or Province, PostalCode,
    /// Country, Note). Memo and Block give its printed lines.
    /// </summary>
    public class Address
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Province { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// The country is printed as the last line of Memo and Block unless this is set false.
        /// </summary>
        public bool MemoIncludeCountry { get; set; }

        public Address()
        {
            MemoIncludeCountry = true;
        }

        /// <summary>
        /// Reads an address node (BillAddress, ShipAddress, VendorAddress ...).
        /// </summary>
        public Address(XmlNode inNode)
            : this()
        {
            if (inNode == null)
            {
                return;
            }
            foreach (XmlNode child in inNode.ChildNodes)
            {
                switch (child.Name)
                {
                    case "Addr1": Address1 = child.InnerText; break;
                    case "Addr2": Address2 = child.InnerText; break;
                    case "Addr3": Address3 = child.InnerText; break;
                    case "Addr4": Address4 = child.InnerText; break;
                    case "City": City = child.InnerText; break;
                    case "State": State = child.InnerText; break;
                    case "Province": Province = child.InnerText; break;
                    case "PostalCode": PostalCode = child.InnerText; break;
                    case "Country": Country = child.InnerText; break;
                    case "Note": Note = child.InnerText; break;
                }
            }
        }

        /// <summary>
        /// Copies every field of one address into another.
        /// </summary>
        public static void CopyAddress(Address fromAddress, Address toAddress)
        {
            if (fromAddress == null || toAddress == null)
            {
                return;
            }
            toAddress.Address1 = fromAddress.Address1;
            toAddress.Address2 = fromAddress.Address2;
            toAddress.Address3 = fromAddress.Address3;
            toAddress.Address4 = fromAddress.Address4;
            toAddress.City = fromAddress.City;
            toAddress.State = fromAddress.State;
            toAddress.Province = fromAddress.Province;
            toAddress.PostalCode = fromAddress.PostalCode;
            toAddress.Country = fromAddress.Country;
            toAddress.Note = fromAddress.Note;
            toAddress.MemoIncludeCountry = fromAddress.MemoIncludeCountry;
        }

        /// <summary>
        /// Puts the line into the first empty one of Address1 to Address4; a fifth line is dropped.
        /// </summary>
        public void AddAddressLine(string inLine)
        {
            if (DALROTIXConvert.IsBlank(Address1)) Address1 = inLine;
            else if (DALROTIXConvert.IsBlank(Address2)) Address2 = inLine;
            else if (DALROTIXConvert.IsBlank(Address3)) Address3 = inLine;
            else if (DALROTIXConvert.IsBlank(Address4)) Address4 = inLine;
        }

        /// <summary>
        /// Some field other than the note holds text.
        /// </summary>
        public bool HasValue
        {
            get
            {
                foreach (string s in new string[] { Address1, Address2, Address3, Address4, City, State, Province, PostalCode, Country })
                {
                    if (!DALROTIXConvert.IsBlank(s)) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The printed lines: the street lines that hold text, then "City, State PostalCode", then
        /// the country (when MemoIncludeCountry).
        /// </summary>
        public string[] Memo
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (string s in new string[] { Address1, Address2, Address3, Address4 })
                {
                    if (!DALROTIXConvert.IsBlank(s)) lines.Add(s);
                }
                string region = DALROTIXConvert.IsBlank(State) ? Province : State;
                string cityLine = DALROTIXConvert.NotEmpty(City);
                if (!DALROTIXConvert.IsBlank(region))
                {
                    cityLine = cityLine.Length > 0 ? string.Format("{0}, {1}", cityLine, region) : region;
                }
                if (!DALROTIXConvert.IsBlank(PostalCode))
                {
                    cityLine = cityLine.Length > 0 ? string.Format("{0} {1}", cityLine, PostalCode) : PostalCode;
                }
                if (cityLine.Length > 0) lines.Add(cityLine);
                if (MemoIncludeCountry && !DALROTIXConvert.IsBlank(Country)) lines.Add(Country);
                return lines.ToArray();
            }
        }

        /// <summary>
        /// The Memo lines as one text, one line each.
        /// </summary>
        public string Block
        {
            get { return string.Join(Environment.NewLine, Memo); }
        }
    }
}
