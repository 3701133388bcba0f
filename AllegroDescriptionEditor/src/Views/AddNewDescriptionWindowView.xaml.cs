/*
 * Dialog that asks for the name of a new description. After it closes, the caller checks
 * AddNewDescription and reads NameOfNewDescription only when the flag is true; closing the window
 * any other way leaves it false.
 */
using System.Windows;

namespace AllegroDescriptionEditor.Views
{
    public partial class AddNewDescriptionWindowView : Window
    {
        public string NameOfNewDescription { get; set; }
        public bool AddNewDescription = false;
        public AddNewDescriptionWindowView()
        {
            InitializeComponent();
        }
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only names are rejected and the dialog stays open.
            if (!string.IsNullOrWhiteSpace(NameOfDescription.Text))
            {
                NameOfNewDescription = NameOfDescription.Text;
                AddNewDescription = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Nazwa nie może byc pusta!", "Błąd!");
            }
        }
    }


}
