/*
 * Appends numbers to a StringBuilder by writing digits into one static 32-character buffer, filled
 * from its right end. All calls share that buffer. Float overloads check NaN and infinities, then
 * scale and round to a long; the default is 2 decimals. The private long overload then places the
 * decimal separator, the group separators and the sign. Group sizes are read once from the
 * culture, while the separators are read on every call.
 */
using System;
using System.Globalization;
using System.Text;

public static class NumberFormatting
{
    private static int[] groupSizes = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSizes;
    private static char[] buffer = new char[32];

    // Methods
    public static void AppendNumber(this StringBuilder builder, int value)
    {
        AppendNumber(builder, value, 0, NumberFlags.None);
    }

    public static void AppendNumber(this StringBuilder builder, int value, NumberFlags flags)
    {
        AppendNumber(builder, value, 0, flags);
    }

    public static void AppendNumber(this StringBuilder builder, float value)
    {
        builder.AppendNumber(value, 2, NumberFlags.None);
    }

    public static void AppendNumber(this StringBuilder builder, float value, NumberFlags flags)
    {
        builder.AppendNumber(value, 2, flags);
    }

    public static void AppendNumber(this StringBuilder builder, float value, int decimals, NumberFlags flags)
    {
        if (float.IsNaN(value))
        {
            builder.Append(StringResolver.DecodeString(1182650819));
        }
        else if (float.IsNegativeInfinity(value))
        {
            builder.Append(StringResolver.DecodeString(1182650829));
        }
        else if (float.IsPositiveInfinity(value))
        {
            builder.Append(StringResolver.DecodeString(1182650845));
        }
        else
        {
            // Rounds to nearest, halves away from zero. For example, 3.14159 with 2 decimals
            // gives 314.159, rounded to 314, shown as 3.14. And -1.237 gives -123.7, rounded to
            // -124.
            long scaled = (long)Math.Round(value * (float)Math.Pow(10.0, decimals), MidpointRounding.AwayFromZero);
            AppendNumber(builder, scaled, decimals, flags);
        }
    }

    private static void AppendNumber(StringBuilder builder, long value, int decimals, NumberFlags flags)
    {
        NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
        int position = buffer.Length;
        int decimalPosition = position - decimals;
        // With zero decimals, the separator position is set one past the end; position only falls,
        // so no separator is written.
        if (decimalPosition == position)
        {
            decimalPosition = position + 1;
        }
        int groupIndex = 0;
        // Adding decimals makes the fraction digits skip the grouping count. With 1234567 and 2
        // decimals, the count starts at 5, and the output with Thousands is 12,345.67.
        int groupRemaining = groupSizes[groupIndex] + decimals;
        bool useThousands = (flags & NumberFlags.Thousands) != 0;
        bool showSign = (flags & NumberFlags.Sign) != 0;
        bool negative = value < 0;
        // Math.Abs throws OverflowException for long.MinValue.
        value = Math.Abs(value);
        while (true)
        {
            if (position == decimalPosition)
            {
                buffer[position -= 1] = format.NumberDecimalSeparator[0];
            }
            groupRemaining -= 1;
            if (groupRemaining < 0)
            {
                if (useThousands)
                {
                    buffer[position -= 1] = format.NumberGroupSeparator[0];
                    if (groupIndex < (groupSizes.Length - 1))
                    {
                        groupIndex++;
                    }
                    // Minus one because this same iteration writes the first digit of the new
                    // group. The last group size repeats for every later group.
                    groupRemaining = groupSizes[groupIndex] - 1;
                }
            }
            buffer[position -= 1] = (char)(0x30 + (value % 10));
            value /= 10;
            // Stopping only once the separator is placed pads small values. For example, 5 with 2
            // decimals gives 0.05, and 0 with no decimals gives 0.
            if ((value <= 0) && (decimalPosition > position))
            {
                break;
            }
        }
        // The sign comes from the scaled value, so -0.001 with 2 decimals rounds to 0 and is shown
        // without a minus sign.
        if (negative)
        {
            buffer[position -= 1] = format.NegativeSign[0];
        }
        else if (showSign)
        {
            buffer[position -= 1] = format.PositiveSign[0];
        }
        builder.Append(buffer, position, buffer.Length - position);
    }

}
