/*
 * Dialog that shows the names of the caller's descriptions and reports which one was picked.
 * Descriptions must be set before the window is shown, because Window_Loaded reads it. After
 * closing, SelectedIndex is meaningful only when IsDescriptionIsSelected is true.
 */
using AllegroDescriptionEditor.Definitions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AllegroDescriptionEditor.Views
{

    public partial class LoadDescriptionWindowView : Window
    {
        public List<DescriptionDefinition> Descriptions { get; set; }
        public int SelectedIndex { get; set; }
        public bool IsDescriptionIsSelected = false;
        public LoadDescriptionWindowView()
        {
            InitializeComponent();
        }

        private void LoadSelectedDescription_Click(object sender, RoutedEventArgs e)
        {
            if (ListOfDescriptions.SelectedIndex == -1)
            {
                MessageBox.Show("Nie wybrano opisu !", "Błąd !");
            }
            else
            {
                IsDescriptionIsSelected = true;
                // The list was filled in the order of Descriptions, so this index addresses
                // Descriptions directly.
                SelectedIndex = ListOfDescriptions.SelectedIndex;
                this.Close();
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var sampleData = new string[Descriptions.Count];
            foreach (var desc in Descriptions)
            {
                // Each name goes to its item's position, keeping list positions aligned with
                // Descriptions; an empty list yields an empty array.
                sampleData[Descriptions.IndexOf(desc)] = desc.Name;
            }
            ListOfDescriptions.ItemsSource = sampleData;
        }
    }
}
