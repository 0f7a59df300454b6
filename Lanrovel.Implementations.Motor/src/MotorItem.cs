/*
 * Holds one name, value and unit triple as an IMotorItem; the constructor sets all three, and they
 * are read-only from outside.
 */
using Lanrovel.Model.Motor;

namespace Lanrovel.Implementations.Motor
{
    internal class MotorItem : IMotorItem
    {
        public string Name { get; private set; }
        public string Value { get; private set; }
        public string Unit { get; private set;}
        internal MotorItem(string name, string value, string unit)
        {
            Name = name;
            Value = value;
            Unit = unit;
        }
    }
}
