/*
 * Decides whether a parameter dialog applies to the drive's current configuration by looking up a
 * fixed table of dialog identifier, motor control mode and operation mode display triples. The
 * table is built once in a static initializer, and the single public method IsActive scans it for
 * an exact match of all three values. Nothing in this class changes the table after
 * initialization, so the answer depends only on the arguments and the table rows, and callers need
 * no setup or particular call order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    /// <summary>
    /// Holds no instance state; all data and behaviour are static, so callers use IsActive on the
    /// type itself rather than creating an instance.
    /// </summary>
    public class ActiveSignalflow
    {
        /// <summary>
        /// One row of the table: the dialog counts as active for exactly this combination of the
        /// two mode numbers. A dialog valid under several combinations needs one row per
        /// combination, which is why most identifiers repeat.
        /// </summary>
        class Signalflow
        {
            /// <summary>
            /// Matched against the caller's string with ordinal, case-sensitive equality, so an
            /// identifier that differs only in letter case does not match.
            /// </summary>
            public string DialogId { get; set; }

            /// <summary>
            /// The table uses only the values 1, 2 and 6 here; any other number matches no row.
            /// </summary>
            public int MotorControlMode { get; set; }

            /// <summary>
            /// The table uses only 2, 8, 9 and 10 here. Together with MotorControlMode this picks
            /// the rows: PdIdSpeedLimitation has rows for (1,2), (1,8) and (1,9) but not (1,10),
            /// while PdIdTorqueLimitation also has (1,10).
            /// </summary>
            public int ModesOfOperationDisplay { get; set; }
        }

        /// <summary>
        /// Readonly applies only to the reference; the rows are never added to or removed in this
        /// class after the initializer runs. Rows are grouped by dialog, but order has no effect
        /// because the lookup only asks whether any row matches. An identifier that is absent from
        /// the table is never active. Some dialogs are tied to a single control mode:
        /// PdIdVfCharacteristic appears only with mode 6, PdIdFieldOrientedControlSm only with mode
        /// 1 and PdIdFieldOrientedControlAsm only with mode 2.
        /// </summary>
        private static readonly List<Signalflow> _signalflowList = new List<Signalflow>()
        {
            new Signalflow(){DialogId = "PdIdServoControlCiAVelocityMode", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdServoControlCiAVelocityMode", MotorControlMode = 2, ModesOfOperationDisplay = 2},

            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncPositionMode", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncPositionMode", MotorControlMode = 2, ModesOfOperationDisplay = 8},

            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncVelocityMode", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncVelocityMode", MotorControlMode = 2, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncTorqueMode", MotorControlMode = 1, ModesOfOperationDisplay = 10},
            new Signalflow(){DialogId = "PdIdServoControlCyclicSyncTorqueMode", MotorControlMode = 2, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdVfControlCiAVelocityMode", MotorControlMode = 6, ModesOfOperationDisplay = 2},

            new Signalflow(){DialogId = "PdIdVfControlCyclicSyncVelocityMode", MotorControlMode = 6, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdRampFunctionVelocity2", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdRampFunctionVelocity2", MotorControlMode = 2, ModesOfOperationDisplay = 2},

            new Signalflow(){DialogId = "PdIdRampFunctionVelocity1", MotorControlMode = 6, ModesOfOperationDisplay = 2},

            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncVelocityMode", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncVelocityMode", MotorControlMode = 2, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncPositionMode", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncPositionMode", MotorControlMode = 2, ModesOfOperationDisplay = 8},

            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncTorqueMode", MotorControlMode = 1, ModesOfOperationDisplay = 10},
            new Signalflow(){DialogId = "PdIdInterpolationCyclicSyncTorqueMode", MotorControlMode = 2, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdInterpolationVelocity", MotorControlMode = 6, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdInterpolationTorqueOffset", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdInterpolationTorqueOffset", MotorControlMode = 2, ModesOfOperationDisplay = 2},

            new Signalflow(){DialogId = "PdIdSpeedRangeLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 10},
            new Signalflow(){DialogId = "PdIdSpeedRangeLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 6, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdSpeedLimitation", MotorControlMode = 6, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 1, ModesOfOperationDisplay = 10},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdTorqueLimitation", MotorControlMode = 2, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdCurrentLimitation", MotorControlMode = 6, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdCurrentLimitation", MotorControlMode = 6, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdOscillationDamping", MotorControlMode = 6, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdOscillationDamping", MotorControlMode = 6, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdOscillationDamping", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdOscillationDamping", MotorControlMode = 2, ModesOfOperationDisplay = 8},

            new Signalflow(){DialogId = "PdIdPositionController", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdPositionController", MotorControlMode = 2, ModesOfOperationDisplay = 8},

            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 2, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 2, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdSpeedController", MotorControlMode = 2, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdVfCharacteristic", MotorControlMode = 6, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdVfCharacteristic", MotorControlMode = 6, ModesOfOperationDisplay = 9},

            new Signalflow(){DialogId = "PdIdFieldOrientedControlAsm", MotorControlMode = 2, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlAsm", MotorControlMode = 2, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlAsm", MotorControlMode = 2, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlAsm", MotorControlMode = 2, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdFieldOrientedControlSm", MotorControlMode = 1, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlSm", MotorControlMode = 1, ModesOfOperationDisplay = 8},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlSm", MotorControlMode = 1, ModesOfOperationDisplay = 9},
            new Signalflow(){DialogId = "PdIdFieldOrientedControlSm", MotorControlMode = 1, ModesOfOperationDisplay = 10},

            new Signalflow(){DialogId = "PdIdPwmDcBrakingFlyingRestart", MotorControlMode = 6, ModesOfOperationDisplay = 2},
            new Signalflow(){DialogId = "PdIdPwmDcBrakingFlyingRestart", MotorControlMode = 6, ModesOfOperationDisplay = 9},
        };

        /// <summary>
        /// Returns true only when some row matches all three arguments exactly. For example,
        /// IsActive("PdIdRampFunctionVelocity1", 6, 2) finds a row and returns true, but
        /// ("PdIdRampFunctionVelocity1", 1, 2) returns false because that identifier has only the
        /// mode 6 row; mode 1 with display 2 belongs to PdIdRampFunctionVelocity2. A null dialogId
        /// compares unequal to every row, so it yields false rather than throwing.
        /// </summary>
        public static bool IsActive(string dialogId, int motorControlMode, int modesOfOperationDisplay)
        {
            // Any stops at the first row where all three comparisons hold, so a lookup reads at
            // most the 66 rows once; a miss always reads all of them.
            if (_signalflowList.Any(o => o.DialogId == dialogId && o.MotorControlMode == motorControlMode && o.ModesOfOperationDisplay == modesOfOperationDisplay))
            {
                return true;
            }

            // Reached when no row matches, for example an unknown identifier, a known identifier
            // under a mode pair it is not listed for, or a mode number outside those in the table.
            return false;
        }
    }

}
