/*
 * Computes the 32-bit FNV-1a hash over the string's UTF-16 chars, XOR then multiply for each char;
 * null gives 0 and empty gives the offset basis.
 */
namespace App.Export
{
    internal sealed class FnvHash
    {
        internal static uint ComputeHash(string s)
        {
            uint num = 0u;
            if (s != null)
            {
                num = 2166136261u;
                int i = 0;
                while (i < s.Length)
                {
                    num = ((uint)s[i] ^ num) * 16777619u;
                    i++;
                }
            }
            return num;
        }
    }
}
