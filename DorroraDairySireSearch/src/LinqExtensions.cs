/*
 * Computes a weighted mean, sum(value × weight) / sum(weight): values 2 and 4 with weights 1 and 3
 * give (2 + 12) / 4 = 3.5.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrora.DairySireSearch
{
    public static class LinqExtensions
    {
        public static decimal WeightedAverage<T>(this IEnumerable<T> records, Func<T, decimal> value, Func<T, decimal> weight)
        {
            var weightedValue = records.Sum(x => value(x) * weight(x));
            var weightsSum    = records.Sum(x => weight(x));
            // Zero total weight, which includes an empty sequence, throws instead of returning a
            // number.
            if (weightsSum != 0)
                return weightedValue / weightsSum;

            throw new DivideByZeroException("The sum of the weight values is zero. Cannot calculate weighted average in this case.");
        }
    }
}
