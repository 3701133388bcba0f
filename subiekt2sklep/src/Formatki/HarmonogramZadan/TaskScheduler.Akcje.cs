namespace subiekt2sklep.Formatki.HarmonogramZadan
{
	using System;
	
	using Telerik.WinControls;
	using Telerik.WinControls.Data;
	using Telerik.WinControls.RenderingHelpers;
	using Telerik.WinControls.Themes;
	using Telerik.WinControls.UI;
	using Telerik.WinControls.UI.Data;
	using System.Windows.Forms;
	    
	partial class TaskScheduler : Telerik.WinControls.UI.RadForm
	{				
		
		/// <summary>
		/// One ToolTip instance serves every control. Labels get the same text as their inputs, so
		/// hovering either shows the hint.
		/// </summary>
		private void ToolTips()
		{
			ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.tBTaskName, "To pole jest wymagane " + Environment.NewLine + "Wpisz nazwę dla zadania zaplanowanego");
            toolTip.SetToolTip(this.lbTaskName, "To pole jest wymagane " + Environment.NewLine + "Wpisz nazwę dla zadania zaplanowanego");

            toolTip.SetToolTip(this.tBUserWindows, "To pole jest wymagane " + Environment.NewLine + "Wpisz nazwę użytkownika dla zadania zaplanowanego");
            toolTip.SetToolTip(this.lbUserWindows, "To pole jest wymagane " + Environment.NewLine + "Wpisz nazwę użytkownika dla zadania zaplanowanego");

            toolTip.SetToolTip(this.tBUserPassword, "Jeżeli użytkownik nie ma hasła, pole pozostaw puste");
            toolTip.SetToolTip(this.lbUserPassword, "Jeżeli użytkownik nie ma hasła, pole pozostaw puste");


            toolTip.SetToolTip(this.cBGetWindowsUser, "Zaznacz, jeżeli chcesz aby program pobierał zakodowane dane wymagane do logowania do systemu MS Windows na podstawie wskazanego pliku");

            toolTip.SetToolTip(this.cBAddSQLConn, "Zaznacz, jeżeli chcesz aby do programu został dołączony plik połączenia do bazy danych SQL");
            toolTip.SetToolTip(this.cBEncodeSQLConn, "Zaznacz, jeżeli chcesz aby NIE były wymagane dane do połączenia do bazy danych SQL");



            toolTip.SetToolTip(this.rBProducts, "");
            toolTip.SetToolTip(this.rBOrders, "");
            toolTip.SetToolTip(this.rBInvoiceOrReceipt, "Wybór z listy krajów wykona wszystkie dostępne działania dla danego kraju " + Environment.NewLine + "Wystawi faktury i paragony dla zamówień oraz połączy je z dokumentami w kasie i ewentualnie wyśle je e-mailem");
            toolTip.SetToolTip(this.rBProductParameters, "");
            toolTip.SetToolTip( this.rBAllegro, "");
            toolTip.SetToolTip(this.rBSendWarehousesQuantity, "Wybierz, jeżeli chcesz aby program aktualizował ilość produktów w magazynie " + Environment.NewLine + "Ilość jest aktualizowana na podstawie walidacji danych produktu do internetu wszystkich wybranych magazynó5w");
            toolTip.SetToolTip(this.rBMarketplaceConfiguration, "");
            toolTip.SetToolTip(this.rbSendParcels, "Wybierz jeżeli chcesz aby program tworzył przesyłki i etykiety na podstawie zamówień z MarketPlace");
            toolTip.SetToolTip(this.rBUpdateFull, "Opcja niezalecana, zostanie pobrana informacja o każdym produkcie, co wydłuża proces aktualizacji ");

            toolTip.SetToolTip(this.rBUpdateIncremential, "Opcja zalecana, w pierwszej kolejności dane pobrane na podstawie pliku głównego, rozszerzone o zmiany według wybranych warunków");

            toolTip.SetToolTip(this.rBUpdateFast, "Opcja zalecana w przypadku wprowadzania tylko zmian w ofercie np cena promocyjna i jej data rozpoczęcia i zakończenia" + Environment.NewLine + "To tryb tworzenia/aktualizacji XML przeznaczony dla firm z dużymi zasobami, w którym opisy bloku wartości nie są analizowane, a zatem w tym trybie NIE mogą one być analizowane przez którykolwiek z siłowników harmonogramu");

            toolTip.SetToolTip(this.cBOnlyModified, "Wybierz, jeżeli chcesz aktualizować produkty tylko wtedy gdy zostały zmodyfikowane w SUBIEKT GT");
            toolTip.SetToolTip(this.cBOnlyModifiedByDate, "Okres sprawdzania (w dniach) - w tym przypadku w pliku XML zostaną pobrane nowe informacje z Subiekta od momentu ostatniej aktualizacji lub od wskazanej liczby dni wstecz, np. 2 - nowe produkty od momentu ostatniego pliku, a jeżeli zdefiniowano 2 dni - to wszystkie produkty z ostatnich 2 dni ");

            toolTip.SetToolTip(this.cBUpdateFullWithoutImage, "Aktualizacja bez obrazków. Opcja szczególnie przydatna gdy wymagane jest połączenie z backendem w celu wygenerowania / zmiany zdjęcia np. w formatach .avif lub gdy etykieta / zdjęcie pojawi się się podczas tworzenia / aktuaalizacji oferty");
            toolTip.SetToolTip(this.cBHideNotUpdated, "Wybierz, jeżeli chcesz nie aktualizować produktów tylko wtedy gdy mają flagę, że nie są aktualizowane to interent. Taka flaga jest ustawiana dla produktu w Subiekt GT jak i w tym programie dla pozycji z katalogu");
            toolTip.SetToolTip(this.cBHideQuantityZero, "Wstrzymuje aktualizację ofert jeżeli ilość w magazynach jest mniejsza lub równa zero");


            
            toolTip.SetToolTip(this.cBAddOnlyNewProducts, "Wybierz, jeżeli chcesz dodać do bazę produktów tylko nowe pozycje. Jeżeli do bazy zostanie dodaną pozycja, która istnieje w bazie - będzie zignorowana");
            toolTip.SetToolTip(this.cBDownloadOrders, "Zamówienia wygenerowane na podstawy plików XML umieszczonych na serwerze np. PrestaShop oraz plików CSV wygenerowanych w subiekcie");
            toolTip.SetToolTip(this.cBUpdateOrders, "Wybierz opcję 'Pytać' lub 'Uaktualniać' lub 'Nie uaktualniać' w przypadku gdy na serwerze istnieje zamówienie z takim samym ID" + Environment.NewLine +
                                            "Aktualizacja zmienia tylko ilość produktów bez możliwości modyfikacji ich nazwy/ ean/ pkwiu/ ceny");

            toolTip.SetToolTip(this.cBDownloadOrdersAllegro, "Pobieranie aukcji/transakcji z Allegro" + Environment.NewLine + "Pobierze jeżeli na fakturze z SUBIEKT GT / PL będzie upoważnienie dla sprzedawcy i odbiorcy oraz nastąpiła płatność");
            toolTip.SetToolTip(this.cBDownloadOrdersAllegrByUpdate, "Zamówienia zostaną pobrane z uwzględnieniem flag zmian statusów wysyłki i płatności" + Environment.NewLine + "Zmiana statusów działa od momentu wystawienia faktury");

            toolTip.SetToolTip(this.cBUpdateOrderStatusByFlags, "Aktualizuje statusy wszystkich zamówień na podstawie zmienionyc flag z SUBIEKT GT / PL");
            toolTip.SetToolTip(this.cBOrdersStatus, "Wybierz status zamówienia, który zostanie zmieniony podczas wystawiania dokumentu");

            toolTip.SetToolTip(this.cBUpdateOrdersOnlyPayment, "Zmieniany będzie tylko status płatności");
            toolTip.SetToolTip(this.cBUpdateOrdersOnlyPackage, "Zmieniany będzie tylko status przesyłki");
            toolTip.SetToolTip(this.cBUpdateOrdersOnlyFlag, "Zmieniana będzie tylko flaga");

            
            toolTip.SetToolTip(this.cBDownloadOrdersWithoutPaymentTransaction, "Jeżeli zamówienie nie mają załączonego oznaczonej płatności - i tak zostaną pobrane do subiekta");

            toolTip.SetToolTip(this.cBDownloadReceipts, "Wybierz, jeżeli chcesz aby przy pobieraniu zamówień do subiekta tworzone były dokument paragony");
            toolTip.SetToolTip(this.cBDownloadInvoices, "Wybierz, jeżeli chcesz aby przy pobieraniu zamówień do subiekta tworzone były dokument faktura");
            toolTip.SetToolTip(this.gBInvoiceOrReceipt, "Wybierz, jeżeli chcesz wykonać określone działanie dla wskazanej strony sklepu ");


            toolTip.SetToolTip(this.cBProductParameters, "Wybierz, jeżeli chcesz pobrać z tabeli 'Parametry', informacje o katalogu docelowym i zapłacie czy akutalizować istniejące zamówienia lub dodać nowe na podstawie wskazanego pliku Xml ");
            toolTip.SetToolTip(this.gBProductParameters, "Wybierz, jeżeli chcesz pobrać z tabeli 'Parametry', informacje o katalogu docelowym i zapłacie czy akutalizować istniejące zamówienia lub dodać nowe na podstawie wskazanego pliku Xml");

            toolTip.SetToolTip(this.gBCustomers, "Wybierz, jeżeli chcesz skopiować klientów / kontrahentów z subiekta");
            toolTip.SetToolTip(this.cBKlientEksport, "Wybierz, jeżeli chcesz wyeksportować klientów /kontrahentów  z subiekta");

            toolTip.SetToolTip(this.cBKlientImport, "Wybierz, jeżeli chcesz zedytować klientów /kontrahentów do subiekta");
            toolTip.SetToolTip(this.gBProductsImportConfiguration, "Wybierz, jeżeli chcesz zaimportować do subiekta produkty z plików, które znajdują się w tym samym katalogu co program np. Allegro.txt, PrestaShop.txt (tylko dla PrestaShop 1.7); InsERT.txt (dla programu INSERT lub SOTESHOP, Amazon.txt (wielojęzyczny program do cen), PlaceOrder.txt (dla programu X-Kom lub Allegro ModulERP), iCloud.txt (dla Subiekt iCloud), CeneoRSA.txt, Eurosap.txt, Allegro.txt, HurtowniaInternetowaBRW.txt, Swit.txt, MagentoENA.txt, Fastbox.txt, Rossmann.txt, Bergamo.txt, Incplus.txt, Pegasus.txt, Woocommerce.txt (wielojęzyczny program do cen)");


            toolTip.SetToolTip(this.cBProductsImport, "sumuj stany z policzony stan magazynowy");
            


            toolTip.SetToolTip(this.gBSendInvoicesFromSubiekt, "Wybierz, jeżeli chcesz wysłać faktury z SUBIEKTa do sklepu (dodawanie przez API do sprzedawcy, do adresu rejestracji " +
                                                " - jeżeli został wskazany w parametrach - lub gdy odbiorca korzysta z adresu dostawy)");
            toolTip.SetToolTip(this.cbSendInvoicesFromSubiekt, "Wybierz, jeżeli powyższe ustawienia mają dotyczyć wystawionych dokumentów z Subiekta GT" +
                                        Environment.NewLine +
                                        "Uwaga: w rejestrze niezbędne jest wskazanie ścieżek do pobierania faktur np.  <add key=pdfprestafisa value=C:\\prestafisa\\pobierz.php?jp=/images/pdf_fisa.php?" +
                                                                                                                         Environment.NewLine +
                                                "Uwaga: w parametrach.txt niezbędne jest wskazanie ścieżek do pobierania faktur np.  ścieżka do pobierania faktur:=c:\\Firma\\subiekt2sklep\\Pobierz.php?jp=Wysylanie_Faktur.php?");

            toolTip.SetToolTip(this.cbSendInvoicesFromSubiektToAllegro, "Wybierz, jeżeli chcesz wysłać faktury z SUBIEKTa do marketplace");
            toolTip.SetToolTip(this.cbSendInvoicesFromSubiektOnlyInvoice, "Wybierz, jeżeli chcesz wysłać tylko faktury do marketplace, domyślnie faktura i paragony");
            toolTip.SetToolTip(this.cbSendInvoicesFromSubiektOnlyReceipt, "Wybierz, jeżeli chcesz wysłać tylko paragony do marketplace, domyślnie faktura i paragony");


            toolTip.SetToolTip(this.cbSendInvoicesFromSubiektOnlyInvoiceEmail, "Wybierz, jeżeli chcesz wysłać faktury z SUBIEKTa e-mailem do odbiorcy" + Environment.NewLine + "Uwaga: w parametrach.txt niezbędne jest wskazanie adresu e-mail właściciela sklepu");
            toolTip.SetToolTip(this.cbSendInvoicesFromSubiektOnlyReceiptEmail, "Wybierz, jeżeli chcesz wysłać paragony z SUBIEKTa e-mailem do odbiorcy (jeżelie na dokumencie znajdzie sięinformacja o adresie e-mail" + Environment.NewLine + "Uwaga: w parametrach.txt niezbędne jest wskazanie adresu e-mail właściciela sklepu");


            // Besides the tooltips, this disables the scheduler settings group, so every call to
            // ToolTips leaves that group disabled.
            this.gBTaskSchedulerSettings.Enabled = false;
            toolTip.SetToolTip(this.tBTaskDescription, "To pole jest nieobowiązkowe" + Environment.NewLine + "Wpisz opis dla zadania zaplanowanego. Może przydać się pod koniec działania program, jeżeli wyświetlimy komunikat");
            toolTip.SetToolTip(this.lbTaskDescription, "Wybierz, jeżeli chcesz wysłać faktury z SUBIEKTa do sklepu (dodawanie przez API do sprzedawcy)");


            toolTip.SetToolTip(this.lBRepeatTaskStopIfLongerThan, "Zadanie automatycznie zakończy się jeżeli czas działania będzie dłużyszy niż czas określony w kontrolkach po prawej" + Environment.NewLine + "Aby nie kończyć odznacz tę pozycję");
            toolTip.SetToolTip(this.nUTimeValue, "Zadanie automatycznie zakończy się jeżeli czas działania będzie dłużyszy niż czas określony w kontrolkach po prawej" + Environment.NewLine + "Aby nie kończyć odznacz tę pozycję");
            toolTip.SetToolTip(this.cBTimeUnit, "Zadanie automatycznie zakończy się jeżeli czas działania będzie dłużyszy niż czas określony w kontrolkach po prawej" + Environment.NewLine +
                                                "Wybierz jednostkę czasu i wprowadź liczbę, która po tym czasie spowoduje zakończenie wykonywania zadania");

            toolTip.SetToolTip(this.gBBackupDatabase, "Wybierz jeżeli chcesz wykonać kopię zapasową bazy danych SUBIEKT GT lub Mysql");
            toolTip.SetToolTip(this.cBBackupDatabase, "Wybierz, jeżeli chcesz wykonać kopię zapasową bazy danych");


            // allegro            
            toolTip.SetToolTip(this.cbAllegroCeny, "Wybierz jeżeli chcesz wykonać aktualizację cen. Zgodnie z informacją pobraną z oferty i plików cen (np diety) wskazanych w zakładce trzeciej");
            toolTip.SetToolTip(this.cBAllegroStany, "Wybierz jeżeli chcesz wykonać akutalizację stanów. Zgodnie z informacją pobraną z oferty i plików cen (np diety) wskazanych w zakładce trzeciej");
            toolTip.SetToolTip(this.cBAllegroOferta, "Wybierz jeżeli chcesz wykonać aktualizację oferty. Zmiany definiowane w oknie Walidacji danych produktu do internetu");
            toolTip.SetToolTip(this.cbAllegroPrzyrostowa, "Dla asortymentu pobranego z KSH/XML sychronizowane będą tylko stany magaznowe - pozostałe informacje np cena nie będą sychronizowane" +
                                                           Environment.NewLine + "Sychronizacja ważna gdy chcesz akutalizować stany magazynowe względem poprzedniego pliku XML/KSH");
            toolTip.SetToolTip(this.cbAllegroPorownywanie, "Dla asortymentu pobranego z KSH/XML sychronizowane będą tyle stany magaznowe jak i ceny");

            toolTip.SetToolTip(this.cbAllegroParowanie, "Wybierz jeżeli chcesz wykonać parowanie. Dopasuje wszystkie produktów allegro bez względu na datę rozpoczęcia");
            toolTip.SetToolTip(this.cbAllegroWznawianieOferty, "Wybierz jeżeli chcesz wykonać wznawianie wygaszonych ofert allegro" + Environment.NewLine + "Domyślnie ilosć wystawień wynosi 1");
            toolTip.SetToolTip(this.cbAllegroSprawdzanieAukcji, "Wybierz jeżeli chcesz wykonać sprwadzanie aukcji na allegro pod kątem naruszenia reguł rynku. Wymaga zainstalowania weryfikacji danych produktu ");


            toolTip.SetToolTip(this.gBSendWarehousesQuantity, "Wybierz, jeżeli chcesz aby do ofert wszystkich magazynowwalidowanych do internetu zostały zmienione stany produktów" + Environment.NewLine + "W przypadku gdy pole jest niedostępne to oznacz, że nie zostala dokonana walidacja magazynu do internetu");
            toolTip.SetToolTip(this.cBSendWarehousesQuantity, "Wybierz, jeżeli chcesz aby do ofert wszystkich magazynowwalidowanych do internetu zostały zmienione stany produktów" + Environment.NewLine + "W przypadku gdy pole jest niedostępne to oznacz, że nie zostala dokonana walidacja magazynu do internetu");
            toolTip.SetToolTip(this.cBSendWarehousesQuantityOnlyModified, "Wybierz, jeżeli chcesz aby do ofert wszystkich magazynowwalidowanych do internetu zostały zmienione stany w przypadku ilosć aktualnie w magazynie jest inna niż w oryginalnej ofercie");

            toolTip.SetToolTip(this.cBMarketPlaceDownloadOrders, "Wybierz, jeżeli chcesz pobrać zamówienia z konta MarketPlace, np Allegro.pl");
            toolTip.SetToolTip(this.cbMarketPlaceSendInvoicesFromSubiekt, "Zaznacz, jeżeli chcesz wysłać faktury z SUBIEKT'a GT do konta MarketPlace");
            toolTip.SetToolTip(this.cBMarketPlaceSendParcelsFromSubiekt, "Wybierz jeżeli chcesz wykonać wysyłanie/ tworzenie etykiet do marketpalce. Domyślnie etykieta plik ma nazwę tak, jak nazwa zamówienia o rozszerzeniu pdf  i np {katalog z parametrytow.txt}\\14141.pdf");
            toolTip.SetToolTip(this.cBSendParcelsToAllegro, "Wybierz jeżeli chcesz wykonać wysyłanie/ tworzenie etykiet do Allegro");
            toolTip.SetToolTip(this.cBSendParcelsToShop, "Wybierz jeżeli chcesz wykonać wysyłanie/ tworzenie etykiet dla zamówień z sklep-a.example/ SklepB/SklepC/ SklepD");
        }
		
		/// <summary>
		/// Adds the current form selection as one action. Nothing is added unless at least one
		/// operation is checked.
		/// </summary>
		private void btnDodajAkcje_Click(object sender, System.EventArgs e)
		{
			// Must run before BudujEtykieteAkcji; otherwise an empty selection would be added
			// under the generic label.
			if (!CzyWybranoOperacje())
			{
				// The theme is set before Show so this message box uses the Windows7 theme.
				RadMessageBox.SetThemeName("Windows7");
				RadMessageBox.Show("Zaznacz co najmniej jedną operację do uruchomienia.", "Harmonogram zadań", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
				return;
			}

			// The label and arguments are built when the button is clicked. The same operation may
			// be added more than once; duplicates are not filtered.
			_akcje.Add(new AkcjaHarmonogramu
			{
				Nazwa = BudujEtykieteAkcji(),
				Args = GetArguments()
			});
			// Rebuilds the list so positions and numbering match _akcje after the add.
			OdswiezListeAkcji();
		}

		/// <summary>
		/// Removes the selected action. This relies on list positions matching _akcje indexes one
		/// to one.
		/// </summary>
		private void btnUsunAkcje_Click(object sender, System.EventArgs e)
		{
			var index = lbAkcje.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected. The bound check also covers a list
			// that is out of step with _akcje.
			if (index >= 0 && index < _akcje.Count)
			{
				_akcje.RemoveAt(index);
				// Following actions are renumbered by the rebuild.
				OdswiezListeAkcji();
			}
		}


        /// <summary>
        /// Full rebuild, one item per action in _akcje order, numbered from 1, e.g. "1. Allegro".
        /// btnUsunAkcje depends on this alignment.
        /// </summary>
        private void OdswiezListeAkcji()
        {
            // BeginUpdate and EndUpdate suppress repainting while the items are replaced.
            lbAkcje.BeginUpdate();
            lbAkcje.Items.Clear();
            var lp = 1;
            foreach (var akcja in _akcje)
            {
                lbAkcje.Items.Add(string.Format("{0}. {1}", lp++, akcja.Nazwa));
            }
            lbAkcje.EndUpdate();
        }

        /// <summary>
        /// Each of these controls must be a RadToggleButton or derive from it; otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        private bool CzyWybranoOperacje()
        {
            return ((RadToggleButton)rBProducts).IsChecked
                   || ((RadToggleButton)rBOrders).IsChecked
                   || ((RadToggleButton)rBInvoiceOrReceipt).IsChecked
                   || ((RadToggleButton)rBProductParameters).IsChecked
                   || ((RadToggleButton)rBSendInvoicesFromSubiekt).IsChecked
                   || ((RadToggleButton)rBBackupDatabase).IsChecked
                   || ((RadToggleButton)rBAllegro).IsChecked
                   || ((RadToggleButton)rBSendWarehousesQuantity).IsChecked
                   || ((RadToggleButton)rBMarketplaceConfiguration).IsChecked
                   || ((RadToggleButton)rbSendParcels).IsChecked
                   || ((RadToggleButton)rBProductsImport).IsChecked
                   || ((RadToggleButton)rBCustomers).IsChecked;
        }

        /// <summary>
        /// The first checked button in this order decides the label, so reordering the checks
        /// changes labels when several are checked.
        /// </summary>
        private string BudujEtykieteAkcji()
        {
            if (((RadToggleButton)rBProducts).IsChecked)
            {
                return "Subiekt GT do Sklepu - produkty";
            }

            if (((RadToggleButton)rBOrders).IsChecked)
            {
                return "Sklep do Subiekt GT - zamówienia";
            }

            if (((RadToggleButton)rBInvoiceOrReceipt).IsChecked)
            {
                return "Faktura/Paragon dla zamówień";
            }

            if (((RadToggleButton)rBProductParameters).IsChecked)
            {
                return "Parametry produktów";
            }

            if (((RadToggleButton)rBSendInvoicesFromSubiekt).IsChecked)
            {
                return "Wysyłka faktur z Subiekta";
            }

            if (((RadToggleButton)rBBackupDatabase).IsChecked)
            {
                return "Kopia zapasowa bazy danych";
            }

            if (((RadToggleButton)rBAllegro).IsChecked)
            {
                return "Allegro";
            }

            if (((RadToggleButton)rBSendWarehousesQuantity).IsChecked)
            {
                return "Wysyłka stanów magazynowych";
            }

            if (((RadToggleButton)rBProductsImport).IsChecked)
            {
                // With no item selected in cBCoAktualizowacImport, the label uses "Nazwa".
                var co = cBCoAktualizowacImport.SelectedItem != null ? cBCoAktualizowacImport.SelectedItem.ToString() : "Nazwa";
                return "Import produktów - " + co;
            }

            if (((RadToggleButton)rBCustomers).IsChecked)
            {
                return "Import klientów";
            }

            if (((RadToggleButton)rBMarketplaceConfiguration).IsChecked)
            {
                return "Konfiguracja Marketplace";
            }

            // Returned when none of the buttons checked above is set.
            return "Akcja";
        }
    }
}
