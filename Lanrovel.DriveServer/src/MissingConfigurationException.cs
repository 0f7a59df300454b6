/*
 * Signals missing configuration; Main catches it and starts without configuration.
 */
using System;

namespace Lanrovel.DriveServer
{
    public class MissingConfigurationException : Exception
    {
        public MissingConfigurationException() : base()
        {
        }
    }
}
