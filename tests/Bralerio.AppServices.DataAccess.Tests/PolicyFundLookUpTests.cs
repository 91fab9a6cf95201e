/*
 * Tests the policy, fund, ULIP, combination-list, commission and NAV lookups on the seeded
 * database of LookUpDatabase, each expected string traced from the seed rows. Several expectations
 * are sums or latest values over more than one seed row, such as the unit totals of policy 1000.
 * One test adds thirteen combination lists with Run and checks that each lookup type reads its own
 * list.
 */
using System;
using System.Data;
using Bralerio.Shared.VMGold.MI;
using Bralerio.Shared.VMGold.MI.Common;
using Xunit;

namespace Bralerio.AppServices.DataAccess.Tests
{
	public class PolicyFundLookUpTests : LookUpDatabase
	{
		[Fact]
		public void PolicyLookUps()
		{
			// Policy 1001 has a NULL agent, so its AgenID shows empty.
			Assert.Equal("1000|P-1|G1|Ravi Kumar|1;1001|P-2|G2|Sita Devi|", Values(LookUpData(MILookUpType.Policy), "LookUpID", "LookupDescription", "GrouCode", "FullName", "AgenID"));
			// ShowLic true adds the vwLICPolicyDetails row, first in the result.
			Assert.Equal("L-1|VMPro-LIC;1000|ICICI;1001|ICICI", Values(LookUpData(MILookUpType.Policy, "ShowLic", true), "LookUpID", "InsuShorName"));
			Assert.Equal("1000|P-1|IW", Values(LookUpData(MILookUpType.Policy, "PoliKey", 1000), "LookUpID", "LookupDescription", "ProdShorName"));
			// P-1's InstPrem is the last column of its UXPolicy row; P-2's NULL agent and branch
			// IDs still give a row, with empty AgenName and BranShorName.
			Assert.Equal("P-1|Agent One|PUN|5100;P-2|||1000", Values(LookUpData(MILookUpType.PolicyDetails, "InsurerIDs", "1"), "LookupDescription", "AgenName", "BranShorName", "InstPrem"));
			Assert.Equal("1000|Ravi Kumar", Values(LookUpData(MILookUpType.UlipPolicy), "LookUpID", "MembFullName"));
			// Policy 1001 holds product 101, which is not in UXULIPProd, so no row is expected.
			Assert.Equal("", Values(LookUpData(MILookUpType.UlipPolicy, "PoliKey", 1001), "LookUpID"));
			Assert.Equal("L-1|LIC;P-1|ICICI", Values(LookUpData(MILookUpType.UlipPolicyLookup, "ShowLic", true), "LookUpID", "InsuShorName"));
			// The vwLICPolicyDetails row comes last here, with its premium of 3000.
			Assert.Equal("P-1|Ravi|5100;P-2|Sita|1000;L-1|Ravi|3000", Values(LookUpData(MILookUpType.PolicySearch, "ShowLic", true), "Policy No", "Policy Holder Name", "Premium"));
			Assert.Equal("999|SBI|Pune", Values(LookUpData(MILookUpType.ECSDetails, "PoliKey", 1000), "AccoNumb", "Bank", "Branch"));
			Assert.Equal("SBI|123", Values(LookUpData(MILookUpType.PolicyDetailsBankDetails, "MembID", 10), "BankName", "BankAccoNumb"));
			// Units and amounts sum per fund over UXULIPPremDepo for policy 1000: fund 1 gives 100
			// + 50 = 150 units and 1000 + 600 = 1600, fund 2 gives 10 and 200.
			Assert.Equal("1|150|1600;2|10|200", Values(LookUpData(MILookUpType.ULIPFundStatus, "PoliKey", 1000), "FundID", "Units", "Amount"));
			Assert.Equal("500|2025-01-01;501|2026-01-01", Values(LookUpData(MILookUpType.PolicyPremiumSchedule, "PoliKey", 1000), "PremDepoKey", "DateOfPaym"));
		}

