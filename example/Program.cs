using System;
using AlsaRel;

// String units: true/false, with the value in a ref parameter
var s = new UomConvertS();
double value = 0.0;
if (s.ConvertPressure(10, "barg", "psia", ref value))
    Console.WriteLine($"10 barg = {value:F4} psia");
if (s.ConvertLiquidFlowRate(1, "kg/s", 800, "kg/m3", "m3/h", ref value))
    Console.WriteLine($"1 kg/s of 800 kg/m3 = {value:F4} m3/h");
Console.WriteLine($"\"yd\" to \"m\" converts: {s.ConvertLength(1, "yd", "m", ref value)}");

// Enum units: the value is returned, NaN when it can't convert
var e = new UomConvert();
Console.WriteLine($"100 degC = {e.ConvertTemperature(100, UOMTemperature.DEG_C, UOMTemperature.DEG_F):F2} degF");
Console.WriteLine($"1.2 kg/m3 at 15 degC and 10 bara = {e.ConvertDensityAtCondition(1.2, UOMDensity.KG_M3, 15, UOMTemperature.DEG_C, 10, UOMPressure.BAR_A, UOMDensity.KG_M3):F4} kg/m3");
