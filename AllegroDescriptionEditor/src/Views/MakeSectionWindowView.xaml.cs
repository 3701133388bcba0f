/*
 * Dialog offering six section layouts as buttons. The constructor subscribes one handler per
 * button, and each handler stores its matching ChosenSection value in Chosen and closes the
 * window. The caller reads Chosen after the dialog closes.
 */
using AllegroDescriptionEditor.Enums;
using System.Windows;
using System.Windows.Controls;

namespace AllegroDescriptionEditor.Views
{
    public partial class MakeSectionWindowView : Window
    {
        /// <summary>
        /// If the window is closed without pressing a button, this keeps the enum's default value,
        /// so the caller cannot tell that case from a choice of that value.
        /// </summary>
        public ChosenSection Chosen;
        public MakeSectionWindowView()
        {
            InitializeComponent();
            OnlyText.Click += OnlyText_Click;
            OnlyComboBox.Click += OnlyComboBox_Click;
            TextAndComboBox.Click += TextAndComboBox_Click;
            ComboBoxAndText.Click += ComboBoxAndText_Click;
            ComboBoxAndComboBox.Click += ComboBoxAndComboBox_Click;
            TextAndText.Click += TextAndText_Click;
        }
        /// <summary>
        /// Every handler follows this pattern; a new layout needs a button, a handler like this one
        /// and a subscription in the constructor.
        /// </summary>
        private void TextAndText_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.TextAndText;
            this.Close();
        }

        private void ComboBoxAndComboBox_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.ComboBoxAndComboBox;
            this.Close();
        }

        private void ComboBoxAndText_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.ComboBoxAndText;
            this.Close();
        }

        private void TextAndComboBox_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.TextAndComboBox;
            this.Close();
        }

        private void OnlyComboBox_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.OnlyComboBox;
            this.Close();
        }

        private void OnlyText_Click(object sender, RoutedEventArgs e)
        {
            Chosen = ChosenSection.OnlyText;
            this.Close();
        }
    }
}
