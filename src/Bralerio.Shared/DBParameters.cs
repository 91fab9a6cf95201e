using System.Collections;

namespace Bralerio.Shared
{
	/// <summary>
	/// The parameters of a lookup, in the order they were added
	/// </summary>
	public class DBParameters : CollectionBase
	{
		public int Add(DBParameter parameter)
		{
			return List.Add(parameter);
		}

		public DBParameter Item(int index)
		{
			return (DBParameter) List[index];
		}

		/// <summary>
		/// The parameter of that name, or null
		/// </summary>
		public DBParameter Item(string name)
		{
			foreach(DBParameter parameter in List)
			{
				if(parameter.Name == name)
					return parameter;
			}
			return null;
		}
	}
}
