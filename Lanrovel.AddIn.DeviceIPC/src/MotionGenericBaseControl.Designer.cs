using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Lanrovel.Gui.MotionControlBase;

namespace Lanrovel.AddIn.DeviceIPC
{
    partial class MotionGenericBaseControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private readonly Dictionary<string, System.Drawing.Bitmap> typeToBitmapTable =
            new Dictionary<string, System.Drawing.Bitmap>
            {
                {"AXIS_REF_VIRTUAL",                  StringResources.VirtualAxis_16x16},
                {"AXIS_REF_VMA",                      StringResources.VirtualAxis_16x16},
                {"AXIS_REF_I700",                     StringResources.RealAxis_16x16},
                {"AXIS_REF_I700_SLOT1",               StringResources.RealAxis_16x16},
                {"AXIS_REF_9400HL",                   StringResources.RealAxis_16x16},
                {"AXIS_REF_ENC_FREE",                 StringResources.RealAxis_16x16},
                {"AXIS_REF_ENC_BPB",                  StringResources.RealAxis_16x16},
                {"AXIS_REF_I500_ETC",                 StringResources.RealAxis_16x16},
                {"AXIS_REF_I500_CAN",                 StringResources.RealAxis_16x16},
                {"AXES_GROUP_DELTA3_3DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_DELTA3_4DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_DELTA3_5DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_LINEARDELTA3_3DOF",      StringResources.AxisGroups_16x16},
                {"AXES_GROUP_LINEARDELTA3_4DOF",      StringResources.AxisGroups_16x16},
                {"AXES_GROUP_PORTAL_3DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_PORTAL_4DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_PORTAL_6DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_SCARA_3DOF",             StringResources.AxisGroups_16x16},
                {"AXES_GROUP_SCARA_4DOF",             StringResources.AxisGroups_16x16},
                {"AXES_GROUP_DELTA2_2DOF",            StringResources.AxisGroups_16x16},
                {"AXES_GROUP_BELTKINEMATIC_2DOF",     StringResources.AxisGroups_16x16},
                {"AXES_GROUP_ARTICULATEDP_4DOF",      StringResources.AxisGroups_16x16},
                {"AXES_GROUP_PALLETIZER_4DOF",        StringResources.AxisGroups_16x16},
                {"AXES_GROUP_ARTICULATEDROBOT_6DOF",  StringResources.AxisGroups_16x16},
                {"AXES_GROUP_GENERIC_4DOF",           StringResources.AxisGroups_16x16}
                };

        /// <summary>
        /// Create a label for Description
        /// </summary>
        /// <param name="control">parameter list control</param>
        /// <param name="label">label control</param>
        /// <param name="isMotionNode">true when it is a sub-tree node</param>
        private void AddLabel(IMotionMenuDescription control, Label label, bool isMotionNode)
        {
            label.Text = control.NodeName;
            label.Size = new System.Drawing.Size(200, LineDistance);
            label.Location = new System.Drawing.Point(StartPos + offset + 20, linePos);
            if (label is LinkLabel)
            {
                label.Tag = control;
                label.Click += buttonClick;
            }

            Controls.Add(label);
            PictureBox pic = new PictureBox();
            if (isMotionNode)
            {
                if (control.NodeType != null && typeToBitmapTable.ContainsKey(control.NodeType))
                {
                    pic.BackgroundImage = typeToBitmapTable[control.NodeType];
                }
                else
                {
                    pic.BackgroundImage = StringResources.directory_closed_16x16;
                }
            }
            pic.Size = new System.Drawing.Size(16, 16);
            pic.Location = new System.Drawing.Point(StartPos + offset, linePos);
            pic.BackgroundImageLayout = ImageLayout.None;
            Controls.Add(pic);
            linePos += LineDistance;
        }

        /// <summary>
        /// Recursive method to build the dependency tree for Motion
        /// </summary>
        /// <param name="description">Description of one Motion Node</param>
        private void BuildTree(IMotionMenuDescription description)
        {
            if (description.Index != null && description.Index.Count > 0)
            {
                if (startFlag)
                {
                    startFlag = false;
                    offset -= TabDistance;
                }
                else
                {
                    AddLabel(description, new LinkLabel(), true);
                }
            }
            else
            {
                if (startFlag)
                {
                    startFlag = false;
                    offset -= TabDistance;
                }
                else
                {
                    AddLabel(description, new Label(), true);
                }
            }

            if (description.SubMenus != null && description.SubMenuCount > 0)
            {
                // Increment offset
                offset += TabDistance;
                foreach (IMotionMenuDescription node in description.SubMenus)
                {
                    BuildTree(node);
                }

                // return - will restore offset
                offset -= TabDistance;
            }
        }

        /// <summary>
        /// click on button
        /// </summary>
        /// <param name="sender">Button causing the event</param>
        /// <param name="e">not used</param>
        private void buttonClick(object sender, System.EventArgs e)
        {
            OpenNewControl(sender);
        }

        /// <summary>
        /// Disposes the parameters.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionGenericBaseControl));
            this.SuspendLayout();
            // 
            // MotionGenericBaseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MotionGenericBaseControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
