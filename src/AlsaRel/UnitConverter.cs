/*
 * Converts engineering quantities between units of measure, including sizes, temperature,
 * pressure, density, enthalpy, specific volume and flow rates. Each typed converter works in two
 * stages: it turns the input into one base unit (mm, m, m2, m3, m/s, K, bar a, kg/m3, kJ/kg, m3/kg
 * or kg/s), then turns that base value into the target unit, and returns NaN for input it rejects.
 * Each string overload normalises the unit text, maps it through a static lookup table, calls the
 * typed converter and reports success as a bool. Flow conversions all pass through kg/s, so volume
 * units need a density. The gas converter also derives actual and normal densities from
 * temperature, pressure and compressibility through the density-at-condition method. Pressure
 * helpers map a unit to its gauge, absolute or differential partner, as an enum and as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlsaRel
{
    /// <summary>
    /// Holds only static state, so every table below is shared by all callers and read by the
    /// string overloads.
    /// </summary>
    static class UnitConverter
    {
        /// <summary>
        /// Keys are lower-case and contain no spaces because the string overloads pass unit text
        /// through fixUomString before lookup. A key with capitals would never match under the
        /// default case-sensitive comparer.
        /// </summary>
        static Dictionary<string, UOMDiameter> diaDict = new Dictionary<string, UOMDiameter>()
        { {"mm", UOMDiameter.MM}, {"in", UOMDiameter.IN} };
        static Dictionary<string, UOMLength> lenDict = new Dictionary<string, UOMLength>()
        { {"m", UOMLength.M}, {"ft", UOMLength.FT} };
        static Dictionary<string, UOMArea> areaDict = new Dictionary<string, UOMArea>()
        { {"m2", UOMArea.M2}, {"mm2", UOMArea.MM2}, {"cm2", UOMArea.CM2}, {"in2", UOMArea.IN2}, {"ft2", UOMArea.FT2} };
        static Dictionary<string, UOMVolume> volDict = new Dictionary<string, UOMVolume>()
        { {"m3", UOMVolume.M3}, {"cm3", UOMVolume.CM3}, {"mm3", UOMVolume.MM3}, {"ft3", UOMVolume.FT3}, {"in3", UOMVolume.IN3} };
        static Dictionary<string, UOMVelocity> velDict = new Dictionary<string, UOMVelocity>()
        { {"m/s", UOMVelocity.MPS}, {"ft/s", UOMVelocity.FPS} };
        /// <summary>
        /// Needs the case-insensitive comparer because its keys contain capitals ("degK") while
        /// fixUomString lowers the text to "degk", which an ordinal comparer would not find.
        /// GetTemperatureUnits also depends on it, since it does no normalising of its own.
        /// </summary>
        static Dictionary<string, UOMTemperature> tempDict = new Dictionary<string, UOMTemperature>(StringComparer.OrdinalIgnoreCase)
        { {"degK", UOMTemperature.DEG_K}, {"degR", UOMTemperature.DEG_R}, {"degC", UOMTemperature.DEG_C}, {"degF", UOMTemperature.DEG_F} };
        /// <summary>
        /// Looks up the raw text without removing spaces. Any unmatched text, such as "kelvin" or "
        /// degC" with a leading space, silently yields kelvin instead of an error.
        /// </summary>
        public static UOMTemperature GetTemperatureUnits(string s)
        {
            UOMTemperature uomout;
            if (!tempDict.TryGetValue(s, out uomout))
                return UOMTemperature.DEG_K;
            return uomout;
        }
        /// <summary>
        /// Each enum value appears under exactly one key, so the reverse searches in the
        /// pressure-difference helpers find one text per unit. The suffix a marks absolute and g
        /// marks gauge, and ConvertPressure treats the bare units like gauge.
        /// </summary>
        static Dictionary<string, UOMPressure> pressDict = new Dictionary<string, UOMPressure>()
        { {"bara", UOMPressure.BAR_A}, {"barg", UOMPressure.BAR_G},
        {"kgf/cm2a", UOMPressure.KGFCM2_A}, {"kgf/cm2g", UOMPressure.KGFCM2_G},
        {"kpaa", UOMPressure.KPA_A}, {"kpag", UOMPressure.KPA_G},
        {"mpaa", UOMPressure.MPA_A}, {"mpag", UOMPressure.MPA_G},
        {"kg/cm2a", UOMPressure.KGCM2_A}, {"kg/cm2g", UOMPressure.KGCM2_G},
        {"psia", UOMPressure.PSI_A}, {"psig", UOMPressure.PSI_G},
        {"bar", UOMPressure.BAR}, {"kgf/cm2", UOMPressure.KGFCM2}, {"kpa", UOMPressure.KPA},
        {"mpa", UOMPressure.MPA}, {"kg/cm2", UOMPressure.KGCM2}, {"psi", UOMPressure.PSI} };
        /// <summary>
        /// Unlike the string converters, this neither removes spaces nor lowers the text, and this
        /// table compares case-sensitively, so "BarA" is not found. Unmatched text returns the
        /// enum's zero value instead of failing.
        /// </summary>
        public static UOMPressure GetPressureUnits(string s)
        {
            UOMPressure uomout;
            if (!pressDict.TryGetValue(s, out uomout))
                return default(UOMPressure);
            return uomout;
        }
        static Dictionary<string, UOMDensity> rhoDict = new Dictionary<string, UOMDensity>()
        { {"kg/m3", UOMDensity.KG_M3}, {"lb/ft3", UOMDensity.LB_FT3} };
        /// <summary>
        /// Case-insensitive for the same reason as tempDict: "kJ/kg" and "kCal/kg" contain
        /// capitals, but lookups arrive lowered.
        /// </summary>
        static Dictionary<string, UOMEnthalpy> hDict = new Dictionary<string, UOMEnthalpy>(StringComparer.OrdinalIgnoreCase)
        { {"kJ/kg", UOMEnthalpy.KJ_KG}, {"btu/lb", UOMEnthalpy.BTU_LB}, {"kCal/kg", UOMEnthalpy.KCAL_KG}, {"lbf/lb", UOMEnthalpy.LBF_LB} };
        static Dictionary<string, UOMSpecVolume> svDict = new Dictionary<string, UOMSpecVolume>()
        { {"m3/kg", UOMSpecVolume.M3_KG}, {"ft3/lb", UOMSpecVolume.FT3_LB} };
        /// <summary>
        /// "lb/s" and "lbs/s" are aliases for one unit, as are "lb/h" and "lbs/h", so either
        /// spelling is accepted.
        /// </summary>
        static Dictionary<string, UOMMassFlow> massFlowDict = new Dictionary<string, UOMMassFlow>()
        { { "kg/s", UOMMassFlow.KG_S}, { "kg/h", UOMMassFlow.KG_H}, { "t/h", UOMMassFlow.TON_H}, { "t/d", UOMMassFlow.TON_D},
        { "lb/s", UOMMassFlow.LBS_S}, { "lbs/s", UOMMassFlow.LBS_S}, { "lb/h", UOMMassFlow.LBS_H}, { "lbs/h", UOMMassFlow.LBS_H} };
        /// <summary>
        /// "m3/m" and "m3/min" are aliases, as are "l/m" and "l/min". The standard, normal and
        /// actual volume units sit here alongside the plain ones.
        /// </summary>
        static Dictionary<string, UOMVolumeFlow> volFlowDict = new Dictionary<string, UOMVolumeFlow>()
        { { "m3/s", UOMVolumeFlow.M3_S}, { "m3/m", UOMVolumeFlow.M3_M}, { "m3/min", UOMVolumeFlow.M3_M}, { "m3/h", UOMVolumeFlow.M3_H}, { "sm3/h", UOMVolumeFlow.SM3_H}, { "nm3/h", UOMVolumeFlow.NM3_H}, { "l/s", UOMVolumeFlow.LITER_S}, { "l/m", UOMVolumeFlow.LITER_M}, { "l/min", UOMVolumeFlow.LITER_M}, { "l/h", UOMVolumeFlow.LITER_H},
        { "ft3/min", UOMVolumeFlow.FT3_M}, { "ft3/hr", UOMVolumeFlow.FT3_H}, { "scfm", UOMVolumeFlow.SCFM}, { "scfh", UOMVolumeFlow.SCFH}, { "scfd", UOMVolumeFlow.SCFD},
        { "mscfh", UOMVolumeFlow.M_SCFH}, { "mscfd", UOMVolumeFlow.M_SCFD}, { "mmscfh", UOMVolumeFlow.MM_SCFH}, { "mmscfd", UOMVolumeFlow.MM_SCFD}, { "acfm", UOMVolumeFlow.ACFM}, { "acfh", UOMVolumeFlow.ACFH},
        { "gpm", UOMVolumeFlow.GPM}, { "bbl/h", UOMVolumeFlow.BBL_H}, { "bbl/d", UOMVolumeFlow.BBL_D} };
        /// <summary>
        /// Starts empty and is filled by the static constructor with every key of the mass-flow and
        /// volume-flow tables. This lets the liquid and gas flow converters accept either kind of
        /// unit text.
        /// </summary>
        static Dictionary<string, UOMFlow> flowDict = new Dictionary<string, UOMFlow>();
        /// <summary>
        /// Only absolute units are keys, so asking for the gauge partner of a gauge or bare unit
        /// throws in GaugePressureUnits.
        /// </summary>
        static Dictionary<UOMPressure, UOMPressure> gaugePressDict = new Dictionary<UOMPressure, UOMPressure>()
        { { UOMPressure.BAR_A, UOMPressure.BAR_G }, { UOMPressure.KGFCM2_A, UOMPressure.KGFCM2_G }, { UOMPressure.KPA_A, UOMPressure.KPA_G }, { UOMPressure.MPA_A, UOMPressure.MPA_G }, { UOMPressure.KGCM2_A, UOMPressure.KGCM2_G }, { UOMPressure.PSI_A, UOMPressure.PSI_G } };
        /// <summary>
        /// Only gauge units are keys, so an absolute or bare unit makes AbsolutePressureUnits
        /// throw.
        /// </summary>
        static Dictionary<UOMPressure, UOMPressure> absPressDict = new Dictionary<UOMPressure, UOMPressure>()
        { { UOMPressure.BAR_G, UOMPressure.BAR_A }, { UOMPressure.KGFCM2_G, UOMPressure.KGFCM2_A }, { UOMPressure.KPA_G, UOMPressure.KPA_A }, { UOMPressure.MPA_G, UOMPressure.MPA_A }, { UOMPressure.KGCM2_G, UOMPressure.KGCM2_A }, { UOMPressure.PSI_G, UOMPressure.PSI_A } };
        /// <summary>
        /// Maps both the absolute and the gauge form to the bare unit, so "bara" and "barg" both
        /// give "bar". Bare units are not keys themselves.
        /// </summary>
        static Dictionary<UOMPressure, UOMPressure> diffPressDict = new Dictionary<UOMPressure, UOMPressure>()
        { { UOMPressure.BAR_A, UOMPressure.BAR }, { UOMPressure.BAR_G, UOMPressure.BAR },
        { UOMPressure.KGFCM2_A, UOMPressure.KGFCM2 }, { UOMPressure.KGFCM2_G, UOMPressure.KGFCM2 },
        { UOMPressure.KPA_A, UOMPressure.KPA }, { UOMPressure.KPA_G, UOMPressure.KPA },
        { UOMPressure.MPA_A, UOMPressure.MPA }, { UOMPressure.MPA_G, UOMPressure.MPA },
        { UOMPressure.KGCM2_A, UOMPressure.KGCM2 }, { UOMPressure.KGCM2_G, UOMPressure.KGCM2 },
        { UOMPressure.PSI_A, UOMPressure.PSI }, { UOMPressure.PSI_G, UOMPressure.PSI } };
        /// <summary>
        /// Field initialisers run before this body, so both source tables are already filled here.
        /// The casts keep each enum's numeric value, so every UOMMassFlow and UOMVolumeFlow member
        /// must share its number with the UOMFlow member of the same meaning. Dictionary.Add throws
        /// on a duplicate key, so a text used in both source tables would make type initialisation
        /// fail.
        /// </summary>
        static UnitConverter()
        {
            foreach (var kvp in massFlowDict)
                flowDict.Add(kvp.Key, (UOMFlow)kvp.Value);
            foreach (var kvp in volFlowDict)
                flowDict.Add(kvp.Key, (UOMFlow)kvp.Value);
        }

        /// <summary>
        /// Removes only plain spaces and lowers the text using the current culture. Tabs and other
        /// whitespace stay in and make the lookup fail. A null unit throws here, and the string
        /// overloads catch that.
        /// </summary>
        static string fixUomString(string uom)
        {
            return uom.Replace(" ", "").ToLower();
        }

        static string RemoveWhitespace(string input)
        {
            return new string(input.ToCharArray()
                .Where(c => !Char.IsWhiteSpace(c))
                .ToArray());
        }

        private sealed class Destructor
        {
            ~Destructor()
            {
                diaDict.Clear();
                lenDict.Clear();
                areaDict.Clear();
                volDict.Clear();
                velDict.Clear();
                tempDict.Clear();
                pressDict.Clear();
                rhoDict.Clear();
                hDict.Clear();
                svDict.Clear();
                flowDict.Clear();
                massFlowDict.Clear();
                volFlowDict.Clear();
                gaugePressDict.Clear();
                absPressDict.Clear();
                diffPressDict.Clear();
            }
        }
        //ensure that the desctructor is called
        private static readonly Destructor finalise = new Destructor();

        #region Diameter
        /// <summary>
        /// Converts through millimetres. Identical units return the input before any check, so even
        /// NaN or a negative value passes through unchanged. Otherwise negative input gives NaN.
        /// Example: 2 in becomes 2 × 25.4 = 50.8 mm, and converting to mm leaves it there.
        /// </summary>
        internal static double ConvertDiameter(double diaIn, UOMDiameter uomIn, UOMDiameter uomOut)
        {
            if (uomOut == uomIn)
                return diaIn;
            if (double.IsNaN(diaIn))
                return double.NaN;
            if (diaIn < 0.0)
                return double.NaN;

            double diamm;
            switch (uomIn){
                case UOMDiameter.MM:
                    diamm = diaIn;
                    break;
                case UOMDiameter.IN:
                    diamm = diaIn * 25.4;
                    break;
                // An enum value with no case yields NaN here, and the check below stops before the
                // second stage.
                default:
                    diamm = double.NaN;
                    break;
            }
            if (double.IsNaN(diamm))
                return double.NaN;

            double dia;
            switch (uomOut){
                case UOMDiameter.MM:
                    dia = diamm;
                    break;
                case UOMDiameter.IN:
                    // Dividing by 25.4 reverses the input factor, so 50.8 mm becomes 2 in.
                    dia = diamm / 25.4;
                    break;
                default:
                    dia = double.NaN;
                    break;
            }

            return dia;
        }

        /// <summary>
        /// Both unit texts are normalised first, so "MM" and " in" work. An unmatched unit makes
        /// the indexer throw KeyNotFoundException and a null one throws in fixUomString. Both are
        /// caught and turn into NaN. diaOut is always written, and the return value is true only
        /// when it holds a number.
        /// </summary>
        internal static bool ConvertDiameter(double diaIn, string uomIn, string uomOut, ref double diaOut)
        {
            try { diaOut = ConvertDiameter(diaIn, diaDict[fixUomString(uomIn)], diaDict[fixUomString(uomOut)]); }
            catch { diaOut = double.NaN; }
            return !double.IsNaN(diaOut);
        }
        #endregion

        #region Length
        /// <summary>
        /// Converts through metres, with feet expressed as 12 inches of 25.4 mm. Example: 10 ft
        /// becomes 10 × 12 × 25.4 / 1000 = 3.048 m. Identical units skip every check, as in
        /// ConvertDiameter.
        /// </summary>
        internal static double ConvertLength(double lenIn, UOMLength uomIn, UOMLength uomOut)
        {
            if (uomOut == uomIn)
                return lenIn;
            if (double.IsNaN(lenIn))
                return double.NaN;
            if (lenIn < 0.0)
                return double.NaN;

            double lenm;
            switch (uomIn){
                case UOMLength.M:
                    lenm = lenIn;
                    break;
                case UOMLength.FT:
                    lenm = lenIn * 12.0 * 25.4 / 1000.0;
                    break;
                default:
                    lenm = double.NaN;
                    break;
            }
            if (double.IsNaN(lenm))
                return double.NaN;

            double len;
            switch (uomOut){
                case UOMLength.M:
                    len = lenm;
                    break;
                case UOMLength.FT:
                    // Applies the inverse chain: 3.048 m × 1000 / 25.4 / 12 = 10 ft.
                    len = lenm * 1000.0 / 25.4 / 12.0;
                    break;
                default:
                    len = double.NaN;
                    break;
            }

            return len;
        }

        /// <summary>
        /// Same pattern as the diameter text overload: any lookup failure is caught and reported as
        /// false with NaN in lenOut.
        /// </summary>
        internal static bool ConvertLength(double lenIn, string uomIn, string uomOut, ref double lenOut)
        {
            try { lenOut = ConvertLength(lenIn, lenDict[fixUomString(uomIn)], lenDict[fixUomString(uomOut)]); }
            catch { lenOut = double.NaN; }
            return !double.IsNaN(lenOut);
        }
        #endregion

        #region Area
        /// <summary>
        /// Converts through square metres using 10.7639 ft2 per m2. Square inches are divided by a
        /// further 144. Example: 144 in2 becomes 144 / 12 / 12 / 10.7639 ≈ 0.0929 m2, which is 1
        /// ft2.
        /// </summary>
        internal static double ConvertArea(double areaIn, UOMArea uomIn, UOMArea uomOut)
        {
            if (uomOut == uomIn)
                return areaIn;
            if (double.IsNaN(areaIn))
                return double.NaN;
            if (areaIn < 0.0)
                return double.NaN;

            double areaM2;
            switch (uomIn)
            {
                case UOMArea.M2:
                    areaM2 = areaIn;
                    break;
                case UOMArea.MM2:
                    // One square metre is 1000 × 1000 mm2, so 2,000,000 mm2 becomes 2 m2.
                    areaM2 = (areaIn / 1000.0 / 1000.0);
                    break;
                case UOMArea.CM2:
                    areaM2 = (areaIn / 100.0 / 100.0);
                    break;
                case UOMArea.IN2:
                    areaM2 = (areaIn / 12.0 / 12.0 / 10.7639);
                    break;
                case UOMArea.FT2:
                    areaM2 = (areaIn / 10.7639);
                    break;
                default:
                    areaM2 = double.NaN;
                    break;
            }
            if (double.IsNaN(areaM2))
                return double.NaN;

            double area;
            switch (uomOut)
            {
                case UOMArea.M2:
                    area = areaM2;
                    break;
                case UOMArea.MM2:
                    area = (areaM2 * 1000.0 * 1000.0);
                    break;
                case UOMArea.CM2:
                    area = (areaM2 * 100.0 * 100.0);
                    break;
                case UOMArea.IN2:
                    // Multiplies back through square feet and then by 144 to reach square inches.
                    area = (areaM2 * 10.7639 * 12.0 * 12.0);
                    break;
                case UOMArea.FT2:
                    area = (areaM2 * 10.7639);
                    break;
                default:
                    area = double.NaN;
                    break;
            }

            return area;
        }

        /// <summary>
        /// Lookup failures and null text come back as false with areaOut set to NaN.
        /// </summary>
        internal static bool ConvertArea(double areaIn, string uomIn, string uomOut, ref double areaOut)
        {
            try { areaOut = ConvertArea(areaIn, areaDict[fixUomString(uomIn)], areaDict[fixUomString(uomOut)]); }
            catch { areaOut = double.NaN; }
            return !double.IsNaN(areaOut);
        }
        #endregion

        #region Volume
        /// <summary>
        /// Converts through cubic metres using 35.3147 ft3 and 61024 in3 per m3. Example: 1 ft3
        /// becomes 1 / 35.3147 ≈ 0.02832 m3, which is about 28317 cm3.
        /// </summary>
        internal static double ConvertVolume(double volIn, UOMVolume uomIn, UOMVolume uomOut)
        {
            if (uomOut == uomIn)
                return volIn;
            if (double.IsNaN(volIn))
                return double.NaN;
            if (volIn < 0.0)
                return double.NaN;

            double volm3;
            switch (uomIn)
            {
                case UOMVolume.M3:
                    volm3 = volIn;
                    break;
                case UOMVolume.CM3:
                    // The integer literals are promoted to double because volIn is a double, so no
                    // integer division takes place.
                    volm3 = (volIn / 1000000);
                    break;
                case UOMVolume.MM3:
                    volm3 = (volIn / 1000000000);
                    break;
                case UOMVolume.FT3:
                    volm3 = (volIn / 35.3147);
                    break;
                case UOMVolume.IN3:
                    volm3 = (volIn / 61024);
                    break;
                default:
                    volm3 = double.NaN;
                    break;
            }
            if (double.IsNaN(volm3))
                return double.NaN;

            double vol;
            switch (uomOut)
            {
                case UOMVolume.M3:
                    vol = volm3;
                    break;
                case UOMVolume.CM3:
                    vol = (volm3 * 1000000);
                    break;
                case UOMVolume.MM3:
                    vol = (volm3 * 1000000000);
                    break;
                case UOMVolume.FT3:
                    vol = (volm3 * 35.3147);
                    break;
                case UOMVolume.IN3:
                    vol = (volm3 * 61024);
                    break;
                default:
                    vol = double.NaN;
                    break;
            }

            return vol;
        }

        /// <summary>
        /// Unmatched unit text is caught and reported as false with volOut set to NaN.
        /// </summary>
        internal static bool ConvertVolume(double volIn, string uomIn, string uomOut, ref double volOut)
        {
            try { volOut = ConvertVolume(volIn, volDict[fixUomString(uomIn)], volDict[fixUomString(uomOut)]); }
            catch { volOut = double.NaN; }
            return !double.IsNaN(volOut);
        }
        #endregion

        #region Velocity
        /// <summary>
        /// Converts through metres per second using 3.28084 ft per m. Example: 10 ft/s becomes 10 /
        /// 3.28084 ≈ 3.048 m/s.
        /// </summary>
        internal static double ConvertVelocity(double velIn, UOMVelocity uomIn, UOMVelocity uomOut)
        {
            if (uomOut == uomIn)
                return velIn;
            if (double.IsNaN(velIn))
                return double.NaN;
            if (velIn < 0.0)
                return double.NaN;

            double velms;
            switch (uomIn){
                case UOMVelocity.MPS:
                    velms = velIn;
                    break;
                case UOMVelocity.FPS:
                    velms = velIn / 3.28084;
                    break;
                default:
                    velms = double.NaN;
                    break;
            }
            if (double.IsNaN(velms))
                return double.NaN;

            double vel;
            switch (uomOut){
                case UOMVelocity.MPS:
                    vel = velms;
                    break;
                case UOMVelocity.FPS:
                    vel = velms * 3.28084;
                    break;
                default:
                    vel = double.NaN;
                    break;
            }

            return vel;
        }

        /// <summary>
        /// Same lookup-and-catch pattern as the other text overloads.
        /// </summary>
        internal static bool ConvertVelocity(double velIn, string uomIn, string uomOut, ref double velOut)
        {
            try { velOut = ConvertVelocity(velIn, velDict[fixUomString(uomIn)], velDict[fixUomString(uomOut)]); }
            catch { velOut = double.NaN; }
            return !double.IsNaN(velOut);
        }
        #endregion

        #region Temperature
        /// <summary>
        /// Converts through kelvin. Input is not checked for being negative, because Celsius and
        /// Fahrenheit values may be below zero. The range check comes after the first stage
        /// instead. Example: 100 degC becomes 373.15 K, then 373.15 × 9/5 − 459.67 = 212 degF.
        /// </summary>
        internal static double ConvertTemperature(double tempIn, UOMTemperature uomIn, UOMTemperature uomOut)
        {
            if (uomOut == uomIn)
                return tempIn;
            if (double.IsNaN(tempIn))
                return double.NaN;

            double tempdegk;
            switch (uomIn)
            {
                case UOMTemperature.DEG_K:
                    tempdegk = tempIn;
                    break;
                case UOMTemperature.DEG_C:
                    tempdegk = tempIn + 273.15;
                    break;
                case UOMTemperature.DEG_R:
                    // Rankine and kelvin share a zero, so only the scale changes: 491.67 R becomes
                    // 273.15 K.
                    tempdegk = tempIn * 5d / 9d;
                    break;
                case UOMTemperature.DEG_F:
                    // Fahrenheit is first shifted to Rankine by adding 459.67, then scaled: 32
                    // degF becomes 491.67 R, which is 273.15 K.
                    tempdegk = (tempIn + 459.67) * 5d / 9d;
                    break;
                default:
                    tempdegk = double.NaN;
                    break;
            }
            if (double.IsNaN(tempdegk))
                return double.NaN;
            // Rejects anything below absolute zero. For example, −300 degC gives −26.85 K and
            // returns NaN.
            if (tempdegk < 0.0)
                return double.NaN;

            double temp;
            switch (uomOut)
            {
                case UOMTemperature.DEG_K:
                    temp = tempdegk;
                    break;
                case UOMTemperature.DEG_C:
                    temp = tempdegk - 273.15;
                    break;
                case UOMTemperature.DEG_R:
                    temp = tempdegk * 9d / 5d;
                    break;
                case UOMTemperature.DEG_F:
                    temp = tempdegk * 9d / 5d - 459.67;
                    break;
                default:
                    temp = double.NaN;
                    break;
            }

            return temp;
        }

        /// <summary>
        /// Temperature text is matched case-insensitively after normalising, so "DEGC" and "deg c"
        /// both resolve to Celsius.
        /// </summary>
        internal static bool ConvertTemperature(double tempIn, string uomIn, string uomOut, ref double tempOut)
        {
            try { tempOut = ConvertTemperature(tempIn, tempDict[fixUomString(uomIn)], tempDict[fixUomString(uomOut)]); }
            catch { tempOut = double.NaN; }
            return !double.IsNaN(tempOut);
        }
        #endregion

        #region Pressure
        /// <summary>
        /// Converts through bar absolute. Gauge units and the bare units (bar, psi, kpa and so on)
        /// both add atmospheric 1.01325 bar on the way in and subtract it on the way out, so psig
        /// to psi keeps the same number. Negative input is allowed while its absolute value is not
        /// negative: −0.5 barg becomes 0.51325 bara and converts, but −1.5 barg gives −0.48675 bara
        /// and returns NaN.
        /// </summary>
        internal static double ConvertPressure(double pressIn, UOMPressure uomIn, UOMPressure uomOut)
        {
            if (uomOut == uomIn)
                return pressIn;
            if (double.IsNaN(pressIn))
                return double.NaN;

            double pressbara;
            switch (uomIn)
            {
                case UOMPressure.BAR_A:
                    pressbara = pressIn;
                    break;
                case UOMPressure.BAR_G:
                case UOMPressure.BAR:
                    pressbara = pressIn + 1.01325;
                    break;
                case UOMPressure.KGFCM2_A:
                    // kgf/cm2 and kg/cm2 share the factor 1.01972 per bar. The offset is added
                    // after scaling, because atmospheric pressure is expressed in bar.
                    pressbara = pressIn / 1.01972;
                    break;
                case UOMPressure.KGFCM2_G:
                case UOMPressure.KGFCM2:
                    pressbara = pressIn / 1.01972 + 1.01325;
                    break;
                case UOMPressure.KPA_A:
                    pressbara = pressIn / 100.0;
                    break;
                case UOMPressure.KPA_G:
                case UOMPressure.KPA:
                    pressbara = pressIn / 100.0 + 1.01325;
                    break;
                case UOMPressure.MPA_A:
                    // Dividing by 0.1 scales MPa to bar, so 0.5 MPa a becomes 5 bara.
                    pressbara = pressIn / 0.1;
                    break;
                case UOMPressure.MPA_G:
                case UOMPressure.MPA:
                    pressbara = pressIn / 0.1 + 1.01325;
                    break;
                case UOMPressure.KGCM2_A:
                    pressbara = pressIn / 1.01972;
                    break;
                case UOMPressure.KGCM2_G:
                case UOMPressure.KGCM2:
                    pressbara = pressIn / 1.01972 + 1.01325;
                    break;
                case UOMPressure.PSI_A:
                    // Uses 14.5038 psi per bar. Example: 0 psig becomes 1.01325 bara, which
                    // converts out as 1.01325 × 14.5038 ≈ 14.696 psia.
                    pressbara = pressIn / 14.5038;
                    break;
                case UOMPressure.PSI_G:
                case UOMPressure.PSI:
                    pressbara = pressIn / 14.5038 + 1.01325;
                    break;
                default:
                    pressbara = double.NaN;
                    break;
            }
            if (double.IsNaN(pressbara))
                return double.NaN;
            // Rejects a negative absolute pressure, which catches gauge input below minus one
            // atmosphere.
            if (pressbara < 0.0)
                return double.NaN;

            double press;
            switch (uomOut)
            {
                case UOMPressure.BAR_A:
                    press = pressbara;
                    break;
                case UOMPressure.BAR_G:
                case UOMPressure.BAR:
                    press = pressbara - 1.01325;
                    break;
                case UOMPressure.KGFCM2_A:
                    press = pressbara * 1.01972;
                    break;
                case UOMPressure.KGFCM2_G:
                case UOMPressure.KGFCM2:
                    // The parentheses remove atmospheric pressure in bar before scaling to the
                    // target unit. Scaling first would subtract a bar value from a kgf/cm2 value.
                    press = (pressbara - 1.01325) * 1.01972;
                    break;
                case UOMPressure.KPA_A:
                    press = pressbara * 100.0;
                    break;
                case UOMPressure.KPA_G:
                case UOMPressure.KPA:
                    press = (pressbara - 1.01325) * 100.0;
                    break;
                case UOMPressure.MPA_A:
                    press = pressbara * 0.1;
                    break;
                case UOMPressure.MPA_G:
                case UOMPressure.MPA:
                    press = (pressbara - 1.01325) * 0.1;
                    break;
                case UOMPressure.KGCM2_A:
                    press = pressbara * 1.01972;
                    break;
                case UOMPressure.KGCM2_G:
                case UOMPressure.KGCM2:
                    press = (pressbara - 1.01325) * 1.01972;
                    break;
                case UOMPressure.PSI_A:
                    press = pressbara * 14.5038;
                    break;
                case UOMPressure.PSI_G:
                case UOMPressure.PSI:
                    press = (pressbara - 1.01325) * 14.5038;
                    break;
                default:
                    press = double.NaN;
                    break;
            }

            return press;
        }

        /// <summary>
        /// Pressure text is matched case-sensitively after lowering, so "PSIG" normalises to "psig"
        /// and is found.
        /// </summary>
        internal static bool ConvertPressure(double pressIn, string uomIn, string uomOut, ref double pressOut)
        {
            try { pressOut = ConvertPressure(pressIn, pressDict[fixUomString(uomIn)], pressDict[fixUomString(uomOut)]); }
            catch { pressOut = double.NaN; }
            return !double.IsNaN(pressOut);
        }
        #endregion

        #region Density
        /// <summary>
        /// Converts through kg/m3 using 0.062428 lb/ft3 per kg/m3. Example: 62.428 lb/ft3 becomes
        /// 1000 kg/m3.
        /// </summary>
        internal static double ConvertDensity(double rhoIn, UOMDensity uomIn, UOMDensity uomOut)
        {
            if (uomOut == uomIn)
                return rhoIn;
            if (double.IsNaN(rhoIn))
                return double.NaN;
            if (rhoIn < 0.0)
                return double.NaN;

            double rhokgm3;
            switch (uomIn){
                case UOMDensity.KG_M3:
                    rhokgm3 = rhoIn;
                    break;
                case UOMDensity.LB_FT3:
                    rhokgm3 = rhoIn / 0.062428;
                    break;
                default:
                    rhokgm3 = double.NaN;
                    break;
            }
            if (double.IsNaN(rhokgm3))
                return double.NaN;

            double rho;
            switch (uomOut){
                case UOMDensity.KG_M3:
                    rho = rhokgm3;
                    break;
                case UOMDensity.LB_FT3:
                    rho = rhokgm3 * 0.062428;
                    break;
                default:
                    rho = double.NaN;
                    break;
            }

            return rho;
        }

        /// <summary>
        /// An unmatched density unit is caught and reported as false with rhoOut set to NaN.
        /// </summary>
        internal static bool ConvertDensity(double rhoIn, string uomIn, string uomOut, ref double rhoOut)
        {
            try { rhoOut = ConvertDensity(rhoIn, rhoDict[fixUomString(uomIn)], rhoDict[fixUomString(uomOut)]); }
            catch { rhoOut = double.NaN; }
            return !double.IsNaN(rhoOut);
        }

        /// <summary>
        /// Scales a reference density by ideal-gas ratios of absolute pressure and absolute
        /// temperature: ρ × (P / 1.01325) × (288.15 / T). Each input is first brought to kg/m3, K
        /// and bar a, and any NaN stops the calculation. Example: 1.2 kg/m3 at 10.1325 bara and 15
        /// degC gives 1.2 × 10 × 1 = 12 kg/m3. No compressibility factor is applied here;
        /// ConvertGasFlowRate divides by z afterwards.
        /// </summary>
        internal static double ConvertDensityAtCondition(double rhoIn, UOMDensity uomIn, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, UOMDensity uomOut)
        {
            //rhoIn is the density at standard conditions: 1.01325 bar a and 15 degC
            double rhokgm3 = ConvertDensity(rhoIn, uomIn, UOMDensity.KG_M3);
            if (double.IsNaN(rhokgm3) || rhokgm3 < 0.0)
                return double.NaN;
            double tempdegk = ConvertTemperature(tempIn, uomTemp, UOMTemperature.DEG_K);
            if (double.IsNaN(tempdegk) || tempdegk < 0.0)
                return double.NaN;
            double pressbara = ConvertPressure(pressIn, uomPress, UOMPressure.BAR_A);
            if (double.IsNaN(pressbara) || pressbara < 0.0)
                return double.NaN;

            return ConvertDensity(rhokgm3 * (pressbara / 1.01325) * (288.15 / tempdegk), UOMDensity.KG_M3, uomOut);
        }

        /// <summary>
        /// Four lookups feed the typed method, and any one failing is caught and reported as false
        /// with rhoOut set to NaN.
        /// </summary>
        internal static bool ConvertDensityAtCondition(double rhoIn, string uomIn, double tempIn, string uomTemp, double pressIn, string uomPress, string uomOut, ref double rhoOut)
        {
            try { rhoOut = ConvertDensityAtCondition(rhoIn, rhoDict[fixUomString(uomIn)], tempIn, tempDict[fixUomString(uomTemp)], pressIn, pressDict[fixUomString(uomPress)], rhoDict[fixUomString(uomOut)]); }
            catch { rhoOut = double.NaN; }
            return !double.IsNaN(rhoOut);
        }
        #endregion

        #region Enthalpy
        /// <summary>
        /// Converts through kJ/kg, and each output factor is the reciprocal of its input factor to
        /// about six figures. There is no same-unit shortcut, so matching units still pass through
        /// both factors, and a negative input is rejected even then. Example: 100 btu/lb becomes
        /// 232.6 kJ/kg.
        /// </summary>
        internal static double ConvertEnthalpy(double hIn, UOMEnthalpy uomIn, UOMEnthalpy uomOut)
        {
            if (double.IsNaN(hIn))
                return double.NaN;
            if (hIn < 0.0)
                return double.NaN;

            double hkjkg;
            switch (uomIn){
                case UOMEnthalpy.KJ_KG:
                    hkjkg = hIn;
                    break;
                case UOMEnthalpy.BTU_LB:
                    hkjkg = hIn * 2.326;
                    break;
                case UOMEnthalpy.KCAL_KG:
                    hkjkg = hIn * 4.1868;
                    break;
                case UOMEnthalpy.LBF_LB:
                    hkjkg = hIn * 0.00298907;
                    break;
                default:
                    hkjkg = double.NaN;
                    break;
            }
            if (double.IsNaN(hkjkg))
                return double.NaN;

            double h;
            switch (uomOut){
                case UOMEnthalpy.KJ_KG:
                    h = hkjkg;
                    break;
                case UOMEnthalpy.BTU_LB:
                    h = hkjkg * 0.429923;
                    break;
                case UOMEnthalpy.KCAL_KG:
                    h = hkjkg * 0.238846;
                    break;
                case UOMEnthalpy.LBF_LB:
                    h = hkjkg * 334.553;
                    break;
                default:
                    h = double.NaN;
                    break;
            }

            return h;
        }

        /// <summary>
        /// Enthalpy text is matched case-insensitively, so "KJ/KG" and "kj / kg" both resolve.
        /// </summary>
        internal static bool ConvertEnthalpy(double hIn, string uomIn, string uomOut, ref double hOut)
        {
            try { hOut = ConvertEnthalpy(hIn, hDict[fixUomString(uomIn)], hDict[fixUomString(uomOut)]); }
            catch { hOut = double.NaN; }
            return !double.IsNaN(hOut);
        }
        #endregion

        #region Specific Volume
        /// <summary>
        /// Converts through m3/kg using 16.0185 ft3/lb per m3/kg. Example: 0.1 m3/kg becomes
        /// 1.60185 ft3/lb.
        /// </summary>
        internal static double ConvertSpecificVolume(double svIn, UOMSpecVolume uomIn, UOMSpecVolume uomOut)
        {
            if (uomOut == uomIn)
                return svIn;
            if (double.IsNaN(svIn))
                return double.NaN;
            if (svIn < 0.0)
                return double.NaN;

            double svm3kg;
            switch (uomIn){
                case UOMSpecVolume.M3_KG:
                    svm3kg = svIn;
                    break;
                case UOMSpecVolume.FT3_LB:
                    svm3kg = svIn / 16.0185;
                    break;
                default:
                    svm3kg = double.NaN;
                    break;
            }
            if (double.IsNaN(svm3kg))
                return double.NaN;

            double sv;
            switch (uomOut){
                case UOMSpecVolume.M3_KG:
                    sv = svm3kg;
                    break;
                case UOMSpecVolume.FT3_LB:
                    sv = svm3kg * 16.0185;
                    break;
                default:
                    sv = double.NaN;
                    break;
            }

            return sv;
        }

        /// <summary>
        /// Unmatched units or null text come back as false with svOut set to NaN.
        /// </summary>
        internal static bool ConvertSpecificVolume(double svIn, string uomIn, string uomOut, ref double svOut)
        {
            try { svOut = ConvertSpecificVolume(svIn, svDict[fixUomString(uomIn)], svDict[fixUomString(uomOut)]); }
            catch { svOut = double.NaN; }
            return !double.IsNaN(svOut);
        }
        #endregion

        #region Flow
        /// <summary>
        /// Converts through kg/s. Mass units change only by time and pound factors, while every
        /// volume unit multiplies or divides by the density in kg/m3, so rhoIn must be valid even
        /// for a mass-to-mass conversion. Standard and normal volume units are treated as plain
        /// volumes at the given density. Example: 3.6 m3/h of a 1000 kg/m3 liquid is 3.6 × 1000 /
        /// 3600 = 1 kg/s, which is 1 × 264.172 × 60 / 1000 ≈ 15.85 gpm.
        /// </summary>
        internal static double ConvertLiquidFlowRate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, UOMFlow uomOut)
        {
            if (double.IsNaN(rhoIn) || rhoIn < 0.0)
                return double.NaN;
            if (double.IsNaN(flowIn) || flowIn < 0.0)
                return double.NaN;
            // Density is converted before the flow switch because every volume branch uses
            // rhokgm3.
            double rhokgm3 = ConvertDensity(rhoIn, uomRho, UOMDensity.KG_M3);
            if (double.IsNaN(rhokgm3) || rhokgm3 < 0.0)
                return double.NaN;

            double flowkgs;
            switch (uomIn)
            {
                case UOMFlow.KG_S:
                    flowkgs = flowIn;
                    break;
                case UOMFlow.KG_H:
                    flowkgs = flowIn / 3600.0;
                    break;
                case UOMFlow.TON_H:
                    flowkgs = flowIn * 1000.0 / 3600.0;
                    break;
                case UOMFlow.TON_D:
                    // A day is 24 × 3600 s, so 86.4 t/d becomes 86.4 × 1000 / 86400 = 1 kg/s.
                    flowkgs = flowIn * 1000.0 / (24.0 * 3600.0);
                    break;
                case UOMFlow.LBS_S:
                    // Uses 2.20462 lb per kg, so 2.20462 lb/s becomes 1 kg/s.
                    flowkgs = flowIn / 2.20462;
                    break;
                case UOMFlow.LBS_H:
                    flowkgs = flowIn / (2.20462 * 3600.0);
                    break;
                case UOMFlow.M3_S:
                    flowkgs = flowIn * rhokgm3;
                    break;
                case UOMFlow.M3_M:
                    flowkgs = flowIn * rhokgm3 / 60.0;
                    break;
                case UOMFlow.M3_H:
                case UOMFlow.SM3_H:
                case UOMFlow.NM3_H:
                    flowkgs = flowIn * rhokgm3 / 3600.0;
                    break;
                case UOMFlow.LITER_S:
                    flowkgs = flowIn * rhokgm3 / 1000.0;
                    break;
                case UOMFlow.LITER_M:
                    flowkgs = flowIn * rhokgm3 / (1000.0 * 60.0);
                    break;
                case UOMFlow.LITER_H:
                    flowkgs = flowIn * rhokgm3 / (1000.0 * 3600.0);
                    break;
                case UOMFlow.FT3_M:
                case UOMFlow.SCFM:
                    flowkgs = flowIn * rhokgm3 / (35.3147 * 60.0);
                    break;
                case UOMFlow.FT3_H:
                case UOMFlow.SCFH:
                    flowkgs = flowIn * rhokgm3 / (35.3147 * 3600.0);
                    break;
                case UOMFlow.SCFD:
                    flowkgs = flowIn * rhokgm3 / (35.3147 * 86400.0);
                    break;
                // The M prefix means thousand and MM means million standard cubic feet, so 1 mscfh
                // is treated as 1000 scfh.
                case UOMFlow.M_SCFH:
                    flowkgs = flowIn * rhokgm3 * 1000 / (35.3147 * 3600.0);
                    break;
                case UOMFlow.M_SCFD:
                    flowkgs = flowIn * rhokgm3 * 1000 / (35.3147 * 86400.0);
                    break;
                case UOMFlow.MM_SCFH:
                    flowkgs = flowIn * rhokgm3 * 1000000 / (35.3147 * 3600.0);
                    break;
                case UOMFlow.MM_SCFD:
                    flowkgs = flowIn * rhokgm3 * 1000000 / (35.3147 * 86400.0);
                    break;
                // Actual-volume units need the flowing temperature and pressure, which this method
                // lacks, so they give NaN. ConvertGasFlowRate handles them before deferring to
                // this method.
                case UOMFlow.ACFM:
                    return double.NaN;
                case UOMFlow.ACFH:
                    return double.NaN;
                case UOMFlow.GPM:
                    // Uses 264.172 US gallons per m3, and a barrel is taken as 42 of those
                    // gallons.
                    flowkgs = flowIn * rhokgm3 / (264.172 * 60.0);
                    break;
                case UOMFlow.BBL_H:
                    flowkgs = flowIn * rhokgm3 * 42.0 / (264.172 * 3600.0);
                    break;
                case UOMFlow.BBL_D:
                    flowkgs = flowIn * rhokgm3 * 42.0 / (264.172 * 86400.0);
                    break;
                // An unhandled enum leaves NaN here. The output switch does not check for it, but
                // NaN survives the arithmetic and is returned.
                default:
                    flowkgs = double.NaN;
                    break;
            }

            double flow;
            switch (uomOut)
            {
                case UOMFlow.KG_S:
                    flow = flowkgs;
                    break;
                case UOMFlow.KG_H:
                    flow = flowkgs * 3600.0;
                    break;
                case UOMFlow.TON_H:
                    flow = flowkgs * 3600.0 / 1000.0;
                    break;
                case UOMFlow.TON_D:
                    flow = flowkgs * (24.0 * 3600.0) / 1000.0;
                    break;
                case UOMFlow.LBS_S:
                    flow = flowkgs * 2.20462;
                    break;
                case UOMFlow.LBS_H:
                    flow = flowkgs * (2.20462 * 3600.0);
                    break;
                case UOMFlow.M3_S:
                    // Every volume output divides by density, which reverses the multiplication
                    // used on the way in.
                    flow = flowkgs / rhokgm3;
                    break;
                case UOMFlow.M3_M:
                    flow = flowkgs * 60.0 / rhokgm3;
                    break;
                case UOMFlow.M3_H:
                case UOMFlow.SM3_H:
                case UOMFlow.NM3_H:
                    flow = flowkgs * 3600.0 / rhokgm3;
                    break;
                case UOMFlow.LITER_S:
                    flow = flowkgs * 1000.0 / rhokgm3;
                    break;
                case UOMFlow.LITER_M:
                    flow = flowkgs * (1000.0 * 60.0) / rhokgm3;
                    break;
                case UOMFlow.LITER_H:
                    flow = flowkgs * (1000.0 * 3600.0) / rhokgm3;
                    break;
                case UOMFlow.FT3_M:
                case UOMFlow.SCFM:
                    flow = flowkgs * (35.3147 * 60.0) / rhokgm3;
                    break;
                case UOMFlow.FT3_H:
                case UOMFlow.SCFH:
                    flow = flowkgs * (35.3147 * 3600.0) / rhokgm3;
                    break;
                case UOMFlow.SCFD:
                    flow = flowkgs * (35.3147 * 86400.0) / rhokgm3;
                    break;
                case UOMFlow.M_SCFH:
                    // The thousand scale factor moves into the divisor, so 1000 scfh of output
                    // reads as 1 mscfh.
                    flow = flowkgs * (35.3147 * 3600.0) / (rhokgm3 * 1000);
                    break;
                case UOMFlow.M_SCFD:
                    flow = flowkgs * (35.3147 * 86400.0) / (rhokgm3 * 1000);
                    break;
                case UOMFlow.MM_SCFH:
                    flow = flowkgs * (35.3147 * 3600.0) / (rhokgm3 * 1000000);
                    break;
                case UOMFlow.MM_SCFD:
                    flow = flowkgs * (35.3147 * 86400.0) / (rhokgm3 * 1000000);
                    break;
                case UOMFlow.ACFM:
                    return double.NaN;
                case UOMFlow.ACFH:
                    return double.NaN;
                case UOMFlow.GPM:
                    flow = flowkgs * (264.172 * 60.0) / rhokgm3;
                    break;
                case UOMFlow.BBL_H:
                    // Barrels are gallons divided by 42, so this divides by density and 42
                    // together.
                    flow = flowkgs * (264.172 * 3600.0) / (rhokgm3 * 42.0);
                    break;
                case UOMFlow.BBL_D:
                    flow = flowkgs * (264.172 * 86400.0) / (rhokgm3 * 42.0);
                    break;
                default:
                    flow = double.NaN;
                    break;
            }

            return flow;
        }

        /// <summary>
        /// flowDict holds both mass and volume unit text, so either kind may appear on either side.
        /// </summary>
        internal static bool ConvertLiquidFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, string uomOut, ref double flowOut)
        {
            try { flowOut = ConvertLiquidFlowRate(flowIn, flowDict[fixUomString(uomIn)], rhoIn, rhoDict[fixUomString(uomRho)], flowDict[fixUomString(uomOut)]); }
            catch { flowOut = double.NaN; }
            return !double.IsNaN(flowOut);
        }

        /// <summary>
        /// Converts through kg/s using three densities. rhoIn is taken as the density at 15 degC
        /// and 1.01325 bar a. The actual density is taken at the given temperature and pressure and
        /// divided by z, and the normal density at 0 degC and 1.01325 bar a. Only nm3/h and the
        /// actual cubic-foot units use the derived densities. Every other unit, including sm3/h and
        /// the scf family, is passed to ConvertLiquidFlowRate with the reference density.
        /// </summary>
        internal static double ConvertGasFlowRate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, double zIn, UOMFlow uomOut)
        {
            if (double.IsNaN(rhoIn) || rhoIn < 0.0)
                return double.NaN;
            // Temperature and pressure may be negative in Celsius or gauge units, so only NaN is
            // rejected here. The range checks follow after conversion.
            if (double.IsNaN(tempIn))
                return double.NaN;
            if (double.IsNaN(pressIn))
                return double.NaN;
            if (double.IsNaN(zIn) || zIn < 0.0)
                return double.NaN;
            if (double.IsNaN(flowIn) || flowIn < 0.0)
                return double.NaN;
            double rhokgm3 = ConvertDensity(rhoIn, uomRho, UOMDensity.KG_M3);
            if (double.IsNaN(rhokgm3) || rhokgm3 < 0.0)
                return double.NaN;
            double tempdegk = ConvertTemperature(tempIn, uomTemp, UOMTemperature.DEG_K);
            if (double.IsNaN(tempdegk) || tempdegk < 0.0)
                return double.NaN;
            double pressbara = ConvertPressure(pressIn, uomPress, UOMPressure.BAR_A);
            if (double.IsNaN(pressbara) || pressbara < 0.0)
                return double.NaN;

            //actual density for actual cubic feet, normal density (0 degC, 1.01325 bar a) for normal cubic metres
            double rhoactual = ConvertDensityAtCondition(rhokgm3, UOMDensity.KG_M3, tempIn, uomTemp, pressIn, uomPress, UOMDensity.KG_M3) / zIn;
            // Normal density is the reference density raised by 288.15 / 273.15. For example, 0.8
            // kg/m3 becomes about 0.8439 kg/m3.
            double rhonormal = ConvertDensityAtCondition(rhokgm3, UOMDensity.KG_M3, 0.0, UOMTemperature.DEG_C, 1.01325, UOMPressure.BAR_A, UOMDensity.KG_M3);

            // With a 0.8 kg/m3 reference, 5.06625 bara, 15 degC and z = 0.9, rhoactual is 0.8 × 5
            // × 1 / 0.9 ≈ 4.444 kg/m3.
            double flowkgs;
            switch (uomIn)
            {
                case UOMFlow.KG_S:
                    flowkgs = flowIn;
                    break;
                case UOMFlow.NM3_H:
                    flowkgs = flowIn * rhonormal / 3600.0;
                    break;
                case UOMFlow.ACFM:
                    // Actual cubic feet are turned into m3 and then weighed at the flowing
                    // density. For example, 476.8 acfm at 4.444 kg/m3 is about 1 kg/s.
                    flowkgs = flowIn * rhoactual / (35.3147 * 60.0);
                    break;
                case UOMFlow.ACFH:
                    flowkgs = flowIn * rhoactual / (35.3147 * 3600.0);
                    break;
                default:
                    // The remaining units, including mass units and sm3/h, are converted with the
                    // reference density rather than the actual or normal one.
                    flowkgs = ConvertLiquidFlowRate(flowIn, uomIn, rhokgm3, UOMDensity.KG_M3, UOMFlow.KG_S);
                    break;
            }

            double flow;
            switch (uomOut)
            {
                case UOMFlow.KG_S:
                    flow = flowkgs;
                    break;
                case UOMFlow.NM3_H:
                    flow = flowkgs * 3600.0 / rhonormal;
                    break;
                case UOMFlow.ACFM:
                    // Example: 1 kg/s at 4.444 kg/m3 becomes 1 × 35.3147 × 60 / 4.444 ≈ 476.8
                    // acfm.
                    flow = flowkgs * (35.3147 * 60.0) / rhoactual;
                    break;
                case UOMFlow.ACFH:
                    flow = flowkgs * (35.3147 * 3600.0) / rhoactual;
                    break;
                default:
                    // The liquid converter starts from kg/s, so its input switch is a pass-through
                    // here.
                    flow = ConvertLiquidFlowRate(flowkgs, UOMFlow.KG_S, rhokgm3, UOMDensity.KG_M3, uomOut);
                    break;
            }

            return flow;
        }

        /// <summary>
        /// All five lookups must succeed. A failure in any one of them is caught and reported as
        /// false with flowOut set to NaN.
        /// </summary>
        internal static bool ConvertGasFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, double tempIn, string uomTemp, double pressIn, string uomPress, double zIn, string uomOut, ref double flowOut)
        {
            try { flowOut = ConvertGasFlowRate(flowIn, flowDict[fixUomString(uomIn)], rhoIn, rhoDict[fixUomString(uomRho)], tempIn, tempDict[fixUomString(uomTemp)], pressIn, pressDict[fixUomString(uomPress)], zIn, flowDict[fixUomString(uomOut)]); }
            catch { flowOut = double.NaN; }
            return !double.IsNaN(flowOut);
        }

        /// <summary>
        /// Passes a density of 1 kg/m3 because mass-to-mass conversion never uses it. The casts
        /// depend on UOMMassFlow values matching UOMFlow. Example: 1 kg/s becomes 3600 kg/h.
        /// </summary>
        internal static double ConvertMassFlowRate(double flowIn, UOMMassFlow uomIn, UOMMassFlow uomOut)
        {
            return ConvertLiquidFlowRate(flowIn, (UOMFlow)uomIn, 1.0, UOMDensity.KG_M3, (UOMFlow)uomOut);
        }

        /// <summary>
        /// Only mass-flow text is accepted here, so volume units make the lookup throw and come
        /// back as false.
        /// </summary>
        internal static bool ConvertMassFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut)
        {
            try { flowOut = ConvertMassFlowRate(flowIn, massFlowDict[fixUomString(uomIn)], massFlowDict[fixUomString(uomOut)]); }
            catch { flowOut = double.NaN; }
            return !double.IsNaN(flowOut);
        }

        /// <summary>
        /// With a density of 1 kg/m3, kg/s and m3/s are numerically equal, so the density
        /// multiplies in and divides back out. For example, 1 m3/s becomes 1 kg/s and then 3600
        /// m3/h. acfm and acfh give NaN because the liquid converter rejects them.
        /// </summary>
        internal static double ConvertVolumeFlowRate(double flowIn, UOMVolumeFlow uomIn, UOMVolumeFlow uomOut)
        {
            return ConvertLiquidFlowRate(flowIn, (UOMFlow)uomIn, 1.0, UOMDensity.KG_M3, (UOMFlow)uomOut);
        }

        internal static bool ConvertVolumeFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut)
        {
            try { flowOut = ConvertVolumeFlowRate(flowIn, volFlowDict[fixUomString(uomIn)], volFlowDict[fixUomString(uomOut)]); }
            catch { flowOut = double.NaN; }
            return !double.IsNaN(flowOut);
        }
        #endregion

        #region Pressure Difference

        /// <summary>
        /// Only absolute units have a gauge partner. Gauge or bare input throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static UOMPressure GaugePressureUnits(UOMPressure uom)
        {
            if (!gaugePressDict.TryGetValue(uom, out var output))
                throw new ArgumentOutOfRangeException("uom");

            return output;
        }
        /// <summary>
        /// Goes from text to enum, then to the gauge enum, then to the pressDict key carrying that
        /// enum. Each enum appears once in pressDict, so "psia" returns "psig". Unmatched text
        /// throws KeyNotFoundException and a non-absolute unit throws ArgumentOutOfRangeException,
        /// and neither is caught here.
        /// </summary>
        internal static string GaugePressureUnits(string uom)
        {
            UOMPressure result = GaugePressureUnits(pressDict[fixUomString(uom)]);
            foreach (var kvp in pressDict)
            {
                if (kvp.Value == result)
                    return kvp.Key;
            }
            return "";
        }

        /// <summary>
        /// Only gauge units have an absolute partner. Absolute or bare input throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static UOMPressure AbsolutePressureUnits(UOMPressure uom)
        {
            if (!absPressDict.TryGetValue(uom, out var output))
                throw new ArgumentOutOfRangeException("uom");

            return output;
        }
        /// <summary>
        /// Same reverse search as the gauge version, so "barg" returns "bara". Exceptions from the
        /// lookup or the mapping reach the caller.
        /// </summary>
        internal static string AbsolutePressureUnits(string uom)
        {
            UOMPressure result = AbsolutePressureUnits(pressDict[fixUomString(uom)]);
            foreach (var kvp in pressDict)
            {
                if (kvp.Value == result)
                    return kvp.Key;
            }
            return "";
        }

        /// <summary>
        /// Absolute and gauge units both map to the bare unit. Passing a bare unit throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static UOMPressure DifferentialPressureUnits(UOMPressure uom)
        {
            if (!diffPressDict.TryGetValue(uom, out var output))
                throw new ArgumentOutOfRangeException("uom");
            
            return output;
        }
        /// <summary>
        /// Turns "kpaa" or "kpag" into "kpa" by the same reverse search over pressDict. Unmatched
        /// text throws KeyNotFoundException to the caller.
        /// </summary>
        internal static string DifferentialPressureUnits(string uom)
        {
            UOMPressure result = DifferentialPressureUnits(pressDict[fixUomString(uom)]);
            foreach (var kvp in pressDict)
            {
                if (kvp.Value == result)
                    return kvp.Key;
            }
            return "";
        }
        #endregion
    }
}
