using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// NameAndSizeFilter filters based on name and file size.
	/// </summary>
	/// <remarks>A sample showing how filters might be extended.</remarks>
	public class NameAndSizeFilter : PathFilter
	{
		/// <summary>
		/// Initialise a new <see cref="NameAndSizeFilter"></see> .
		/// </summary>
		/// <param name="filter">The <see cref="NameFilter">filter</see> expression to apply.</param>
		/// <param name="minSize">The minimum allowable size.</param>
		/// <param name="maxSize">The maximum allowable size.</param>
		public NameAndSizeFilter(string filter, long minSize, long maxSize) : base(filter)
		{
			this.minSize = minSize;
			this.maxSize = maxSize;
		}
		
		/// <summary>
		/// Test a name to see if it matches the name/size filter.
		/// </summary>
		/// <param name="fileName">Full path name for the file being tested.</param>
		/// <returns>True if the file matches the filter, false otherwise.</returns>
		/// <seealso cref="IsMatch"/>
		public override bool IsMatch(string fileName)
		{
			// The size is read before the name is tested, so every name passed in must be an
			// existing file. A missing file makes Length throw even when the pattern would reject
			// it.
			FileInfo f = new FileInfo(fileName);
			long length = f.Length;

			// Both bounds are inclusive. With MinSize 0 and MaxSize 100, files of 0 and 100 bytes
			// both match and a 101-byte file does not.
			return 
				base.IsMatch(fileName) && (MinSize <= length) && (MaxSize >= length);
		}
		
		/// <summary>
		/// Get/set the <see cref="MinSize">minimum</see> file size allowed.
		/// </summary>
		public long MinSize {
			get {
				return minSize;
			}
			set {
				minSize = value;
			}
		}
		
		/// <summary>
		/// Get/set the <see cref="MaxSize">maximum</see> file size allowed.
		/// </summary>
		public long MaxSize {
			get {
				return maxSize;
			}
			set {
				maxSize = value;
			}
		}
		
		#region Fields
		private long minSize;
		private long maxSize = long.MaxValue;
		#endregion
	}
}
