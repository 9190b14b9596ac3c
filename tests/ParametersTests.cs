/*
 * Checks the Parameters types in four areas. LoadCellParameters must get exactly six A and six B
 * coefficients. ParameterCalculations sums six polynomial terms to convert between load and mV/V,
 * and checks two reference points against capacity. Unit conversions rescale the coefficient
 * arrays, and MachineParameters takes a JackList entry's defaults.
 */
using System;
using System.Collections.Generic;
using Parameters;
using Xunit;

namespace Tests
{
	public class ParametersTests
	{
		/// <summary>
		/// A linear cell of 10000 lbf that gives 2 mV/V at capacity; b scales its B term.
		/// </summary>
		static LoadCellParameters Linear(double b = 5000)
		{
			// A is 0.0002 per unit of load, so 10000 gives 2 mV/V; B is 5000 per mV/V, so 1 mV/V
			// gives 5000.
			return new LoadCellParameters("cell", "SN1", "lbf", new double[] { 0, 0.0002, 0, 0, 0, 0 }, new double[] { 0, b, 0, 0, 0, 0 }, 10000);
		}

		static double[] Ones(int count)
		{
			double[] ones = new double[count];
			for (int i = 0; i < count; i++)
				ones[i] = 1;
			return ones;
		}

		[Fact]
		public void Load_cell_takes_six_a_and_six_b_coefficients()
		{
			LoadCellParameters cell = new LoadCellParameters("cell", "SN1", "lbf", Ones(6), Ones(6), 10000);
			Assert.Equal(6, cell.ACoefficients.Length);
			Assert.Throws<ArgumentException>(() => new LoadCellParameters("cell", "SN1", "lbf", Ones(5), Ones(6), 10000));
			Assert.Throws<ArgumentException>(() => new LoadCellParameters("cell", "SN1", "lbf", Ones(6), Ones(7), 10000));
		}

		[Fact]
		public void Conversions_sum_all_six_terms_and_zero_load_gives_zero()
		{
			LoadCellParameters cell = new LoadCellParameters("cell", "SN1", "lbf", Ones(6), Ones(6), 10000);
			// With every coefficient 1 and input 2, the terms 2^0 through 2^5 sum to 1+2+4+8+16+32
			// = 63.
			Assert.Equal(63, ParameterCalculations.ConvertToLbs(2, cell));
			Assert.Equal(63, ParameterCalculations.ConvertToMVV(2, cell));
			Assert.Equal(0, ParameterCalculations.ConvertToMVV(0, cell));
			Assert.Equal(1.0, ParameterCalculations.ConvertToMVV(5000, Linear()), 12);
			Assert.Equal(5000, ParameterCalculations.ConvertToLbs(1.0, Linear()), 9);
		}

		[Fact]
		public void Reference_check_returns_both_points_within_tolerance_and_throws_past_it()
		{
			List<(double, double)> points = ParameterCalculations.CheckReferenceParas(Linear());
			Assert.Equal(2, points.Count);
			// Here the points are 1000 and the 10000 capacity, giving 0.2 and 2.0 mV/V.
			Assert.Equal(1000, points[0].Item1);
			Assert.Equal(0.2, points[0].Item2, 12);
			Assert.Equal(10000, points[1].Item1);
			Assert.Equal(2.0, points[1].Item2, 12);

			// 1 part per million off passes, 10 parts per million fail.
			Assert.Equal(2, ParameterCalculations.CheckReferenceParas(Linear(5000.005)).Count);
			Assert.Throws<ArgumentException>(() => ParameterCalculations.CheckReferenceParas(Linear(5000.05)));
		}

		[Fact]
		public void Coefficient_units_scale_a_by_powers_and_b_by_the_factor()
		{
			// Term i of A is divided by the factor to the power i: 4/2, 8/4, 16/8 all give 2; each
			// B term is multiplied by the factor.
			Assert.Equal(new double[] { 1, 2, 2, 2, 2, 2 }, LoadCellParameters.ConvertACoefficientUnits(2, new double[] { 1, 4, 8, 16, 32, 64 }));
			Assert.Equal(new double[] { 2, 4, 6, 8, 10, 12 }, LoadCellParameters.ConvertBCoefficientUnits(2, new double[] { 1, 2, 3, 4, 5, 6 }));
			double[] same = Ones(6);
			// A factor of 1 returns the same array instance, not a copy.
			Assert.Same(same, LoadCellParameters.ConvertACoefficientUnits(1, same));
			Assert.Same(same, LoadCellParameters.ConvertBCoefficientUnits(1, same));
		}

		[Fact]
		public void Machine_from_a_jack_takes_its_defaults_and_the_callers_capacity()
		{
			// JackList[3] supplies size, area, the softness values and pump speed; capacity and
			// system pressure come from the caller, and JackList[1] has a different valve burst
			// softness.
			MachineParameters machine = new MachineParameters("M1", 120000, "lbf", MachineParameters.JackList[3], 3000);
			Assert.Equal("150KLBF", machine.JackSize);
			Assert.Equal(38.46, machine.JackArea);
			Assert.Equal(new[] { 200, 21.3, -161.9, -0.632 }, new[] { machine.PumpSoftness, machine.PlungerSoftness, machine.ValveSoftness, machine.ValveBurstSoftness });
			Assert.Equal(2.0, machine.MaxPumpSpeed);
			Assert.Equal(120000, machine.Capacity);
			Assert.Equal(3000, machine.MaxSysPress);
			Assert.Equal(-0.261, new MachineParameters("M2", 60000, "lbf", MachineParameters.JackList[1], 3000).ValveBurstSoftness);
		}
	}
}
