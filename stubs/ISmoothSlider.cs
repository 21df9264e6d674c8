// Stand-in for the host's post-processing interfaces: only the members that the plug-in implements
// and the host calls. The real assembly ships with the host and can't be had here.
namespace Agilent.LWD.Ag86038x.PostProcessingInterfaces
{
    public interface ISmoothSlider
    {
        void Smooth(ref double[] InputTrace, ref double[] OutputTrace);

        string ShortName { get; }
        string Description { get; }
        bool Visible { get; }

        int SliderStepCount { get; }
        int SliderValue { get; set; }
        string ParameterValue { get; }
        string ParameterLabel { get; }
    }
}
