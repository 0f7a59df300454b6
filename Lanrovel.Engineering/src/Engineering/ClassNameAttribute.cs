using System;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Kennzeichnet das eine Klasse als Komponente für das Dependancy Injection Verfahren zugänglich ist.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class ClassNameAttribute : Attribute
    {
        /// <summary>
        /// Name stays null when none is given; only one per class and not inherited by subclasses.
        /// </summary>
        public ClassNameAttribute()
        {
            name = null;
        }

        /// <summary>
        /// The name is stored as given, null included.
        /// </summary>
        public ClassNameAttribute(string name)
        {
            this.name = name;
        }

        private readonly String name;

        public string Name
        {
            get { return name; }
        }
    }
}
