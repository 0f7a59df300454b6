/*
 * Lists SliceIO module kinds as plain enum values, with no data or behaviour of their own.
 */
namespace Lanrovel.Strategies.SliceIO
{
    /// <summary>
    /// The kinds of SliceIO module a module data access strategy tells apart.
    /// </summary>
    public enum SliceIOModuleType
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position from zero: SliceIOModule is
        /// 0 and RSSliceIOModule is 1. Inserting or reordering a member shifts every later value.
        /// </summary>
        SliceIOModule,
        RSSliceIOModule,
        RSMSliceIOModule,
        SmartRELAYSliceIOModule,
        MovisafeEPMSliceIOModule,
        AIO_6U_SENSOR,
        AIO_6U_SENSOR_BLOCKFORMAT,
        DIGI_B_2DI,
        DIGI_B_2DI_2DO,
        DIGI_B_2DI_3V3,
        DIGI_B_4DI,
        ECSEA0,
        ECSEP0,
        ECSEP1xCCxC,
        ECSEP1xCWxC,
        ECSxXA1,
        ECSxXP1,
        EpmS207,
        EpmS310,
        EpmS620,
        EpmS640,
        EpmS650,
        Epm_S207,
        Epm_S310,
        Epm_S604,
        Epm_S620,
        Epm_S640,
        Epm_S650,
    }
}
