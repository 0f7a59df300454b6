/*
 * Maps motion-object type strings to the controls the GUI shows for settings and for diagnosis.
 * Two instance dictionaries hold these mappings and are exposed through the properties that
 * IMotionControlFactory requires. The settings table maps each type string to one of the static
 * control arrays below, so keys that share an array also share the same info objects, across every
 * factory instance. The diagnosis table maps each type string to a single info object, newly
 * created for each key and each factory. A type string missing from a table has no entry, so an
 * indexer lookup for it throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.SignalflowToolbox;

namespace Lanrovel.Gui.MotionControls
{
	public class MotionControlFactory : IMotionControlFactory
	{
        #region Infos

        /// <summary>
        /// Returns the live dictionary rather than a copy, so adding or removing entries through
        /// this property changes this factory's table.
        /// </summary>
        public Dictionary<string, IMotionControlInfo[]> MotionSettingsTypeTable => motionSettingsTypeTable;

        /// <summary>
        /// Every axis type, including the virtual and encoder types, maps to the real-drive
        /// diagnosis info, and every axes-group type maps to the group diagnosis info.
        /// </summary>
        public Dictionary<string, IMotionControlInfo> MotionDiagnosisTypeTable => motionDiagnosisTypeTable;

        #endregion

        #region Control lists

        /// <summary>
        /// Every control list keeps null at index 0, so the first real control sits at index 1 and
        /// code walking these arrays meets a null first. This list serves both the AXIS_REF_VIRTUAL
        /// and AXIS_REF_VMA keys.
        /// </summary>
        private static readonly IMotionControlInfo[] ControlList_Virtual =
		{
			null,
			new Axis_MechanicData_VirtDriveInfo(),
			new Axis_BasicSettingsInfo()
		};
		/// <summary>
		/// Shared by AXIS_REF_I700 and AXIS_REF_I700_SLOT1, which therefore receive the same array
		/// instance and the same info objects.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_i700 = 
		{
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BasicSettingsInfo(), 
			new Axis_HomingInfo(),
			new Axis_BrakeInfo(),
			new Axis_PosControlerInfo()
		};
		private static readonly IMotionControlInfo[] ControlList_9400HL = 
		{ 
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BasicSettingsInfo(), 
			new Axis_HomingInfo(),
			new Axis_PosControlerInfo()
		}; //Without Brake
		/// <summary>
		/// Same contents as the i700 and i900 lists, but a separate array, so its info objects are
		/// distinct instances.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_i500 = 
		{ 
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BasicSettingsInfo(), 
			new Axis_HomingInfo(), 
			new Axis_BrakeInfo(), 
			new Axis_PosControlerInfo()
		};
		/// <summary>
		/// The CAN variant carries only mechanic data and brake controls, with no basic settings,
		/// homing or position-controller entries.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_i500Can = 
		{ 
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BrakeInfo()
		};
		/// <summary>
		/// Used for AXIS_REF_I900_DRIVE. It has the same contents as the 9400HL list, with no brake
		/// entry, but is a separate array with its own instances.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_i900Target = 
		{
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BasicSettingsInfo(), 
			new Axis_HomingInfo(),
			new Axis_PosControlerInfo()
		};
		private static readonly IMotionControlInfo[] ControlList_i900 = 
		{ 
			null,
			new Axis_MechanicData_RealDriveInfo(), 
			new Axis_BasicSettingsInfo(), 
			new Axis_HomingInfo(), 
			new Axis_BrakeInfo(), 
			new Axis_PosControlerInfo()
		};
		/// <summary>
		/// Shared by AXIS_REF_ENC_FREE, AXIS_REF_ENC_BPB and AXIS_REF_ENC_I900_ECAT.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_Encoder = 
		{
			null,
			new Axis_MechanicData_EncoderInfo(),
			new Encoder_BasicSettingsInfo()
		};
		/// <summary>
		/// Unlike the other encoder list, this one has only the mechanic-data control and no
		/// basic-settings control.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlList_Encoderi900Target = 
		{
			null,
			new Axis_MechanicData_EncoderInfo(),
		};

		/// <summary>
		/// The axes-group lists start with the connected-drives control and end with the group
		/// basic settings, with a kinematics-specific mechanic-data control between them where one
		/// exists.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlListScara4 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupScara4MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListScara3 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupScara3MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
	    /// <summary>
	    /// The portal lists have no mechanic-data entry. The 3, 4 and 6 DOF variants have identical
	    /// contents but are kept as separate arrays.
	    /// </summary>
	    private static readonly IMotionControlInfo[] ControlListPortal3 =
	    {
	        null,
	        new AxesGroupConnectedDrivesInfo(),
	        new AxesGroupBasicSettingsInfo()
	    };
		private static readonly IMotionControlInfo[] ControlListPortal4 =
		{
			null,
		    new AxesGroupConnectedDrivesInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListPortal6 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListDelta2 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupDelta2MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListDelta3 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupDelta3MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		/// <summary>
		/// Same contents as the 3 DOF delta list, while being a distinct array with its own
		/// instances.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlListDelta3_4dof =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupDelta3MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListLinearDelta3 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupLinearDelta3MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		/// <summary>
		/// Same contents as the 3 DOF linear-delta list, as a separate array.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlListLinearDelta3_4dof =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupLinearDelta3MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListDelta3_5dof =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupDelta3_5dofMechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListBeltKin2 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupBeltKin2MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		/// <summary>
		/// Serves both the ARTICULATEDP_4DOF and PALLETIZER_4DOF keys.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlListArticulatedP4 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupArticulatedP4MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		private static readonly IMotionControlInfo[] ControlListArticular6 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupArticular6MechanicDataInfo(),
			new AxesGroupBasicSettingsInfo()
		};
		/// <summary>
		/// Like the portal lists, this list has no mechanic-data control.
		/// </summary>
		private static readonly IMotionControlInfo[] ControlListGeneric4 =
		{
			null,
			new AxesGroupConnectedDrivesInfo(),
			new AxesGroupBasicSettingsInfo()
		};
        #endregion

        #region Settings support

        /// <summary>
        /// Built once per factory instance, but its values point at the static arrays above. The
        /// collection initializer calls Add, so a duplicated key would throw ArgumentException when
        /// the factory is constructed. Keys use the default ordinal, case-sensitive comparer, so a
        /// lookup with different casing finds nothing.
        /// </summary>
        readonly Dictionary<string, IMotionControlInfo[]> motionSettingsTypeTable = new Dictionary<string, IMotionControlInfo[]>()
		{
			{"AXIS_REF_VIRTUAL", ControlList_Virtual},
			{"AXIS_REF_VMA", ControlList_Virtual},
			{"AXIS_REF_I700", ControlList_i700},
			{"AXIS_REF_I700_SLOT1", ControlList_i700},
			{"AXIS_REF_9400HL", ControlList_9400HL},
			{"AXIS_REF_ENC_FREE", ControlList_Encoder},
			{"AXIS_REF_ENC_BPB", ControlList_Encoder},
			{"AXIS_REF_I500_ETC", ControlList_i500},
			{"AXIS_REF_I500_CAN", ControlList_i500Can},
			{"AXIS_REF_I900_DRIVE", ControlList_i900Target},
			{"AXIS_REF_I900", ControlList_i900},
			{"AXIS_REF_I900_CIAADV", ControlList_i900},
			{"AXIS_REF_ENC_I900_DRIVE", ControlList_Encoderi900Target},
			{"AXIS_REF_ENC_I900_ECAT", ControlList_Encoder},
			{"AXES_GROUP_DELTA3_3DOF", ControlListDelta3},
			{"AXES_GROUP_DELTA3_4DOF", ControlListDelta3_4dof},
			{"AXES_GROUP_DELTA3_5DOF", ControlListDelta3_5dof},
			{"AXES_GROUP_LINEARDELTA3_3DOF", ControlListLinearDelta3},
			{"AXES_GROUP_LINEARDELTA3_4DOF", ControlListLinearDelta3_4dof},
			{"AXES_GROUP_PORTAL_3DOF", ControlListPortal3},
			{"AXES_GROUP_PORTAL_4DOF", ControlListPortal4},
		    {"AXES_GROUP_SCARA_3DOF", ControlListScara3},
			{"AXES_GROUP_SCARA_4DOF", ControlListScara4},
			{"AXES_GROUP_DELTA2_2DOF", ControlListDelta2},
			{"AXES_GROUP_BELTKINEMATIC_2DOF", ControlListBeltKin2},
			{"AXES_GROUP_ARTICULATEDP_4DOF", ControlListArticulatedP4},
			{"AXES_GROUP_PALLETIZER_4DOF", ControlListArticulatedP4}, //coped from "articulatedP4"
			{"AXES_GROUP_PORTAL_6DOF", ControlListPortal6},
			{"AXES_GROUP_ARTICULATEDROBOT_6DOF", ControlListArticular6},
			{"AXES_GROUP_GENERIC_4DOF", ControlListGeneric4}
		};

		#endregion

		#region Diagnosis support

		/// <summary>
		/// Holds the same 30 keys as the settings table. Adding a type to only one table leaves
		/// lookups for it in the other table without an entry. Unlike the settings values, each
		/// entry here is its own new instance, created whenever a factory is constructed.
		/// </summary>
		readonly Dictionary<string, IMotionControlInfo> motionDiagnosisTypeTable = new Dictionary<string, IMotionControlInfo>()
		{
			{"AXIS_REF_VIRTUAL", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_VMA", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I700", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I700_SLOT1", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_9400HL", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_ENC_FREE", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_ENC_BPB", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I500_ETC", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I500_CAN", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I900_DRIVE", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I900", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_I900_CIAADV", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_ENC_I900_DRIVE", new Axis_Diagnosis_RealDriveInfo()},
			{"AXIS_REF_ENC_I900_ECAT", new Axis_Diagnosis_RealDriveInfo()},
			{"AXES_GROUP_DELTA3_3DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_DELTA3_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_DELTA3_5DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_LINEARDELTA3_3DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_LINEARDELTA3_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_PORTAL_3DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_PORTAL_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_PORTAL_6DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_SCARA_3DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_SCARA_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_DELTA2_2DOF",new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_BELTKINEMATIC_2DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_ARTICULATEDP_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_PALLETIZER_4DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_ARTICULATEDROBOT_6DOF", new AxesGroupDiagnosisInfo()},
			{"AXES_GROUP_GENERIC_4DOF", new AxesGroupDiagnosisInfo()}
		};
	    #endregion
	}
}
