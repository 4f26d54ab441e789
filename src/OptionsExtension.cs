/*
 * Reads a named integer option and clamps parsed values into [min, max], so 400 with a range of
 * 1–365 gives 365. When the key is missing or not a number, it returns the default unclamped.
 */
using System;
using System.Collections.Generic;

namespace LifeIsShort
{
    internal static class OptionsExtension
    {
        public static int LoadInt(this IReadOnlyDictionary<string, string> options, string name, int defaultValue, int minValue, int maxValue)
        {
            if (options.TryGetValue(name, out string content) && int.TryParse(content, out int value))
                return Math.Min(Math.Max(value, minValue), maxValue);
            else
                return defaultValue;
        }
    }
}