		[Fact]
		public void FundLookUps()
		{
			// SelectedCategory carries its own single quotes, unlike the ID lists; FundName is
			// expected as insurer short name, a hyphen, then fund short name.
			DataTable funds = LookUpData(MILookUpType.Fund, "SelectedInsurer", "1", "SelectedCategory", "'EQ'");
			Assert.Equal("False|1|ICICI-IEF", Values(funds, "Select", "FundID", "FundName"));
			Assert.Equal(typeof(bool), funds.Columns["Select"].DataType);
			Assert.Equal("1|Equity;2|Debt", Values(LookUpData(MILookUpType.FundLookup, "ProdID", "100"), "LookUpID", "FundCategory"));
			// Empty InsuID and ProdID give every UXProdFundMapp pairing.
			Assert.Equal("2|100;3|102;1|100", Values(LookUpData(MILookUpType.FundLookup, "InsuID", "", "ProdID", ""), "LookUpID", "ProdID"));
			Assert.Equal("1|ICICI Equity Fund|ICICI Wealth", Values(LookUpData(MILookUpType.FundLookup, "InsuID", 1, "ProdID", 100, "FundID", 1),
				"LookUpID", "FundName", "ProdName"));
			Assert.Equal("2;1", Values(LookUpData(MILookUpType.InsurerFund, "InsuID", 1), "LookUpID"));
			Assert.Equal("3|HDFC;2|ICICI;1|ICICI", Values(LookUpData(MILookUpType.FilteredInsurerFund, "InsurerIDs", ""), "LookUpID", "Insurer"));
			Assert.Equal("1|ICICI|Equity;2|ICICI|Debt;3|HDFC|Equity", Sorted(Values(LookUpData(MILookUpType.FundCategoryLookup), "LookUpID", "Insurer", "Fund Category")));
			// A row with an empty LookUpID described "All" comes before the entries of combination
			// list 97.
			Assert.Equal("False||All;False|EQ|Equity;False|DB|Debt", Values(LookUpData(MILookUpType.FundCategory), "Select", "LookUpID", "LookupDescription"));
			// Same per-fund sums as ULIPFundStatus, each with the latest transaction date of that
			// fund.
			Assert.Equal("1|150|2026-01-01;2|10|2026-01-01", Values(LookUpData(MILookUpType.FundWiseLatestBalance, "PoliKey", 1000), "FundID", "Units", "TranDate"));
			Assert.Equal("Nifty|12.5", Values(LookUpData(MILookUpType.AmcBenchmarkreturns, "FundID", 1), "BencName", "BencRetu"));
		}

		[Fact]
		public void UlipTransactionFunds()
		{
			// For deposit 501 the units are read per fund: fund 2 got 10 and fund 1 got 50.
			Assert.Equal("2|10;1|50", Values(LookUpData(MILookUpType.ULIPParameters, "TranTypeID", MIUlipTransactionType.PP, "InsuID", 1, "ProdID", 100,
				"PremDepoKey", 501), "LookUpID", "Units"));
			// No deposit 40000 exists, so both funds of product 100 are still listed, each with
			// empty Units.
			Assert.Equal("2|;1|", Values(LookUpData(MILookUpType.ULIPParameters, "TranTypeID", MIUlipTransactionType.PP, "InsuID", 1, "ProdID", 100,
				"PremDepoKey", 40000), "LookUpID", "Units"));
			// Every other transaction type is expected to list the names of product 100's two
			// funds.
			foreach(MIUlipTransactionType tranType in new MIUlipTransactionType[] {MIUlipTransactionType.FP, MIUlipTransactionType.FA, MIUlipTransactionType.SC, MIUlipTransactionType.PW})
				Assert.Equal("2|ICICI Debt Fund;1|ICICI Equity Fund", Values(LookUpData(MILookUpType.ULIPParameters, "TranTypeID", tranType, "InsuID", 1, "ProdID", 100),
					"LookUpID", "LookupDescription"));
		}

