/*
 * Loads an XML file into memory, rewrites parts of it, and saves it again with tab indentation.
 * LoadFrom must come first, since every other instance method works on the document and FileInfo
 * it stores. RenewErrorList and RenewMenueSN walk the element tree recursively and edit it in
 * place. CreateTreeNode mirrors the document as a WinForms tree, and ExportStrings collects the
 * CDATA text of elements carrying a RID attribute into a separate StringTable document.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;

namespace LFEDD
{
	/// <summary>
	/// Summary description for LFEDD.
	/// </summary>
	public class LFEDD
	{
		private FileInfo fileInfo;
		private XmlDocument xmlDocument;
		
		public LFEDD()
		{
		}
			
		public FileInfo FileInfo
		{
			get {return this.fileInfo; }
		}

		public XmlDocument XmlDocument
		{
			get {return this.xmlDocument;}
		}

		public void LoadFrom(FileInfo fileInfo)
		{
			this.fileInfo = fileInfo;
			this.xmlDocument = new XmlDocument();
			this.xmlDocument.Load (this.fileInfo.FullName);			
		}
		

		/// <summary>
		/// Saves the current in-memory document, not the loaded file, as UTF-8 with one tab per
		/// nesting level. The target may differ from the source file.
		/// </summary>
		public void WriteTo(FileInfo fileInfo)
		{
			XmlTextWriter xmlTextWriter = new XmlTextWriter(fileInfo.FullName,Encoding.UTF8);
			xmlTextWriter.Formatting = Formatting.Indented;
                        xmlTextWriter.Indentation = 1;
                        xmlTextWriter.IndentChar = '\t';
			this.xmlDocument.Save(xmlTextWriter);
			xmlTextWriter.Close();			
		}
		
		

		public void RenewErrorList()
		{
			this.correctErrorList (this.xmlDocument, this.xmlDocument);
		}

		
		/// <summary>
		/// Searches depth-first for ErrorList elements. Inside one, each child element whose name
		/// begins with "Error" is replaced by a new Error element, and the children of an ErrorList
		/// are not searched further.
		/// </summary>
		private void correctErrorList(XmlNode xmlNode, XmlDocument xmlDocument)
		{
                        if (xmlNode is XmlElement && xmlNode.Name == "ErrorList")
			{
				for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
				{
					XmlElement childElement = xmlNode.ChildNodes[i] as XmlElement;
					if (childElement != null)
					{
						if (childElement.Name.StartsWith("Error"))
						{
							XmlElement newErrorElement = xmlDocument.CreateElement("Error");									 
							// Each matched child must carry a RID attribute and either a Value or
							// a Number attribute; otherwise the lookup yields null and the member
							// access throws.
							XmlAttribute ridAttribute = childElement.Attributes["RID"].Clone() as XmlAttribute; 
							newErrorElement.Attributes.Append(ridAttribute);
					
							XmlAttribute numberAttribute = xmlDocument.CreateAttribute("Number");
							// Value takes precedence over Number, so <ErrorX RID="r1"
							// Value="7">txt</ErrorX> becomes <Error RID="r1"
							// Number="7">txt</Error>. Other attributes are dropped.
							if (childElement.Attributes["Value"]!=null)
							{
								numberAttribute.Value = childElement.Attributes["Value"].Value;
							}
							else
							{
								numberAttribute.Value = childElement.Attributes["Number"].Value;
							}
							newErrorElement.Attributes.Append(numberAttribute); 

							newErrorElement.InnerXml = childElement.InnerXml; 
					
							// Replacing at the same position keeps ChildNodes.Count unchanged, so
							// the index loop visits each original child once.
							xmlNode.ReplaceChild(newErrorElement, childElement);
						}					
					}								
				}
			}
			else
			{
				foreach (XmlNode node in xmlNode.ChildNodes)
				{
					XmlElement childElement = node as XmlElement;
					if (childElement !=null)
					{
						this.correctErrorList(childElement, xmlDocument);
					}		
				}			
			}			
		}

		/// <summary>
		/// Top-level nodes other than elements and comments, such as the XML declaration, are left
		/// out.
		/// </summary>
		public TreeNode CreateTreeNode()
		{
			TreeNode rootNode = new TreeNode (this.fileInfo.Name);
			foreach (XmlNode node in xmlDocument.ChildNodes)
			{
				XmlElement xmlElement = node as XmlElement;
				if (xmlElement != null)
				{
					rootNode.Nodes.Add (this.createTreeNodeOf(xmlElement));
				}

				XmlComment xmlComment = node as XmlComment;
				if (xmlComment != null)
				{
					rootNode.Nodes.Add (new TreeNode("<!-- "+ xmlComment.InnerText + " -->"));
				}
			}

			return rootNode;
		}

		/// <summary>
		/// Captions list the element name and each attribute as name='value'. Only child elements,
		/// CDATA sections and comments become child nodes, so plain text content is not shown.
		/// </summary>
		private TreeNode createTreeNodeOf(XmlElement xmlElement)
		{
			string attributeExpression = "";
			foreach (XmlAttribute xmlAttribute in xmlElement.Attributes)
			{
				attributeExpression = attributeExpression + " " + xmlAttribute.Name + "='" + xmlAttribute.Value + "'";
			}
			TreeNode treeNode = new TreeNode (xmlElement.Name + " "+ attributeExpression);

			foreach (XmlNode node in xmlElement.ChildNodes)
			{
				XmlElement childElement = node as XmlElement;
				if (childElement !=null)
				{
					treeNode.Nodes.Add (this.createTreeNodeOf(childElement));
				}
				XmlCDataSection childAsCDataSection = node as XmlCDataSection;
				if (childAsCDataSection != null)
				{
					treeNode.Nodes.Add (new TreeNode("CDATA: " + childAsCDataSection.Data));
				}			
				XmlComment childAsComment = node as XmlComment;
				if (childAsComment != null)
				{
					treeNode.Nodes.Add (new TreeNode("<!-- "+ childAsComment.InnerText + " -->"));
				}
			}
			return treeNode;
		}

		/// <summary>
		/// Turns a menu name into a system name. Listed punctuation and spaces become underscores,
		/// and umlauts and ß are spelled out, e.g. "Menü 1.2" gives "Menue_1_2".
		/// </summary>
		public static string CorrectStringForMenuSN(string input)
		{
			return 
				input.Replace(" ", "_")
				.Replace(".", "_")
				.Replace(";", "_")
				.Replace(":", "_")
				.Replace("-", "_")
				.Replace("=", "_")
				.Replace("/", "_")
				.Replace(@"\", "_")
				.Replace("(", "_")
				.Replace(")", "_")
				.Replace("ß", "ss")
				.Replace("ä", "ae")
				.Replace("ö", "oe")
				.Replace("ü", "ue")
				.Replace("Ä", "Ae")
				.Replace("Ö", "Oe")
				.Replace("Ü", "Ue");
		}


		public void RenewMenueSN()
		{
			foreach (XmlNode node in this.xmlDocument.ChildNodes)
			{
				XmlElement nodeAsXmlElement = node as XmlElement;
				if (nodeAsXmlElement != null)
				{
					this.createSystemNamesInSubMenus(nodeAsXmlElement);
				}
			}
		}
		
		/// <summary>
		/// A SubMenu whose first child is a Name element gets a fresh SystemName derived from that
		/// name; an existing SystemName is removed first, so it ends up replaced. The walk
		/// continues into all child elements, including nested SubMenus.
		/// </summary>
		private void createSystemNamesInSubMenus(XmlElement xmlElement)
		{
			if(xmlElement.Name.Equals("SubMenu"))
			{
				// FirstChild may be whitespace, a comment or missing; then firstChild is null and
				// the SubMenu gets no SystemName.
				XmlElement firstChild = xmlElement.FirstChild as XmlElement;
				if (firstChild != null && firstChild.Name.Equals("Name"))
				{
					if (xmlElement.Attributes["SystemName"]!=null)
					{
						xmlElement.RemoveAttribute("SystemName");
					}

					XmlAttribute sNAttribute = xmlDocument.CreateAttribute("SystemName");
					sNAttribute.Value = LFEDD.CorrectStringForMenuSN(firstChild.InnerText);
					xmlElement.Attributes.Append(sNAttribute); 
				}
			}
			foreach (XmlNode node in xmlElement.ChildNodes)
			{
				XmlElement childElement = node as XmlElement;
				if (childElement!=null)
				{
					this.createSystemNamesInSubMenus(childElement);
				}
			}
		}
		


		private void myValidationEventHandler(object sender, ValidationEventArgs e) 
		{
			MessageBox.Show (e.Message);
		}

		/// <summary>
		/// The StringTable root is appended to a fresh document, and its entries are flat and in
		/// document order regardless of nesting depth.
		/// </summary>
		public XmlDocument ExportStrings()
		{
			XmlDocument resultDocument = new XmlDocument();

			resultDocument = new XmlDocument();
			resultDocument.CreateXmlDeclaration("1.0", "UTF-8", "no");
			XmlElement resultDocumentRootElment;
			resultDocumentRootElment = resultDocument.CreateElement("StringTable");
			resultDocument.AppendChild (resultDocumentRootElment);
			exportStrings(this.xmlDocument.DocumentElement, resultDocumentRootElment, resultDocument);

			return resultDocument;
		}

		/// <summary>
		/// Only an element with RID whose first child is a CDATA section produces an Entry. An
		/// element with RID but other first content is skipped by continue, without descending into
		/// its children, while elements without RID are still searched.
		/// </summary>
		private static void exportStrings(XmlElement xmlElement, XmlElement xmlStringTableParent, XmlDocument xmlDocument)
		{			
			for (int i = 0; i < xmlElement.ChildNodes.Count; i++)
			{
				XmlNode childNode = xmlElement.ChildNodes.Item(i);
				if (childNode is XmlElement)
				{
					XmlElement childElement = childNode as XmlElement; 
					if (childElement.HasAttribute("RID"))
					{
						if (!(childElement.FirstChild is XmlCDataSection))
						{
							continue;
						}

						XmlCDataSection childAsCData = childElement.FirstChild as XmlCDataSection;
							
						XmlElement entryElement = xmlDocument.CreateElement("Entry");			
						xmlStringTableParent.AppendChild (entryElement);

						string rid = childElement.GetAttribute("RID");

						XmlAttribute ridAttribute = xmlDocument.CreateAttribute("RID");
						ridAttribute.Value = rid;
						entryElement.Attributes.Append(ridAttribute);

						XmlCDataSection entryCData = xmlDocument.CreateCDataSection (childAsCData.Data);
						entryElement.AppendChild (entryCData);
					}					
					if (0 < xmlElement.ChildNodes.Count)
					{
						exportStrings(childElement, xmlStringTableParent, xmlDocument);
					}
				}				
			}
		}

		

		
	}
}
