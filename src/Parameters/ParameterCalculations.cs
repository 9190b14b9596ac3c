using System;
using System.Collections.Generic;

namespace Parameters
{
    /// <summary>
    /// Static class for calculating load cell values
    /// </summary>
    public static class ParameterCalculations
    {
        /// <summary>
        /// This is a relative tolerance of 2.5 parts per million of the checked load. At 100000 it
        /// allows a difference of 0.25.
        /// </summary>
        private static readonly double MaxCoefficientDifference = .0000025;

        //Looks up load from mV/V load cell output
        public static double ConvertToLbs(double reading, LoadCellParameters cell)
        {
            // Computes the sum of B[i]*reading^i for i from 0 to 5, which reads all six
            // coefficients.
            double load = 0.0;

            for (int i = 0; i < 6; i++)
            {
                load = load + Math.Pow(reading, i) * cell.BCoefficients[i];
            }
            return load;
        }

        //This looks up load cell volatage values for scalable forces
        public static double ConvertToMVV(double load, LoadCellParameters cell)
        {
            // A zero load returns zero instead of A[0], so any constant term is not applied at
            // zero.
            if (load == 0.0)
                return 0.0;
            double output = 0.0;

            for (int i = 0; i < 6; i++)
            {
                output += Math.Pow(load, i) * cell.ACoefficients[i];
            }
            return output;
        }

        //Validate the data set to ensure check along 10-100% of capacity
        public static List<(double, double)> CheckReferenceParas(LoadCellParameters cell)
        {
            // At 10% and at 100% of capacity the load goes to output and back. It must return
            // within the tolerance, otherwise ArgumentException is thrown. Each (load, output)
            // pair is returned.
            var tuples = new List<(double, double)>();
            var points = new List<double>() { cell.Capacity * 0.100, cell.Capacity };
            foreach (double point in points)
            {
                double mvvFromLbfOld = ParameterCalculations.ConvertToMVV(point, cell);
                double lbfFromMVVNew = ParameterCalculations.ConvertToLbs(mvvFromLbfOld, cell);

                if (Math.Abs((lbfFromMVVNew - point) / point) > ParameterCalculations.MaxCoefficientDifference)
                    throw new ArgumentException();
                tuples.Add((point, mvvFromLbfOld));
            }
            return tuples;
        }
    }
}
