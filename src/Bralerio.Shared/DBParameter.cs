/*
 * Pairs a name with an untyped value; DBParameters keeps these in insertion order and finds one by
 * exact, case-sensitive name, returning the first match.
 */
namespace Bralerio.Shared
{
	/// <summary>
	/// A named parameter value
	/// </summary>
	public class DBParameter
	{
		#region "Variables"

		private string name = "";
		private object value = null;

		#endregion

		#region "Properties"

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		#endregion

		/// <summary>
		/// Contructor
		/// </summary>
		public DBParameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}
	}
}
