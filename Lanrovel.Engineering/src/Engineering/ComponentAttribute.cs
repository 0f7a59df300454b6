namespace Lanrovel.Engineering
{
    /// <summary>
    /// Lifetimes the parts give their components.
    /// </summary>
    internal enum LifetimeType
    {
        /// <summary>
        /// One instance for the whole program run.
        /// </summary>
        Singleton = ServiceLifetime.Static,

        /// <summary>
        /// One instance for the program session, kept until the program ends.
        /// </summary>
        Session = ServiceLifetime.Static,

        /// <summary>
        /// One instance per program session.
        /// </summary>
        PerSession = ServiceLifetime.Static
    }

    /// <summary>
    /// Marks a class as a component that <see cref="SystemManager.RegisterComponents"/> registers.
    /// </summary>
    internal class ComponentAttribute : LifetimeAttribute
    {
        public ComponentAttribute()
        {
        }

        public ComponentAttribute(LifetimeType lifetime)
            : base((ServiceLifetime)lifetime)
        {
        }
    }

    /// <summary>
    /// Marks an interface under which components are registered and found by <see cref="SystemManager.GetService{T}"/>.
    /// </summary>
    internal class ServiceAttribute : ComponentInterfaceAttribute
    {
    }

    /// <summary>
    /// Marks a class as a strategy component, found by name through <see cref="SystemManager.GetStrategy{T}"/>.
    /// </summary>
    internal class StrategyComponentAttribute : ClassNameAttribute
    {
        public StrategyComponentAttribute()
        {
        }

        public StrategyComponentAttribute(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Marks an interface under which strategy components are registered.
    /// </summary>
    internal class StrategyAttribute : InterfaceNameAttribute
    {
    }

    /// <summary>
    /// A component that <see cref="SystemManager.Startup"/> starts.
    /// </summary>
    internal interface IComponent : IStartable
    {
    }
}
