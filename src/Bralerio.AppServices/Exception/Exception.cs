namespace Bralerio.AppServices.Exception
{
	/// <summary>
	/// An exception of the application services, with its cause inside
	/// </summary>
	public class Exception : System.Exception
	{
		public Exception(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
