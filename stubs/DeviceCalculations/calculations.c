/* Plain stand-in for the native calculation libraries Device.i500.Calculations.dll,
   Device.i700.Calculations.dll and Device.i900.Calculations.dll, which 160's motor commissioning loads
   from the program's folder: it calculates nothing. Each export answers success (0) and hands the
   structure back as it got it. Built once per device family (DEVICE_I500, DEVICE_I700, DEVICE_I900),
   each with the layout its managed structure declares (CalculationStructures.cs in 160). */
#include <stdint.h>

#if !defined(DEVICE_I500) && !defined(DEVICE_I700) && !defined(DEVICE_I900)
#error "one of DEVICE_I500, DEVICE_I700, DEVICE_I900 is to be defined"
#elif defined(DEVICE_I500)
typedef struct
{
    uint32_t u32EmkKonstante;
    uint32_t u32Hauptinduktivitaet;
    uint32_t u32ImaxCtrlTn;
    uint32_t u32ImaxCtrlVp;
    uint32_t u32InennMot;
    uint32_t u32InertiaLoad;
    uint32_t u32InertiaMotor;
    uint32_t u32MnennMot;
    uint32_t u32Rotorwiderstand;
    uint32_t u32SlvcTn;
    uint32_t u32SlvcVp;
    uint32_t u32Staenderwiderstand;
    uint32_t u32Streuinduktivitaet;
    uint32_t u32TNFieldweak;
    uint32_t u32TnStromregler;
    uint32_t u32VPField;
    uint32_t u32VPFieldweak;
    uint32_t u32VpDrehzahlregler;
    uint32_t u32VpStromregler;
    int16_t s16OverridePointFieldWeak;
    uint16_t u16Bezugsfrequenz;
    uint16_t u16Bezugsspannung;
    uint16_t u16DrzFilterzeitkonst;
    uint16_t u16FlyingRestartTi;
    uint16_t u16Magnetisierungsstrom;
    uint16_t u16MotornennCosphi;
    uint16_t u16Motornenndrehzahl;
    uint16_t u16Motornennfrequenz;
    uint16_t u16Motornennleistung;
    uint16_t u16Motornennspannung;
    uint16_t u16TF_MVmeasure;
    uint16_t u16TNField;
    uint16_t u16TnDrehzahlregler;
    uint8_t u8AuswahlRegelung;
    uint8_t u8Coupling;
    uint8_t u8ZpMotor;
    uint8_t u8minVoltageFixed;
} CalculationStructure;
#elif defined(DEVICE_I700)
typedef struct
{
    uint32_t u32CurrCtrlGainHandMode;
    uint32_t u32CurrCtrlResetTimeHandMode;
    uint32_t u32EmkKonstante;
    uint32_t u32Hauptinduktivitaet;
    uint32_t u32ImaxCtrlTn;
    uint32_t u32ImaxCtrlVp;
    uint32_t u32IminCtrlTn;
    uint32_t u32IminCtrlVp;
    uint32_t u32InennMot;
    uint32_t u32InertiaLoad;
    uint32_t u32InertiaMotor;
    uint32_t u32MnennMot;
    uint32_t u32Rotorwiderstand;
    uint32_t u32Staenderwiderstand;
    uint32_t u32Streuinduktivitaet;
    uint32_t u32TNFieldweak;
    uint32_t u32TnStromregler;
    uint32_t u32VPField;
    uint32_t u32VPFieldweak;
    uint32_t u32VpDrehzahlregler;
    uint32_t u32VpStromregler;
    uint16_t u16Bezugsfrequenz;
    uint16_t u16Bezugsspannung;
    uint16_t u16DrzFilterzeitkonst;
    uint16_t u16DrzSollwFilter;
    uint16_t u16FlyingRestartTi;
    uint16_t u16Isolationsklasse;
    uint16_t u16Magnetisierungsstrom;
    uint16_t u16MotorTempFailLevel;
    uint16_t u16MotorTempWarnLevel;
    uint16_t u16MotornennCosphi;
    uint16_t u16Motornenndrehzahl;
    uint16_t u16Motornennfrequenz;
    uint16_t u16Motornennleistung;
    uint16_t u16Motornennspannung;
    uint16_t u16StrSollwFilter;
    uint16_t u16TFCoil;
    uint16_t u16TFLamination;
    uint16_t u16TF_MVmeasure;
    uint16_t u16TNField;
    uint16_t u16TdDrehzahlregler;
    uint16_t u16TnDrehzahlregler;
    uint8_t u8AuswahlRegelung;
    uint8_t u8Coupling;
    uint8_t u8InfluenceCoil;
    uint8_t u8RespSensorFail;
} CalculationStructure;
#elif defined(DEVICE_I900)
typedef struct
{
    uint32_t u32CurrCtrlGainHandMode;
    uint32_t u32CurrCtrlResetTimeHandMode;
    uint32_t u32EmkKonstante;
    uint32_t u32EncStrichzahl1;
    uint32_t u32Hauptinduktivitaet;
    uint32_t u32ImaxCtrlTn;
    uint32_t u32ImaxCtrlVp;
    uint32_t u32IminCtrlTn;
    uint32_t u32IminCtrlVp;
    uint32_t u32InennMot;
    uint32_t u32InertiaLoad1;
    uint32_t u32InertiaLoad2;
    uint32_t u32InertiaMotor;
    uint32_t u32MnennMot;
    uint32_t u32Rotorwiderstand;
    uint32_t u32Staenderwiderstand;
    uint32_t u32Streuinduktivitaet;
    uint32_t u32TNFieldweak;
    uint32_t u32TnStromregler;
    uint32_t u32VPField;
    uint32_t u32VPFieldweak;
    uint32_t u32VpDrehzahlregler;
    uint32_t u32VpStromregler;
    uint16_t u16Bezugsfrequenz;
    uint16_t u16Bezugsspannung;
    uint16_t u16DrzFilterzeitkonst;
    uint16_t u16DrzSollwFilter;
    uint16_t u16EigenFreq;
    uint16_t u16FlyingRestartTi;
    uint16_t u16Isolationsklasse;
    uint16_t u16Magnetisierungsstrom;
    uint16_t u16MotorTempFailLevel;
    uint16_t u16MotorTempWarnLevel;
    uint16_t u16MotornennCosphi;
    uint16_t u16Motornenndrehzahl;
    uint16_t u16Motornennfrequenz;
    uint16_t u16Motornennleistung;
    uint16_t u16Motornennspannung;
    uint16_t u16StrSollwFilter;
    uint16_t u16TFCoil;
    uint16_t u16TFLamination;
    uint16_t u16TF_MVmeasure;
    uint16_t u16TNField;
    uint16_t u16TdDrehzahlregler;
    uint16_t u16TnDrehzahlregler;
    uint8_t u8AuswahlRegelung;
    uint8_t u8Coupling;
    uint8_t u8InfluenceCoil;
    uint8_t u8ModellVersionSlotA;
    uint8_t u8RespSensorFail;
} CalculationStructure;
#endif

uint8_t CalculateControllerValues(CalculationStructure *values, int32_t controllerSelection)
{
    (void)values;
    (void)controllerSelection;
    return 0;
}

uint8_t EstimateMotorParameters(CalculationStructure *values)
{
    (void)values;
    return 0;
}
