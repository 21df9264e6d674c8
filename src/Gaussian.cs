using System;
using Agilent.LWD.Ag86038x.PostProcessingInterfaces;

namespace SmoothGaussian
{
    public class Gaussian : ISmoothSlider
    {
        private int m_SliderValue;
        private int m_SliderSteps = 8;
        private double m_maxSigma = 5.0;
        private string m_Description = "Takes a value for sigma (std dev) and applies a point centered gaussian smooth";

        public Gaussian()
        {
            m_SliderValue = 5; //this gets converted to sigma in ConvertSliderToSigma
        }

        /// <summary>
        /// Maps slider steps 0..8 linearly onto sigma 1.0..5.0, so the default of 5 gives 5 * 4 / 8
        /// + 1 = 3.5.
        /// </summary>
        private double ConvertSliderToSigma(int SliderValue)
        {
            double minSigma = 1.0;
            return Convert.ToDouble(SliderValue) * (m_maxSigma - minSigma) / Convert.ToDouble(m_SliderSteps) + minSigma;

        }

        public void Smooth(ref double[] InputTrace, ref double[] OutputTrace)
        {

            //Code to calculate the window function
            int WindowWidth;
            double Sigma;
            double k;
            double e;
            double[] WindowArray;

            double[] temp = new double[InputTrace.GetLength(0)];

            //Don't smooth less than 80 samples!
            if (InputTrace.Length < 80)
            {
                // Short traces get a new array of the same length filled with NaN rather than the
                // input.
                OutputTrace = new double[InputTrace.Length];
                for (int i = 0; i < InputTrace.Length; i++)
                    OutputTrace[i] = Double.NaN;
                return;
            }

            WindowWidth = 41;

            //Dimension the array for storing the window function
            WindowArray = new double[WindowWidth];

            //Set the desired sigma of the gaussian
            Sigma = ConvertSliderToSigma(m_SliderValue);

            //Common constants used in gaussian formula
            k = 1 / Math.Sqrt(2 * Math.PI * Sigma * Sigma);
            e = Math.Exp(1);

            try
            {

                for (int n = 0; n < WindowWidth; n++)
                {
                    // Integer division makes the half-width exactly 20, so x runs from -20 to 20
                    // with the centre tap at n = 20.
                    double x = n - (WindowWidth - 1) / 2;

                    // The kernel is not renormalised. Its taps still sum to about 1 because ±20
                    // points covers at least 4 sigma when sigma is 5 or less.
                    WindowArray[n] = k * Math.Pow(e, -1 * (Math.Pow(x, 2) / (2 * Sigma * Sigma)));

                }


            }
            catch (Exception ex)
            {
                throw new Exception("Error Building Kernel:" + ex.ToString());
            }



            /* if the center of the gaussian window ever exceeds 1,
             it would just output the same data that was inputted*/

            if (WindowArray[(WindowWidth - 1) / 2] > 1)
            {
                //this will output the same data that was inputed before this function was used
                OutputTrace = InputTrace;
            }
            else
            {
                // The first 20 points lack a full window on the left, so they are marked NaN.
                for (int j = 0; j < (WindowWidth - 1) / 2; j++)
                {
                    temp[j] = Double.NaN;
                }

                try
                {
                    // Each output uses input points j-20..j+20, so valid centres run from 20 to
                    // Length-21. This needs at least 41 samples, which the 80-point guard ensures.
                    for (int j = (WindowWidth - 1) / 2; j < InputTrace.Length - (WindowWidth - 1) / 2; j++)
                    {
                        double sum = 0;
                        for (int n = 0; n < WindowWidth; n++)
                        {
                            sum = sum + InputTrace[j + n - (WindowWidth - 1) / 2] * WindowArray[n];
                        }
                        temp[j] = sum;
                    }

                    // Set up re-padding to make sure the array is the same
                    // length before and after convolving

                    for (int i = InputTrace.Length - (WindowWidth - 1) / 2; i < InputTrace.Length; i++)
                    {
                        temp[i] = Double.NaN;
                    }

                    OutputTrace = temp;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Error during convolve: " + ex.Message);
                }

            }

        }


        //Accessor to return the name of this post processing
        // filter algorithm as a string
        public string ShortName
        {
            get { return "Gaussian"; }
        }

        //Accessor to return the description menu of this post processing
        // filter algorithm as a string
        public string Description
        {
            get { return m_Description; }
        }

        public virtual bool Visible { get { return true; } }
        /***** The following properties are filter specific *****/

        //Return the number of steps of the slider
        public int SliderStepCount
        {
            get { return m_SliderSteps; }
        }

        //Accessors to get and set the value of the slider
        public int SliderValue { get { return m_SliderValue; } set { m_SliderValue = value; } }

        //Accessor to return the filter parameter value as a string
        public string ParameterValue { get { return ConvertSliderToSigma(m_SliderValue).ToString(); } }

        //Accessor to return the filter parameter label as a string
        public string ParameterLabel { get { return "Std Dev:"; } }
    }
}
