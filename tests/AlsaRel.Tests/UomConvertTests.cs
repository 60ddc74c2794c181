/*
 * Pins the expected outputs of two converters side by side. UomConvertS takes unit strings,
 * returns success as a bool and writes the value through a ref parameter, while UomConvert takes
 * enum units and returns the value, NaN on failure. String calls go through Ok, which asserts the
 * success flag before returning the number. Each test then compares one double at a precision
 * given in decimal places, and many expected values follow from plain arithmetic on the inputs.
 */
using System;
using AlsaRel;
using Xunit;

public class UomConvertTests
{
    readonly UomConvertS s = new UomConvertS();
    readonly UomConvert e = new UomConvert();

    /// <summary>
    /// Func cannot declare a ref parameter, so this delegate type lets a lambda forward the ref
    /// result into the converter.
    /// </summary>
    delegate bool StringCall(ref double result);

    // Runs a UomConvertS call that must succeed and returns its result
    static double Ok(StringCall call)
    {
        double result = 0.0;
        // A false return fails the test here, so every expected value passed through Ok is
        // compared only against a successful conversion.
        Assert.True(call(ref result));
        return result;
    }

    [Fact]
    public void Diameter() => Assert.Equal(25.4, Ok((ref double r) => s.ConvertDiameter(1, "in", "mm", ref r)), 6);

    [Fact]
    public void Length() => Assert.Equal(3.048, e.ConvertLength(10, UOMLength.FT, UOMLength.M), 6);

    [Fact]
    public void Area() => Assert.Equal(288.0, Ok((ref double r) => s.ConvertArea(2, "ft2", "in2", ref r)), 6);

    [Fact]
    public void Volume() => Assert.Equal(35.3147, e.ConvertVolume(1, UOMVolume.M3, UOMVolume.FT3), 6);

    [Fact]
    public void Velocity() => Assert.Equal(3.28084, Ok((ref double r) => s.ConvertVelocity(1, "m/s", "ft/s", ref r)), 6);

    [Fact]
    public void Temperature() => Assert.Equal(212.0, Ok((ref double r) => s.ConvertTemperature(100, "degC", "degF", ref r)), 6);

    [Fact]
    public void Pressure()
    {
        // 159.73398 psia is 11.01325 bar absolute, that is 10 bar gauge plus the 1.01325 bar
        // standard atmosphere, times about 14.5038 psi per bar.
        Assert.Equal(159.73398, Ok((ref double r) => s.ConvertPressure(10, "barg", "psia", ref r)), 4);
        Assert.Equal(14.5038, Ok((ref double r) => s.ConvertPressure(1, "bar", "psi", ref r)), 4);
    }

    [Fact]
    public void Density() => Assert.Equal(16.0185, e.ConvertDensity(1, UOMDensity.LB_FT3, UOMDensity.KG_M3), 4);

    [Fact]
    public void DensityAtCondition()
    {
        // The expected values match ideal-gas scaling from 1.01325 bara and 15 degC: 1.2 × 10 /
        // 1.01325 = 11.843079, and 8.98675 barg is also 10 bara, so at 100 degC that result times
        // 288.15 / 373.15 gives 9.145339.
        Assert.Equal(11.843079, Ok((ref double r) => s.ConvertDensityAtCondition(1.2, "kg/m3", 15, "degC", 10, "bara", "kg/m3", ref r)), 5);
        Assert.Equal(0.739340, e.ConvertDensityAtCondition(1.2, UOMDensity.KG_M3, 15, UOMTemperature.DEG_C, 10, UOMPressure.BAR_A, UOMDensity.LB_FT3), 5);
        Assert.Equal(9.145339, Ok((ref double r) => s.ConvertDensityAtCondition(1.2, "kg/m3", 100, "degC", 8.98675, "barg", "kg/m3", ref r)), 5);
    }

    [Fact]
    public void Enthalpy() => Assert.Equal(2.326, Ok((ref double r) => s.ConvertEnthalpy(1, "btu/lb", "kJ/kg", ref r)), 6);

    [Fact]
    public void SpecificVolume() => Assert.Equal(0.0624278, Ok((ref double r) => s.ConvertSpecificVolume(1, "ft3/lb", "m3/kg", ref r)), 6);

    [Fact]
    public void LiquidFlowRate()
    {
        // 1 kg/s over 800 kg/m3 is 0.00125 m3/s, or 4.5 m3/h; in the t/h case, 10 l/s at 0.8 kg/l
        // is 8 kg/s, or 28.8 t/h.
        Assert.Equal(4.5, Ok((ref double r) => s.ConvertLiquidFlowRate(1, "kg/s", 800, "kg/m3", "m3/h", ref r)), 6);
        Assert.Equal(19.8129, Ok((ref double r) => s.ConvertLiquidFlowRate(1, "kg/s", 800, "kg/m3", "gpm", ref r)), 4);
        Assert.Equal(679.2994, Ok((ref double r) => s.ConvertLiquidFlowRate(1, "kg/s", 800, "kg/m3", "bbl/d", ref r)), 4);
        Assert.Equal(28.8, Ok((ref double r) => s.ConvertLiquidFlowRate(10, "l/s", 800, "kg/m3", "t/h", ref r)), 6);
        Assert.Equal(0.22222, e.ConvertLiquidFlowrate(1, UOMFlow.M3_H, 800, UOMDensity.KG_M3, UOMFlow.KG_S), 5);
    }

