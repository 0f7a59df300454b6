/*
 * Event data carrying the one parameter an event concerns; it is set in the constructor and cannot
 * be changed afterwards.
 */
namespace Lanrovel.Model.Parameter
{
    using System;

    public class ParameterEventArgs : EventArgs
    {
        public ParameterEventArgs(IParameter parameter)
        {
            this.Parameter = parameter;
        }

        public IParameter Parameter { get; }
    }
}
