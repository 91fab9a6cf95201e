/*
 * Tests the insurer, group and product lookups against the seeded database of LookUpDatabase, each
 * comparing the Values string of chosen columns with one worked out from the seed rows. Parameters
 * go in as name, value pairs, so DBNull.Value, bool, int, string lists and a DataView reach LookUp
 * with their own types. The last two tests go through the ILookUpDAL interface and through DataLib
 * alone, the latter checking that DataLib leaves the connection open or closed as it found it.
 */
using System;
using System.Data;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MI;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MI;
using Jet.StandIn;
using Xunit;

namespace Bralerio.AppServices.DataAccess.Tests
{
	public class InsurerProductLookUpTests : LookUpDatabase
	{
		[Fact]
		public void CustomQueryLeavesOutADBNullClause()
		{
			// A DBNull clause is expected to be left out: the first call keeps insurers with
			// InsuID above 1 in table order (2, then 3), the second returns all three by short
			// name descending.
			Assert.Equal("LIC;HDFC", Values(LookUpData(MILookUpType.CustomQuery, "SelectClause", "InsuShorName", "FromClause", "UXInsuMast",
				"WhereClause", "InsuID > 1", "OrderByClause", DBNull.Value), "InsuShorName"));
			Assert.Equal("LIC;ICICI;HDFC", Values(LookUpData(MILookUpType.CustomQuery, "SelectClause", "InsuShorName", "FromClause", "UXInsuMast",
				"WhereClause", DBNull.Value, "OrderByClause", "InsuShorName DESC"), "InsuShorName"));
		}

		[Fact]
		public void GroupLookUpGivesAllGroupsOrTheGroupsOfTheMembers()
		{
			// With no parameters both groups return; with Members set to a DataView of LookUpID
			// values only groups holding one of them are expected, and member 11 is in group 2
			// through UCGrouDeta while 99 is in none.
			Assert.Equal("1|G1;2|G2", Values(LookUpData(MILookUpType.GroupLookUp), "LookUpID", "LookupDescription"));

			DataTable members = new DataTable();
			members.Columns.Add("LookUpID", typeof(int));
			members.Rows.Add(11);
			members.Rows.Add(99);
			Assert.Equal("2|G2|Group Two", Values(LookUpData(MILookUpType.GroupLookUp, "Members", members.DefaultView), "LookUpID", "LookupDescription", "GrouName"));
		}

		[Fact]
		public void InsurerLookUps()
		{
			Assert.Equal("1;2", Values(LookUpData(MILookUpType.Insurer), "LookUpID"));
			Assert.Equal("1|ICICI|www.icici.com", Values(LookUpData(MILookUpType.Insurer, "ShowLic", "true"), "LookUpID", "InsuShorName", "WebSite"));
			Assert.Equal("3;1", Values(LookUpData(MILookUpType.FilteredInsurer), "LookUpID"));
			Assert.Equal("3|HDFC Life;1|ICICI Prudential Life;2|LIC of India", Values(LookUpData(MILookUpType.AllInsurer), "LookUpID", "LookupDescription"));

			DataTable filter = LookUpData(MILookUpType.InsurerDefaultFilter, "UserID", 1, "ShowLic", false);
			// Select must come back as a bool column, not the object columns DataLib builds; for
			// user 1, UXInsuDefaFiltSett holds (1,1) and (1,0), so insurer 1 and the extra row 0
			// added by ShowLic are True and insurer 2 is False.
			Assert.Equal(typeof(bool), filter.Columns["Select"].DataType);
			Assert.Equal("True|1;False|2", Values(filter, "Select", "LookUpID"));
			Assert.Equal("True|1|ICICI;False|2|LIC;True|0|VMPro-LIC", Values(LookUpData(MILookUpType.InsurerDefaultFilter, "UserID", 1, "ShowLic", true),
				"Select", "LookUpID", "InsuShorName"));
			// User 2 has only insurer 3 in UXInsuDefaFiltSett, which is not among the rows
			// returned, so every Select is False.
			Assert.Equal("False|1;False|2;False|0", Values(LookUpData(MILookUpType.InsurerDefaultFilter, "UserID", 2, "ShowLic", true), "Select", "LookUpID"));
		}

