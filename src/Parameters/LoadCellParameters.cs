using System;

namespace Parameters
{
    /// <summary>
    /// Class for managingLoad Cell parameters
    /// Designed to be saved/loaded from a CSV file
    /// a and b paramters from page 21
    /// file 615G
    /// </summary>
    public class LoadCellParameters
    {
        public string SerialNum;
        public double[] ACoefficients;
        public double[] BCoefficients;
        public double Capacity;
        public string Name;
        public string Units;

        /// <summary>
        /// Class for defining load cell parameters
        /// </summary>
        /// <param name="name"></param>
        /// <param name="serialNum"></param>
        /// <param name="units"></param>
        /// <param name="aCoefficients"></param>
        /// <param name="bCoefficients"></param>
        public LoadCellParameters(string name, string serialNum, string units, double[] aCoefficients, double[] bCoefficients, double maxLoad)
        {
            this.Name = name;
            this.SerialNum = serialNum;
            this.Units = units;

            //Data validation
            if (aCoefficients.Length != 6 || bCoefficients.Length != 6)
            {
                //Copied from page 6 of the manual. The PDMs expects six values
                throw new ArgumentException("Invalid Coefficient Data");
                

            }
            // The arrays are kept by reference, so later changes made by the caller show up here.
            this.ACoefficients = aCoefficients;
            this.BCoefficients = bCoefficients;
            this.Capacity = maxLoad;
        }

        /// <summary>
        /// Rescales the load-to-output coefficients for a change of load units. Term i multiplies
        /// load^i, so it is divided by factor^i. With factor 2, [1, 4, 8] becomes [1, 2, 2].
        /// </summary>
        public static double[] ConvertACoefficientUnits(double conversionFactor, double[] aCoefficients)
        {
            // A factor of exactly one returns the same array, not a copy.
            if (conversionFactor == 1.0F)
                return aCoefficients;
            double[] temp = new double[aCoefficients.Length];
            for (int i = 0; i < aCoefficients.Length; i++)
            {
                temp[i] = aCoefficients[i] / Math.Pow(conversionFactor, i);
            }
            return temp;
        }

        /// <summary>
        /// The output-to-load coefficients yield load directly, so every term scales by the same
        /// factor.
        /// </summary>
        public static double[] ConvertBCoefficientUnits(double conversionFactor, double[] bCoefficients)
        {
            if (conversionFactor == 1.0F)
                return bCoefficients;
            double[] temp = new double[bCoefficients.Length];
            for (int i = 0; i < bCoefficients.Length; i++)
            {
                temp[i] = bCoefficients[i] * conversionFactor;
            }
            return temp;
        }
    }
}
