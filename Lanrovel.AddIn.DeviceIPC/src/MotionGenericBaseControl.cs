using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.AddIn.DeviceIPC
{
    /// <summary>
    /// A generic part of the motion control
    /// It will be used if no specific GUI is defined
    /// </summary>
    public partial class MotionGenericBaseControl : MotionBaseControl
    {
        /// <summary>
        /// Pixel layout: rows are 23 apart, each tree level indents by 30, and icons sit at
        /// StartPos + offset with their labels 20 further right.
        /// </summary>
        private const int StartPos = 5;
        private const int LineDistance = 23;
        private const int TabDistance = 30;

        private int offset;
        private int linePos;
        private bool startFlag;

        public MotionGenericBaseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initializes the user control extension
        /// </summary>
        /// <param name="motionControlHandler">The motion control handler.</param>
        /// <param name="indexList"></param>
        /// <param name="motionMenuDescription"></param>
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            if (motionMenuDescription != null)
            {
                offset = 0;
                // Rows start at y = 20; each added label moves the next row down by 23.
                linePos = 20;

                // if it is a control with directly visible elements build a line for each element
                if (motionMenuDescription.ControlList != null && motionMenuDescription.ControlListCount > 0)
                {
                    foreach (var control in motionMenuDescription.ControlList)
                    {
                        AddLabel(control, new LinkLabel(), false);
                    }
                    this.Dock = DockStyle.Fill;
                }

                // check if it is a single point (no expansion or navigation -> single control needs to be shown
                else if (motionMenuDescription.ControlList == null && motionMenuDescription.NodeType == null && motionMenuDescription.SubMenus != null)
                {
                    foreach (var node in motionMenuDescription.SubMenus)
                    {
                        AddLabel(node, new LinkLabel(), false);
                    }
                }

                else if (motionMenuDescription.SubMenus != null)
                {
                    // startFlag makes BuildTree skip the start node's label and take back one
                    // indent, so its children sit at offset 0 and grandchildren at 30.
                    startFlag = true;

                    // within the tree the start node should be visible, thats why the offset will be decremented in BuildTree
                    BuildTree(motionMenuDescription);
                    this.Dock = DockStyle.Fill;
                }
            }
            // The base class is initialized in every case, including a null description.
            base.Initialize(motionControlHandler, indexList, motionMenuDescription);
        }

        /// <summary>
        /// Opens the page of a clicked entry: the host's tree selects its node, which shows the page. The page replaces
        /// this control, the clicked entry with it, so the node is selected once the click is handled.
        /// </summary>
        private void OpenNewControl(object sender)
        {
            var menu = (sender as Control)?.Tag as IMotionMenuDescription;
            if (menu == null)
            {
                return;
            }

            BeginInvoke((Action)(() =>
            {
                (MotionControlHandler as MotionSettings.MotionSettingsAddInControl)?.SetSelectedNode(null, menu);
                (MotionControlHandler as MotionDiagnosisControl)?.SetSelectedNode(null, menu);
            }));
        }
    }
}
