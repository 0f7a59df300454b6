// Stand-in for Prism's region manager (namespace Prism.Regions, Prism 7), which no package registry
// serves: an element marked with the attached RegionName becomes a named region once the host
// attaches the shell; views registered for a region are created when the region appears, and the
// region shows its active views (a ContentControl the one active view, an ItemsControl all of
// them). The older generation's region manager (Microsoft.Practices.Prism.Regions) builds on it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RegisterViewWithRegion(string regionName, Type viewType);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegion
    {
        IEnumerable<object> Views { get; }

        IEnumerable<object> ActiveViews { get; }

        void Add(object view);

        void Activate(object view);

        void RemoveAll();
    }

    public class RegionManager : IRegionManager, IRegionCollection
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager));

        private readonly Dictionary<string, Region> regions = new Dictionary<string, Region>();
        private readonly Dictionary<string, List<Type>> registeredViews = new Dictionary<string, List<Type>>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName) => regionTarget.SetValue(RegionNameProperty, regionName);

        public static string GetRegionName(DependencyObject regionTarget) => (string)regionTarget.GetValue(RegionNameProperty);

        public IRegionCollection Regions => this;

        /// <summary>Creates a registered view; the host sets it to its container.</summary>
        internal Func<Type, object> ViewFactory { get; set; } = Activator.CreateInstance;

        IRegion IRegionCollection.this[string regionName] =>
            this.regions.TryGetValue(regionName, out Region region)
                ? region
                : throw new KeyNotFoundException($"The region manager does not contain the region '{regionName}'.");

        /// <summary>The view is created now when the region exists, else when it appears.</summary>
        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!this.registeredViews.TryGetValue(regionName, out List<Type> types))
            {
                this.registeredViews[regionName] = types = new List<Type>();
            }

            types.Add(viewType);
            if (this.regions.TryGetValue(regionName, out Region region))
            {
                region.Add(this.ViewFactory(viewType));
            }
        }

        /// <summary>Makes a region of every element under <paramref name="root"/> that carries a region name.</summary>
        internal void AttachRegions(object root)
        {
            if (!(root is DependencyObject element))
            {
                return;
            }

            string name = GetRegionName(element);
            if (name != null && !this.regions.ContainsKey(name))
            {
                var region = new Region(element, this.AttachRegions);
                this.regions.Add(name, region);
                if (this.registeredViews.TryGetValue(name, out List<Type> types))
                {
                    types.ForEach(type => region.Add(this.ViewFactory(type)));
                }
            }

            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                this.AttachRegions(child);
            }
        }
    }

    internal sealed class Region : IRegion
    {
        private readonly List<object> views = new List<object>();
        private readonly ObservableCollection<object> activeViews = new ObservableCollection<object>();
        private readonly Action<object> attachNestedRegions;

        // Kept as DependencyObject, so that the type loads where WPF's controls are absent (Mono).
        private readonly DependencyObject host;
        private readonly bool singleActive;

        public Region(DependencyObject host, Action<object> attachNestedRegions)
        {
            this.host = host;
            this.attachNestedRegions = attachNestedRegions;
            if (host is ContentControl)
            {
                this.singleActive = true;
            }
            else if (host is ItemsControl itemsControl)
            {
                itemsControl.ItemsSource = this.activeViews;
            }
            else
            {
                throw new InvalidOperationException($"A region needs a ContentControl or an ItemsControl, not {host.GetType()}.");
            }
        }

        public IEnumerable<object> Views => this.views;

        public IEnumerable<object> ActiveViews => this.activeViews;

        /// <summary>An ItemsControl shows every view; a ContentControl shows its first view until another is activated.</summary>
        public void Add(object view)
        {
            if (this.views.Contains(view))
            {
                throw new InvalidOperationException("The view is already in the region.");
            }

            this.views.Add(view);
            if (!this.singleActive || this.activeViews.Count == 0)
            {
                this.Activate(view);
            }

            this.attachNestedRegions(view);
        }

        public void Activate(object view)
        {
            if (!this.views.Contains(view))
            {
                throw new ArgumentException("The view is not in the region.", nameof(view));
            }

            if (this.activeViews.Contains(view))
            {
                return;
            }

            if (this.singleActive)
            {
                this.activeViews.Clear();
                ((ContentControl)this.host).Content = view;
            }

            this.activeViews.Add(view);
        }

        public void RemoveAll()
        {
            this.views.Clear();
            this.activeViews.Clear();
            if (this.singleActive)
            {
                ((ContentControl)this.host).Content = null;
            }
        }
    }
}
