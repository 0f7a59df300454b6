/*
 * Adapts the Prism container provider to IResolver, passing both the Type-based and the generic
 * resolve calls straight through.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using Lanrovel.Setup.Frame.Contracts;
  using Prism.Ioc;

  internal class Resolver : IResolver
  {
    private readonly IContainerProvider container;

    public Resolver(IContainerProvider c)
    {
      this.container = c;
    }

    public object Resolve(Type p) => this.container.Resolve(p);

    public T Resolve<T>() where T : class => this.container.Resolve<T>();
  }
}
