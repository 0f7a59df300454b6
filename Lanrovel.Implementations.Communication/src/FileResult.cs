/*
 * Pairs an in-memory stream with a success flag so both travel as one value inside this assembly.
 */
using System.IO;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Communication;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;

namespace Lanrovel.Implementations.Communication
{
    class FileResult
    {
        public MemoryStream Stream { get; set; }
        public bool Result { get; set; }
    }
}
