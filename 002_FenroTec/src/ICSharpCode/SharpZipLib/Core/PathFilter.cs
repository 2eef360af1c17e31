using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// PathFilter filters directories and files using a form of regular expressions
	/// by full path name.
	/// See <see cref="NameFilter">NameFilter</see> for more detail on filtering.
	/// </summary>
	public class PathFilter : IScanFilter
	{
		#region Constructors

		/// <summary>
		/// Initialise a new instance of <see cref="PathFilter"></see>.
		/// </summary>
		/// <param name="filter">The <see cref="NameFilter">filter</see> expression to apply.</param>
		public PathFilter(string filter)
		{
			nameFilter = new NameFilter(filter);
		}
		#endregion

		#region IScanFilter Members
		
		/// <summary>
		/// Test a name to see if it matches the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>True if the name matches, false otherwise.</returns>
		/// <seealso cref="NameFilter.IsMatch(string)"/>
		virtual public bool IsMatch(string name)
		{
			// The filter sees the absolute path, so a relative name is resolved against the
			// current directory first. Path.GetFullPath throws on an empty string or invalid path
			// characters.
			return nameFilter.IsMatch(Path.GetFullPath(name));
		}
		#endregion

		#region Instance Fields
		NameFilter nameFilter;
		#endregion
	}
}
