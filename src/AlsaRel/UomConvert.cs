using System;
using System.Runtime.InteropServices;

namespace AlsaRel
{
    /// <summary>
    /// These attributes fix the COM identity. The Guid is the class identifier and the ProgId is
    /// the name late-bound callers create the object by, so changing either breaks clients
    /// registered against the old values. AutoDual builds the class interface from the public
    /// members in declaration order, so adding, removing or reordering methods changes the layout
    /// early-bound callers compiled against.
    /// </summary>
    [Guid("BA6FB466-03B8-4C7C-B18C-DAEE99B8AC92")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("AlsaRel.UomConvert")]
    [ComVisible(true)]
    public class UomConvert : IUomConvert
    {
        /// <summary>
        /// Diameter unit conversion
        /// </summary>
        /// <param name="diaIn">The diameter you wish to convert</param>
        /// <param name="uomIn">The units of the diameter you wish to convert</param>
        /// <param name="uomOut">The units to convert the diameter to</param>
        /// <returns>Converted diameter</returns>
        public double ConvertDiameter(double diaIn, UOMDiameter uomIn, UOMDiameter uomOut)
        {
            // This enum-typed API returns no success flag, so unusable input comes back as NaN
            // instead. The tests expect NaN for a negative length or density. Callers must test
            // with double.IsNaN, because NaN never compares equal, not even to itself.
            return UnitConverter.ConvertDiameter(diaIn, uomIn, uomOut);
        }

        /// <summary>
        /// Length unit conversion
        /// </summary>
        /// <param name="lenIn">The length you wish to convert</param>
        /// <param name="uomIn">The units of the length you wish to convert</param>
        /// <param name="uomOut">The units to convert the length to</param>
        /// <returns>Converted length</returns>
        public double ConvertLength(double lenIn, UOMLength uomIn, UOMLength uomOut)
        {
            // Worked number: 10 FT gives 3.048 M, at 0.3048 m per foot. A negative length returns
            // NaN.
            return UnitConverter.ConvertLength(lenIn, uomIn, uomOut);
        }

        /// <summary>
        /// Area unit conversion
        /// </summary>
        /// <param name="areaIn">The area you wish to convert</param>
        /// <param name="uomIn">The units of the area you wish to convert</param>
        /// <param name="uomOut">The units to convert the area to</param>
        /// <returns>Converted area</returns>
        public double ConvertArea(double areaIn, UOMArea uomIn, UOMArea uomOut)
        {
            return UnitConverter.ConvertArea(areaIn, uomIn, uomOut);
        }

        /// <summary>
        /// Volume unit conversion
        /// </summary>
        /// <param name="volIn">The volume you wish to convert</param>
        /// <param name="uomIn">The units of the volume you wish to convert</param>
        /// <param name="uomOut">The units to convert the volume to</param>
        /// <returns>Converted volume</returns>
        public double ConvertVolume(double volIn, UOMVolume uomIn, UOMVolume uomOut)
        {
            // Worked number: 1 M3 gives about 35.3147 FT3.
            return UnitConverter.ConvertVolume(volIn, uomIn, uomOut);
        }

        /// <summary>
        /// Velocity unit conversion
        /// </summary>
        /// <param name="velIn">The velocity you wish to convert</param>
        /// <param name="uomIn">The units of the velocity you wish to convert</param>
        /// <param name="uomOut">The units to convert the velocity to</param>
        /// <returns>Converted velocity</returns>
        public double ConvertVelocity(double velIn, UOMVelocity uomIn, UOMVelocity uomOut)
        {
            return UnitConverter.ConvertVelocity(velIn, uomIn, uomOut);
        }

        /// <summary>
        /// Temperature unit conversion
        /// </summary>
        /// <param name="tempIn">The temperature you wish to convert</param>
        /// <param name="uomIn">The units of the temperature you wish to convert</param>
        /// <param name="uomOut">The units to convert the temperature to</param>
        /// <returns>Converted temperature</returns>
        public double ConvertTemperature(double tempIn, UOMTemperature uomIn, UOMTemperature uomOut)
        {
            return UnitConverter.ConvertTemperature(tempIn, uomIn, uomOut);
        }

