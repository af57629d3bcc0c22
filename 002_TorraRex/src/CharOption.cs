/*
 * Bit flags for random-string character kinds, each one bit, so All is 1|2|4|8 = 15.
 */
using System;

namespace TorraRex
{
    /// <summary>
    /// ランダム文字列の文字種
    /// </summary>
    [Flags]
    public enum CharOption
    {
        AlphaUpper = 1,
        AlphaLower = 2,
        Numeric = 4,
        Symbol = 8,
        All = AlphaUpper | AlphaLower | Numeric | Symbol
    }
}
