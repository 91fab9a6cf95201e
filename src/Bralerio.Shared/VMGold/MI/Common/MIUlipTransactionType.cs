namespace Bralerio.Shared.VMGold.MI.Common
{
	/// <summary>
	/// ULIP transaction types
	/// </summary>
	public enum MIUlipTransactionType
	{
		/// <summary>
		/// Declaration order fixes the numbers: PP is zero and SC is four.
		/// </summary>
		PP,	// Premium Payment
		FP,	// Fund Conversion
		FA,	// Fund Allocation
		PW,	// Partial Withdrawal
		SC	// Switch
	}
}
