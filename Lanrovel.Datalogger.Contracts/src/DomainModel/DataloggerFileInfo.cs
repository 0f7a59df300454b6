/*
 * Pairs a file name with a date. The constructor refuses a null or empty name by throwing
 * DataloggerException.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;

    using Lanrovel.Datalogger.Contracts.Model.Application;

    public class DataloggerFileInfo
    {
        /// <summary>
        /// These initializers run before the constructor body, so both defaults are replaced on
        /// every construction that succeeds.
        /// </summary>
        private string fileName = string.Empty;
        private DateTime fileDate = DateTime.Now;

        public DataloggerFileInfo(string fileName, DateTime fileDate)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new DataloggerException("Invalid file name.");
            }

            this.fileName = fileName;
            this.fileDate = fileDate;
        }

        #region properties

        public DateTime FileDate
        {
            get
            {
                return this.fileDate;
            }

            set
            {
                this.fileDate = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }

            // Unlike the constructor, this setter stores any value, including null or empty.
            set
            {
                this.fileName = value;
            }
        }

        #endregion
    }
}
