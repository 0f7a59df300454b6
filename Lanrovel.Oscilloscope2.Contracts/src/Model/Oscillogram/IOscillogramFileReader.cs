using System.IO;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A type which is able to read oscillograms from a file containing an
	/// oscillogram using a common file format and returning an
	/// <see cref="IArchivedOscillogram"/> instance.
	/// </summary>
	public interface IOscillogramFileReader
	{
		/// <summary>
		/// Tool base the reader works with.
		/// </summary>
		IToolBase ToolBase { get; }

		/// <summary>
		/// Checks whether the reader can read the file given.
		/// </summary>
		bool CanRead(string filePath);

		/// <summary>
		/// Reads the file determined by the path given.
		/// </summary>
		/// <param name="filePath">The file path of the file to read.</param>
		/// <returns>A new <see cref="IArchivedOscillogram"/> instance.</returns>
		IArchivedOscillogram Read(string filePath);

		/// <summary>
		/// Reads from the stream given.
		/// </summary>
		/// <param name="stream">A stream containing an oscillogram.</param>
		/// <returns>A new <see cref="IArchivedOscillogram"/> instance.</returns>
		IArchivedOscillogram Read(Stream stream);
	}
}
