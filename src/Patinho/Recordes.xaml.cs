/*
 * Shows either the stored top-five score table or a form for entering a name for a new score,
 * depending on App._novorecorde. On load it localizes the labels, fills the table from names
 * N01–N05 and scores V01–V05 in isolated storage settings, then picks which grid is visible.
 * Saving adds a Recordista to the app's shared _recordistas list, sorts it by score descending,
 * writes the first five back to storage and reloads the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;



namespace Patinho
{
    public partial class Recordes : PhoneApplicationPage
    {
        /// <summary>
        /// Score text read from the "ranking" query parameter in new-record mode; it is converted
        /// to an int on save and cleared afterwards.
        /// </summary>
        private string _ranking;

        public Recordes()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            App.CarregaCultura();

            txtRecordes.Text = Traducao.Recordes_Recordes;
            txtNomeRecordista.Text = Traducao.NovoRecorde_Nome;
            btnSalvar.Content = Traducao.NovoRecorde_Salvar;
            
            CarregaRecords();
            ControlaGridVisivel();

            // Removing before adding keeps a single subscription when Loaded runs again, such as
            // on returning to this page.
            txtNome.TextChanged -= new TextChangedEventHandler(txtNome_TextChanged);
            txtNome.TextChanged += new TextChangedEventHandler(txtNome_TextChanged);

            
        }

        void txtNome_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text moves the caret, so its position is saved first and restored
            // afterwards to keep typing at the same spot.
            int selectionIndex = txtNome.SelectionStart;
            txtNome.Text = txtNome.Text.ToUpper();
            txtNome.SelectionStart = selectionIndex;
        }

        private void ControlaGridVisivel()
        {
            // btnSalvar_Tap resets this flag before calling here again, so after a save the table
            // is shown instead of the form.
            if (App._novorecorde)
            {
                txtRecordes.Text = Traducao.NovoRecorde_Parabens;
                this.NavigationContext.QueryString.TryGetValue("ranking", out _ranking);
                
                txtNome.Focus();
                grdRecordes.Visibility = Visibility.Collapsed;
                grdNovoRecorde.Visibility = Visibility.Visible;
            }
            else
            {
                txtRecordes.Text = Traducao.Recordes_Recordes;
                App._novorecorde = false;
                grdRecordes.Visibility = Visibility.Visible;
                grdNovoRecorde.Visibility = Visibility.Collapsed;
            }
        }



        private void CarregaRecords()
        {

            // A missing key leaves that text block as it was; names and scores are read
            // independently.
            IsolatedStorageSettings rec = IsolatedStorageSettings.ApplicationSettings;

            string N01 = null;
            if (rec.TryGetValue<string>("N01", out N01))
            {
                txtN01.Text = N01;
            }
            string N02 = null;
            if (rec.TryGetValue<string>("N02", out N02))
            {
                txtN02.Text = N02;
            }
            string N03 = null;
            if (rec.TryGetValue<string>("N03", out N03))
            {
                txtN03.Text = N03;
            }
            string N04 = null;
            if (rec.TryGetValue<string>("N04", out N04))
            {
                txtN04.Text = N04;
            }
            string N05 = null;
            if (rec.TryGetValue<string>("N05", out N05))
            {
                txtN05.Text = N05;
            }
            Int32 V01 = 0;
            if (rec.TryGetValue<Int32>("V01", out V01))
            {
                txtV01.Text = V01.ToString();
            }
            Int32 V02 = 0;
            if (rec.TryGetValue<Int32>("V02", out V02))
            {
                txtV02.Text = V02.ToString();
            }
            Int32 V03 = 0;
            if (rec.TryGetValue<Int32>("V03", out V03))
            {
                txtV03.Text = V03.ToString();
            }
            Int32 V04 = 0;
            if (rec.TryGetValue<Int32>("V04", out V04))
            {
                txtV04.Text = V04.ToString();
            }
            Int32 V05 = 0;
            if (rec.TryGetValue<Int32>("V05", out V05))
            {
                txtV05.Text = V05.ToString();
            }



        }

        private void btnSalvar_Tap(object sender, GestureEventArgs e)
        {
            App._novorecorde = false;

            App _atualApp = Application.Current as App;

            // Convert.ToInt32 turns a null _ranking into 0.
            _atualApp._recordistas.Add(new Recordista
            {
                
                Nome = txtNome.Text.ToUpper(),
                Valor = Convert.ToInt32(_ranking)
            });

            // OrderByDescending is stable, so equal scores keep their insertion order: with A 90
            // and B 70 stored, a new C 70 ends up as A, B, C.
            List<Recordista> lista = _atualApp._recordistas.OrderByDescending(p => p.Valor).ToList();

            //guarda no isolatedstorage
            IsolatedStorageSettings rec = IsolatedStorageSettings.ApplicationSettings;
            // Only the five highest entries are stored, one per slot from 01 to 05; any further
            // entries stay only in memory.
            rec["N01"] = lista[0].Nome;
            rec["N02"] = lista[1].Nome;
            rec["N03"] = lista[2].Nome;
            rec["N04"] = lista[3].Nome;
            rec["N05"] = lista[4].Nome;
            rec["V01"] = lista[0].Valor;
            rec["V02"] = lista[1].Valor;
            rec["V03"] = lista[2].Valor;
            rec["V04"] = lista[3].Valor;
            rec["V05"] = lista[4].Valor;
            rec.Save();

            // ToList produced a separate list, so clearing the old one leaves lista intact and the
            // shared list is replaced by the sorted copy.
            _atualApp._recordistas.Clear();
            _atualApp._recordistas = lista;
            _ranking = "";

            // Reloads the table from the values just saved, and because the flag is now false,
            // switches back to the score table.
            CarregaRecords();
            ControlaGridVisivel();
        }

        
    }

     
}
