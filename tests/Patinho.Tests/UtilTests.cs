/*
 * Draws Util.SorteiaNumero(3, 6) a thousand times and expects exactly 3, 4 and 5 to appear, so the
 * upper bound is excluded.
 */
using System;
using System.Collections.Generic;
using GarneTro;
using Xunit;

namespace Patinho.Tests
{
    public class UtilTests
    {
        [Fact]
        public void SorteiaNumeroDaDoMinimoAteMaximoMenosUm()
        {
            HashSet<Int32> sorteados = new HashSet<Int32>();
            for (int i = 0; i < 1000; i++)
            {
                sorteados.Add(Util.SorteiaNumero(3, 6));
            }
            Assert.Equal(new HashSet<Int32> { 3, 4, 5 }, sorteados);
        }
    }
}