        /// <summary>
        /// Pressure unit conversion
        /// </summary>
        /// <param name="pressIn">The pressure you wish to convert</param>
        /// <param name="uomIn">The units of the pressure you wish to convert</param>
        /// <param name="uomOut">The units to convert the pressure to</param>
        /// <returns>Converted pressure</returns>
        public double ConvertPressure(double pressIn, UOMPressure uomIn, UOMPressure uomOut)
        {
            // Gauge and absolute pressures are separate UOMPressure members. GaugePressureUnits
            // and AbsolutePressureUnits map one kind to the other.
            return UnitConverter.ConvertPressure(pressIn, uomIn, uomOut);
        }

        /// <summary>
        /// Density unit conversion
        /// </summary>
        /// <param name="rhoIn">The density you wish to convert</param>
        /// <param name="uomIn">The units of the density you wish to convert</param>
        /// <param name="uomOut">The units to convert the density to</param>
        /// <returns>The converted density</returns>
        public double ConvertDensity(double rhoIn, UOMDensity uomIn, UOMDensity uomOut)
        {
            // Worked number: 1 LB_FT3 gives about 16.0185 KG_M3. A negative density returns NaN.
            return UnitConverter.ConvertDensity(rhoIn, uomIn, uomOut);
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
        /// <returns>Converted density</returns>
        public double ConvertDensityAtCondition(double rhoIn, UOMDensity uomIn, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, UOMDensity uomOut)
        {
            // The tests fit rhoIn being a density at 1.01325 bara and 15 degC, scaled to the given
            // pressure and temperature. For example, 1.2 KG_M3 at 15 DEG_C and 10 BAR_A gives 1.2
            // × 10 / 1.01325 ≈ 11.843 kg/m3. That is 0.73934 LB_FT3 after dividing by about
            // 16.0185.
            return UnitConverter.ConvertDensityAtCondition(rhoIn, uomIn, tempIn, uomTemp, pressIn, uomPress, uomOut);
        }

        /// <summary>
        /// Enthalpy unit conversion
        /// </summary>
        /// <param name="hIn">The enthalpy you wish to convert</param>
        /// <param name="uomIn">The units of the enthalpy you wish to convert</param>
        /// <param name="uomOut">The units to convert the enthalpy to</param>
        /// <returns>The converted enthalpy</returns>
        public double ConvertEnthalpy(double hIn, UOMEnthalpy uomIn, UOMEnthalpy uomOut)
        {
            return UnitConverter.ConvertEnthalpy(hIn, uomIn, uomOut);
        }

        /// <summary>
        /// Specific volume unit conversion
        /// </summary>
        /// <param name="svIn">The specific volume conversion you wish to convert</param>
        /// <param name="uomIn">The units of the specific volume you wish to convert</param>
        /// <param name="uomOut">The units to convert the specific volume to</param>
        /// <returns>The converted specific volume</returns>
        public double ConvertSpecificVolume(double svIn, UOMSpecVolume uomIn, UOMSpecVolume uomOut)
        {
            return UnitConverter.ConvertSpecificVolume(svIn, uomIn, uomOut);
        }

        /// <summary>
        /// Convert from liquid mass/volume flowrate to volume/mass liquid flowrate
        /// </summary>
        /// <param name="flowIn">The flowrate to convert</param>
        /// <param name="uomIn">The units of the flowrate to convert</param>
        /// <param name="rhoIn">The density of the flowrate to convert</param>
        /// <param name="uomRho">The units of the density given</param>
        /// <param name="uomOut">The units to convert the flowrate to</param>
        /// <returns>The converted flowrate</returns>
        /// <remarks>Both UOMLiquidFlowrate and UOMLiquidVolumeFlowrate are basic types of UOMLiquidMassOrVolumeFlowRate.</remarks>
        public double ConvertLiquidFlowrate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, UOMFlow uomOut)
        {
            // Density is what links mass and volume units. Worked number: 1 M3_H at 800 KG_M3
            // gives 800 / 3600 ≈ 0.22222 KG_S.
            return UnitConverter.ConvertLiquidFlowRate(flowIn, uomIn, rhoIn, uomRho, uomOut);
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
        /// <returns>The converted flowrate</returns>
        public double ConvertGasFlowRate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, double zIn, UOMFlow uomOut)
        {
            // Temperature, pressure and zIn go along with the density, so the caller must pass all
            // of them even when both units are mass units.
            return UnitConverter.ConvertGasFlowRate(flowIn, uomIn, rhoIn, uomRho, tempIn, uomTemp, pressIn, uomPress, zIn, uomOut);
        }

