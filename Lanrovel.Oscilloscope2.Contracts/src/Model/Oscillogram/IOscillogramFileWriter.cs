using System.IO;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A file writer class which exports information from an <see cref="IOscillogram"/> object
	/// to a file using a specific file format.
	/// </summary>
	public interface IOscillogramFileWriter
	{
		/// <summary>
		/// Tool base the writer works with.
		/// </summary>
		IToolBase ToolBase { get; }

		/// <summary>
		/// Write the oscillogram to a file.
		/// </summary>
		/// <param name="oscillogram">The oscillogram to write.</param>
		/// <param name="filePath">The file to write to.</param>
		void Write(IOscillogram oscillogram, string filePath);

		/// <summary>
		/// Write the oscillogram to a file.
		/// </summary>
		/// <param name="oscillogram">The oscillogram to write.</param>
		/// <param name="filePath">The file to write to.</param>
		void Write(IOscillogram oscillogram, string filePath, bool writeNextSettings);

		/// <summary>
		/// Write the oscillogram to a stream.
		/// </summary>
		/// <param name="oscillogram">The oscillogram to write.</param>
		/// <param name="stream">The stream to write to.</param>
		void Write(IOscillogram oscillogram, Stream stream);

		/// <summary>
		/// Write the oscillogram to a stream.
		/// </summary>
		/// <param name="oscillogram">The oscillogram to write.</param>
		/// <param name="stream">The stream to write to.</param>
		void Write(IOscillogram oscillogram, Stream stream, bool writeNextSettings);
	}
}
