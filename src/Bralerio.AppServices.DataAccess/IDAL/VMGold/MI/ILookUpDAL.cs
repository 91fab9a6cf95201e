/*
 * Declares three lookups chosen by MILookUpType: two return a DataTable, with or without
 * DBParameters, and one returns a DataSet from parameters.
 */
using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.VMGold.MI;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MI
{
	/// <summary>
	/// Lookups of the MI module
	/// </summary>
	public interface ILookUpDAL
	{
		DataTable LookUpData(MILookUpType lookUpType);
		DataTable LookUpData(MILookUpType lookUpType, DBParameters parameters);
		DataSet LookUpPageData(MILookUpType lookUpType, DBParameters parameters);
	}
}
