/*
 * These tests open the Quick layer on a fresh copy of the sample company XML and check reads, adds
 * and updates against it. They cover company facts and preferences, items and an assembly walk, an
 * invoice added and read back, a customer update, a custom field, name-list filters, price levels
 * by type, and a refused request. Each test calls StartProgram and then builds its Session,
 * because the static DALROTIXInfo, its logger and Session.ActiveSession are shared by every test.
 * The "Program" collection stops xUnit from running these tests at the same time as others in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DALROTIX.Quick;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// The Quick layer against a copy of the sample company, opened as the programs open it.
    /// </summary>
    [Collection("Program")]
    public class QuickLayerTests
    {
        /// <summary>A session opened as CCRQAppBase does (new Session, Open) on a copy of the sample company</summary>
        private static Session OpenSampleCompany()
        {
            // This replaces the static info and logger first, because the Session built below
            // takes its application name from DALROTIXInfo.CurrentInfo.
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            Session session = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null);
            // Each call opens a new copy of the sample, so records a test adds or changes never
            // reach the file another test opens.
            session.Open(TestFolder.CopySampleCompany());
            return session;
        }

        [Fact]
        public void OpenedSessionReadsTheHostTheCompanyAndThePreferences()
        {
            using (Session session = OpenSampleCompany())
            {
                Assert.True(session.IsOpen);
                // Opening registers this instance as the static active session. Assert.Same checks
                // that it is the same object, not only an equal one.
                Assert.Same(session, Session.ActiveSession);
                Assert.Equal(enQBProduct.Premier, session.QBProduct);
                Assert.Equal(34, session.MajorVersion);
                Assert.True(session.IsUSA);
                Assert.True(session.SupportedVersionNo >= 13.0);
                Assert.Equal("Dalrotix Sample Manufacturing", session.CompanyName);
                Assert.True(session.Preferences.IsUsingClassTracking);
                Assert.Equal(18.0, session.Preferences.AnnualInterestRate);
                // Opening also writes the company name into the shared SessionInfo XML held by
                // CurrentInfo.
                Assert.Equal("Dalrotix Sample Manufacturing",
                    DALROTIXInfo.CurrentInfo.SessionInfo.DocumentElement["CompanyName"].InnerText);
            }
        }

        [Fact]
        public void ItemsAndAnAssemblyWithItsBillOfMaterialsAreRead()
        {
            using (Session session = OpenSampleCompany())
            {
                Inventory bracket = new Inventory(session);
                Assert.True(bracket.Find("Steel Bracket"));
                Assert.Equal(enObjectType.Inventory, bracket.ItemType);

                Assembly kit = new Assembly(session);
                Assert.True(kit.Find("Frame Kit"));
                Assert.Equal(10.0, kit.QuantityOnHand);
                Assert.Equal(2, kit.ComponentCount);
                Assert.Equal("Steel Bracket", kit.AssemblyComponent(0).FullName);
                Assert.Equal(4.0, kit.AssemblyComponent(0).Quantity);
                Assert.Equal("Hex Bolt M8", kit.AssemblyComponent(1).FullName);
                Assert.Equal(8.0, kit.AssemblyComponent(1).Quantity);

                // The walk MELMELIA shows: two levels of Enclosure, Frame Kit's parts under it.
                Assembly enclosure = new Assembly(session);
                Assert.True(enclosure.Find("Enclosure"));
                bool startup = true;
                // The startup flag is passed by reference, so the walk may change it.
                DALROTIXAssy tree = enclosure.AssyWalk(true, 2, true, null, ref startup);
                Assert.Equal("Enclosure", tree.MasterData[0].ItemID);
                DALROTIXAssy.AssyDataRow bracketRow = tree.AssyData.Single(r => r.ItemID == "Steel Bracket");
                Assert.Equal("Frame Kit", bracketRow.ParentID);
                Assert.Equal(2, bracketRow.Level);
                // The 8.0 differs from the 4 per Frame Kit read above, so the row holds a quantity
                // carried through the levels, not the direct bill-of-materials figure.
                Assert.Equal(8.0, bracketRow.QuantityExtended);
            }
        }

        [Fact]
        public void InvoiceIsAddedWithLinesAndReadBack()
        {
            // On a machine whose decimal separator is a comma, as the XML's numbers keep a point
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator. Amounts such as 2.5 must still go into
            // the XML and come back with a point, so a number formatted or parsed with the current
            // culture would change them.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (Session session = OpenSampleCompany())
                {
                    Invoice invoice = new Invoice(session);
                    invoice.CustomerName = "Brightline Retail";
                    invoice.TxnDate = new DateTime(2024, 3, 5);
                    // Each line carries the item type of its item: Frame Kit is an assembly and
                    // Hex Bolt M8 is an inventory item.
                    invoice.AddDetail(Line(session, "Frame Kit", 2, 58.0), enObjectType.Assembly);
                    invoice.AddDetail(Line(session, "Hex Bolt M8", 10, 2.5), enObjectType.Inventory);
                    string message;
                    // Add reports failure through its return value. The out message becomes the
                    // assertion text, so a failed add shows why.
                    Assert.True(invoice.Add(null, out message), message);
                    Assert.False(string.IsNullOrEmpty(invoice.ID));

                    Invoice again = new Invoice(session);
                    // The second filter asks for the line items that the checks below read from
                    // DetailLines.
                    Assert.True(again.Find(new Filter(enFilterType.TxnID, invoice.ID), new Filter(enFilterType.IncludeLineItems)));
                    Assert.Equal("Brightline Retail", again.CustomerName);
                    Assert.Equal(new DateTime(2024, 3, 5), again.TxnDate);
                    List<InvoiceDetail> lines = again.DetailLines.Cast<InvoiceDetail>().ToList();
                    Assert.Equal(new[] { "Frame Kit", "Hex Bolt M8" }, lines.Select(l => l.ItemRefName));
                    Assert.Equal(new[] { 2.0, 10.0 }, lines.Select(l => l.Quantity));
                    Assert.Equal(new[] { 58.0, 2.5 }, lines.Select(l => l.Amount));
                    // Amount is the line total, not a unit price: 58.0 for two Frame Kits plus 2.5
                    // for ten bolts gives 60.5. The comparison uses two decimal places.
                    Assert.Equal(60.5, again.SubTotal, 2);
                }
            }
            finally
            {
                // The finally block restores the culture even when an assertion throws, so later
                // tests do not run under de-DE.
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>A line as the TELBEBEX import makes it: item, quantity and amount</summary>
        private static InvoiceDetail Line(Session session, string item, double quantity, double amount)
        {
            // Only the item, quantity and amount are set; the test reads nothing else back.
            InvoiceDetail detail = new InvoiceDetail(session);
            detail.ItemRefName = item;
            detail.Quantity = quantity;
            detail.Amount = amount;
            return detail;
        }

        [Fact]
        public void CustomerIsModifiedWithItsEditSequence()
        {
            using (Session session = OpenSampleCompany())
            {
                Customer customer = new Customer(session);
                Assert.True(customer.Find("Brightline Retail"));
                // The edit sequence is kept so the check below can show that Update replaced it.
                string before = customer.EditSequence;
                customer.Phone = "217-555-0199";
                string message;
                Assert.True(customer.Update(out message), message);
                Assert.NotEqual(before, customer.EditSequence);

                Customer again = new Customer(session);
                Assert.True(again.Find("Brightline Retail"));
                Assert.Equal("217-555-0199", again.Phone);
                // The object used for the update holds the same new sequence as a fresh read, so
                // it can be updated again without another Find.
                Assert.Equal(customer.EditSequence, again.EditSequence);
            }
        }

        [Fact]
        public void CustomFieldIsWrittenAndReadBack()
        {
            using (Session session = OpenSampleCompany())
            {
                QuickFieldMap region = new QuickFieldMap("Region", "Region");
                // getField and updateField find the field through this map, which carries a
                // DALROTIXGuidCustom guid.
                region.Guid = new DALROTIXGuidCustom();
                Customer customer = new Customer(session);
                // The DALROTIXGuidCustom filter makes the read carry the custom data that getField
                // looks up.
                Assert.True(customer.Find(new Filter(enFilterType.FullName, "Brightline Retail"), new Filter(new DALROTIXGuidCustom())));
                Assert.Equal("Midwest", customer.getField(region));
                string message;
                Assert.True(customer.updateField(region, "Great Plains", out message), message);

                Customer again = new Customer(session);
                Assert.True(again.Find(new Filter(enFilterType.FullName, "Brightline Retail"), new Filter(new DALROTIXGuidCustom())));
                Assert.Equal("Great Plains", again.getField(region));
            }
        }

        [Fact]
        public void FullNameFilterFindsOneItemAndActiveStatusAllFindsAnInactiveOne()
        {
            using (Session session = OpenSampleCompany())
            {
                Item item = new Item(session);
                // A FullName filter returns just the one matching name, not a prefix match.
                Assert.Equal(new[] { "Hex Bolt M8" }, item.NameList(new Filter(enFilterType.FullName, "Hex Bolt M8")));

                Inventory inventory = new Inventory(session);
                // With no filter the list leaves out the inactive item. Active status All adds it,
                // and InactiveOnly returns only that item.
                Assert.DoesNotContain("Discontinued Hinge", inventory.NameList());
                Assert.Contains("Discontinued Hinge", inventory.NameList(new Filter(enActiveStatus.All)));
                Assert.Equal(new[] { "Discontinued Hinge" }, inventory.NameList(new Filter(enActiveStatus.InactiveOnly)));
            }
        }

        [Fact]
        public void PriceLevelDataOfOneTypeNamesOnlyTheLevelsOfThatType()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            string company = TestFolder.CopySampleCompany();
            // The company file is changed before Session.Open, so this test does not use
            // OpenSampleCompany. Replace inserts a PerItem level named Dealer after every closing
            // PriceLevelRet tag.
            File.WriteAllText(company, File.ReadAllText(company).Replace("</PriceLevelRet>", "</PriceLevelRet><PriceLevelRet>"
                + "<ListID>80000029-1700000001</ListID><EditSequence>1</EditSequence><Name>Dealer</Name>"
                + "<IsActive>true</IsActive><PriceLevelType>PerItem</PriceLevelType></PriceLevelRet>"));
            using (Session session = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null))
            {
                session.Open(company);
                // The dataset gets no session argument, yet it reads the company opened above.
                DALROTIXDatasetPriceLevel fixedLevels = new DALROTIXDatasetPriceLevel(enPriceLevelType.Fixed, null);
                // Dealer is PerItem, so it must be absent from both the dataset rows and NameList,
                // leaving only the fixed level.
                Assert.Equal(new[] { "Wholesale 10" }, fixedLevels.Data.PriceLevel.Select(r => r.Name));
                Assert.Equal(new[] { "Wholesale 10" }, fixedLevels.NameList);
            }
        }

        [Fact]
        public void RefusedRequestRaisesTheStatusOfTheAnswer()
        {
            using (Session session = OpenSampleCompany())
            {
                Invoice invoice = new Invoice(session);
                invoice.CustomerName = "No Such Customer";
                invoice.AddDetail(Line(session, "Frame Kit", 1, 29.0), enObjectType.Assembly);
                // The count before the refused add is compared at the end to show that nothing was
                // written.
                int invoicesBefore = new Invoice(session).List().Length;
                string message;
                // ThrowsAny also accepts types derived from DALROTIXException.
                DALROTIXException refused = Assert.ThrowsAny<DALROTIXException>(() => invoice.Add(null, out message));
                DALROTIXException answer = refused;
                // The loop walks inward past wrappers whose StatusCode is 0. It stops at the first
                // nonzero code or when the inner exception is not a DALROTIXException. A 0 wrapper
                // around a 3140 answer stops at the inner one.
                while (answer.StatusCode == 0 && answer.InnerException is DALROTIXException)
                {
                    answer = (DALROTIXException)answer.InnerException;
                }
                Assert.Equal(3140, answer.StatusCode);
                // The result document is the answer's XML, and it names the customer the request
                // refers to.
                Assert.Contains("No Such Customer", answer.ResultDocument.OuterXml);
                Assert.Equal(invoicesBefore, new Invoice(session).List().Length);
            }
        }
    }
}
