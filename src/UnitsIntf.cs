/*
 * Declares the COM-visible unit-of-measure enums and two conversion interfaces built on them.
 * IUomConvert takes units as enums and returns the converted value directly. IUomConvertS takes
 * unit names as strings, returns a bool and writes the converted value through a ref parameter.
 * The flow, density, temperature and pressure enums feed the compound methods, where each input
 * value travels with its own unit. Every type carries a fixed GUID, so COM clients bind to these
 * identities and to the numeric enum values.
 */
namespace AlsaRel
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [GuidAttribute("514928CD-5306-4E0D-9604-C7318B2FECDD")]
    public enum UOMDiameter
    {
        /// <summary>
        /// The values are set explicitly and IN (29) is lower than MM (30), so code must go by the
        /// numbers, not by declaration order.
        /// </summary>
        MM = 30,
        IN = 29
    }

    [ComVisible(true)]
    [GuidAttribute("709AA272-6FDD-4C70-B4A1-5FE9A49585B2")]
    public enum UOMLength
    {
        M = 128,
        FT = 127
    }

    [GuidAttribute("25E972A2-405C-4755-A367-C060863A02C7")]
    [ComVisible(true)]
    public enum UOMArea
    {
        M2 = 0,
        MM2,
        CM2,
        IN2,
        FT2
    }

    [GuidAttribute("EE562A5B-47A0-4FF7-96D3-C25DC1E66F2B")]
    [ComVisible(true)]
    public enum UOMPressure
    {
        /// <summary>
        /// BAR_A is 42 and the next nine members count up by one, so BAR_G is 43 and PSI_G is 51.
        /// The members fall into three groups: names ending _A, names ending _G, and names with no
        /// suffix.
        /// </summary>
        BAR_A = 42,
        BAR_G,
        KGFCM2_A,
        KGFCM2_G,
        KPA_A,
        KPA_G,
        MPA_A,
        MPA_G,
        PSI_A,
        PSI_G,
        /// <summary>
        /// The count restarts here, giving KGCM2_G = 132, BAR = 133 and KGCM2 = 138. The values 52
        /// to 130 have no named member in this enum.
        /// </summary>
        KGCM2_A = 131,
        KGCM2_G,
        BAR,
        KGFCM2,
        KPA,
        MPA,
        PSI,
        KGCM2
    }

    [GuidAttribute("33874668-2958-4B41-B9FB-8AE0D3217FF0")]
    [ComVisible(true)]
    public enum UOMVolume
    {
        M3 = 0,
        CM3,
        MM3,
        FT3,
        IN3
    }

    [GuidAttribute("A295F5AA-9D41-42D7-B237-5C2FF31DB451")]
    [ComVisible(true)]
    public enum UOMTemperature
    {
        /// <summary>
        /// DEG_K and DEG_R take 0 and 1, while DEG_C and DEG_F jump to 58 and 59.
        /// </summary>
        DEG_K = 0,
        DEG_R,
        DEG_C = 58,
        DEG_F
    }

    [GuidAttribute("2E27F565-0302-4632-9512-FF990EC0BB83")]
    [ComVisible(true)]
    public enum UOMVelocity
    {
        MPS = 61,
        FPS = 60
    }

    [GuidAttribute("BA33CEFC-2BD6-401E-B9A5-B5BABE10CF3E")]
    [ComVisible(true)]
    public enum UOMDensity
    {
        KG_M3 = 0,
        LB_FT3
    }

    [GuidAttribute("21DD01B4-26E4-448B-8021-90ECF371A979")]
    [ComVisible(true)]
    public enum UOMEnthalpy
    {
        /// <summary>
        /// Declaration order differs from numeric order: BTU_LB is 121 and LBF_LB is 124.
        /// </summary>
        KJ_KG = 122,
        BTU_LB = 121,
        KCAL_KG = 123,
        LBF_LB = 124
    }

    [GuidAttribute("76366820-3E2C-4781-94FD-C0F018E17E60")]
    [ComVisible(true)]
    public enum UOMSpecVolume
    {
        M3_KG = 0,
        FT3_LB
    }


    [GuidAttribute("18D44C5A-7711-4980-9347-BD5070748D0B")]
    [ComVisible(true)]
    public enum UOMFlow
    {
        /// <summary>
        /// Members run from 0 to 27. The mass units KG_S to LBS_H take 0 to 5, and the volume units
        /// start at M3_S = 6.
        /// </summary>
        KG_S = 0,
        KG_H,
        TON_H,
        TON_D,
        LBS_S,
        LBS_H,

        M3_S,
        M3_M,
        M3_H,
        SM3_H,
        NM3_H,
        LITER_S,
        LITER_M,
        LITER_H,
        FT3_M,
        FT3_H,
        SCFM,
        SCFH,
        SCFD,
        M_SCFH,
        M_SCFD,
        MM_SCFH,
        MM_SCFD,
        ACFM,
        ACFH,
        GPM,
        BBL_H,
        BBL_D
    }

    [GuidAttribute("17CACCBA-E785-426C-841D-9D22901FECE0")]
    [ComVisible(true)]
    public enum UOMMassFlow
    {
        /// <summary>
        /// These have the same names and values (0 to 5) as the first six UOMFlow members, so a
        /// cast between the two enums keeps the unit.
        /// </summary>
        KG_S = 0,
        KG_H,
        TON_H,
        TON_D,
        LBS_S,
        LBS_H
    }

    [GuidAttribute("B948A85E-042B-4B43-AD66-A4A8E6A11888")]
    [ComVisible(true)]
    public enum UOMVolumeFlow
    {
        /// <summary>
        /// Starting at 6 makes each member equal to the UOMFlow member of the same name, ending at
        /// BBL_D = 27.
        /// </summary>
        M3_S = 6,
        M3_M,
        M3_H,
        SM3_H,
        NM3_H,
        LITER_S,
        LITER_M,
        LITER_H,
        FT3_M,
        FT3_H,
        SCFM,
        SCFH,
        SCFD,
        M_SCFH,
        M_SCFD,
        MM_SCFH,
        MM_SCFD,
        ACFM,
        ACFH,
        GPM,
        BBL_H,
        BBL_D
    }

    /// <summary>
    /// Offers the same conversions as IUomConvert, but with units passed as strings. Each method
    /// returns a bool and hands back the converted value through its ref parameter, which the
    /// caller must supply.
    /// </summary>
    [GuidAttribute("E61DC70F-28A7-4DD9-9228-2576C17FCD1B")]
    [ComVisible(true)]
    public interface IUomConvertS
    {
        //diameter
        bool ConvertDiameter(double diaIn, string uomIn, string uomOut, ref double diaOut);

        //length
        bool ConvertLength(double lenIn, string uomIn, string uomOut, ref double lenOut);

        //area
        bool ConvertArea(double areaIn, string uomIn, string uomOut, ref double areaOut);

        //volume
        bool ConvertVolume(double volIn, string uomIn, string uomOut, ref double volOut);

        //velocity
        bool ConvertVelocity(double velIn, string uomIn, string uomOut, ref double velOut);

        //density / specific volume
        bool ConvertTemperature(double tempIn, string uomIn, string uomOut, ref double tempOut);
        bool ConvertPressure(double pressIn, string uomIn, string uomOut, ref double pressOut);
        bool ConvertDensity(double rhoIn, string uomIn, string uomOut, ref double rhoOut);
        /// <summary>
        /// Besides the density and its unit, this takes a temperature and a pressure, each paired
        /// with its own unit string.
        /// </summary>
        bool ConvertDensityAtCondition(double rhoIn, string uomIn, double tempIn, string uomTemp, double pressIn, string uomPress, string uomOut, ref double rhoOut);
        bool ConvertEnthalpy(double hIn, string uomIn, string uomOut, ref double hOut);
        bool ConvertSpecificVolume(double volIn, string uomIn, string uomOut, ref double volOut);

        //flow
        bool ConvertLiquidFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, string uomOut, ref double flowOut);
        /// <summary>
        /// Describes the gas state as density, temperature and pressure, each with a unit, plus
        /// zIn, which has no unit parameter.
        /// </summary>
        bool ConvertGasFlowRate(double flowIn, string uomIn, double rhoIn, string uomRho, double tempIn, string uomTemp, double pressIn, string uomPress, double zIn, string uomOut, ref double flowOut);
        bool ConvertMassFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut);
        bool ConvertVolumeFlowRate(double flowIn, string uomIn, string uomOut, ref double flowOut);

        /// <summary>
        /// These three take a pressure unit name and return a unit name as a string, not a bool.
        /// </summary>
        string GaugePressureUnits(string uom);
        string AbsolutePressureUnits(string uom);
        string DifferentialPressureUnits(string uom);
    }

    /// <summary>
    /// The enum-typed counterpart of IUomConvertS. Each conversion returns the converted double
    /// directly, with no separate success flag.
    /// </summary>
    [GuidAttribute("A84C20CB-ADEA-41E1-9628-E8B5A8AF967D")]
    [ComVisible(true)]
    public interface IUomConvert
    {
        //diameter
        double ConvertDiameter(double diaIn, UOMDiameter uomIn,
            UOMDiameter uomOut);

        //length
        double ConvertLength(double lenIn, UOMLength uomIn, UOMLength uomOut);

        //area
        double ConvertArea(double areaIn, UOMArea uomIn, UOMArea uomOut);

        //volume
        double ConvertVolume(double volIn, UOMVolume uomIn, UOMVolume uomOut);

        //velocity
        double ConvertVelocity(double velIn, UOMVelocity uomIn, UOMVelocity uomOut);

        //density / specific volume
        double ConvertTemperature(double tempIn, UOMTemperature uomIn, UOMTemperature uomOut);
        double ConvertPressure(double pressIn, UOMPressure uomIn, UOMPressure uomOut);
        double ConvertDensity(double rhoIn, UOMDensity uomIn, UOMDensity uomOut);
        double ConvertDensityAtCondition(double rhoIn, UOMDensity uomIn, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, UOMDensity uomOut);
        double ConvertEnthalpy(double hIn, UOMEnthalpy uomIn, UOMEnthalpy uomOut);
        double ConvertSpecificVolume(double svIn, UOMSpecVolume uomIn, UOMSpecVolume uomOut);

        //flow
        double ConvertLiquidFlowrate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, UOMFlow uomOut);
        /// <summary>
        /// Takes the same inputs as the string version's gas method, with each unit typed by its
        /// enum. Input and output flow both use UOMFlow.
        /// </summary>
        double ConvertGasFlowRate(double flowIn, UOMFlow uomIn, double rhoIn, UOMDensity uomRho, double tempIn, UOMTemperature uomTemp, double pressIn, UOMPressure uomPress, double zIn, UOMFlow uomOut);
        double ConvertMassFlowRate(double flowIn, UOMMassFlow uomIn, UOMMassFlow uomOut);
        double ConvertVolumeFlowRate(double flowIn, UOMVolumeFlow uomIn, UOMVolumeFlow uomOut);

        /// <summary>
        /// Each takes one UOMPressure member and returns one, within an enum that holds _A, _G and
        /// unsuffixed groups.
        /// </summary>
        UOMPressure GaugePressureUnits(UOMPressure uom);
        UOMPressure AbsolutePressureUnits(UOMPressure uom);
        UOMPressure DifferentialPressureUnits(UOMPressure uom);
        /// <summary>
        /// These are the only members of this interface that take a string. They return the
        /// temperature or pressure enum for a unit name.
        /// </summary>
        UOMTemperature GetUOMTemperature(string uom);
        UOMPressure GetUOMPressure(string uom);
    }
}
