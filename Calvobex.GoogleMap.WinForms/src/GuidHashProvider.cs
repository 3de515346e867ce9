/*
 * Builds a 64-bit value from two fresh GUID hash codes, one in the high 32 bits and one in the low
 * 32 bits.
 */
using System;

internal class GuidHashProvider
{
    internal static long CreateGuidHash()
    {
        long hashCode;
        Guid myGuid = Guid.NewGuid();

        hashCode = myGuid.GetHashCode();
        hashCode = hashCode << 32;
        myGuid = Guid.NewGuid();
        // The uint cast stops a negative hash from sign-extending and filling the high half with
        // ones.
        hashCode = hashCode | (long)(uint)myGuid.GetHashCode();
        return hashCode;
    }
}
