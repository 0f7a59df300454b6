// Stand-in for the older Prism's delegate command (namespace Microsoft.Practices.Prism.Commands,
// Prism 4), which no package registry serves: the newer generation's command
// (stubs/Prism/Commands.cs) under the older name; it runs its delegate and asks its predicate.
using System;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand : global::Prism.Commands.DelegateCommand
    {
        public DelegateCommand(Action executeMethod)
            : base(executeMethod)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
