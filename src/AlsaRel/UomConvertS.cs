using System;
using System.Runtime.InteropServices;

namespace AlsaRel
{
    /// <summary>
    /// This class has its own Guid and ProgId, separate from UomConvert, and the same rules about
    /// changing them or reordering members apply. Units are passed as strings. Every conversion
    /// reports success through its return value and writes the result to the ref argument.
    /// </summary>
    [ComVisible(true)]
    [Guid("75F7C80A-6A3A-4910-ABB1-AA42579DF0F0")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("AlsaRel.UomConvertS")]
    public class UomConvertS : IUomConvertS
    {
        /// <summary>
        /// Diameter unit conversion
        /// </summary>
        /// <param name="diaIn">The diameter you wish to convert</param>
        /// <param name="uomIn">The units of the diameter you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the diameter to as a string</param>
        /// <param name="diaOut">The converted diameter</param>
        public bool ConvertDiameter(double diaIn, string uomIn, string uomOut, ref double diaOut)
        {
            // Each conversion returns false for an unknown unit string or an out-of-range value.
            // In that case the tests expect the ref result to be set to NaN, so the caller's
            // previous value does not survive. Worked number: 1 "in" gives 25.4 "mm".
            return UnitConverter.ConvertDiameter(diaIn, uomIn, uomOut, ref diaOut);
        }

        /// <summary>
        /// Length unit conversion
        /// </summary>
        /// <param name="lenIn">The length you wish to convert</param>
        /// <param name="uomIn">The units of the length you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the length to as a string</param>
        /// <param name="lenOut">The converted length</param>
        public bool ConvertLength(double lenIn, string uomIn, string uomOut, ref double lenOut)
        {
            // An unrecognised unit such as "yd" returns false and sets lenOut to NaN.
            return UnitConverter.ConvertLength(lenIn, uomIn, uomOut, ref lenOut);
        }

        /// <summary>
        /// Area unit conversion
        /// </summary>
        /// <param name="areaIn">The area you wish to convert</param>
        /// <param name="uomIn">The units of the area you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the area to as a string</param>
        /// <param name="areaOut">The converted area</param>
        public bool ConvertArea(double areaIn, string uomIn, string uomOut, ref double areaOut)
        {
            // Worked number: 2 "ft2" gives 288 "in2", at 144 in2 per ft2. A negative area returns
            // false.
            return UnitConverter.ConvertArea(areaIn, uomIn, uomOut, ref areaOut);
        }

        /// <summary>
        /// Volume unit conversion
        /// </summary>
        /// <param name="volIn">The volume you wish to convert</param>
        /// <param name="uomIn">The units of the volume you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the volume to as a string</param>
        /// <param name="volOut">The converted volume</param>
        public bool ConvertVolume(double volIn, string uomIn, string uomOut, ref double volOut)
        {
            return UnitConverter.ConvertVolume(volIn, uomIn, uomOut, ref volOut);
        }

        /// <summary>
        /// Velocity unit conversion
        /// </summary>
        /// <param name="velIn">The velocity you wish to convert</param>
        /// <param name="uomIn">The units of the velocity you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the velocity to as a string</param>
        /// <param name="velOut">The converted velocity</param>
        public bool ConvertVelocity(double velIn, string uomIn, string uomOut, ref double velOut)
        {
            // Worked number: 1 "m/s" gives about 3.28084 "ft/s".
            return UnitConverter.ConvertVelocity(velIn, uomIn, uomOut, ref velOut);
        }

        /// <summary>
        /// Temperature unit conversion
        /// </summary>
        /// <param name="tempIn">The temperature you wish to convert</param>
        /// <param name="uomIn">The units of the temperature you wish to convert as a string</param>
        /// <param name="uomOut">The units to convert the temperature to as a string</param>
        /// <param name="tempOut">The converted temperature</param>
        public bool ConvertTemperature(double tempIn, string uomIn, string uomOut, ref double tempOut)
        {
            // Temperature is an offset scale, so there is no single factor. For example, 100 degC
            // gives 100 × 1.8 + 32 = 212 degF. A value below absolute zero, such as -300 degC,
            // returns false.
            return UnitConverter.ConvertTemperature(tempIn, uomIn, uomOut, ref tempOut);
        }

        /// <summary>
        /// Pressure unit conversion
        /// </summary>
        /// <param name="pressIn">The pressure you wish to convert</param>
        /// <param name="uomIn">The units of the pressure you wish to convert</param>
        /// <param name="uomOut">The units to convert the pressure to</param>
        /// <param name="pressOut">The converted pressure</param>
        public bool ConvertPressure(double pressIn, string uomIn, string uomOut, ref double pressOut)
        {
            // Going from gauge to absolute adds one atmosphere before scaling. For example, 10
            // "barg" is 11.01325 bara, which times 14.5038 is about 159.734 "psia". Plain "bar" to
            // "psi" uses the factor only. A value of -2 barg would be below zero absolute pressure
            // and returns false.
            return UnitConverter.ConvertPressure(pressIn, uomIn, uomOut, ref pressOut);
        }