        /// <summary>
        /// Convert from two mass flowrate units
        /// </summary>
        /// <param name="flowIn">The mass flowrate to convert</param>
        /// <param name="uomIn">the units of the given mass flowrate</param>
        /// <param name="uomOut">The units to convert the mass flowrate to</param>
        /// <returns>the converted mass flowrate</returns>
        /// <remarks>You must pass in a UOMHourlyMass and a UOMDailyMass!</remarks>
        public double ConvertMassFlowRate(double flowIn, UOMMassFlow uomIn, UOMMassFlow uomOut)
        {
            // Worked number: 1 KG_S gives 7936.632 LBS_H, which is 3600 s times about 2.20462 lb
            // per kg.
            return UnitConverter.ConvertMassFlowRate(flowIn, uomIn, uomOut);
        }

        /// <summary>
        /// Convert from two volume flowrate units
        /// </summary>
        /// <param name="flowIn">The volume flowrate to convert</param>
        /// <param name="uomIn">the units of the given volume flowrate</param>
        /// <param name="uomOut">The units to convert the volume flowrate to</param>
        /// <returns>the converted volume flowrate</returns>
        /// <remarks>You may pass in either a UOMLiquidVolFlow OR a UOMGasVolRateMMscf!</remarks>
        public double ConvertVolumeFlowRate(double flowIn, UOMVolumeFlow uomIn, UOMVolumeFlow uomOut)
        {
            // Worked number: 1 M3_H gives 1 / 3600 ≈ 0.00027778 M3_S.
            return UnitConverter.ConvertVolumeFlowRate(flowIn, uomIn, uomOut);
        }

        /// <summary>
        /// Transform an absolute pressure unit to a gauge pressure unit
        /// </summary>
        /// <param name="uom">Absolute pressure unit</param>
        /// <returns>The corresponding gauge pressure unit</returns>
        /// <remarks>If the provided unit is not an absolute pressure unt, an invalid cast exception will be throw when this unit is converted!</remarks>
        public UOMPressure GaugePressureUnits(UOMPressure uom)
        {
            // This maps units only; no value is converted. The tests expect
            // ArgumentOutOfRangeException when a gauge unit such as BAR_G is passed in.
            return UnitConverter.GaugePressureUnits(uom);
        }

        /// <summary>
        /// Transform an gauge pressure unit to an absolute pressure unit
        /// </summary>
        /// <param name="uom">Guage pressure unit</param>
        /// <returns>The corresponding absolute pressure unit</returns>
        /// <remarks>If the provided unit is not a guage pressure unt, an invalid cast exception will be throw when this unit is converted!</remarks>
        public UOMPressure AbsolutePressureUnits(UOMPressure uom)
        {
            // Example: PSI_G maps to PSI_A.
            return UnitConverter.AbsolutePressureUnits(uom);
        }
        /// <summary>
        /// Transform the gauge pressure unit to a differential pressure unit
        /// </summary>
        /// <param name="uom">Desired differential pressure unit</param>
        /// <returns>The corresponding differential pressure unit</returns>
        /// <remarks>We always convert differential pressure using gauge unfits. </remarks>
        public UOMPressure DifferentialPressureUnits(UOMPressure uom)
        {
            // Absolute input also maps to the plain differential unit, for example PSI_A gives
            // PSI. Gauge input does as well.
            return UnitConverter.DifferentialPressureUnits(uom);
        }

        /// <summary>
        /// Transform the given string to a temperature unit
        /// </summary>
        /// <param name="uom">String giving desired temperature unit</param>
        /// <returns>The corresponding temperature unit</returns>
        /// <remarks>An exception will be thrown if the given unit is not a supported temperature unit</remarks>
        public UOMTemperature GetUOMTemperature(string uom)
        {
            // Example: "degF" gives DEG_F.
            return UnitConverter.GetTemperatureUnits(uom);
        }

        /// <summary>
        /// Transform the given string to a pressure unit
        /// </summary>
        /// <param name="uom">String giving the desired pressure unit</param>
        /// <returns>The corresponding pressure unit</returns>
        /// <remarks>An exception will be thrown if the given unit is not a supported pressure unit!</remarks>
        public UOMPressure GetUOMPressure(string uom)
        {
            // Example: "psig" gives PSI_G. That is a gauge unit, so it can be passed to
            // AbsolutePressureUnits.
            return UnitConverter.GetPressureUnits(uom);
        }
    }
}