    [Fact]
    public void MassFlowRate()
    {
        Assert.Equal(41.6667, Ok((ref double r) => s.ConvertMassFlowRate(1, "t/d", "kg/h", ref r)), 4);
        Assert.Equal(7936.632, e.ConvertMassFlowRate(1, UOMMassFlow.KG_S, UOMMassFlow.LBS_H), 3);
    }

    [Fact]
    public void VolumeFlowRate()
    {
        Assert.Equal(0.27778, Ok((ref double r) => s.ConvertVolumeFlowRate(1, "m3/h", "l/s", ref r)), 5);
        Assert.Equal(22.7125, Ok((ref double r) => s.ConvertVolumeFlowRate(100, "gpm", "m3/h", ref r)), 4);
        Assert.Equal(0.00027778, e.ConvertVolumeFlowRate(1, UOMVolumeFlow.M3_H, UOMVolumeFlow.M3_S), 8);
    }

    [Fact]
    public void GasFlowRate()
    {
        double Gas(double flow, string uomIn, string uomOut)
            => Ok((ref double r) => s.ConvertGasFlowRate(flow, uomIn, 1.2, "kg/m3", 15, "degC", 10, "bara", 0.9, uomOut, ref r));
        // Worked through: 1 kg/s over 1.2 kg/m3 is 3000 sm3/h, and times 273.15 / 288.15 it is
        // 2843.8313 nm3/h. Dividing 11.843079 kg/m3 at 10 bara by 0.9 gives the actual density, so
        // the flow is about 273.57 m3/h, or 9661.3 acfh.
        Assert.Equal(2.5426584, Gas(1, "kg/s", "mmscfd"), 6);
        Assert.Equal(3000.0, Gas(1, "kg/s", "sm3/h"), 4);
        Assert.Equal(2843.8313, Gas(1, "kg/s", "nm3/h"), 4);
        Assert.Equal(9661.307, Gas(1, "kg/s", "acfh"), 3);
        // 161.02179 acfm is 9661.3 acfh, so this reverses the acfh case and must return 3600 kg/h,
        // that is 1 kg/s.
        Assert.Equal(3600.0, Gas(161.02179, "acfm", "kg/h"), 2);
    }

    [Fact]
    public void PressureUnitMapping()
    {
        // The string mapping moves between absolute, gauge and differential forms; kgf/cm2a shows
        // the differential form dropping the trailing a.
        Assert.Equal("barg", s.GaugePressureUnits("bara"));
        Assert.Equal(UOMPressure.PSI_A, e.AbsolutePressureUnits(UOMPressure.PSI_G));
        Assert.Equal("bar", s.DifferentialPressureUnits("barg"));
        Assert.Equal("kgf/cm2", s.DifferentialPressureUnits("kgf/cm2a"));
        Assert.Equal(UOMPressure.PSI, e.DifferentialPressureUnits(UOMPressure.PSI_A));
    }

    [Fact]
    public void UnitLookUps()
    {
        Assert.Equal(UOMTemperature.DEG_F, e.GetUOMTemperature("degF"));
        Assert.Equal(UOMPressure.PSI_G, e.GetUOMPressure("psig"));
    }

    [Fact]
    public void InvalidInputsGiveNaNOrFalse()
    {
        // A failed string conversion writes NaN into the ref value, so the zero set here does not
        // survive.
        double r = 0.0;
        Assert.False(s.ConvertLength(1, "yd", "m", ref r));
        Assert.True(double.IsNaN(r));
        Assert.True(double.IsNaN(e.ConvertLength(-1, UOMLength.M, UOMLength.FT)));
        Assert.False(s.ConvertArea(-1, "m2", "ft2", ref r));
        Assert.True(double.IsNaN(e.ConvertDensity(-1, UOMDensity.KG_M3, UOMDensity.LB_FT3)));
        Assert.False(s.ConvertTemperature(-300, "degC", "degF", ref r));
        Assert.False(s.ConvertPressure(-2, "barg", "bara", ref r));
        // acfm, which the gas converter accepts, is rejected by the liquid one, and the gas call
        // fails on a negative 0.9 argument.
        Assert.False(s.ConvertLiquidFlowRate(1, "kg/s", 800, "kg/m3", "acfm", ref r));
        Assert.False(s.ConvertGasFlowRate(1, "kg/s", 1.2, "kg/m3", 15, "degC", 10, "bara", -0.9, "acfh", ref r));
        // The enum mapping throws for a unit already in gauge form instead of returning a flag or
        // NaN.
        Assert.Throws<ArgumentOutOfRangeException>(() => e.GaugePressureUnits(UOMPressure.BAR_G));
    }
}
