namespace Lanrovel.Gui.ParameterToolbox
{
    using System;

    /// <summary>
    /// Marks a dialog class as standing for the given dialog contract.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ImplementsAttribute : Attribute
    {
        public ImplementsAttribute(Type contract)
        {
            Contract = contract;
        }

        public Type Contract { get; }
    }
}
