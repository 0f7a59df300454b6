/*
 * Tree node for a package view, holding child nodes, include patterns, assigned package manifests
 * and display texts per culture. Adding a child sets its Parent. Nodes and ContainsPackages look
 * down the tree, so only branches with a package somewhere below them are exposed. CompareTo
 * orders siblings by their position in the parent's Nodes list; otherwise it puts additional nodes
 * after regular ones and falls back to an ordinal Name comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
	class ViewNode : IViewNode, IComparable
	{
		private readonly List<string> includePatterns = new List<string>();
		private readonly List<ViewNode> viewNodes = new List<ViewNode>();
		private readonly List<IPackageManifest> packageManifests = new List<IPackageManifest>();
		private readonly Dictionary<CultureInfo, string> culturedTexts = new Dictionary<CultureInfo, string>();

		public string Name { get; set; }

		/// <summary>
		/// Falls back from the exact culture to the invariant-culture text and then to Name; no
		/// parent culture is tried.
		/// </summary>
		public string GetText(CultureInfo culture)
		{
			if (culturedTexts.ContainsKey(culture))
			{
				return culturedTexts[culture];
			}
			if (culturedTexts.ContainsKey(CultureInfo.InvariantCulture))
			{
				return culturedTexts[CultureInfo.InvariantCulture];
			}
			return Name;
		}
		
		public string ContentType { get; set; }

		/// <summary>
		/// True when this node or any descendant holds at least one manifest; the check recurses
		/// through all children.
		/// </summary>
		public bool ContainsPackages
		{
			get
			{
				const bool containsPackages = true;
				if (packageManifests.Count > 0)
				{
					return containsPackages;
				}

				foreach (ViewNode viewNode in viewNodes)
				{
					if (viewNode.ContainsPackages)
					{
						return containsPackages;
					}
				}	
				return !containsPackages;
			}
		}

		public Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> PackageManifests
		{
			get
			{
				// Sorts the stored list in place by ordinal Name on every read, so the insertion
				// order is lost after the first access.
				packageManifests.Sort(ComparePackageManifests);
				return new ReadOnlyCollection<IPackageManifest>(packageManifests);
			}
		}

		public Lanrovel.Engineering.IReadOnlyCollection<IViewNode> Nodes
		{
			get
			{
				// Children with no package anywhere below them are left out.
				var nodes = new List<IViewNode>();
				foreach (ViewNode viewNode in viewNodes)
				{
					if (viewNode.ContainsPackages)
					{
						nodes.Add(viewNode);
					}
				}
				return new ReadOnlyCollection<IViewNode>(nodes);
			}
		}

		public ViewNode Parent { get; set; }

		public bool AdditionalNode { get; set; }

		public Lanrovel.Engineering.IReadOnlyCollection<string> InlcudePattern
		{
			get { return new ReadOnlyCollection<string>(includePatterns); }
		}

		public void SetText(CultureInfo culture, string text)
		{
			culturedTexts[culture] = text;
		}

		private static int ComparePackageManifests(IPackageManifest pm1, IPackageManifest pm2)
		{
			return string.Compare(pm1.Name, pm2.Name, StringComparison.Ordinal);
		}

		public void AddIncludePattern(string includePattern)
		{
			if (string.IsNullOrEmpty(includePattern))
			{
				return;
			}
			if (!includePatterns.Contains(includePattern))
			{
				includePatterns.Add(includePattern);
			}
		}

		public void AddViewNode(ViewNode viewNode)
		{
			if (viewNode == null)
			{
				return;
			}
			if (!viewNodes.Contains(viewNode))
			{
				viewNodes.Add(viewNode);
				// Parent is set only when the node is first added; a node already present is not
				// re-parented.
				viewNode.Parent = this;
			}
		}

		public void AddPackageManifest(IPackageManifest packageManifest)
		{
			if (packageManifest == null)
			{
				return;
			}
			if (!packageManifests.Contains(packageManifest))
			{
				packageManifests.Add(packageManifest);
			}
		}

		public void ClearPackageManifests()
		{
			packageManifests.Clear();
			foreach (ViewNode viewNode in viewNodes)
			{
				viewNode.ClearPackageManifests();
			}
		}

		/// <summary> Viewnodes sorted by Sequence (if on same level) or name </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				return 1;
			}

			try
			{
				var otherNode = obj as ViewNode;
				if (otherNode == null)
				{
					throw new ArgumentException("Object is not a ViewNode");
				}
				// Position ordering applies only when this node has a parent and neither node is
				// additional; the other node may have no parent. Positions come from Parent.Nodes,
				// which lists only children that contain packages.
				if (Parent != null && !AdditionalNode && !otherNode.AdditionalNode)
				{
					if (otherNode.Parent != null && Parent != otherNode.Parent)
					{
						throw new ArgumentException("Only ViewNodes at the same level (with the same parent) can be compared.");
					}

					var currentIndex = Parent.Nodes.IndexOf(this);
					var objIndex = Parent.Nodes.IndexOf(otherNode);
					return currentIndex.CompareTo(objIndex);
				}
				if (AdditionalNode && !otherNode.AdditionalNode)
				{
					return 1;
				}
				if (!AdditionalNode && otherNode.AdditionalNode)
				{
					return -1;
				}
				return string.Compare(Name, otherNode.Name, StringComparison.Ordinal);
			}
			catch
			{
				// Every exception, including the ArgumentExceptions thrown above for a wrong type
				// or a different parent, ends here and gives 1.
				return 1;
			}
		}
	}
}
