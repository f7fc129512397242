/*
 * Returns a random integer from min inclusive to max exclusive.
 */
using System;

namespace GarneTro
{
    public class Util
    {

        public static Int32 SorteiaNumero(Int32 min, Int32 max)
        {
            return Random.Shared.Next(min, max);
        }
    }
}