		[Fact]
		public void ProductLookUps()
		{
			Assert.Equal("101|ICICI Term;100|ICICI Wealth", Values(LookUpData(MILookUpType.PolicyProduct, "InsurerIDs", "1"), "LookUpID", "LookupDescription"));
			// ID lists are comma-separated strings; with ProductCategory "6" only product 102 is
			// expected, the one mapped to group 6 in UXProdGrouNameMapp.
			Assert.Equal("102|HDFC", Values(LookUpData(MILookUpType.InsurerProduct, "InsurerIDs", "1,3", "ProductCategory", "6"), "LookUpID", "InsuName"));
			Assert.Equal("102|HC", Values(LookUpData(MILookUpType.ULIPInsurerProduct, "InsurerIDs", "1,3", "ProductCategory", "1,6"), "LookUpID", "ProdShorName"));
			Assert.Equal("100|IW", Values(LookUpData(MILookUpType.ULIPInsurerProduct, "InsurerIDs", "1", "ProductCategory", "1"), "LookUpID", "ProdShorName"));
			// PlanID follows from ProdCode as JetConnection's Val reads it: "7A" gives 7 and "12"
			// gives 12.
			Assert.Equal("101|7A|7;100|12|12", Values(LookUpData(MILookUpType.InsurerProductCode, "InsurerIDs", "1"), "LookUpID", "ProdCode", "PlanID"));
			// Product 101 is mapped to product 100 in UXProdMapp, so with ICICIProdID "100" it is
			// marked available; with an empty ICICIProdID every IsAvailable is expected to be 0.
			Assert.Equal("101|1", Values(LookUpData(MILookUpType.InsurerProductName, "SelectedInsurer", "1", "ICICIProdID", "100", "ProductCategory", "",
				"IsLifeSelected", true, "IsHealthSelected", false), "LookUpID", "IsAvailable"));
			Assert.Equal("101|0;100|0", Values(LookUpData(MILookUpType.InsurerProductName, "SelectedInsurer", "1", "ICICIProdID", "", "ProductCategory", "1",
				"IsLifeSelected", false, "IsHealthSelected", false), "LookUpID", "IsAvailable"));
			Assert.Equal("101;100", Values(LookUpData(MILookUpType.FilteredInsurerProductName, "SelectedInsurer", "1,3", "ProductCategory", "1",
				"IsLifeSelected", true, "IsHealthSelected", false), "LookUpID"));
			Assert.Equal("101", Values(LookUpData(MILookUpType.ProductDetails, "InsuID", 1, "Mode", "Add"), "LookUpID"));
			// The same insurer gives different rows for Add and Edit; Edit also returns the term
			// limits, 10 to 30 and 5 to 20, from UXProdMast.
			Assert.Equal("101|10|30;100|5|20", Values(LookUpData(MILookUpType.ProductDetails, "InsuID", 1, "Mode", "Edit"), "LookUpID", "MiniTerm", "MaxiTerm"));
			Assert.Equal("ICICI Wealth|ICICI Equity Fund", Values(LookUpData(MILookUpType.ProductFundName, "FundID", 1), "ProductName", "FundName"));
			Assert.Equal("6|Health;1|Life", Values(LookUpData(MILookUpType.ProductGrouping), "ProdGrouID", "ProdGrouName"));
		}

		[Fact]
		public void ProductDocumentsBySavedQuery()
		{
			// Each expected string is the matching seed row of product 100, or of insurer 1 for
			// InsurerForm, in its mapping table.
			Assert.Equal("6|Wealth|w.pdf", Values(LookUpData(MILookUpType.ProductBrochure, "ProdID", 100), "BrochID", "BrochName", "BrochFile"));
			Assert.Equal("100|Form A", Values(LookUpData(MILookUpType.InsurerForm, "InsuID", 1), "ProdID", "FormName"));
			Assert.Equal("App A", Values(LookUpData(MILookUpType.ApplicationForm, "ProdID", 100), "ApplFormName"));
			Assert.Equal("Lock-in|5 years", Values(LookUpData(MILookUpType.AdditionalInformation, "ProdID", 100), "InfoHead", "InfoDesc"));
			Assert.Equal("Monthly;Yearly", Values(LookUpData(MILookUpType.ProductPremiumPaymentMode, "ProdID", 100), "PaymMode"));
		}

		[Fact]
		public void LookUpThroughILookUpDALWithNoParameters()
		{
			// Uses the LookUpData of ILookUpDAL that takes no parameters at all; AllInsurer is
			// expected to give IDs 3, 1, 2.
			ILookUpDAL lookUp = new LookUp { DataLibrary = new DataLib(NewConnection()) };

			Assert.Equal("3;1;2", Values(lookUp.LookUpData(MILookUpType.AllInsurer), "LookUpID"));
		}

		[Fact]
		public void DataLibOpensAClosedConnectionAndClosesItAgainButLeavesAnOpenOneOpen()
		{
			JetConnection closed = NewConnection();
			// A new connection starts Closed, and DataLib opens it only for the query and closes
			// it in its finally block.
			Assert.Equal(3, new DataLib(closed).GetDataTable("SELECT InsuID FROM UXInsuMast").Rows.Count);
			Assert.Equal(ConnectionState.Closed, closed.State);

			JetConnection open = NewConnection();
			// Opened beforehand, the connection stays open after GetDataTable, so the test
			// disposes it itself.
			open.Open();
			Assert.Equal(3, new DataLib(open).GetDataTable("SELECT InsuID FROM UXInsuMast").Rows.Count);
			Assert.Equal(ConnectionState.Open, open.State);
			open.Dispose();
		}
	}
}
