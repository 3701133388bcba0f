using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace lormeVan.Fiscalization.Tools
{
    [Obfuscation]
    class Elzab
    {
        #region "10.1 Podstawowe funkcje komunikacji z drukarką"

        ///<summary>
        /// 10.1.1 Inicjacja komunikacji z drukarką poprzez port lokalny, w pierwszym etapie sprawdzana jest obecność drukarki przy 9600 baud. W przypadku niepowodzenia analogicznie postępowanie przy szybkim porcie. Parametrami funkcji są:
        ///    PORT — port do inicjacji (1 =COM1).
        ///    SPEED — główna szybkość transmisji (1 = 9600, o innych prędkościach nie należy wspomagać).
        ///    TIMEOUT — limit czasu (w dziesiątych częściach sek.) oczekiwania na odpowiedź od drukarki.
        ///    W przypadku powodzenia zwracana jest wartość 0. W innym przypadku zwracane są kody błędów:
        ///    1 — port nieużywalny,
        ///    2 — drukarka nie odpowiada.
        /// </summary>
        /// <param name="PortNo"></param>
        /// <param name="Speed"></param>
        /// <param name="Timeout"></param>
        /// <returns></returns>    
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CommunicationInit(Int32 PortNo, Int32 Speed, Int32 Timeout);

        ///<summary>
        ///10.1.2(dla wersji od 2.6.2) CommunicationInit2
        /// Funkcja inicjująca komunikację poprzez wybrany port, np. Ethernet.
        /// Adres IP drukarki to 192.168.0.70 i port 9100
        /// Efekt działania funkcji to:
        ///   1 — wyszukanie drukarki
        ///  3 — wykonanie testowej komendy
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia. Przykładowe wartości:
        ///    1 - brak urządzenia
        ///    7 - niewłaściwy adres IP
        ///    8 - niewłaściwy numer portu
        ///        
        /// Przykład ustawienia w drukarce Elzab Mera: Ustawienia ethernetu – okno odczytu i ustawienia numeru IP:
        /// </summary>       
        /// <param name="IP">adres IP drukarki</param>
        /// <param name="Port">numer portu</param>
        /// <param name="Timeout">general timeout in deciseconds</param>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CommunicationInit2(String IP, Int32 Port, Int32 Timeout);

        /// <summary>
        /// 10.1.3 Funkcja CommunicationEnd jest przeznaczona do zakończenia komunikacji z drukarką.
        /// 
        /// </summary>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CommunicationEnd();

        /// <summary>
        /// 10.1.4 ReceiptConditions:
        /// sprawdzenie warunków rozpoczęcia paragonu.
        /// Form of payment – forma płatności za paragon:
        /// 0 – w całości gotówką,
        /// 1 – w całości kartą,
        /// 2 – częściowo gotówka, a częściowo karta.
        /// Wartości zwracane:
        /// 0 – warunki spełnione,
        /// 1 - akcja otwarta,
        /// 2 - przekroczenie dopuszczalnego opóźnienia komunikacji,
        /// 3 - urządzenie niegotowe,
        /// 4 - niewłaściwy przebieg synchronizacji, może nastąpić gdy kasjer przerwie komunikację i dokona włączenia drukarki lub jej resetu,
        /// 5 - przekroczona data ważności stawek VAT,
        /// 255 - inny błąd.
        /// </summary>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiptConditions();


        /// <summary>
        /// 10.1.5 Funkcja ReceiptBegin rozpoczyna paragon fiskalny. Opcjonalnie drukowany jest specjalny nagłówek w paragonie.Parametrami funkcji są: AdditionalHeader – dodatkowy nagłówek, numer Text Block tworzony za pomocą funkcji pFillLines, 0 – brak dodatkowego nagłówka, Zwracane wartości :
        /// 0 – wykonanie bez błędów, ≠ 0 – kod błędu, np.: 
        /// 1 - akcja otwarta,
        /// 2 - przekroczenie dopuszczalnego opóźnienia komunikacji,
        /// 3 - urządzenie niegotowe, 
        /// 4 - niewłaściwy przebieg synchronizacji, 
        /// 5 - przekroczona data ważności stawek VAT, 
        /// 255 - inny błąd. 
        /// </summary>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiptBegin();

        /// <summary>
        /// 10.1.6 pReceiptItemEx  Funkcja wprowadza pozycję w aktualnie otwartym paragonie fiskalnym lub dowodzie wewnętrznym. W przypadku paragonu, jeśli należność za daną pozycje jest ujemna następuje wprowadzenie kwoty zwrotu, jeśli należność dodatnia – kwoty sprzedaży danego artykułu.
        /// Parametry :
        /// Sprzed — typ pozycji (0 – sprzedaż, 1 — storno, 2 – zwrot przy rabacie na paragonie, 3 — anulowana sprzedaż),
        /// Nazwa — wskaźnik lub tekst identyfikujący za co została wystawiona należność (podstawa transakcji). 
        /// Pierwszy znak tego napisu firmuje stawkę podatku VAT - może on przybierać postacie:
        /// a – a rates – w przypadku gdy pozycja jest opodatkowana stawką A
        /// b – b rates – w przypadku gdy pozycja jest opodatkowana stawką B
        /// c – c rates – w przypadku gdy pozycja jest opodatkowana stawką C
        /// d – d rates – w przypadku gdy pozycja jest opodatkowana stawką D
        /// e – e rates – w przypadku gdy pozycja jest opodatkowana stawką E
        /// f – f rates – w przypadku gdy pozycja jest opodatkowana stawką F
        /// g – g rates – w przypadku gdy pozycja jest opodatkowana stawką G
        /// Po znaku ‘,’ następuje dodatkowy napis będący nazwą towaru lub usługi, która ma być drukowana na paragonie.
        /// Stawka — stawka VAT (1 — A, 2 — B, ..., 7 — G) lub 255 przy sprzedaży nieopodatkowanej,
        /// Komunikat — komunikat jak przy ReceiptConditions,
        /// Ilosc — liczba kupionych przedmiotów lub wykonanych usług, 
        /// MP — miara artykułu, 
        /// Jedn — nazwa jednostki miary - ż a n g i e l s k i e -, 
        /// Cena — cena artykułu.
        /// 
        /// UWAGA: Pola:  MP, Jedn, Cena są opcjonalnie ustawiamy je na zero lub pusty napis. W celu uproszczenia programu można w ogóle nie używać tych pól i stosować funkcję pReceiptItem.
        /// 
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia. Przykładowe wartości:
        ///   1 —  akcja otwarta,
        ///   2 —  przekroczone dopuszczalne opóźnienie komunikacji z drukarką,
        ///   3 —  urządzenie niegotowe (może trwać wysyłanie na fiskalizację),
        ///   4 —  niewłaściwy przebieg synchronizacji,
        ///   5 —  przekroczona data ważności stawek VAT,
        ///   6 —  zakres liczb nieprawidłowy,
        ///  10 — nie wolno sprzedać danego artykułu (pole W lub p 16 kolumna „K” produktu, kolumna „J” produktu),
        ///  13 —  dostęp do plików z systemu uniemożliwiony (antywirus),
        ///  14 —  plik wykonawczy z dysku sieciowego,
        /// 255 — inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pReceiptItemEx(Int32 Sprzed, String Nazwa, Int32 Stawka, Int32 Komunikat, Int32 Ilosc, Int32 MP, String Jedn, Int32 Cena);

        /// <summary>
        /// 10.1.7 pReceiptItem - Funkcja wprowadza pozycję w aktualnie otwartym paragonie fiskalnym lub dowodzie wewnętrznym. W przypadku paragonu, jeśli należność za daną pozycje jest ujemna następuje wprowadzenie kwoty zwrotu, jeśli należność dodatnia – kwoty sprzedaży danego artykułu.
        /// Parametry :
        ///Sprzed — typ pozycji (0 – sprzedaż, 1 — storno, 2 – zwrot przy rabacie na paragonie, 3 — anulowana sprzedaż),
        ///Nazwa — wskaźnik lub tekst identyfikujący za co została wystawiona należność (podstawa transakcji). 
        ///Pierwszy znak tego napisu firmuje stawkę podatku VAT - może on przybierać postacie:
        /// a – a rates – w przypadku gdy pozycja jest opodatkowana stawką A
        /// b – b rates – w przypadku gdy pozycja jest opodatkowana stawką B
        /// c – c rates – w przypadku gdy pozycja jest opodatkowana stawką C
        /// d – d rates – w przypadku gdy pozycja jest opodatkowana stawką D
        /// e – e rates – w przypadku gdy pozycja jest opodatkowana stawką E
        /// f – f rates – w przypadku gdy pozycja jest opodatkowana stawką F
        /// g – g rates – w przypadku gdy pozycja jest opodatkowana stawką G
        /// Po znaku ‘,’ następuje dodatkowy napis będący nazwą towaru lub usługi, która ma być drukowana na paragonie.
        /// Stawka — stawka VAT (1 — A 2 — B, ..., 7 — G) lub 255 przy sprzedaży nieopodatkowanej,
        /// Komunikat — komunikat jak przy ReceiptConditions,
        /// Ilosc — liczba kupionych przedmiotów lub wykonanych usług, 
        /// MP — miara artykułu, 
        /// Jedn — nazwa jednostki miary - ż a n g i e l s k i e -, 
        /// Cena — cena artykułu.      
        /// 
        /// UWAGA: Pola Ilosc, MP, Jedn, Cena są opcjonalne - ustawiamy je na zero lub pusty napis.
        ///
        ///Wartosc — całkowita wartość należności.
        /// 
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub wartość minus 1 w przypadku niepowodzenia. 
        /// Informacja o zakończeniu z powodzeniem zawiera także wartość WAŻNOŚĆ wskazującą kwotę (konkretną lub orientacyjną) zgromadzoną w szufladzie (w szczególnym przypadku jej brak). 
        /// W przypadku negatywnego zakończenia funkcja zwraca wartość -1 wraz z kodem błędu 9 w ostatnim bajcie parametru WYNIK. 
        /// Pozostałe bajty parametru WYNIK nie są definiowane. Przykładowe wartości zwracane :
        /// 1 - akcja otwarta,
        /// 2 - przekroczone dopuszczalne opóźnienie komunikacji z drukarką,
        /// 3 - urządzenie niegotowe, (może trwać wysyłanie na fiskalizację),
        /// 4 - niewłaściwy przebieg synchronizacji,
        /// 5 - przekroczona data ważności stawek VAT,
        /// 6 - zakres liczb nieprawidłowy, 
        /// 13 - dostęp do plików z systemu uniemożliwiony (antywirus),
        /// 14 - plik wykonawczy z dysku sieciowego, 
        /// 10 - nie wolno sprzedać danego artykułu (pole W - p16 kolumna „K” produktu, kolumna „J” produktu, 
        ///255 - inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 pReceiptItem(Int32 Sprzed, String Nazwa, Int32 Stawka, Int32 Komunikat, Int32 Ilosc, Int32 MP, String Jedn, Int32 Cena, Int32* Wartosc);


        /// <summary>
        /// 10.1.8 ReceiptEnd - Funkcja przeznaczona jest do zakończenia aktualnego paragonu lub wydruku dowodu wewnętrznego. Parametr „Disc” (Discount) wskazuje kwotę udzielonego rabatu lub danej płatności, kwota powinna być wyrażona w groszach. Jej powtórzenia na kolejnej linii dokumentu powodować będą wydruk kwoty udzielonego rabatu lub danej płatności. Funkcja umożliwia udzielenie rabatu (Disc) na cały paragon (ilości sprzedaży lub kwoty zwrotu oraz storno lub anulowanej sprzedaży).
        /// 
        /// Można także informować kupującego o udzielonej reszcie. 
        /// W przypadku wartości ujemnej „Disc” (Discount) zostanie wydrukowana marża, wstawiona na linię jak i w podsumowanie paragonu. Porównujemy (w przypadku ujemnej wartości „Disc”) rezultaty z wartościami dodatnimi dla poszczególnych pozycji, tworzących strukturę paragonu. 
        /// Rabat na końcu paragonu zmniejsza lub zwiększa wartości pozycji proporcjonalnie do udziału danej wartości w całości.
        /// 
        /// Funkcja zwraca wartość 0, w przypadku powodzenia lub inną wartość w przypadku niepowodzenia. Przykładowe wartości:
        ///  1 — akcja otwarta, 
        ///  2 — przekroczone dopuszczalne opóźnienie komunikacji z drukarką, 
        ///  3 — urządzenie niegotowe, 
        ///  4 — urządzenie nie w trybie paragonu fiskalnego (to znaczy nie wysłano reżimu paragonu fiskalnego, co spowoduje odpowiedni komunikat na kasie i następuje przejście na obsługę ściśle wg instrukcji), 
        ///  6 — zakres liczb nieprawidłowy, 
        /// 13 — dostęp do plików z systemu uniemożliwiony (antywirus), 
        /// 14 — plik wykonawczy z dysku sieciowego, 
        /// 15 — brak wpisów w podsumowaniu paragonu, 
        /// 11 — wystąpienie zerowej należności (ujemnej należności, zerowej płatności), 
        /// 16 — limit paragonu został przekroczony, 
        /// 12 — nie wolno drukować paragonu (zablokowane w kolumnie kolumna „J” produktu), 
        /// 23 — działanie wykonano poprawnie, przekroczono pojemność pliku archiwalnego, konieczny wydruk raportu dobowego, 
        /// 17 — zbyt duża ujemna wartość paragonu (ujemna wartość musi być w przedziale -2 147 483 645 do 0), 
        /// 18 — wartość obliczona dla BASE_B dla innej stawki wykracza poza zakres: -2 147 483 645 do 2 147 483 645, 
        /// 20 — brak gotówki w szufladzie, 
        /// 24 — wymagana wartość większa niż wartość w szufladzie, 
        /// 25 — przekroczony zakres sum kontrolnych należności.
        /// 255 — inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiptEnd(Int32 Disc);

        /// <summary>
        /// 10.1.9 PrintSubtotal - Funkcja przeznaczona jest do wydrukowania pośredniej sumy paragonu. 
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia. Przykładowe wartości :
        /// 1 — akcja otwarta,
        /// 2 — przekroczone dopuszczalne opóźnienie komunikacji z drukarką,
        /// 3 — urządzenie niegotowe (może trwać wysyłanie na fiskalizację),
        /// 4 — urządzenie nie w trybie paragonu fiskalnego (to znaczy nie wysłano reżimu paragonu fiskalnego, co spowoduje odpowiedni komunikat na kasie i następuje przejście na obsługę ściśle wg instrukcji),
        /// 6 — zakres Liczb nieprawidłowy,
        /// 13 — dostęp do plików z systemu uniemożliwiony (antywirus),
        /// 14 — plik wykonawczy z dysku sieciowego,
        /// 15 — brak wpisów w podsumowaniu paragonu,
        /// 255 — inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PrintSubtotal();

        /// <summary>
        /// 10.1.10 OpenDrawer – Funkcja ta jest przeznaczona do otwarcia szuflady kasowej. 
        /// Parametr Number oznacza :
        /// 0 – Gniazdo 1
        /// 1 – Gniazdo 2
        /// 2 - Oba gniazda naraz
        /// 255 – Oba gniazda kolejno
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia:
        /// 1 — akcja otwarta,
        /// 2 — przekroczone dopuszczalne opóźnienie komunikacji z drukarką,
        /// 3 — urządzenie niegotowe (może trwać wysyłanie na fiskalizację),
        /// 6 — zakres liczb nieprawidłowy,
        /// 13 — dostęp do plików z systemu uniemożliwiony (antywirus),
        /// 14 — plik wykonawczy z dysku sieciowego,
        /// 21 — wykryto otwartą szufladę kasową lub jej brak.
        /// 20 — brak gotówki w szufladzie,
        /// 24 — przekroczony zakres sumy gotówki w szublad kasowej.
        /// 255 — inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 OpenDrawer(Int32 Number);

        /// <summary>
        /// 10.1.11 ReceiptCancel - Funkcja przeznaczona do anulowania paragonu lub zakończenia wydruku dowodu wewnętrznego. Brak zapisu dowodu sprzedaży w pamięci fiskalnej.
        /// 
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia. Przykładowe wartości: 
        /// 1 — akcja otwarta,
        /// 2 — przekroczone dopuszczalne opóźnienie komunikacji z drukarką,
        /// 3 — urządzenie niegotowe (może trwać wysyłanie na fiskalizację),
        /// 4 — urządzenie nie w trybie paragonu fiskalnego (to znaczy nie wysłano reżimu paragonu fiskalnego, co spowoduje odpowiedni komunikat na kasie i następuje przejście na obsługę ściśle wg instrukcji),
        /// 6 — zakres liczb nieprawidłowy,
        /// 13 — dostęp do plików z systemu uniemożliwiony (antywirus),
        /// 14 — plik wykonawczy z dysku sieciowego,
        /// 255 — inne błędy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiptCancel();

        /// <summary>
        /// 10.1.12 PrintControl transparentne testowanie drukarek przed jak i po drukowania wydrukowania paragonu lub raportu.
        /// W przypadku braku „papieru” drukarka oczekuje w nieskończoność na jego uzupełnienie operatora.
        /// Sterownik spróbuje wysyłać dane bez żadnych prób odtwarzania, wiadomość o błędzie i oczekiwanie na wznowienie wydruku.
        /// Sterownik wykrywa w sposób ciągły kolejność bajtów wysyłanych do drukarki i zwraca informację o już wysłanych bajtach po powrocie funkcji PrintResume.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PrintControl(Int32 BeforePrinting);

        /// <summary>
        ///10.1.13 PrintResume - wznowienie wydruku
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PrintResume();

        /// <summary>
        /// 10.1.14 DailyReport - Funkcja wykonuje raport dobowy,
        /// Unconditionally (bezwarunkowo): 
        /// 0 – nie zamykaj raportu dobowego jeżeli nastąpił w danym dniu obrót, 
        /// 1 – zawsze wykonuj raport dobowy.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 DailyReport(Int32 Unconditionally);

        /// <summary>
        /// 10.1.15 PeriodReport - Funkcja tworzy raport datowy w wybranym przedziale do ostatniego raportu dobowego. Sterowanie wydrukiem odbywa się odwołaniami tylko do funkcji: PrintControl, PrintResume
        /// Fiscal — zakres raportu (0 — fiskalny, 1 — niefiskalny),
        /// yy1, mm1, dd1 — początkowa data, 
        /// yy2, mm2, dd2 — końcowa data.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PeriodReport(Int32 Fiscal, Int32 yy1, Int32 mm1, Int32 dd1, Int32 yy2, Int32 mm2, Int32 dd2);


        /// <summary>
        /// 10.1.16 LockedArticlesReport – raport zablokowanych towarów wykonywany zawsze w trybie fiskalnym z pominięciem branych pod uwagę opcji fiskalizacji.
        /// Sterowanie wydrukiem odbywa się odwołaniami tylko do funkcji: PrintControl, PrintResume
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 LockedArticlesReport();


        /// <summary>
        /// 10.1.17 MonthlyReport - Funkcja wykonuje raport miesięczny. Sterowanie wydrukiem odbywa się odwołaniami tylko do funkcji: PrintControl, PrintResume
        /// Fiscal - zakres raportu (0 - raport fiskalny, 1 — raport niefiskalny),
        /// Year — rok, 
        /// Month — miesiąc.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 MonthlyReport(Int32 Fiscal, Int32 Year, Int32 Month);

        /// <summary>
        /// 10.1.18 NumberReport - Funkcja wykonuje raport rozliczeń do pamięci fiskalnej o numerach wskazanych w przedziale. Sterowanie wydrukiem odbywa się odwołaniami tylko do funkcji: PrintControl, PrintResume
        /// Fiscal — zakres raportu (0 — raport fiskalny, 1 — raport niefiskalny),
        /// FirstNumber — numer pierwszy, 
        /// LastNumber — numer ostatni.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 NumberReport(Int32 Fiscal, Int32 FirstNumber, Int32 LastNumber);


        /// <summary>
        /// 10.1.19 ReceiptNumber - Funkcja odczytuje numer ostatniego paragonu lub numer paragonu, w którym drukarka zatrzymała się do czasu uzupełnienia papieru. Zwracana wartość:
        /// Number — Numer paragonu.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 ReceiptNumber(Int32* Number);

        /// <summary>
        /// xReceiptNumber jest nowszą wersją funkcji ReceiptNumber
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="len">maksymalna długość buforu</param>
        /// <returns></returns>
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 xReceiptNumber(StringBuilder buffer, Int32 len);

        /// <summary>
        /// 10.1.21 xDeviceType - Funkcja  zwraca typ drukarki fiskalnej opartej o procesor PT80F51.
        /// 0 - Novitus Delio
        /// 1 - Novitus DeliG
        /// 2 - Royal T(M), K(M)
        /// 3 - Royal 010(M), 510(M)
        /// 4 - Novitus Tiger Multi (M)
        /// 5 - Novitus Tiger Retro
        /// 6 - Novitus Tiger Standard
        /// 
        /// Zwracane jest 0 w przypadku braku obsługiwanej drukarki przyłączonej do komputera.
        /// </summary>
        /// <param name="buffer">buffer with type of printer</param>
        /// <param name="len">maximal length of buffer</param>
        /// <returns>com error code</returns>
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 xDeviceType(StringBuilder buffer, Int32 len);

        /// <summary>
        /// 10.1.22 xDeviceName - Funkcja zwraca pełną nazwę drukarki fiskalnej w formacie PT80F51 dostępnej na porcie szeregowym.
        /// Np.
        /// 0 - Novitus, DELIO, 8KBEPROM, zworka J1 zwarta, J2 rozwarta
        /// 1 - Novitus, DeliG, 32KBEPROM, zworka J11 rozwarta 
        /// 2 - Royal TM/T/KM/K, wersja dla NIP, zworka CL/J2 rozwarta i bez przecinka
        /// 3 - Royal 010M/010/510M/510, wersja dla NIP, zworka CL/J2 rozwarta i z przecinkiem 
        /// 4 - Novitus, Tiger Multi(M), 32KBEPROM
        /// 5 - Novitus, Tiger Retro, 32KBEPROM
        /// 6 - Novitus, Tiger Standard, 32KBEPROM
        /// </summary>
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 xDeviceName(StringBuilder buffer, Int32 len);

        /// <summary>
        /// 10.1.23 DailyReportNumber - Funkcja odczytuje licznik raportów dobowych.
        /// Numer raportu jest pobierany z drukarki fiskalnej.
        /// </summary>
        /// <param name="Number">liczba raportów dobowych</param>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 DailyReportNumber(Int32* Number);

        /// <summary>
        /// 10.1.24 WriteLineFeed - Funkcja wprowadza odstęp pomiędzy wierszami paragonu o długość uzależnioną od ilości linii. Funkcja ta używana jest do wstawienia odstępu w paragonie pomiędzy danymi graficznymi, które zajmują dużo więcej miejsca niż standardowy odstęp pomiędzy wierszami.
        /// </summary>
        /// <param name="Number"></param>
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 WriteLineFeed(Int32 Number);

        /// <summary>
        /// 10.1.25 PrinterStatusReport - Funkcja wykonuje pozafiskalny wydruk świadczący o tym, że drukarka fiskalna osiągalna jest poprzez port.
        /// </summary>
        /// <returns></returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PrinterStatusReport();

        /// <summary>
        /// 10.1.26 SetVAT  Funkcja (dla wersji od 2.3.8) służy do ustawienia stawek VAT w drukarce. Kolejne argumenty zawierają wartości ustawianych stawek (użycie wartości spoza zasługującego zakresu interpretowane jest jako rezygnacja ze zmian dla danej stawki). Warto zdać sobie sprawę, że opcja programu pomoc.cfg 29 w poprzednich wersjach biblioteki DLL dodawała stawki z automatu, a teraz umożliwia niezwłoczne ustawienie również stawek VAT z automatu tylko raz. Możliwe do ustawienia stawki VAT:
        /// -1 — nie ma takiej stawki podatkowej,
        /// 0 — stawka zwolniona 0%,
        /// 1 — stawka podatkowa VAT 22%,
        /// 3 — stawka podatkowa VAT 7%.
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub inną wartość w przypadku niepowodzenia.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 SetVAT(Int32* Ile, Int32 A, Int32 B, Int32 C, Int32 D, Int32 E, Int32 F, Int32 G);

        /// <summary>
        /// 10.1.27 ReadVAT  Funkcja (dla wersji od 2.3.8) służy do odczytywania aktualnych stawek VAT.Stawki ustawiane przez SetVAT.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 ReadVAT(Int32* Ile, Int32* A, Int32* B, Int32* C, Int32* D, Int32* E, Int32* F, Int32* G);

        /// <summary>
        /// 10.1.28 ErasePayment - jest to faktyczne utworzenie płatności - wywołanie w trakcie paragonu pozwoli ją skasować. Po zakończeniu paragonu kasowanie płatności nie jest możliwe.
        /// Funkcja zwraca wartość 0 w przypadku powodzenia.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ErasePayments();

        /// <summary>
        /// 10.1.29 EraseLines  Funkcja ta jest faktycznym utworzeniem opisu (Text Block), działanie jest takie samo jak dla ErasePayment.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 EraseLines();

        /// <summary>
        /// 10.1.30 pDeviceName - Funkcja odczytuje nazwę drukarki. W przypadku zainstalowania w komputerze kilku drukarek pierwsze trzy wywołania funkcji nie mają znaczenia. Dopiero 4-te wywołanie ... 
        /// </summary>
        /// <param name="Name">(ASCIIZ – 33 znaki) nazwa drukarki </param>
        /// <returns></returns>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pDeviceName(StringBuilder Name);
        //10.1.31 Aktualna wersja dostępna jest pod linkiem: http://www.elzab-mera.com.pl/dll/log_mr_pl.pdf 

        /// <summary>
        /// 10.1.32 pFillPayment – tworzy zawartość płatności 
        /// Number   – numer skojarzony z pierwszym bajtem w dokumencie,
        /// Name   – nazwa płatnika,
        /// Total   – kwota otrzymanej płatności,
        /// Rest   – kwota reszty.
        /// </summary>
        /// <returns>Funkcja zwraca 0 w przypadku powodzenia lub 255 w przypadku niepowodzenia.</returns>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pFillPayment(Int32 Number, String Name, Int32 Total, Int32 Rest);


        /// <summary>
        /// 10.1.33 pFillLines – tworzy zawartość danego wiersza opisu (Text Block)
        /// Number       – numer skojarzony z pierwszym bajtem w dokumencie, 
        /// Line       – zawartość wiersza opisu (Text Block), 
        /// Freelines - aktualna ilość wolnych linii – sprawdziany po słowie Wolnych.
        /// Funkcja zwraca - 0 w przypadku gdy nie ma żadnych problemów, lub 255 gdy opis (Text Block) wymaga więcej niż 4 wiersze.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern Int32 pFillLines(Int32 Number, String Line, Int32* FreeLines);

        /// <summary>
        /// 10.1.34 pDllVersion – wykonuje kopię zawartości rejestru Platform ID zawierającego oznaczenie wersji biblioteki DLL.plement system ID.
        /// </summary>       
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pDllVersion(StringBuilder Ver);

        /// <summary>
        /// 10.1.35 pDllAuthor – służy do odczytywania typu drukarki.
        /// Auth - (ASCIIZ – 33 znaki) oznaczenie drukarki.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pDllAuthor(StringBuilder Auth);

        /// <summary>
        /// 10.1.36 dErrMessage - Funkcja wykonuje kopię informacji o błędzie, podobnie jak wiersz tekstu wyświetlanego w przypadku wystąpienia problemów podczas wydruku dokumentu fiskalnego w normalnym trybie pracy drukarki.
        /// Parametry:
        /// Number—numer wiadomości o błędzie,
        /// Message - (ASCIIZ – 33 znaki) wskaźnik na kopię informacji o błędzie.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pErrMessage(Int32 Number, StringBuilder Message);

        /// <summary>
        /// 10.1.37 PCharsInArticleName - Funkcja służy do zmiany bieżącej wartości MaxChar. 
        /// 
        /// MaxChar to maksymalna długość nazwy artykułu w znakach, która jest określana na podstawie zainstalowanej drukarki. Wszystkie wiersze opisu (Text Block), które zostały dodane są dzielone na wskazane przez MaxChar kawałki podczas tworzenia wydruku. Wartość MaxChar jest ustawiana automatycznie. W pewnych sytuacjach może być jednak wymagane jej ręczne ustawienie.
        /// </summary>       
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pCharsInArticleName(String Name);

        /// <summary>
        /// 10.1.38 pReadClock - Funkcja służy do odczytywania aktualnej daty i jak również czasu ustawionego w drukarce fiskalnej.
        /// Funkcja zwraca wartość 0 w przypadku powodzenia lub wartość 255 w przypadku niepowodzenia.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pReadClock(StringBuilder Time);

        /// <summary>
        /// 10.1.39 pReadUniqueNumber- Funkcja służy do odczytywania numeru drukarki - jest odpowiednik numeru fiskalnego RP-Ksiazka.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pReadUniqueNumber(StringBuilder Number);

        /// <summary>
        /// 10.1.40 pReadTotal- Funkcja służy do odczytu całkowitego obrotu od chwili ostatniego zamknięcia raportu dobowego.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pReadTotal(StringBuilder Total);

        /// <summary>
        /// 10.1.41 pReadSelTotal- Funkcja służy do odczytu obrotu przypisanego do wskazanej w parametrze Rate stawki podatku od towarów i usług. W drukarce możliwe jest zdefiniowanie i używanie maksymalnie siedmiu stawek podatkowych przy czym cztery z nich oznaczone są jako A, B, C, D a trzy jako E, F, G.
        /// Rate -  (ASCIIZ)
        ///  stawka podatkowa (dopuszczalne wartości: A, B, C, D, E, F, G).,
        /// Total - (ASCIIZ - 12 znaków) obrót skojarzony ze wskazaną w parametrze Rate stawkę podatku od towarów i usług.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pReadSelTotal([MarshalAs(UnmanagedType.LPStr)] String Rate, StringBuilder Total);

        /// <summary>
        ///10.1.42 pDisplayFP600 - Funkcja ta służy do wyświetlania komunikatów na wyświetlaczu drukarki.
        /// Number - numer wyświetlacza (1 – wyświetlacz w urządzeniu głównym, 2 – wyświetlacz FP600),
        /// Caption- (20- znaków) komunikat wyświetlany na pierwszej linii wyświetlacza.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pDisplayFP600(Int32 Number, [MarshalAs(UnmanagedType.LPStr)] String Caption);

        /// <summary>
        /// 10.1.43 ChangeTime - Funkcja służy do zmiany bieżącej godziny ustawionej w pamięci urządzenia.
        /// hour - (BYTE) godzina (wartości w przedziale do 0 do 23),
        /// minute - (BYTE) minuty (wartości w przedziale do 0 do 59).
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ChangeTime(Int32 Hour, Int32 Minute);

        /// <summary>
        /// 10.1.44 PackageItem - Funkcja jest stosowana do drukowania w paragonie pozycji opisujących sprzedawany artykuł. Funkcja musi być wywołana pomiędzy instrukcjami ReceiptBegin oraz ReceiptEnd W pamięci urządzenia może biec jednocześnie pięć pakietów.
        /// Param - (BYTE) określa co ma się stać, 
        /// Number - (DWORD) unikalny numer identyfikujący pakiet, 
        /// Quantity - (DWORD) ilość sztuk/kg, 
        /// Price - (DWORD) cena.
        /// </summary>
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 PackageItem(Int32 Param, Int32 Number, Int32 Quantity, Int32 Price);

        /// <summary>  
        ///  10.1.46 pControlPrintout – dokument niefiskalny z nagłówkiem typu Brak. Wykonywany bez potwierdzenia, nie jest dokumentem fiskalnym.
        /// </summary>
        /// <param name="Oper"></param>
        /// <param name="Name"></param>
        /// <param name="TaxRate"></param>
        /// <returns></returns>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 pControlPrintout(Int32 Oper, String Name, Int32 TaxRate);

        /// <summary>
        /// 10.1.47 SetDebugMode - Funkcja pozwala sterownikowi na zapis danych testowych i komunikacyjnych z interfejsem. Plik Rs232.dat znajduje się w katalogu ze sterownikiem DLL.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetDebugMode();

        /// <summary>
        /// 10.1.48 ClearDebugMode - Funkcja usuwa możliwość zapisu danych testowych i komunikacyjnych z interfejsem. Plik Rs232.dat znajduje się w katalogu ze sterownikiem DLL.
        /// </summary>        
        [Obfuscation]
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ClearDebugMode();

        /// <summary>
        /// 10.1.49 sReadUniqueNumber - Funkcja odczytuje unikalny numer fiskalny drukarki w postaci ciągu znaków. - nowsza wersja pReadUniqueNumber, dodano parametr wskaźnika na bufor pamięci
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="len">długość buffer-a</param>
        /// <returns>Funkcja zwraca wartość 0 w przypadku powodzenia</returns>
        [DllImport("elzabdr.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 sReadUniqueNumber(StringBuilder buffer, Int32 len);
        #endregion



    }
}
