/*
 * Members take implicit values 0 through 24 in declaration order, so inserting or reordering a
 * member changes the number of every member after it, and any stored numeric value then maps to a
 * different scale.
 */
namespace talmeZa.Instruments
{
	public enum InstrumentPriceScaleType
	{
		Scale_10000,
		Scale_1000,
		Scale_100,
		Scale_10,
		Scale_AsIs,
		Scale_1_2,
		Scale_1_4,
		Scale_1_8,
		Scale_1_10,
		Scale_1_16,
		Scale_1_32,
		Scale_1_64,
		Scale_1_100,
		Scale_1_1000,
		Scale_1_10000,
		Scale_1_100000,
		Scale_1_128,
		Scale_1_256,
		Scale_1_32_and_10th_of_32nd,
		Scale_1_10_and_i_of_10th,
		Scale_1_32_and_i_of_32nd,
		Scale_1_64_and_10th_of_64th,
		Scale_1_1000000,
		Scale_1_32_and_S_of_32nd,
		Scale_1_64_and_S_of_64th,
	}
}
