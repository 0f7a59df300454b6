/*
 * A signal source collection that also carries a list of tasks, each with a name and an index, and
 * exposes that list read-only. Index 0 marks the undefined task. When the list has no such task,
 * or the list is null, UndefinedTask returns a placeholder named from resources with index 0.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class PlcSignalSourceCollection : SignalSourceCollection, IPlcSignalSourceCollection
    {
        private readonly List<ITask> _tasks;
        
        public PlcSignalSourceCollection(string name, IList<ISignalSource> signalSources) : base(name, signalSources)
        {
            _tasks = new List<ITask>();
        }

        public PlcSignalSourceCollection(string name, IList<ISignalSource> signalSources, List<ITask> tasks)
            : base(name, signalSources)
        {
            // The caller's list is stored by reference, so later changes the caller makes to it
            // show through Tasks.
            _tasks = tasks;
        }

        #region Inner class

        private class Task : ITask
        {
            internal Task(string name, int index)
            {
                Name = name;
                Index = index;
            }

            public string Name { get; private set; }

            public int Index { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        #endregion
        
        public ReadOnlyCollection<ITask> Tasks
        {
            // AsReadOnly wraps the stored list without copying it, so a caller can read it but not
            // add or remove tasks through this wrapper.
            get { return _tasks.AsReadOnly(); }
        }

        public ITask UndefinedTask
        {
            get
            {
                // Whenever no index-0 task is stored, each call builds a new placeholder, so two
                // calls return different instances.
                return _tasks != null
                           ? _tasks.FirstOrDefault(t => t.Index == 0) ?? new Task(Resources.None, 0)
                           : new Task(Resources.None, 0);
            }
        }
    }
}
