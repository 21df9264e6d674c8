// Plays the host's part and no more: finds the plug-in's ISmoothSlider filters, lists each,
// sets its slider and smooths a trace file (one number a line) with it.
// Usage: dotnet run --project example -- <trace file> [slider value]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Agilent.LWD.Ag86038x.PostProcessingInterfaces;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
if (args.Length < 1)
{
    Console.Error.WriteLine("usage: Example <trace file> [slider value]");
    return 1;
}

double[] trace = File.ReadLines(args[0]).Where(line => line.Trim() != "").Select(double.Parse).ToArray();

var filters = Assembly.Load("SmoothGaussian").GetExportedTypes()
    .Where(type => typeof(ISmoothSlider).IsAssignableFrom(type) && !type.IsAbstract)
    .Select(type => (ISmoothSlider)Activator.CreateInstance(type))
    .Where(filter => filter.Visible);

foreach (ISmoothSlider filter in filters)
{
    Console.WriteLine($"{filter.ShortName}: {filter.Description}");
    if (args.Length > 1)
        filter.SliderValue = int.Parse(args[1]);
    Console.WriteLine($"{filter.ParameterLabel} {filter.ParameterValue} (slider {filter.SliderValue} of {filter.SliderStepCount})");

    double[] input = trace;
    double[] output = null;
    filter.Smooth(ref input, ref output);
    foreach (double value in output)
        Console.WriteLine(value);
}
return 0;
