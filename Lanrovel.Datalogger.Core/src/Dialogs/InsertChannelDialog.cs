/*
 * Shows a dialog where the user picks a device from the component hierarchy and then one of its
 * parameters, and builds an IVariable from that choice. The constructor fills a tree from the
 * component XML that IEngineerService supplies, stores each element in its tree node's Tag, and
 * selects a starting node. Selecting a device node asks IDeviceOperations for that device's
 * parameter hierarchy and loads it into the parameter list. Tree selection is blocked while the
 * list is still loading. The list's selection events decide whether OK is enabled and which XML
 * item is current. Clicking OK combines that item with the stored device fields into the Variable
 * the caller reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public class InsertChannelDialog : Form
    {
        #region Private Fields

        private ISession session;
        private bool showDeviceHierarchy = true;
        private int originalWidth;
        private Point originalLocation;
        /// <summary>
        /// Parameter element last chosen in the list; btnOk_Click reads its code, subcode,
        /// bitnumber and displaycode attributes.
        /// </summary>
        private XmlNode currentXmlNode;
        private IVariable variable;
        private ImageList imagesComponent = new ImageList();
        /// <summary>
        /// Maps a component's systemname to its index in imagesComponent, so each distinct
        /// systemname adds only one image.
        /// </summary>
        private Dictionary<string, int> dictComponentImages = new Dictionary<string, int>();
        /// <summary>
        /// The three selected-device fields are set together by treeComponent_AfterSelect for
        /// device nodes and passed unchanged to GetCodeIndexedVariable on OK.
        /// </summary>
        private string selectedDeviceName = string.Empty;
        private string selectedDeviceDisplayName = string.Empty;
        private IDeviceIdentity selectedDeviceIdentity;

        #endregion Private Fields

        #region Public Constructors

        public InsertChannelDialog(ISession session, bool showComponentHierarchy)
        {
            // Must be assigned before InitializeComponent, which passes this.session to the
            // ParameterList constructor.
            this.session = session;

            InitializeComponent();

            // Captured after InitializeComponent so the ShowDeviceHierarchy setter can restore or
            // shrink from the designed width.
            this.originalWidth = this.Width;
            this.originalLocation = this.parameterListVariables.Location;

            this.treeComponent.ImageList = this.imagesComponent;

            ShowDeviceHierarchy = showComponentHierarchy;

            this.LoadComponentHierarchyFromXml();

            this.parameterListVariables.ImageList = session.GetSystemService<IEngineerService>().GetVariableImageList;

            // select first node, the device itself
            if (this.treeComponent.Nodes[0].Nodes.Count == 1) // contains the device only, select it
            {
                // Calls the handler directly, so the tree's own selection is not changed. The
                // lookups below assume the hierarchy produced at least one root component; an
                // empty tree makes Nodes[0] throw.
                treeComponent_AfterSelect(null, new TreeViewEventArgs(this.treeComponent.Nodes[0].Nodes[0]));
            }
            else // contains gateway -> device
            {
                treeComponent_AfterSelect(null, new TreeViewEventArgs(this.treeComponent.Nodes[0]));
            }

            this.parameterListVariables.SelectionChanged += new EventHandler(parameterListVariables_SelectionChanged);
            this.parameterListVariables.ItemDoubleClick += new EventHandler(parameterListVariables_ItemDoubleClick);
            this.parameterListVariables.PopulateListViewCompletedInThread += new EventHandler(parameterListVariables_PopulateListViewCompletedInThread);
            this.parameterListVariables.PopulateListViewStarted += new EventHandler(parameterListVariables_PopulateListViewStarted);
        }

        #endregion Public Constructors

        #region Public Properties

        public IVariable Variable
        {
            get { return this.variable; }
        }

        #endregion Public Properties

        #region Private Properties

        private bool ShowDeviceHierarchy
        {
            get { return this.showDeviceHierarchy; }
            set
            {
                this.showDeviceHierarchy = value;
                if (this.showDeviceHierarchy)
                {
                    splitContainerVertical.Panel1Collapsed = false;
                    this.Width = this.originalWidth;
                }
                else
                {
                    splitContainerVertical.Panel1Collapsed = true;
                    // The form narrows by the tree's width; for example, a 600-pixel form with a
                    // 200-pixel tree becomes 400 pixels wide.
                    this.Width = this.originalWidth - this.treeComponent.Width;
                }
            }
        }

        #endregion Private Properties

        #region Public Methods

        public void LoadComponentHierarchyFromXml()
        {
            try
            {
                XmlDocument xmlComponent = session.GetSystemService<IEngineerService>().GetComponentHierarchy;

                this.treeComponent.SuspendLayout();

                this.treeComponent.Nodes.Clear();
                // Enumerates the document's top-level nodes; AddComponentNode ignores anything
                // that is not a Component element.
                foreach (XmlNode node in xmlComponent)
                {
                    //Build the tree node by node.
                    AddComponentNode(node, this.treeComponent.Nodes);
                }

                this.treeComponent.ResumeLayout();
                // Runs after ResumeLayout so the fully built tree is expanded in one pass.
                this.treeComponent.ExpandAll();
            }
            catch (XmlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void parameterListVariables_ItemDoubleClick(object sender, EventArgs e)
        {
            // PerformClick only raises Click while the button can be selected, so double-clicking
            // while OK is disabled does nothing. Because btnOk has DialogResult OK, a successful
            // click also closes the dialog.
            btnOk.PerformClick();
        }

        private void parameterListVariables_SelectionChanged(object sender, EventArgs e)
        {
            XmlNode node = null;

            node = parameterListVariables.SelectedParameter;

            if (node != null)
            {
                // MenuDescription rows cannot be inserted. OK is disabled but currentXmlNode keeps
                // its previous value, and a null selection changes nothing.
                if (node.Name == "MenuDescription")
                {
                    btnOk.Enabled = false;
                }
                else
                {
                    this.currentXmlNode = node;
                    btnOk.Enabled = true;
                }
            }
        }

        private void parameterListVariables_PopulateListViewCompletedInThread(object sender, EventArgs e)
        {
            // Ends the wait cursor that treeComponent_AfterSelect left on while the list was still
            // loading.
            Application.UseWaitCursor = false;
            Application.DoEvents();
        }

        private void parameterListVariables_PopulateListViewStarted(object sender, EventArgs e)
        {
            // Keeps OK disabled until the user selects an item from the newly loaded list.
            btnOk.Enabled = false;
        }

        private void AddComponentNode(XmlNode node, TreeNodeCollection treeNodes)
        {
            // Non-Component nodes are skipped together with everything beneath them. A Component
            // without displayname or systemname attributes throws.
            if (node.NodeType == XmlNodeType.Element && node.Name == "Component")
            {
                TreeNode newTreeNode = treeNodes.Add(node.Attributes["displayname"].Value);

                int imageIndex = GetImage(node.Attributes["systemname"].Value, node);
                newTreeNode.ImageIndex = imageIndex;
                newTreeNode.SelectedImageIndex = imageIndex;
                // The element is kept in Tag because treeComponent_AfterSelect reads the device
                // attributes from it.
                newTreeNode.Tag = node;

                if (node.HasChildNodes == true)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        AddComponentNode(subNode, newTreeNode.Nodes);
                    }
                }
            }
        }

        private int GetImage(string deviceSystemName, XmlNode node)
        {
            int imagesIndex = -1;

            // The first node with a given systemname determines the image for every later node
            // with that name.
            if (dictComponentImages.ContainsKey(deviceSystemName) == true)
            {
                imagesIndex = dictComponentImages[deviceSystemName];
            }
            else
            {
                Image deviceImage = session.GetSystemService<IEngineerService>().GetComponentImage(GetDeviceIdentity(node), node.Attributes["displayname"].Value);
                imagesComponent.Images.Add(deviceImage);
                // The new image is appended last, so its index is Count - 1; with two images
                // already cached, it gets index 2.
                imagesIndex = imagesComponent.Images.Count - 1;
                dictComponentImages.Add(deviceSystemName, imagesIndex);
            }
            return imagesIndex;
        }

        /// <summary>
        /// The device's identity, as the host's component hierarchy serializes it; none for a node that is not a device.
        /// </summary>
        private static IDeviceIdentity GetDeviceIdentity(XmlNode node)
        {
            string identity = node.Attributes["deviceidentity"].Value;
            // An empty deviceidentity attribute yields null; otherwise the attribute's text is
            // deserialized as a DeviceIdentity.
            return string.IsNullOrEmpty(identity) ? null : (IDeviceIdentity)new XmlSerializer(typeof(DeviceIdentity)).Deserialize(new StringReader(identity));
        }

        private void treeComponent_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Prevents switching devices while a previous device's parameters are still being
            // loaded into the list.
            if (this.parameterListVariables.IsLoadingVariables == true)
            {
                e.Cancel = true;
            }
        }

        private void treeComponent_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                Application.UseWaitCursor = true;
                // DoEvents lets the wait cursor appear before the possibly slow parameter lookup
                // runs.
                Application.DoEvents();

                XmlNode node = (XmlNode)e.Node.Tag;

                bool isDevice;
                // A missing or unparsable value counts as not a device.
                isDevice = bool.TryParse(node.Attributes["isdevice"].Value, out isDevice) ? isDevice : false;

                if (isDevice == true)
                {
                    selectedDeviceName = node.Attributes["systemname"].Value;
                    selectedDeviceDisplayName = node.Attributes["displayname"].Value;
                    selectedDeviceIdentity = GetDeviceIdentity(node);

                    XmlDocument xmlCodeIndex = this.session.GetSystemService<IDeviceOperations>().GetParametersHierarchy(selectedDeviceIdentity);
                    this.parameterListVariables.LoadVariablesFromXml(xmlCodeIndex);
                }
                else
                {
                    // Non-device nodes such as gateways show an empty parameter list.
                    this.parameterListVariables.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // If the list is still populating, the cursor stays busy until
                // parameterListVariables_PopulateListViewCompletedInThread resets it.
                if (this.parameterListVariables.IsLoadingVariables == false)
                {
                    Application.UseWaitCursor = false;
                    Application.DoEvents();
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bool isBitwise = false;
            bool isProEp = true;
            int bitnumber = -1;

            int code;
            // An unparsable code or subcode becomes -1.
            code = int.TryParse(currentXmlNode.Attributes["code"].Value, out code) ? code : -1;

            int subcode;
            subcode = int.TryParse(currentXmlNode.Attributes["subcode"].Value, out subcode) ? subcode : -1;

            // A SubMenuItem is a single bit of its parent code, so it is marked bitwise and its
            // bitnumber is read (-1 if unparsable).
            if (currentXmlNode.Name == "SubMenuItem")
            {
                isBitwise = true;
                bitnumber = int.TryParse(currentXmlNode.Attributes["bitnumber"].Value, out bitnumber) ? bitnumber : -1;
            }

            // Case-insensitive, so a displaycode starting with "I" or "i" clears isProEp; any
            // other first character leaves it true.
            if ((currentXmlNode.Attributes["displaycode"].Value.StartsWith("I", true, CultureInfo.CurrentCulture)))
            {
                isProEp = false;
            }

            // The result is kept in variable for the Variable property. SelectionChanged enables
            // OK only after it has stored currentXmlNode.
            variable = this.session.GetSystemService<IDeviceOperations>().GetCodeIndexedVariable(
                selectedDeviceDisplayName, selectedDeviceName, selectedDeviceIdentity, code, subcode, isBitwise, bitnumber, isProEp);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Tells the parameter list that its parent form is closing.
            this.parameterListVariables.IsParentFormClosing = true;
        }

        #endregion

        #region [ designer generated code ]
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SplitContainer splitContainerHorizontal;
        private System.Windows.Forms.SplitContainer splitContainerVertical;
        internal System.Windows.Forms.TreeView treeComponent;
        /// <summary>
        /// Built in InitializeComponent with the dialog's session, which is why the constructor
        /// sets session first.
        /// </summary>
        private Controls.ParameterList parameterListVariables;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructs ParameterList with this.session, so session must already be set when this
        /// runs. It also wires SelectionChanged and ItemDoubleClick for the list and the
        /// BeforeSelect and AfterSelect handlers for the tree.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertChannelDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.splitContainerHorizontal = new System.Windows.Forms.SplitContainer();
            this.splitContainerVertical = new System.Windows.Forms.SplitContainer();
            this.treeComponent = new System.Windows.Forms.TreeView();
            this.parameterListVariables = new Lanrovel.Datalogger.Core.Controls.ParameterList(this.session);
            this.splitContainerHorizontal.Panel1.SuspendLayout();
            this.splitContainerHorizontal.SuspendLayout();
            this.splitContainerVertical.Panel1.SuspendLayout();
            this.splitContainerVertical.Panel2.SuspendLayout();
            this.splitContainerVertical.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // splitContainerHorizontal
            // 
            resources.ApplyResources(this.splitContainerHorizontal, "splitContainerHorizontal");
            this.splitContainerHorizontal.Name = "splitContainerHorizontal";
            // 
            // splitContainerHorizontal.Panel1
            // 
            this.splitContainerHorizontal.Panel1.Controls.Add(this.splitContainerVertical);
            // 
            // splitContainerVertical
            // 
            resources.ApplyResources(this.splitContainerVertical, "splitContainerVertical");
            this.splitContainerVertical.Name = "splitContainerVertical";
            // 
            // splitContainerVertical.Panel1
            // 
            this.splitContainerVertical.Panel1.Controls.Add(this.treeComponent);
            // 
            // splitContainerVertical.Panel2
            // 
            this.splitContainerVertical.Panel2.Controls.Add(this.parameterListVariables);
            // 
            // treeComponent
            // 
            resources.ApplyResources(this.treeComponent, "treeComponent");
            this.treeComponent.HideSelection = false;
            this.treeComponent.Name = "treeComponent";
            this.treeComponent.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeComponent_BeforeSelect);
            this.treeComponent.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeComponent_AfterSelect);
            // 
            // parameterListVariables
            // 
            resources.ApplyResources(this.parameterListVariables, "parameterListVariables");
            this.parameterListVariables.Name = "parameterListVariables";
            this.parameterListVariables.SelectionChanged += new System.EventHandler(this.parameterListVariables_SelectionChanged);
            this.parameterListVariables.ItemDoubleClick += new System.EventHandler(this.parameterListVariables_ItemDoubleClick);
            // 
            // InsertChannelDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.splitContainerHorizontal);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertChannelDialog";
            this.ShowInTaskbar = false;
            this.splitContainerHorizontal.Panel1.ResumeLayout(false);
            this.splitContainerHorizontal.ResumeLayout(false);
            this.splitContainerVertical.Panel1.ResumeLayout(false);
            this.splitContainerVertical.Panel2.ResumeLayout(false);
            this.splitContainerVertical.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
