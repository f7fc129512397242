/*
 * Exercises the ranking page by seeding the stored settings with Guarda, opening the page through
 * Phone.Open with an optional ranking in the query, then checking its text blocks, panel
 * visibility and the ten keys Guardados reads back. Each test starts with Guarda, which clears the
 * shared settings and the static new-record flag, since both outlive a single test.
 */
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using Xunit;

namespace Patinho.Tests
{
    public class RecordesTests
    {
        /// <summary>
        /// Five name and score pairs, highest first, filling every slot.
        /// </summary>
        static readonly object[] Cinco = { "A", 100, "B", 80, "C", 60, "D", 40, "E", 20 };

        // Stores names and scores in slots 01, 02, ...; the other keys are missing.
        static void Guarda(params object[] recordes)
        {
            App._novorecorde = false;
            IsolatedStorageSettings rec = IsolatedStorageSettings.ApplicationSettings;
            rec.Clear();
            // There are two items per slot, so Guarda("ANA", 90, "BIA", 70) writes N01, V01, N02
            // and V02, and the halving drops an odd last item.
            for (int i = 0; i < recordes.Length / 2; i++)
            {
                rec["N0" + (i + 1)] = recordes[2 * i];
                rec["V0" + (i + 1)] = recordes[2 * i + 1];
            }
        }

        static object[] Guardados()
        {
            IsolatedStorageSettings rec = IsolatedStorageSettings.ApplicationSettings;
            // Reads all ten keys through the indexer, so it throws if any slot was never written.
            return Enumerable.Range(1, 5).SelectMany(i => new[] { rec["N0" + i], rec["V0" + i] }).ToArray();
        }

        [Fact]
        public void RankingMostraOsGuardadosNosSeusLugares()
        {
            Guarda("ANA", 90, "BIA", 70);

            Recordes pagina = (Recordes)Phone.Open("/Recordes.xaml");

            // Slots 3 to 5 have no keys, and their text blocks are expected to stay null rather
            // than show an empty name or 0.
            Assert.Equal(new[] { "ANA", "90", "BIA", "70", null, null },
                new[] { pagina.txtN01.Text, pagina.txtV01.Text, pagina.txtN02.Text, pagina.txtV02.Text, pagina.txtN03.Text, pagina.txtV05.Text });
            Assert.Equal(Visibility.Visible, pagina.grdRecordes.Visibility);
            Assert.Equal(Visibility.Collapsed, pagina.grdNovoRecorde.Visibility);
        }

        [Fact]
        public void NovoRecordeEntraNoSeuLugarEOUltimoSai()
        {
            Guarda(Cinco);

            // 70 lies between B's 80 and C's 60, so it should take third place and push E's 20
            // out.
            Recordes pagina = (Recordes)Phone.Open("/Recordes.xaml?ranking=70");
            Assert.Equal(Visibility.Visible, pagina.grdNovoRecorde.Visibility);
            pagina.txtNome.Text = "ana";
            Assert.Equal("ANA", pagina.txtNome.Text);
            pagina.btnSalvar.RaiseTap();

            Assert.Equal(new object[] { "A", 100, "B", 80, "ANA", 70, "C", 60, "D", 40 }, Guardados());
            Assert.Equal("ANA", pagina.txtN03.Text);
            Assert.False(App._novorecorde);
            Assert.Equal(Visibility.Collapsed, pagina.grdNovoRecorde.Visibility);
        }

        [Fact]
        public void PontuacaoForaDosCincoMelhoresNaoEntra()
        {
            Guarda(Cinco);
            // 10 is below the lowest stored score of 20, so the five slots must come back
            // unchanged.
            Recordes pagina = (Recordes)Phone.Open("/Recordes.xaml?ranking=10");
            pagina.txtNome.Text = "zé";
            pagina.btnSalvar.RaiseTap();
            Assert.Equal(Cinco, Guardados());

            // First game, nothing stored yet, and no ranking: the score is 0.
            Guarda();
            App._novorecorde = true;
            pagina = (Recordes)Phone.Open("/Recordes.xaml");
            pagina.txtNome.Text = "zé";
            pagina.btnSalvar.RaiseTap();
            // Saving is expected to write all five slots, the empty ones as an empty name and 0,
            // which lets Guardados read them.
            Assert.Equal(new object[] { "", 0, "", 0, "", 0, "", 0, "", 0 }, Guardados());
        }

        [Fact]
        public void TituloSegueOIdiomaDoTelefone()
        {
            Guarda();
            CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
            Assert.Equal("Recordes", ((Recordes)Phone.Open("/Recordes.xaml")).txtRecordes.Text);
            // The current UI culture stays en-US after this test ends.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Equal("High scores", ((Recordes)Phone.Open("/Recordes.xaml")).txtRecordes.Text);
        }
    }
}
