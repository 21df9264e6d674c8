/*
 * Tests the Gaussian plug-in through ISmoothSlider, as the host calls it. An impulse input makes
 * the output equal the kernel, so each check compares against Tap, the sampled normal density.
 * Together they fix a 41-point window, a slider giving sigma 1 to 5, and discovery by reflection.
 */
using System;
using System.Linq;
using Agilent.LWD.Ag86038x.PostProcessingInterfaces;
using SmoothGaussian;
using Xunit;

public class GaussianTests
{
    // A trace of zeros with a 1 at index 50: its smoothed form is the kernel itself.
    private static double[] Smooth(ISmoothSlider filter)
    {
        double[] input = new double[100];
        input[50] = 1;
        double[] output = null;
        filter.Smooth(ref input, ref output);
        return output;
    }

    private static double Tap(double sigma, int x) =>
        Math.Exp(-x * x / (2 * sigma * sigma)) / Math.Sqrt(2 * Math.PI * sigma * sigma);

    [Fact]
    public void SmoothingKeepsTheLengthAndConvolvesWithA41PointGaussian()
    {
        double[] output = Smooth(new Gaussian());

        Assert.Equal(100, output.Length);
        // The half-width is 20, so only indices 20 to 79 of 100 have a full window; 20 points at
        // each end come back NaN.
        Assert.All(output.Take(20).Concat(output.Skip(80)), value => Assert.True(double.IsNaN(value)));
        // Offsets beyond ±20 fall outside the kernel and give exactly zero; j = 30 expects
        // Tap(3.5, -20).
        for (int j = 20; j < 80; j++)
            Assert.Equal(Math.Abs(j - 50) <= 20 ? Tap(3.5, j - 50) : 0, output[j], 12);
    }

    [Fact]
    public void TheSliderSetsSigmaAndTheSmoothingFollowsIt()
    {
        ISmoothSlider filter = new Gaussian();
        Assert.Equal("Std Dev:", filter.ParameterLabel);
        Assert.Equal(3.5.ToString(), filter.ParameterValue);

        filter.SliderValue = 0;
        Assert.Equal("1", filter.ParameterValue);
        Assert.Equal(Tap(1, 0), Smooth(filter)[50], 12);

        filter.SliderValue = filter.SliderStepCount;
        Assert.Equal("5", filter.ParameterValue);
    }

    [Fact]
    public void AShortTraceComesBackAsANewArrayOfNaN()
    {
        double[] input = new double[79];
        // Aliasing output to input shows Smooth allocates a new array.
        double[] output = input;
        new Gaussian().Smooth(ref input, ref output);

        Assert.NotSame(input, output);
        Assert.Equal(79, output.Length);
        Assert.All(output, value => Assert.True(double.IsNaN(value)));
    }

    [Fact]
    public void TheHostFindsItAsAVisibleMenuEntry()
    {
        ISmoothSlider filter = typeof(Gaussian).Assembly.GetExportedTypes()
            .Where(type => typeof(ISmoothSlider).IsAssignableFrom(type))
            .Select(type => (ISmoothSlider)Activator.CreateInstance(type))
            .Single();

        Assert.True(filter.Visible);
        Assert.Equal("Gaussian", filter.ShortName);
        Assert.False(string.IsNullOrEmpty(filter.Description));
    }
}
