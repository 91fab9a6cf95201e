/*
 * Tests the agent, branch, sale-channel, rider, cash-flow, comparison-criteria, rating and import
 * lookups on the seeded database of LookUpDatabase. Lookups whose rows tie in their ordering are
 * compared through Sorted, so those expected strings are in ordinal order, not returned order.
 * Tests that need combination lists absent from the seed add them with Run before looking up.
 */
using Bralerio.Shared.VMGold.MI;
using Xunit;

namespace Bralerio.AppServices.DataAccess.Tests
{
	public class MasterLookUpTests : LookUpDatabase
	{
		[Fact]
		public void AgentAndAgencyLookUps()
		{
			string[] agent = {"LookUpID", "Insurer", "LookUpDescription"};
			// An empty Insurer means every insurer, and the agent with InsuID 0 shows as insurer
			// All; ShowLic true adds the two Agmast rows, each description getting extra text when
			// no insurer is chosen.
			Assert.Equal("1|ICICI|AG1;2|All|AGA;3|HDFC|AG3", Sorted(Values(LookUpData(MILookUpType.AgenLookUp, "Insurer", "", "ShowLic", false), agent)));
			Assert.Equal("*|LIC|Third Party Agencies (VMPro-LIC);1|ICICI|AG1;2|All|AGA;3|HDFC|AG3;A1|LIC|AG1( VMPro-LIC)",
				Sorted(Values(LookUpData(MILookUpType.AgenLookUp, "Insurer", "", "ShowLic", true), agent)));
			// For Insurer "1" only insurer 1's agent and the all-insurer agent 2 are expected.
			Assert.Equal("2|All|AGA;1|ICICI|AG1", Values(LookUpData(MILookUpType.AgenLookUp, "Insurer", "1", "ShowLic", false), agent));
			// With an insurer chosen, the Agmast rows keep their bare short names, "TP" and "AG1".
			Assert.Equal("*|LIC|TP;1|ICICI|AG1;A1|LIC|AG1", Sorted(Values(LookUpData(MILookUpType.AgenLookUp, "Insurer", "1", "ShowLic", true), agent)));
			Assert.Equal("3|HDFC;1|ICICI", Values(LookUpData(MILookUpType.AgentInsuMast, "Insurer", ""), "LookUpID", "Insurer"));
			Assert.Equal("1|ICICI", Values(LookUpData(MILookUpType.AgentInsuMast, "Insurer", "1"), "LookUpID", "Insurer"));
			// UXSaleChanDefaFiltSett holds (1,2), so for user 1 channel 2 is selected and channel
			// 1 is not; ShowLic true adds the Agmast rows unselected.
			Assert.Equal("False|1|Direct;True|2|Broker", Values(LookUpData(MILookUpType.RE_Agency_Search, "UserID", 1, "ShowLic", false), "Select", "LookUpID", "LookupDescription"));
			Assert.Equal("False|*|TP;False|1|Direct;False|A1|AG1;True|2|Broker",
				Sorted(Values(LookUpData(MILookUpType.RE_Agency_Search, "UserID", 1, "ShowLic", true), "Select", "LookUpID", "LookupDescription")));
		}

		[Fact]
		public void BranchLookUps()
		{
			Assert.Equal("1|Pune Branch;2|Mumbai Branch", Values(LookUpData(MILookUpType.BranchMaster), "LookUpID", "LookupDescription"));
			// UXBranDefaFiltSett (1,2) marks branch 2 for user 1 in the same way.
			Assert.Equal("False|1;True|2", Values(LookUpData(MILookUpType.BranchLookUp, "UserID", 1), "Select", "LookUpID"));
			Assert.Equal("1|ICICI Pune;2|HDFC Delhi", Values(LookUpData(MILookUpType.BranchName), "LookUpID", "LookupDescription"));
			// InsuID narrows BranchName to that insurer's branches: insurer 3 has only branch 2 in
			// UXInsuBranMast.
			Assert.Equal("2|HDFC Delhi", Values(LookUpData(MILookUpType.BranchName, "InsuID", 3), "LookUpID", "LookupDescription"));
		}

		[Fact]
		public void SaleChannelLookUps()
		{
			Assert.Equal("1|C1|DIR|Direct;2|C2|BRK|Broker", Values(LookUpData(MILookUpType.SaleChannelMaster), "LookUpID", "Channel Code", "Channel Short Name", "LookupDescription"));
			Assert.Equal("False|1;True|2", Values(LookUpData(MILookUpType.SaleChannel, "UserID", 1), "Select", "LookUpID"));
		}

		[Fact]
		public void RiderLookUps()
		{
			Assert.Equal("1|Accident", Values(LookUpData(MILookUpType.RideLookup, "InsuID", 1), "LookUpID", "LookupDescription"));
			Assert.Equal("2|Critical", Values(LookUpData(MILookUpType.Riders, "InsuID", 3), "LookUpID", "LookupDescription"));
		}

		[Fact]
		public void CashFlowLookUps()
		{
			// Description reads SXProdCashFlowMast for product 100, CashFlowPeriodDetails reads
			// combination list 3 from the seed, and DescriptionDate reads the list 4 added here.
			Run("INSERT INTO SXCombMast VALUES (4, 'Cash Flow Description'); INSERT INTO SXCombDeta VALUES (4, 'D', 'Maturity', 1)");

			Assert.Equal("1|Rule One", Values(LookUpData(MILookUpType.Description, "ProdID", 100), "LookUpID", "LookupDescription"));
			Assert.Equal("1|1 Year", Values(LookUpData(MILookUpType.CashFlowPeriodDetails), "LookUpID", "LookupDescription"));
			Assert.Equal("D|Maturity", Values(LookUpData(MILookUpType.DescriptionDate), "LookUpID", "LookupDescription"));
		}

		[Fact]
		public void ProductComparisonCriteriaLookUps()
		{
			Assert.Equal("False|1|Returns;False|2|Cover", Values(LookUpData(MILookUpType.ProductComparisonCriteria), "Select", "CriteriaID", "Criteria"));
			Assert.Equal("1|Returns|2", Values(LookUpData(MILookUpType.ProductGroupComparisonCriteria, "ProdGrouIDs", "1"), "CriteriaID", "Criteria", "CriteriaSequence"));
			// A single blank ProdGrouIDs is expected to give every criterion, not none, with
			// criterion 2 first.
			Assert.Equal("2|Cover;1|Returns", Values(LookUpData(MILookUpType.ProductGroupComparisonCriteria, "ProdGrouIDs", " "), "CriteriaID", "Criteria"));
		}

		[Fact]
		public void RatingLookUp()
		{
			Assert.Equal("1|A|Good", Values(LookUpData(MILookUpType.RatingLookup), "LookUpID", "RatiCode", "LookUpDescription"));
		}

		[Fact]
		public void ImportLookUps()
		{
			Run("INSERT INTO SXCombMast VALUES (5, 'Import Transaction Types'); INSERT INTO SXCombDeta VALUES (5, 'P', 'Purchase', 1)");

			Assert.Equal("P|Purchase", Values(LookUpData(MILookUpType.Import_TransactionTypes), "LookUpID", "LookupDescription"));
			// NAV's fields in UXVMProUploadASPT come back by sequence: Code (1) before Date (2).
			Assert.Equal("Code|1;Date|2", Values(LookUpData(MILookUpType.Import_FileStructure, "FileType", "NAV"), "FielName", "FielSequ"));
		}
	}
}
