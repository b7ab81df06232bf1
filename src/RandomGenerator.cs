/*
 * Produces random integers, letter strings and passwords from a cryptographic generator. Every
 * public method goes through NextInt, which uses rejection sampling so each result in the range is
 * equally likely.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class RandomGenerator
{
    private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

    public int RandomNumber(int min, int max)
    {
        return NextInt(min, max);
    }

    public string RandomString(int size, bool lowerCase = false)
    {
        StringBuilder builder = new StringBuilder(size);
        char offset = lowerCase ? 'a' : 'A';
        for (int i = 0; i < size; i++)
        {
            // The upper bound is exclusive, so offset + 26 yields 'A'–'Z' or 'a'–'z'.
            char letter = (char)NextInt(offset, offset + 26);
            builder.Append(letter);
        }
        if (!lowerCase)
        {
            return builder.ToString();
        }
        return builder.ToString().ToLower();
    }

    public string RandomPassword()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(RandomString(4, true));
        // The exclusive upper bound gives 1000–99998, which is four or five digits.
        builder.Append(RandomNumber(1000, 99999));
        builder.Append(RandomString(2, false));
        return builder.ToString();
    }

    private int NextInt(int min, int max)
    {
        if (min > max)
        {
            throw new ArgumentOutOfRangeException("min");
        }
        // Using long avoids overflow; int.MinValue to int.MaxValue gives a range of 4294967295.
        long range = (long)max - min;
        if (range == 0)
        {
            return min;
        }
        long total = (long)uint.MaxValue + 1;
        // This drops the top remainder of the 2^32 values. For range 26, 4294967296 % 26 = 22, so
        // limit = 4294967274 and each letter keeps the same number of accepted values.
        long limit = total - (total % range);
        byte[] buffer = new byte[4];
        uint value;
        do
        {
            _random.GetBytes(buffer);
            value = BitConverter.ToUInt32(buffer, 0);
        }
        while (value >= limit);
        return (int)(min + (value % range));
    }
}
