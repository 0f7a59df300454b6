/*
 * Immutable record tying a file name and its FileType to an LDA; the constructor sets all three,
 * and the private setters block later changes.
 */
using Lanrovel.Model.DeviceApplication;
using ElviLia;

namespace Lanrovel.Implementations.DeviceApplicationBuilder.Model
{
    public class FileInformation : IFileInformation
    {
        public FileInformation(LDA lda, string fileName, FileType fileType)
        {
            this.Lda = lda;
            this.FileName = fileName;
            this.FileType = fileType;
        }
        
        public LDA Lda { get; private set; }
        public string FileName { get; private set; }
        public FileType FileType { get; private set; }
    }
}
