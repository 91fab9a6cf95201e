namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.MI.CommonLib
{
	/// <summary>
	/// Common library of the MI module
	/// </summary>
	public interface ICommonLibDAL
	{
	}
}