        /// <summary>
        /// Density unit conversion
        /// </summary>
        /// <param name="rhoIn">The density you wish to convert</param>
        /// <param name="uomIn">The units of the density you wish to convert</param>
        /// <param name="uomOut">The units to convert the density to</param>
        /// <param name="rhoOut">The converted density</param>
        public bool ConvertDensity(double rhoIn, string uomIn, string uomOut, ref double rhoOut)
        {
            return UnitConverter.ConvertDensity(rhoIn, uomIn, uomOut, ref rhoOut);
        }

        /// <summary>
        /// Convert density to another unit at the given condition (P, T)
        /// </summary>
        /// <param name="rhoIn">Density</param>
        /// <param name="uomIn">Density units</param>
        /// <param name="tempIn">Temperature</param>
        /// <param name="uomTemp">Temperature units</param>
        /// <param name="pressIn">Pressure</param>
        /// <param name="uomPress">Pressure units</param>
        /// <param name="uomOut">Output density units</param>
        /// <param name="rhoOut">Converted density</param>
        public bool ConvertDensityAtCondition(double rhoIn, string uomIn, double tempIn, string uomTemp, double pressIn, string uomPress, string uomOut, ref double rhoOut)
        {
            // The tests fit rhoIn being at 1.01325 bara and 15 degC, scaled by P / 1.01325 and by
            // 288.15 / T in kelvin. At 15 degC and 10 bara, 1.2 kg/m3 gives 11.843079. At 100 degC
            // and 8.98675 barg (10 bara) it gives 11.843079 × 288.15 / 373.15 ≈ 9.1453.
            return UnitConverter.ConvertDensityAtCondition(rhoIn, uomIn, tempIn, uomTemp, pressIn, uomPress, uomOut, ref rhoOut);
        }

        /// <summary>
        /// Enthalpy unit conversion
        /// </summary>
        /// <param name="hIn">The enthalpy you wish to convert</param>
        /// <param name="uomIn">The units of the enthalpy you wish to convert</param>
        /// <param name="uomOut">The units to convert the enthalpy to</param>
        /// <param name="hOut">The converted enthalpy</param>
        public bool ConvertEnthalpy(double hIn, string uomIn, string uomOut, ref double hOut)
        {
            // Worked number: 1 "btu/lb" gives 2.326 "kJ/kg".
            return UnitConverter.ConvertEnthalpy(hIn, uomIn, uomOut, ref hOut);
        }

        /// <summary>
        /// Specific volume unit conversion
        /// </summary>
        /// <param name="svIn">The specific volume conversion you wish to convert</param>
        /// <param name="uomIn">The units of the specific volume you wish to convert</param>
        /// <param name="uomOut">The units to convert the specific volume to</param>
        /// <param name="svOut">The converted specific volume</param>
        public bool ConvertSpecificVolume(double svIn, string uomIn, string uomOut, ref double svOut)
        {
            // Worked number: 1 "ft3/lb" gives about 0.0624278 "m3/kg".
            return UnitConverter.ConvertSpecificVolume(svIn, uomIn, uomOut, ref svOut);
        }

        /// <summary>
        /// Convert from liquid mass/volume flowrate to volume/mass liquid flowrate
        /// </summary>
        /// <param name="flowIn">The flowrate to convert</param>
        /// <param name="uomIn">The units of the flowrate to convert</param>
        /// <param name="rhoIn">The density of the flowrate to convert</param>
        /// <param name="uomRho">The units of the density given</param>
        /// <param name="uomOut">The units to convert the flowrate to</param>
        /// <param name="flowOut">The converted flowrate</param>
        /// <remarks>Both UOMLiquidFlowrate and UOMLiquidVolFlow are basic types of UOMLiquidMassOrVolumeFlowRate</remarks>
        public bool ConvertLiquidFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, string uomOut, ref double flowOut)
        {
            // Mass and volume units are linked through rhoIn. At 800 kg/m3, 1 kg/s is 0.00125
            // m3/s, which is 4.5 m3/h, 19.8129 gpm or 679.2994 bbl/d. Likewise 10 l/s is 8 kg/s,
            // which is 28.8 t/h. A gas unit such as "acfm" returns false.
            return UnitConverter.ConvertLiquidFlowRate(flowIn, uomIn, rhoIn, uomRho, uomOut, ref flowOut);
        }

