/*
 * Builds a display tree of package manifests below one root node, with one content node per
 * content type and nested nodes beneath. Import reads the tree from a PackageDictionaryView XML
 * file, taking localized node texts from its Strings section and regular-expression module
 * patterns from Include elements. Update then places each manifest on the node whose pattern
 * matches one of its modules. Failing that, it goes under its content node along the display path
 * the manifest supplies, and missing nodes are created on the way. The manifest-to-node map filled
 * by Update lets GetViewNodesPath return the path for a manifest.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Lanrovel.Implementations.Packages.Model
{
    internal class PackageDictionaryView : IPackageDictionaryView
    {
        private const string PackageDirectoryViewNode = "PackageDictionaryView";
        private const string PackagesNode = "Packages";
        private const string ContentNode = "Content";
        private const string NodeNode = "Node";
        private const string IncludeNode = "Include";
        private const string TextAttribute = "Text";
        private const string TypeAttribute = "Type";
        private const string ModuleAttribute = "Module";
        /// <summary>
        /// Root of the tree. Content nodes are added beneath it, but it is not part of the paths
        /// GetViewNodesPath returns.
        /// </summary>
        private readonly ViewNode packagesNode;
        /// <summary>
        /// Top-level nodes, one per content type, either read from the view file or created on
        /// demand by GetContentViewNode.
        /// </summary>
        private readonly List<ViewNode> contentNodes = new List<ViewNode>();
        private readonly Dictionary<IPackageManifest, ViewNode> packageManifests = new Dictionary<IPackageManifest, ViewNode>();
        /// <summary>
        /// Maps pattern text to the node that first declared it in the view file.
        /// </summary>
        private readonly Dictionary<string, ViewNode> includePatterns = new Dictionary<string, ViewNode>();
        private readonly List<CultureInfo> cultures = new List<CultureInfo>();
        /// <summary>
        /// Caches Regex objects by pattern text, so each pattern is compiled once.
        /// </summary>
        private readonly Dictionary<string, Regex> regularExpressions = new Dictionary<string, Regex>();

        public PackageDictionaryView()
        {
            this.PackagesNodeText = string.Empty;
            this.PackagesNodeText = Resources.Packages;
            this.packagesNode = new ViewNode()
            {
                Name = this.PackagesNodeText
            };
        }

        public Lanrovel.Engineering.IReadOnlyCollection<IViewNode> ContentNodes
        {
            get
            {
                // Only content nodes whose ContainsPackages is true are returned, in a list built
                // anew on each call.
                List<IViewNode> viewNodeList = new List<IViewNode>();
                foreach (ViewNode contentNode in this.contentNodes)
                {
                    if (contentNode.ContainsPackages)
                        viewNodeList.Add(contentNode);
                }
                return new ReadOnlyCollection<IViewNode>(viewNodeList);
            }
        }
        
        public string PackagesNodeText { get; private set; }

        public Lanrovel.Engineering.IReadOnlyCollection<IViewNode> GetViewNodesPath(IPackageManifest packageManifest)
        {
            // Returns null when Update has not placed the manifest.
            if (!this.packageManifests.ContainsKey(packageManifest)) return null;
            
            ViewNode parent = this.packageManifests[packageManifest];
            
            if (parent == null) return null;
            List<IViewNode> viewNodeList = new List<IViewNode>()
            {
                parent
            };
            // Climbs from the manifest's node until it reaches a node with a ContentType,
            // inserting each node at the front. The result runs from the content node down to the
            // holding node, e.g. [Firmware, Group, Sub] for a manifest on Sub. The root above the
            // content node is not included.
            while (parent.ContentType == null)
            {
                parent = parent.Parent;
                viewNodeList.Insert(0, parent);
            }

            return new ReadOnlyCollection<IViewNode>(viewNodeList);
        }

        /// <summary>
        /// Returns null rather than creating a node. The manifest overload below creates missing
        /// ones.
        /// </summary>
        public IViewNode GetContentViewNode(string contentType)
        {
            foreach (ViewNode contentNode in this.contentNodes)
            {
                if (contentNode.ContentType == contentType)
                    return contentNode;
            }

            return (IViewNode)null;
        }

        public IEnumerable<CultureInfo> Cultures
        {
            get
            {
                return this.cultures;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId="xmlDocument", Justification="Die XmlDocument ist nicht zum Verwerfen geeignet.")]
        public void Import(FileInfo viewFile)
        {
            // The three collections are cleared before the file is read, so an early return below
            // leaves an empty tree. The cultures are cleared only after the root element has been
            // checked.
            this.contentNodes.Clear();
            this.packageManifests.Clear();
            this.includePatterns.Clear();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(viewFile.FullName);
            if (xmlDocument.DocumentElement == null || xmlDocument.DocumentElement.Name != "PackageDictionaryView")
                return;
            // Cultures must be known before any node is created, since CreateViewNode stores a
            // text for each of them.
            this.SearchCultures(xmlDocument);
            XmlElement xmlElement = xmlDocument.DocumentElement["Packages"];
            if (xmlElement == null)
                return;
            string text = xmlElement.GetAttribute("Text");
            
            // The text is resolved for CultureSettings.Language, and the attribute value itself is
            // the fallback when no translation exists.
            if (!string.IsNullOrEmpty(text))
                this.PackagesNodeText = this.GetText(xmlDocument, text, CultureSettings.Language);
            
            var xmlNodeList = xmlElement.SelectNodes("Content");
            if (xmlNodeList == null || xmlNodeList.Count == 0)
                return;
            
            foreach (var node in xmlNodeList)
            {
                XmlElement element = node as XmlElement;

                if (element == null) continue;
                string attribute = element.GetAttribute("Type");
                
                // Content elements without a Type are skipped together with all their nested
                // nodes.
                if (string.IsNullOrEmpty(attribute)) continue;
                
                ViewNode viewNode = this.CreateViewNode(xmlDocument, element, attribute);
                this.contentNodes.Add(viewNode);
                packagesNode.AddViewNode(viewNode);
                this.ReadNodes(xmlDocument, element, viewNode);
            }
        }

        private void SearchCultures(XmlDocument doc)
        {
            this.cultures.Clear();

            if (doc.DocumentElement == null) return;
            XmlNodeList xmlNodeList = doc.DocumentElement.SelectNodes("Strings/String/Text");
            
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                foreach (var node in xmlNodeList)
                {
                    XmlElement element = node as XmlElement;

                    if (element == null) continue;
                    var attribute = element.GetAttribute("lang");

                    if (string.IsNullOrEmpty(attribute)) continue;
                    
                    // Each distinct valid lang value becomes a culture. Names the CultureInfo
                    // constructor rejects are skipped.
                    try
                    {
                        CultureInfo cultureInfo = new CultureInfo(attribute);
                        if (!this.cultures.Contains(cultureInfo))
                            this.cultures.Add(cultureInfo);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }

            // The invariant culture is appended last whenever the document has a root, so after
            // such a call the list is not empty.
            this.cultures.Add(CultureInfo.InvariantCulture);
        }

        public void Update(Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> packages)
        {
            // Nodes stay in place between calls, including those an earlier Update created. Only
            // the manifest assignments and the manifest map are cleared.
            foreach (ViewNode contentNode in this.contentNodes)
                contentNode.ClearPackageManifests();
            this.packageManifests.Clear();
            
            foreach (IPackageManifest package in packages)
            {
                // A matching include pattern takes precedence over the manifest's own display
                // path.
                ViewNode view = this.SearchViewNode(package);
                
                if (view != null)
                {
                    this.AddPackageManifest(view, package);
                    continue;
                }
                
                ViewNode viewNode = (ViewNode)this.GetContentViewNode(package);
                // The invariant display names decide the placement. ["A", "B"] puts the manifest
                // on Content > A > B, and a second manifest with ["A", "C"] reuses A and adds C. A
                // null path attaches the manifest to the content node itself.
                Lanrovel.Engineering.IReadOnlyCollection<string> displayNodes = package.GetDisplayNodes(CultureSettings.InvariantSettings);
                
                if (displayNodes != null)
                {
                    int level = 0;
                    foreach (string nodeName in (IEnumerable<string>)displayNodes)
                    {
                        ViewNode childNode = null;
                        
                        if (viewNode.Nodes != null)
                        {
                            foreach (ViewNode existingNode in viewNode.Nodes.OfType<ViewNode>())
                            {
                                // Children are matched by Name, and the first child with the same
                                // name is reused.
                                if (existingNode.Name != nodeName) continue;
                                
                                childNode = existingNode;
                                break;
                            }
                        }
                        
                        if (childNode == null)
                        {
                            childNode = new ViewNode()
                            {
                                Name = nodeName,
                                AdditionalNode = true
                            };
                            // Each culture's text for the new node comes from the same position in
                            // that culture's path. A culture whose path is shorter leaves that
                            // text unset.
                            foreach (CultureInfo culture in package.Cultures)
                            {
                                List<string> culturePath = package.GetDisplayNodes(culture).ToList();
                                
                                if (culturePath.Count > level)
                                    childNode.SetText(culture, culturePath[level]);
                            }

                            viewNode.AddViewNode(childNode);
                        }
                        
                        viewNode = childNode;
                        ++level;
                    }
                }
                
                this.AddPackageManifest(viewNode, package);
            }
        }

        public IViewNode GetContentViewNode(IPackageManifest packageManifest)
        {
            ViewNode node = null;
            foreach (ViewNode contentNode in this.contentNodes)
            {
                if (contentNode.ContentType != packageManifest.ContentForView) continue;
                
                node = contentNode;
                break;
            }
            
            if (node == null)
            {
                node = new ViewNode()
                {
                    ContentType = packageManifest.ContentForView,
                    AdditionalNode = true,
                    Name = packageManifest.GetContentText(CultureSettings.InvariantSettings)
                };

                foreach (CultureInfo cultures in packageManifest.Cultures)
                    node.SetText(cultures, packageManifest.GetContentText(cultures));
                
                this.contentNodes.Add(node);
                packagesNode.AddViewNode(node);

                // The view's culture list is empty only when SearchCultures has not run. In that
                // case the first manifest placed under a new content node seeds it from its
                // content texts.
                if (this.cultures.Count == 0)
                {
                    foreach (KeyValuePair<CultureInfo, string> contentText in (IEnumerable<KeyValuePair<CultureInfo, string>>)packageManifest.ContentTexts)
                        this.cultures.Add(contentText.Key);
                }
            }
            
            return node;
        }

        /// <summary>
        /// Finds a String element whose Text attribute equals the key and returns the inner text of
        /// its first Text child whose lang equals the culture name, ignoring case. Otherwise the
        /// key comes back unchanged. For the invariant culture the name is empty, so a Text child
        /// without a lang attribute matches, because GetAttribute returns an empty string for it.
        /// </summary>
        private string GetText(XmlDocument doc, string text, CultureInfo culture)
        {
            if (doc.DocumentElement == null)
                return text;
            
            if (string.IsNullOrEmpty(text))
                return text;
            
            var xmlNodeList = doc.DocumentElement.SelectNodes("Strings/String");
            if (xmlNodeList == null || xmlNodeList.Count == 0)
                return text;

            foreach (var stringNode in xmlNodeList)
            {
                XmlElement stringElement = stringNode as XmlElement;

                if (stringElement == null || stringElement.GetAttribute("Text") != text) continue;

                foreach (var node in stringElement.SelectNodes("Text"))
                {
                    XmlElement element = (XmlElement)node;
                
                    if (string.Compare(element.GetAttribute("lang"), culture.Name, StringComparison.OrdinalIgnoreCase) == 0)
                        return element.InnerText;
                }
            }
            
            return text;
        }

        private void AddPackageManifest(
          ViewNode viewNode,
          IPackageManifest packageManifest)
        {
            viewNode.AddPackageManifest(packageManifest);
            // The node always records the manifest, but the map keeps only the first node a
            // manifest was attached to.
            if (this.packageManifests.ContainsKey(packageManifest))
                return;
            this.packageManifests.Add(packageManifest, viewNode);
        }

        /// <summary>
        /// Returns the node that declared the first pattern found to match one of the manifest's
        /// module names, or null.
        /// </summary>
        private ViewNode SearchViewNode(IPackageManifest packageManifest)
        {
            foreach (KeyValuePair<string, ViewNode> includePattern in this.includePatterns)
            {
                Regex regex;
                
                if (this.regularExpressions.ContainsKey(includePattern.Key))
                {
                    regex = this.regularExpressions[includePattern.Key];
                }
                else
                {
                    regex = new Regex(includePattern.Key);
                    this.regularExpressions.Add(includePattern.Key, regex);
                }

                foreach (IPackageModule module in (IEnumerable<IPackageModule>)packageManifest.Modules)
                {
                    // Regex.Match is unanchored, so "IO" also matches "DigitalIO" unless it is
                    // written as "^IO$". An invalid pattern makes the Regex constructor throw
                    // ArgumentException out of Update.
                    if (!regex.Match(module.Name).Success)
                        continue;

                    ViewNode viewNode = includePattern.Value;
                    // Climbs to the nearest ancestor with a ContentType, stopping at the top if
                    // none has one.
                    for (; viewNode.ContentType == null && viewNode.Parent != null; viewNode = viewNode.Parent)
                    {
                    }

                    var content = viewNode.ContentType;
                    // A pattern only applies when its content node has the package's ContentForView type,
                    // so one module name can land in different trees per content.
                    if (content == packageManifest.ContentForView)
                        return includePattern.Value;
                }
            }
            return (ViewNode)null;
        }

        private void ReadNodes(
          XmlDocument doc,
          XmlElement element,
          ViewNode parentNode)
        {
            var xmlNodeList = element.SelectNodes("Node");
            if (xmlNodeList == null || xmlNodeList.Count == 0)
                return;

            foreach (var node in xmlNodeList)
            {
                XmlElement childElement = node as XmlElement;

                if (childElement == null) continue;
                // Passing null as the content type marks an inner node, which is how
                // GetViewNodesPath and SearchViewNode tell content nodes apart.
                ViewNode childNode = this.CreateViewNode(doc, childElement, null);
                parentNode.AddViewNode(childNode);
                var includeNodes = childElement.SelectNodes("Include");
                
                if (includeNodes != null && includeNodes.Count > 0)
                {
                    foreach (object includeNode in includeNodes)
                    {
                        string attribute = ((XmlElement)includeNode).GetAttribute("Module");

                        if (string.IsNullOrEmpty(attribute)) continue;
                        
                        // Each node records its own patterns, but the shared map keeps the first
                        // node for a pattern. A node's includes are registered before its children
                        // are read, so an outer node wins over a nested one with the same pattern.
                        childNode.AddIncludePattern(attribute);

                        if (!this.includePatterns.ContainsKey(attribute))
                            this.includePatterns.Add(attribute, childNode);
                    }
                }

                // The recursion follows the nesting of Node elements to any depth.
                this.ReadNodes(doc, childElement, childNode);
            }
        }

        private ViewNode CreateViewNode(XmlDocument doc, XmlElement node, string contentType)
        {
            string raw = node.GetAttribute("Text");
            // Name uses CultureSettings.Language, and the loop below stores a text for every
            // culture found by SearchCultures.
            var viewNode = new ViewNode()
            {
                Name = this.GetText(doc, raw, CultureSettings.Language),
                ContentType = contentType
            };
            
            foreach (CultureInfo cultureInfo in this.cultures)
            {
                var text = this.GetText(doc, raw, cultureInfo);
                viewNode.SetText(cultureInfo, text);
            }

            return viewNode;
        }
    }
}