		[Fact]
		public void CombinationListsGiveTheListOfTheirType()
		{
			// Pairs of a lookup type and the name of its combination list; each pair gets list
			// number i (0, 2, ..., 24) with one detail K{i} described by that name.
			object[] lists = {MILookUpType.PaymentModes, "Payment Modes", MILookUpType.SXCombPremiumTrasactionTypes, "Premium Transaction Types",
				MILookUpType.PremiumModes, "Premium Modes", MILookUpType.RecoveryCauses, "Recovery Causes", MILookUpType.PolicyStatus, "Policy Status",
				MILookUpType.SXCombNominee, "Nominee Types", MILookUpType.CashFlowType, "CashFlow Types", MILookUpType.PeriodUnit, "Period Units",
				MILookUpType.PolicyTypes, "Policy Types", MILookUpType.CashFlowPeriod, "Cashflow Periods", MILookUpType.DataType, "DataType",
				MILookUpType.UlipTransactionRemarks, "Ulip Transaction Remarks", MILookUpType.UlipTransactionTypes, "ULIP Transaction Types"};
			for(int i = 0; i < lists.Length; i += 2)
				Run("INSERT INTO SXCombMast VALUES (" + i + ", '" + lists[i + 1] + "'); INSERT INTO SXCombDeta VALUES (" + i + ", 'K" + i + "', '" + lists[i + 1] + "', 1)");
			// A second detail of list 0 with sequence 0, so it is expected before K0 in the
			// PaymentModes result.
			Run("INSERT INTO SXCombDeta VALUES (0, 'K', 'Cash', 0)");

			for(int i = 0; i < lists.Length; i += 2)
			{
				// Select is expected to print as 0 here, not False; for i = 0 the string is
				// "0|K|Cash;0|K0|Payment Modes".
				string expected = (i == 0 ? "0|K|Cash;" : "") + "0|K" + i + "|" + lists[i + 1];
				Assert.Equal(expected, Values(LookUpData((MILookUpType) lists[i]), "Select", "LookUpID", "LookupDescription"));
			}
		}

		[Fact]
		public void CommissionLookUps()
		{
			Assert.Equal("1|B1;2|B2", Values(LookUpData(MILookUpType.CommissionType), "LookUpID", "LookupDescription"));
			// AgenID 3 narrows the bills to B2, whose agent column holds 3.
			Assert.Equal("2|B2|2026-02-01", Values(LookUpData(MILookUpType.CommissionType, "AgenID", 3), "LookUpID", "LookupDescription", "PaymPeriStarDate"));
			// Of policy 1000's two receivables, only the one whose due date equals DueDate is
			// expected: receivable 2 on deposit 501.
			Assert.Equal("2|501|200", Values(LookUpData(MILookUpType.CommissionReceivable, "PoliKey", 1000, "DueDate", new DateTime(2026, 1, 1)),
				"ReceivableID", "PremDepoKey", "CommReceivable"));
			Assert.Equal("1|500|2025-01-01", Values(LookUpData(MILookUpType.CommissionRecId, "PoliKey", 1000, "DueDate", new DateTime(2025, 1, 1)),
				"ReceivableID", "PremDepoKey", "DueDate"));
			// UXCommTolerance (1,20,True,False) gives tolerance 20 with IsPlusTole 1 and
			// IsMinuTole 0; in Add mode received row 1 comes unselected, while Edit with
			// ReceivedID 2 comes selected.
			Assert.Equal("False|1|240|20|1|0", Values(LookUpData(MILookUpType.CommissionReceived, "Mode", "Add", "ReceivedID", "", "CommBillID", 1, "PoliKey", 1000),
				"Select", "ReceivedID", "RecoAmou", "CommToleAmou", "IsPlusTole", "IsMinuTole"));
			Assert.Equal("True|2|0|20", Values(LookUpData(MILookUpType.CommissionReceived, "Mode", "Edit", "ReceivedID", 2, "CommBillID", 1, "PoliKey", 1000),
				"Select", "ReceivedID", "RecoAmou", "CommToleAmou"));
		}

		[Fact]
		public void NavLookUps()
		{
			// All three NAVs of fund 1, newest first.
			Assert.Equal("2026-03-01|12;2026-02-01|11;2026-01-01|10", Values(LookUpData(MILookUpType.NavInfo, "FundID", 1), "NAVDate", "NAV"));
			// The NAV with the latest date not after TranDate is expected: for fund 1 the second
			// of its three rows, NAV 11.
			Assert.Equal("1|2026-02-01|11", Values(LookUpData(MILookUpType.NAVForLatestTranDate, "FundID", 1, "TranDate", new DateTime(2026, 2, 15)), "FundID", "NAVDate", "NAV"));
			// Without FundID each fund with a NAV on or before TranDate gives one row: fund 1 at
			// 10 and fund 2 at 20.
			Assert.Equal("1|10;2|20", Values(LookUpData(MILookUpType.NAVForLatestTranDate, "TranDate", new DateTime(2026, 1, 20)), "FundID", "NAV"));
		}
	}
}