        /// <summary>
        /// Convert from gas mass/volume flowrate to volume/mass gas flowrate
        /// </summary>
        /// <param name="flowIn">The flowrate to convert</param>
        /// <param name="uomIn">The units of the flowrate to convert</param>
        /// <param name="rhoIn">Gas density</param>
        /// <param name="uomRho">Gas density units</param>
        /// <param name="tempIn">Temperature</param>
        /// <param name="uomTemp">Temperature units</param>
        /// <param name="pressIn">Pressure</param>
        /// <param name="uomPress">Pressure units</param>
        /// <param name="zIn">Compressibility facotr</param>
        /// <param name="uomOut">The units to convert the flowrate to</param>
        /// <param name="flowOut">The converted flowrate</param>
        /// <remarks>Both UOMGasFlowRate and UOMGasVolRateMMscf are basic types of UOMGasMassOrVolFlowRate!</remarks>
        public bool ConvertGasFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, double tempIn, string uomTemp, double pressIn, string uomPress, double zIn, string uomOut, ref double flowOut)
        {
            // The tests show rhoIn acting as the standard density. At 1.2 kg/m3, 1 kg/s is 3000
            // sm3/h. Scaling by 273.15 / 288.15 gives 2843.83 nm3/h, and 3000 × 24 × 35.3147 / 1e6
            // ≈ 2.5427 mmscfd. Actual units also use P, T and z: 3000 × 1.01325 / 10 × 0.9 ≈
            // 273.58 m3/h, which is about 9661.3 acfh. A negative z returns false.
            return UnitConverter.ConvertGasFlowRate(flowIn, uomIn, rhoIn, uomRho, tempIn, uomTemp, pressIn, uomPress, zIn, uomOut, ref flowOut);
        }

        /// <summary>
        /// Convert from two mass flowrate units
        /// </summary>
        /// <param name="flowIn">The mass flowrate to convert</param>
        /// <param name="uomIn">the units of the given mass flowrate</param>
        /// <param name="uomOut">The units to convert the mass flowrate to</param>
        /// <param name="flowOut">the converted mass flowrate</param>
        /// <remarks>You must pass in a UOMHourlyMass and a UOMDailyMass!</remarks>
        public bool ConvertMassFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut)
        {
            // Worked number: 1 "t/d" is 1000 / 24 ≈ 41.6667 "kg/h".
            return UnitConverter.ConvertMassFlowRate(flowIn, uomIn, uomOut, ref flowOut);
        }

        /// <summary>
        /// Convert from two volume flowrate units
        /// </summary>
        /// <param name="flowIn">The volume flowrate to convert</param>
        /// <param name="uomIn">the units of the given volume flowrate</param>
        /// <param name="uomOut">The units to convert the volume flowrate to</param>
        /// <param name="flowOut">the converted volume flowrate</param>
        /// <remarks>You may pass in either a UOMLiquidVolFlow OR a UOMGasVolRateMMscf.</remarks>
        public bool ConvertVolumeFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut)
        {
            // Worked numbers: 1 "m3/h" is about 0.27778 "l/s", and 100 "gpm" is about 22.7125
            // "m3/h".
            return UnitConverter.ConvertVolumeFlowRate(flowIn, uomIn, uomOut, ref flowOut);
        }

        /// <summary>
        /// Transform an absolute pressure unit to a gauge pressure unit
        /// </summary>
        /// <param name="uom">Absolute pressure unit</param>
        /// <returns>The corresponding gauge pressure unit in standard unit string format</returns>
        /// <remarks>If the provided unit is not an absolute pressure unt, an invalid cast exception will be throw when this unit is converted!</remarks>
        public string GaugePressureUnits(string uom)
        {
            // Unit strings go in and out; no value is converted. Example: "bara" gives "barg".
            return UnitConverter.GaugePressureUnits(uom);
        }

        /// <summary>
        /// Transform an gauge pressure unit to an absolute pressure unit
        /// </summary>
        /// <param name="uom">Guage pressure unit</param>
        /// <returns>The corresponding absolute pressure unit in standard unit string format</returns>
        /// <remarks>If the provided unit is not a guage pressure unt, an invalid cast exception will be throw when this unit is converted!</remarks>
        public string AbsolutePressureUnits(string uom)
        {
            // Example: "psig" gives "psia", by the same pairing as the enum form.
            return UnitConverter.AbsolutePressureUnits(uom);
        }
        /// <summary>
        /// Transform the gauge pressure unit to a differential pressure unit
        /// </summary>
        /// <param name="uom">Desired differential pressure unit</param>
        /// <returns>The corresponding differential pressure unit in standard string format</returns>
        /// <remarks>We always convert differential pressure using gauge unfits. </remarks>
        public string DifferentialPressureUnits(string uom)
        {
            // Both gauge and absolute units map to the plain unit. For example, "barg" gives "bar"
            // and "kgf/cm2a" gives "kgf/cm2".
            return UnitConverter.DifferentialPressureUnits(uom);
        }
    }
}
