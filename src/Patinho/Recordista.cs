/*
 * A name paired with a score, one entry of the stored ranking.
 */
using System;

namespace Patinho
{
    public class Recordista
    {
        public string Nome { get; set; }

        public Int32 Valor { get; set; }
    }
}
