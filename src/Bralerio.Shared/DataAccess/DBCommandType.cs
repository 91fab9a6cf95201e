namespace Bralerio.Shared.DataAccess
{
	/// <summary>
	/// How a command text is run
	/// </summary>
	public enum DBCommandType
	{
		/// <summary>
		/// Text is zero, so it is the default value of this enum.
		/// </summary>
		Text,
		StoredProcedure
	}
}
