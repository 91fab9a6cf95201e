/*
 * Checks that a LookUp with no DataLibrary set fails with the application-services Exception,
 * whose message names GetLookUpQueryBased() and whose inner exception is a NullReferenceException.
 */
using System;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI;
using Bralerio.Shared.VMGold.MI;
using Xunit;

namespace Bralerio.AppServices.DataAccess.Tests
{
	public class LookUpErrorTests
	{
		[Fact]
		public void LookUpWithoutDataLibraryReachesTheCallerAsAppServicesException()
		{
			LookUp lookUp = new LookUp();

			Bralerio.AppServices.Exception.Exception error = Assert.Throws<Bralerio.AppServices.Exception.Exception>(
				delegate { lookUp.LookUpData(MILookUpType.AllInsurer, null); });

			Assert.Contains("GetLookUpQueryBased()", error.Message);
			Assert.IsType<NullReferenceException>(error.InnerException);
		}
	}
}
