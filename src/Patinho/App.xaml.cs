using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Windows;

namespace Patinho
{
    public partial class App : Application
    {
        // Set by the game that has just ended; the ranking page reads and clears it.
        public static bool _novorecorde;

        // The ranking that the page adds the new record to.
        public List<Recordista> _recordistas = new List<Recordista>();

        public App()
        {
            InitializeComponent();

            // Loads the stored top five; a missing key gives an empty name and 0.
            IsolatedStorageSettings rec = IsolatedStorageSettings.ApplicationSettings;
            for (int i = 1; i <= 5; i++)
            {
                string nome;
                Int32 valor;
                rec.TryGetValue<string>("N0" + i, out nome);
                rec.TryGetValue<Int32>("V0" + i, out valor);
                _recordistas.Add(new Recordista { Nome = nome ?? "", Valor = valor });
            }
        }

        public static void CarregaCultura()
        {
            Traducao.Culture = CultureInfo.CurrentUICulture;
        }
    }
}
