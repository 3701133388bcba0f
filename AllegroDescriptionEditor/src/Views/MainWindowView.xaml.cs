/*
 * Builds and edits description templates as a vertical stack of section grids inside
 * MainStackPanel. Each section holds one or two text boxes or image-placeholder combo boxes, plus
 * a delete button. On load, descriptions come from the Descriptions list, or they are read from
 * the database (a default row is created when none exist), and the first one is rebuilt from its
 * JSON. Saving walks the stack back into a section/item object, serializes it, stores it in the
 * entry at LoadedIndex and, unless LockAddLoadResources is set, writes it to the matching database
 * row. Section grids are recognised by names made of GridIdent followed by a number.
 */
using AllegroDescriptionEditor.Definitions;
using AllegroDescriptionEditor.Enums;
using static AllegroDescriptionEditor.Helpers.ConversionHelper;
using AllegroDescriptionEditor.Model;
using AllegroDescriptionEditor.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AllegroDescriptionEditor.Views
{
    /// <summary>
    /// MainWindowView.xaml - widok głóœny aplikacji
    /// </summary>
    public partial class MainWindowView
    {
        #region Warstwa publiczna

        #region Statyczne

        /// <summary>
        /// Identyfikator Gridu, który zawiera pojedyncz¹ sekcjê opisu, która ma mo¿liwoœæ usuniêcia
        /// </summary>
        private string GridIdent = "Grid";

        /// <summary>
        /// Connection string do bazy (wykorzystywany w przypadku blokady wczytywania wszystkich opisów)
        /// </summary>
        public string ConnStr { get { return App.ConnStr; } set { App.ConnStr = value; } }

        /// <summary>
        /// Lista wszystkich opisów (wykorzystywane w przypadku gdy nie ma blokady wczytania wszytkich opisów)
        /// </summary>
        public List<DescriptionDefinition> Descriptions { get { return _Descriptions; } set { _Descriptions = value; } }

        #endregion

        #region Zmienne

        /// <summary>
        /// Mo¿liwoœæ zablokowania wczytania wszystkich opisów w aplikacji
        /// </summary>
        public bool LockAddLoadResources;

        #endregion

        #endregion

        #region Warstwa prywatna

        #region Statyczne

        /// <summary>
        /// Backing list for Descriptions. It stays null until RootWindow_Loaded fills it from the
        /// database, unless a caller assigns the list before the window loads.
        /// </summary>
        private List<DescriptionDefinition> _Descriptions;
        /// <summary>
        /// The expression body builds a new Command on every read. The constructor reads it once,
        /// so the AddSection button keeps a single command that calls ChangePage.
        /// </summary>
        private ICommand NewSectionCommand => new Command(ChangePage);

        #endregion

        #region Zmienne

        /// <summary>
        /// Index into Descriptions of the description shown on screen. SaveDescription_Click writes
        /// to this entry, and SetWindowName reads its name. It is -1 until RootWindow_Loaded,
        /// AddNewDescription_Click or LoadDescription_Click sets it.
        /// </summary>
        private int LoadedIndex;

        #endregion

        #region Konstruktor, destruktor

        /// <summary>
        /// Konstruktor. Inicjalizuje komponenty
        /// </summary>
        public MainWindowView()
        {
            //Inicjalizuje widok
            InitializeComponent();

            //Inicjalizuj komponenty
            this.LoadedIndex = -1;

            //Przypisz komendê dla komponentu dodania nowej sekcji
            this.AddSection.Command = NewSectionCommand;

        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Uruchom okino dodania nowej sekcji
        /// </summary>
        public void ChangePage()
        {
            // The section chooser is modal, so view.Chosen can be read only after ShowDialog
            // returns.
            MakeSectionWindowView view = new MakeSectionWindowView();
            // The owner is taken from Window.GetWindow(this), so the dialog is tied to whichever
            // window hosts this view.
            view.Owner = Window.GetWindow(this);

            view.ShowDialog();

            // ChosenSection.Close means the chooser was dismissed, so no section is added.
            if (view.Chosen != ChosenSection.Close)
                this.MakeSection(view.Chosen);
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Funkcja odpowiedzialna za za³adunek opisu do aktualnego szablonu
        /// </summary>
        /// <param name="chosenSection">Wybór nowego kafelka do opisu</param>
        private void MakeSection(ChosenSection chosenSection)
        {
            // Maps each layout choice to its builder. Every builder appends a complete section to
            // the end of MainStackPanel, and any value not listed here adds nothing.
            switch (chosenSection)
            {
                case ChosenSection.ComboBoxAndComboBox:
                    this.CreateComboBoxAndComboBox();
                    break;
                case ChosenSection.ComboBoxAndText:
                    this.CreateComboBoxAndText();
                    break;
                case ChosenSection.OnlyComboBox:
                    this.CreateOnlyComboBox();
                    break;
                case ChosenSection.OnlyText:
                    this.CreateOnlyText();
                    break;
                case ChosenSection.TextAndComboBox:
                    this.CreateTextAndComboBox();
                    break;
                case ChosenSection.TextAndText:
                    this.CreateTextAndText();
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Funkcja odpowiedzialna za stworzenie sekcji z tekstem oraz z wyborem sekcji
        /// </summary>
        private void CreateTextAndComboBox()
        {
            // The text box goes in the left column and the combo box in the right. They are added
            // in that order, which makes SaveDescription_Click emit the TEXT item before the IMAGE
            // item.
            Grid grid = this.CreateNewGrid();

            ComboBox comboBox = CreateNewComboBox();

            TextBox textBox = CreateNewTextBox();

            Grid.SetColumn(textBox, 0);
            Grid.SetColumn(comboBox, 1);

            grid.Children.Add(textBox);
            grid.Children.Add(comboBox);

            // The delete button gets the grid's name as its Tag, so DeleteSection can check that
            // it belongs to a numbered section.
            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);
        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie sekcji z wyborem sekcji
        /// </summary>
        private void CreateOnlyComboBox()
        {
            Grid grid = this.CreateNewGrid();

            ComboBox comboBox = this.CreateNewComboBox();

            // With a single control, spanning both star columns lets it fill the full width of the
            // section.
            Grid.SetColumnSpan(comboBox, 2);

            grid.Children.Add(comboBox);

            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);
        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie sekcji z wyborem oraz tekstem
        /// </summary>
        private void CreateComboBoxAndText()
        {
            Grid grid = this.CreateNewGrid();

            ComboBox comboBox = CreateNewComboBox();

            TextBox textBox = CreateNewTextBox();

            // The combo box sits in column 0 and is added first, so the saved section lists its
            // IMAGE item before the TEXT item.
            Grid.SetColumn(comboBox, 0);
            Grid.SetColumn(textBox, 1);

            grid.Children.Add(comboBox);
            grid.Children.Add(textBox);

            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);
        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie sekcji z dwoma polami do wyboru
        /// </summary>
        private void CreateComboBoxAndComboBox()
        {

            Grid grid = this.CreateNewGrid();

            ComboBox comboBox = CreateNewComboBox();

            ComboBox comboBox1 = CreateNewComboBox();

            // Two combo boxes save as two IMAGE items, in column order, but only when each has a
            // selection.
            Grid.SetColumn(comboBox, 0);
            Grid.SetColumn(comboBox1, 1);

            grid.Children.Add(comboBox);
            grid.Children.Add(comboBox1);

            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);

        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie sekcji z polem tekstowy
        /// </summary>
        private void CreateOnlyText()
        {
            Grid grid = this.CreateNewGrid();

            TextBox textBox = CreateNewTextBox();

            // A lone text box spans both columns. This is the same layout LoadSelectedDescription
            // rebuilds for a one-item section.
            Grid.SetColumnSpan(textBox, 2);

            grid.Children.Add(textBox);

            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);
        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie sekcji z dwoma polami tekstowymi
        /// </summary>
        private void CreateTextAndText()
        {
            Grid grid = this.CreateNewGrid();

            TextBox textBox = CreateNewTextBox();

            TextBox textBox1 = CreateNewTextBox();

            // Child order matters here: textBox is saved as the first TEXT item and textBox1 as
            // the second.
            Grid.SetColumn(textBox, 0);
            Grid.SetColumn(textBox1, 1);

            grid.Children.Add(textBox);
            grid.Children.Add(textBox1);

            grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

            MainStackPanel.Children.Add(grid);
        }

        /// <summary>
        /// Funkcja odpowiedzialna za stworzenie podstawowej sekcji do worzystania w opisie
        /// </summary>
        /// <returns>Obiekt z informacja o podstawowych dla opisu informacjach</returns>
        private Grid CreateNewGrid()
        {
            // Creates an empty two-column, two-row grid. Content goes in row 0 and the delete
            // button in row 1. The caller adds the children and appends the grid to
            // MainStackPanel.
            Grid grid = new Grid();

            // Snapshot of the panel's current children. It is used only to derive the number in
            // the new grid's name.
            List<UIElement> o = this.MainStackPanel.Children.OfType<UIElement>().ToList();

            // Because the last element's index plus one equals the child count, a panel with 3
            // children gives the name "Grid3". The name is always GridIdent followed by digits,
            // which is the form DeleteSection and RemoveAllUserSections parse. The panel is
            // expected to hold at least one child here, because Last() throws on an empty
            // sequence.
            grid.Name = this.GridIdent + (o.IndexOf(o.Last()) + 1).ToString();

            // The DockPanel.Dock attached value is set for the case where the section ends up in a
            // DockPanel. It has no effect inside a StackPanel.
            DockPanel.SetDock(grid, Dock.Top);

            grid.Margin = new Thickness()
            {
                Top = 20,
            };

            // Two equal star columns split the width in half between the left and right controls.
            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            // Two equal star rows: row 0 holds the content controls and row 1 holds the delete
            // button.
            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(1, GridUnitType.Star)
            });

            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(1, GridUnitType.Star)
            });

            return grid;
        }

        /// <summary>
        /// Funkcja odpowiedzialna za stworzenie przycisku usuwania sekcji
        /// </summary>
        /// <param name="gridName">Nazwa kontrolki, która ma zawierac przycisk</param>
        /// <returns>Kontrolka z przyciskim</returns>
        private Button CreateNewDeleteSectionButton(string gridName)
        {
            // The Tag carries the owning grid's name, for example "Grid3". DeleteSection needs
            // this name to be GridIdent plus a number before it removes anything.
            Button ret = new Button()
            {
                Content = "UsuñSekcje",
                Tag = gridName,
            };

            // Every delete button shares the single DeleteSection handler. The sender identifies
            // which section to remove.
            ret.Click += DeleteSection;

            // Row 1, spanning both columns, puts the button under the content across the full
            // width.
            Grid.SetRow(ret, 1);
            Grid.SetColumnSpan(ret, 2);

            return ret;
        }

        /// <summary>
        /// Zdarzenie odpowiedzialne za usuwanie pojedyñczej sekcji ze stosu tworz¹cego opis
        /// </summary>
        /// <param name="sender">Identyfikator wywo³uj¹cy zdarzenie -> dostarcza nazwê sekcji, któr¹ nale¿y usun¹æ</param>
        /// <param name="e">Wykorzystywane atrybuty</param>
        private void DeleteSection(object sender, RoutedEventArgs e)
        {
            // DeleteSection is attached only to buttons from CreateNewDeleteSectionButton, so the
            // sender is expected to be such a button.
            Button b = sender as Button;

            // Receives the parsed section number. Only the success of the parse decides whether
            // the section is removed.
            int ind = 0;

            try
            {
                // Stripping GridIdent from "Grid3" leaves "3", which parses, so the grid is
                // removed. A Tag that does not reduce to an integer leaves the panel unchanged.
                if (int.TryParse(b.Tag.ToString().Replace(this.GridIdent, ""), out ind))
                {
                    // The button's Parent is the section grid, so removing it from MainStackPanel
                    // drops the whole section, including every field in it.
                    this.MainStackPanel.Children.Remove(b.Parent as UIElement);
                }
            }
            catch (Exception ex)
            {
                // Any exception during removal is reported in a message box instead of escaping
                // the click handler.
                MessageBox.Show(this, "B³¹d podczas usuwania sekcji: " + ex.Message, "B³¹d", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Funkcja zwracaj¹ca obiekt typu TEXTBOX
        /// </summary>
        /// <param name="value">Wartoœæ z jak¹ ma zostaæ utworzony obiekt TEXTBOX</param>
        /// <returns>Obiekt TEXTBOX</returns>
        private TextBox CreateNewTextBox(string value = "")
        {
            // A fixed height of 115 with wrapping and AcceptsReturn makes a multi-line box. Text
            // is preset to value, which LoadSelectedDescription uses to restore saved TEXT
            // content.
            TextBox ret = new TextBox()
            {
                TextWrapping = TextWrapping.Wrap,
                Text = value,
                AcceptsReturn = true,
                Height = 115,
                VerticalContentAlignment = VerticalAlignment.Top
            };

            // The ScrollViewer attached properties are set on the TextBox so both scroll bars show
            // inside the fixed-height box.
            ScrollViewer.SetHorizontalScrollBarVisibility(ret, ScrollBarVisibility.Visible);
            ScrollViewer.SetVerticalScrollBarVisibility(ret, ScrollBarVisibility.Visible);
            ScrollViewer.SetCanContentScroll(ret, true);

            return ret;
        }

        /// <summary>
        /// Funkcja odpowiedzialna za utworzenie combobox'a wyboru
        /// </summary>
        /// <param name="value">Wartoœæ z jak¹ ma zostaæ utworzony obiekt combobox</param>
        /// <returns></returns>
        private ComboBox CreateNewComboBox(string value = "")
        {
            // ItemsSource is a list of pairs: Key is the label shown, and Value is the string
            // stored as an IMAGE item's url.
            ComboBox ret = new ComboBox();

            // Starts from an empty list and projects it into KeyValuePair<string, string> pairs, so tmp
            // begins empty and is only filled by the loop below.
            List<KeyValuePair<string, string>> tmp = new List<Tuple<string, string>>().Select(t => new KeyValuePair<string, string>(t.Item1, t.Item2)).ToList();

            // Candidate photo numbers. Entries 16 to 23 come first, followed by 342 to 349.
            List<int> indexes = new List<int>();

            for (int i = 16; i <= 23; i++)
            {
                indexes.Add(i);
            }

            for (int i = 342; i <= 349; i++)
            {
                indexes.Add(i);
            }

            // Builds ten entries from the first ten candidates. For example, i = 1 uses indexes[0]
            // = 16 and gives Key "{foto16}" with Value "{foto1}". i = 9 uses indexes[8] = 342 and
            // gives Key "{foto342}" with Value "{foto9}". The doubled braces in the interpolated
            // strings produce literal braces.
            for (int i = 1; i <= 10; i++)
            {
                tmp.Add(new KeyValuePair<string, string>($"{{foto{indexes[i - 1]}}}", $"{{foto{i}}}"));
            }



            ret.ItemsSource = tmp;

            // DisplayMemberPath and SelectedValuePath bind to the KeyValuePair properties. The
            // user sees Key, while SelectedValue and the saved url hold Value.
            ret.DisplayMemberPath = "Key";
            ret.SelectedValuePath = "Value";

            // Blank or whitespace values leave the box with no selection. Otherwise the value is
            // matched against the Value of each item, so a saved "{foto1}" reselects the entry
            // labelled "{foto16}".
            if (!string.IsNullOrWhiteSpace(value))
                ret.SelectedValue = value;

            return ret;
        }

        /// <summary>
        /// Zapisz opis do bazy danych
        /// </summary>
        /// <param name="id">Identyfikator opisu</param>
        /// <param name="desc">Opis do zapisania</param>
        private void SaveDB(long id, string desc)
        {
            try
            {
                // Updates only an existing row with this id. A missing row leaves the database
                // unchanged with no message; a database error is shown in a message.
                using (AllegroContext cntx = new AllegroContext(App.ConnStr))
                {
                    // Looks up the template row by its primary key. The query runs on the context
                    // opened just above.
                    allegro_szablony descDB = (from o in cntx.allegro_szablonies where o.sz_Id == id select o).FirstOrDefault();

                    // A row that no longer exists is skipped, and only the sz_Wartosc column of an
                    // existing row is changed.
                    if (descDB != null)
                    {
                        descDB.sz_Wartosc = desc;

                        cntx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Błąd podczas zapisu opisu: " + ex.Message, "Błąd", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Zdarzenia

        /// <summary>
        /// Zdarzenie do za³adowania elementów domyœlnych
        /// </summary>
        /// <param name="sender">Identyfikator wywo³uj¹cy zdarzenie</param>
        /// <param name="e">Wykorzystywane atrybuty</param>
        private void RootWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // With the lock set, the buttons for creating and loading descriptions are hidden.
            // Only the description handed in through Descriptions can be edited.
            if (this.LockAddLoadResources)
            {
                this.AddNewDescription.Visibility = Visibility.Hidden;
                this.LoadDescription.Visibility = Visibility.Hidden;
            }

            // The database is read only when no list was assigned before loading. A list supplied
            // by the caller is used as is.
            if (this.Descriptions == null)
            {
                using (AllegroContext cntx = new AllegroContext(App.ConnStr))
                {
                    // Only rows flagged sz_NowyOpis count as descriptions for this editor.
                    IQueryable<allegro_szablony> sz = (from o in cntx.allegro_szablonies where o.sz_NowyOpis == true select o);

                    // When no flagged row exists, one empty default row is inserted first, so the
                    // query below returns at least that row.
                    if (sz != null && sz.Count() == 0)
                    {
                        cntx.allegro_szablonies.Add(new allegro_szablony()
                        {
                            sz_Nazwa = "Opis standardowy",
                            sz_NowyOpis = true,
                            sz_Produkty = false,
                            sz_Rzedy = 0,
                            sz_Szerokosc = 0,
                            sz_Wartosc = string.Empty
                        });

                        cntx.SaveChanges();
                    }

                    // Rows are projected into DescriptionDefinition objects. ToList runs the query
                    // while the context is still open.
                    this.Descriptions = (from o in cntx.allegro_szablonies where o.sz_NowyOpis == true select o).Select(o => new DescriptionDefinition()
                    {
                        Description = o.sz_Wartosc,
                        Id = o.sz_Id,
                        Name = o.sz_Nazwa
                    }).ToList();

                }
            }

            // Count() here is the LINQ extension on the list.
            if (this.Descriptions.Count() > 0)
            {
                var firstDescription = this.Descriptions.First();

                // IndexOf on the first element always returns 0.
                this.LoadedIndex = this.Descriptions.IndexOf(firstDescription);

                LoadSelectedDescription(firstDescription.Description);
            }
            else
            {
                // This branch is reached only with a caller-supplied empty list. It adds a
                // placeholder entry without an Id, so LoadedIndex 0 points at a valid entry before
                // the title is set.
                this.Descriptions.Add(new DescriptionDefinition()
                {
                    Name = "Standardowy",
                    Description = string.Empty
                });
                this.LoadedIndex = 0;
            }

            // Both branches leave LoadedIndex valid, so the title always names the current
            // description.
            this.SetWindowName(this.Descriptions[this.LoadedIndex].Name);
        }

        /// <summary>
        /// Ustaw nazwê okna na podan¹ zmienn¹
        /// </summary>
        /// <param name="descriptionName"></param>
        private void SetWindowName(string descriptionName)
        {
            // Puts the current description's name in square brackets in the window title.
            this.RootWindow.Title = $"Edytor Opisów [{descriptionName}]";
        }

        /// <summary>
        /// Zapisz aktualny szablon opisu
        /// </summary>
        /// <param name="sender">Identyfikator wywo³uj¹cy zdarzenie</param>
        /// <param name="e">Wykorzystywane atrybuty</param>
        private void SaveDescription_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds the description object from whatever is on screen, so the saved JSON
            // matches the visible sections and their order.
            objekty.Allegro.NewDescription newDescription = new objekty.Allegro.NewDescription();

            // The first child of MainStackPanel is not treated as a section. Every later child
            // adds one section to the result, and a child that is not a numbered grid adds an
            // empty one.
            foreach (UIElement upper in this.MainStackPanel.Children.OfType<UIElement>().ToList().Skip(1))
            {
                objekty.Allegro.NewDescription.Section s = new objekty.Allegro.NewDescription.Section();

                Grid grid = upper as Grid;

                if (grid != null)
                {
                    // Only grids whose name contains GridIdent are read. The delete button fails
                    // both exact type checks below, so it adds nothing.
                    if (grid.Name.Contains(GridIdent))
                    {

                        // Children are visited in the order they were added, which follows the
                        // column order in the builders. That order becomes the order of items in
                        // the section.
                        foreach (object child in grid.Children)
                        {
                            //Sprawdz czy mamy do czynienia z estetyka polem tekstowym
                            if (child.GetType() == typeof(TextBox))
                            {
                                TextBox textOptions = child as TextBox;

                                // Text boxes always produce a TEXT item, even when empty.
                                objekty.Allegro.NewDescription.Item textItem = new objekty.Allegro.NewDescription.Item();
                                textItem.type = "TEXT";
                                textItem.content = textOptions.Text;

                                s.items.Add(textItem);
                            }//Sprawdz czy mamy do czynienia z obiektem ze sugestiami
                            else if (child.GetType() == typeof(ComboBox))
                            {
                                ComboBox comboBox = child as ComboBox;

                                // A combo box with no selection is skipped. A two-control section
                                // can therefore save as one item, and it then reloads as a single
                                // full-width control.
                                if ((comboBox != null) && (comboBox.SelectedValue != null))
                                {
                                    objekty.Allegro.NewDescription.Item imageItem = new objekty.Allegro.NewDescription.Item();
                                    imageItem.type = "IMAGE";
                                    imageItem.url = comboBox.SelectedValue.ToString();

                                    s.items.Add(imageItem);
                                }
                            }
                        }

                    }

                }

                // The section is appended after its children are checked, so sections keep the
                // order they have in the panel.
                newDescription.sections.Add(s);
            }

            // JsonSerializator.ErrMsg is read below as the report of this serialization.
            string desc = JsonSerializator.SerializeObject(newDescription);

            // The in-memory entry is updated before the database. A later LoadDescription_Click
            // sees the new JSON even when no database write happens.
            var id = this.Descriptions[this.LoadedIndex].Id;
            this.Descriptions[this.LoadedIndex].Description = desc;

            // With the lock set, the result is kept only in Descriptions, for the caller to read
            // back.
            if (!LockAddLoadResources)
            {
                SaveDB(id, desc);
            }

            // Any message from the serializer is shown after saving.
            if (!string.IsNullOrWhiteSpace(JsonSerializator.ErrMsg))
                MessageBox.Show(JsonSerializator.ErrMsg, "Raport z zapisu");
        }

        /// <summary>
        /// U¿yj opisu wybranego opisu w szablonie
        /// </summary>
        /// <param name="description">Opis</param>
        private void LoadSelectedDescription(string description)
        {
            // Existing numbered sections are cleared first, so loading replaces the screen content
            // and does not append to it.
            this.RemoveAllUserSections();

            // ErrMsg is checked right after this call to report problems from reading the JSON.
            objekty.Allegro.NewDescription r = JsonSerializator.DeserializeObject<objekty.Allegro.NewDescription>(description);

            if (!string.IsNullOrWhiteSpace(JsonSerializator.ErrMsg))
                MessageBox.Show(JsonSerializator.ErrMsg, "Raport z odczytu");

            // A null result leaves the panel with no user sections, because they were removed
            // above.
            if (r != null)
            {
                foreach (objekty.Allegro.NewDescription.Section s in r.sections)
                {
                    // Each grid is named when it is created, so sections added in a row get
                    // increasing numbers as the panel grows.
                    Grid grid = this.CreateNewGrid();

                    // In a two-item section, the first item goes to column 0 and the second to
                    // column 1. Items whose type is neither TEXT nor IMAGE are skipped.
                    if (s.items.Count == 2)
                    {
                        foreach (objekty.Allegro.NewDescription.Item tsOri in s.items)
                        {
                            if (tsOri.type == "TEXT")
                            {
                                TextBox textBox = this.CreateNewTextBox(tsOri.content);

                                // Each item is compared with s.items.First() to decide whether it
                                // belongs in the left column.
                                if (tsOri == s.items.First())
                                {
                                    Grid.SetColumn(textBox, 0);
                                }
                                else
                                {
                                    Grid.SetColumn(textBox, 1);
                                }

                                grid.Children.Add(textBox);

                            }
                            else if (tsOri.type == "IMAGE")
                            {
                                ComboBox comboBox = this.CreateNewComboBox(tsOri.url);

                                if (tsOri == s.items.First())
                                {
                                    Grid.SetColumn(comboBox, 0);
                                }
                                else
                                {
                                    Grid.SetColumn(comboBox, 1);
                                }

                                grid.Children.Add(comboBox);
                            }
                        }
                    }
                    else if (s.items.Count == 1)
                    {
                        // A single TEXT or IMAGE item spans both columns, matching the layout of
                        // CreateOnlyText and CreateOnlyComboBox.
                        foreach (objekty.Allegro.NewDescription.Item tsOri in s.items)
                        {
                            if (tsOri.type == "TEXT")
                            {
                                TextBox textBox = this.CreateNewTextBox(tsOri.content);

                                Grid.SetColumnSpan(textBox, 2);

                                grid.Children.Add(textBox);
                            }
                            else if (tsOri.type == "IMAGE")
                            {
                                ComboBox comboBox = this.CreateNewComboBox(tsOri.url);

                                Grid.SetColumnSpan(comboBox, 2);

                                grid.Children.Add(comboBox);
                            }
                        }
                    }

                    // Sections with no items are not shown. A section with more than two items
                    // gets no controls from the branches above, so it appears with only its delete
                    // button.
                    if (s.items.Count > 0)
                    {
                        //Przyciski
                        grid.Children.Add(CreateNewDeleteSectionButton(grid.Name));

                        this.MainStackPanel.Children.Add(grid);
                    }
                }
            }
        }

        /// <summary>
        /// Zdarzenie KLIKNIÊCIA -> tworzy nowy opis, dodaje go do bazy danych oraz wybiera go aktualnie w szablonie
        /// </summary>
        /// <param name="sender">Identyfikator wywo³uj¹cy zdarzenie</param>
        /// <param name="e">Wykorzystywane atrybuty</param>
        private void AddNewDescription_Click(object sender, RoutedEventArgs e)
        {
            // The naming dialog is modal. Its AddNewDescription and NameOfNewDescription values
            // are read after it closes.
            AddNewDescriptionWindowView view = new AddNewDescriptionWindowView();
            view.Owner = this;
            view.ShowDialog();

            // Nothing is created when the dialog was closed without confirming.
            if (view.AddNewDescription)
            {
                //Dodaj do bazy danych
                try
                {
                    using (AllegroContext cntx = new AllegroContext(App.ConnStr))
                    {
                        // The new row uses the same defaults as the automatically created default
                        // row, with the name taken from the dialog.
                        allegro_szablony a = new allegro_szablony()
                        {
                            sz_Nazwa = view.NameOfNewDescription,
                            sz_NowyOpis = true,
                            sz_Produkty = false,
                            sz_Rzedy = 0,
                            sz_Szerokosc = 0,
                            sz_Wartosc = string.Empty
                        };

                        cntx.allegro_szablonies.Add(a);

                        // The id is copied from the entity only after SaveChanges has written the
                        // row.
                        cntx.SaveChanges();

                        DescriptionDefinition newDescription = new DescriptionDefinition();
                        newDescription.Id = a.sz_Id;
                        newDescription.Name = view.NameOfNewDescription;
                        newDescription.Description = string.Empty;

                        // The new entry is appended, and its index becomes LoadedIndex, so the
                        // next save writes to this new row.
                        this.Descriptions.Add(newDescription);

                        var index = this.Descriptions.IndexOf(newDescription);

                        this.LoadedIndex = index;

                        this.SetWindowName(newDescription.Name);

                        // An empty description is passed so the user sections from the previous
                        // description are cleared.
                        this.LoadSelectedDescription(string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the database or from loading are shown in a message box, and
                    // LoadedIndex is changed only if the steps before it succeeded.
                    MessageBox.Show("B³¹d podczas tworzenia nowego opisu: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Usuñ wszystkie sekcje z layout-u głównego
        /// </summary>
        private void RemoveAllUserSections()
        {
            // Matches are collected first and removed afterwards, because removing from
            // MainStackPanel.Children while enumerating it would break the enumeration.
            List<UIElement> sections = new List<UIElement>();

            foreach (object o in this.MainStackPanel.Children)
            {
                Grid grid = o as Grid;
                int ind;

                // A grid counts as a user section only if its name is GridIdent followed by
                // something that parses as an integer, as produced by CreateNewGrid.
                if ((grid != null) && (grid.Name.Contains(GridIdent)) && (int.TryParse(grid.Name.Replace(this.GridIdent, string.Empty), out ind)))
                {
                    sections.Add(grid);
                }
            }

            foreach (UIElement section in sections)
            {
                this.MainStackPanel.Children.Remove(section);
            }

        }

        #endregion

        #endregion

        #endregion

        #region Temporary

        private void LoadDescription_Click(object sender, RoutedEventArgs e)
        {
            LoadDescriptionWindowView view = new LoadDescriptionWindowView();
            // The dialog receives the same list object, and its SelectedIndex is used directly as
            // an index into Descriptions.
            view.Descriptions = this.Descriptions;
            view.ShowDialog();

            if (view.IsDescriptionIsSelected)
            {
                // LoadedIndex is switched before loading, so later saves go to the chosen
                // description.
                this.LoadedIndex = view.SelectedIndex;

                // The sections are rebuilt from the stored JSON of the chosen entry, which
                // includes any unsaved-to-database edits kept in memory.
                this.LoadSelectedDescription(this.Descriptions[this.LoadedIndex].Description);

                this.SetWindowName(this.Descriptions[this.LoadedIndex].Name);
            }

        }

        /// <summary>
        /// Opens a fixed help page through the shell's default handler.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            // Any failure to start the handler is caught and ignored, so the click has no visible
            // effect when it fails.
            try
            {
                System.Diagnostics.Process.Start("https://docs.example/wiki/index.php/Czym_jest_program_do_szablon%C3%B3w_opisu#Aktualjizator_-_Wyb.C3%B3r_plik.C3.B3w_(wykonaj_pierwszy)");
            }
            catch { }
        }
        #endregion
    }
}
