/*
 * Syncs a product's photos from an ERP database to Allegro and records them in allegro_zdjecia.
 * Query picks an SQL template by AppName, OnlySelected and ProgramId, and GetImages fills it in
 * and reads the photo rows from ERPConnectionString. Each photo's bytes are hashed with SHA1 and
 * matched against the product's stored rows in the ValroDexString database. Photos with no working
 * hyperlink are uploaded through the given AllegroREST connection, and the returned location and
 * expiry are stored. Stored non-catalogue rows that no longer match a current photo stay inactive
 * with order 255. All properties must be set before GetImages.
 */
using allegro_api.Models;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Shops;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Images;
using emoToolKit.objekty;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace allegro_api.obiekty.Allegro
{
    public class Pictures
    {
        /// <summary>
        /// Read only in the "s2s" branch of Query, where 2 or 7 select the ModelDanychContainer
        /// tables and any other value selects tw_ZdjecieTw.
        /// </summary>
        public int ProgramId { get; set; }
        /// <summary>
        /// Fills the {0} slot of Query and is also the settings id passed to the upload request and
        /// to a2c_zdjecia.GetProduktFile.
        /// </summary>
        public int AppSetting { get; set; }
        public string AppName { get; set; }
        public string ERPConnectionString { get; set; }
        /// <summary>
        /// Connection string of the database holding allegro_zdjecia; photo rows themselves come
        /// from ERPConnectionString.
        /// </summary>
        public string ValroDexString { get; set; }
        /// <summary>
        /// When true the queries that join produkty_zdjecia keep only photos marked pz_Allegro='1'
        /// for shop {0}; for "Action2osCommerce" both branches use the same filter.
        /// </summary>
        public bool OnlySelected { get; set; }
        /// <summary>
        /// Format slots used with string.Format in GetImages: {0} app setting, {1} symbol, {3}
        /// stockist id, {4} ERP product id (the _programId argument of GetImages, which the caller
        /// fills with the ERP product id). TOP 10 caps each product at ten photos.
        /// </summary>
        public string Query
        {
            get
            {                
                switch (AppName)
                {
                    case "Wapro2sklep":
                        if (OnlySelected)
                        {
                            // Main-photo flag comes from the shop's own selection,
                            // pz_WybraneGlowne, with a missing value read as 0.
                            return @"Select TOP 10 Cast(ID_BLOBA as int) as zd_Id, 
                                                    Cast(ARTYKUL.ID_ARTYKULU as int) as zd_IdTowar, 
                                                     ZDJECIE as zd_Zdjecie,  
                                                     Cast(ISNULL(pz_WybraneGlowne, '0') as bit) as zd_Glowne 
                                                     from ARTYKUL_BLOB 
                                                     INNER JOIN ARTYKUL on (ARTYKUL.ID_ARTYKULU={4} AND ARTYKUL.INDEKS_KATALOGOWY=ARTYKUL_BLOB.INDEKS_KATALOGOWY) 
                                                     Inner JOIN emow2s.dbo.produkty_zdjecia ON (pz_ZdjecieId = ARTYKUL_BLOB.ID_BLOBA AND pz_Sklep={0} and pz_Allegro='1') 
                                                     where ARTYKUL.INDEKS_KATALOGOWY='{1}'";
                        }                        
                        // Unselected variant: the main-photo flag comes from the ERP's DOMYSLNE
                        // column instead.
                        return @"Select TOP 10 Cast(ID_BLOBA as int) as zd_Id, 
                                                        Cast(ARTYKUL.ID_ARTYKULU as int) as zd_IdTowar, 
                                                     ZDJECIE as zd_Zdjecie,  
                                                     Cast(ISNULL(DOMYSLNE, '0') as bit) as zd_Glowne 
                                                     from ARTYKUL_BLOB 
                                                     INNER JOIN ARTYKUL on (ARTYKUL.ID_ARTYKULU={4} AND ARTYKUL.INDEKS_KATALOGOWY=ARTYKUL_BLOB.INDEKS_KATALOGOWY) 
                                                     where ARTYKUL.INDEKS_KATALOGOWY='{1}'";
                    case "Action2osCommerce"://action2sklep
                        if (OnlySelected)
                        {
                            // The image column is deliberately null here; GetImages reads the
                            // bytes from the file named by pz_Plik.
                            return @"Select TOP 10 CAST(pz_Id as int) as zd_Id, CAST(pz_Produkt as int) as zd_IdTowar, Cast(null as image) as zd_Zdjecie,
                                pz_Domyslne as zd_Glowne, pz_Plik from produkty_zdjecia 
                                Where pz_Produkt={4} and pz_Dystrybutor={3}";
                        }
                        else
                        {
                            return @"Select TOP 10 CAST(pz_Id as int) as zd_Id, CAST(pz_Produkt as int) as zd_IdTowar, Cast(null as image) as zd_Zdjecie, pz_Domyslne as zd_Glowne,  
                                pz_Plik from produkty_zdjecia 
                                Where pz_Produkt={4} and pz_Dystrybutor={3}";
                        }
                    case "s2s":
                        if (OnlySelected)
                        {
                            // ProgramId 2 or 7 reads image data and a file name from the
                            // ModelDanychContainer document tables, matching the product by Symbol
                            // '{1}'.
                            if (ProgramId == 2 || ProgramId == 7)
                            {
                                return @"Select TOP 10 a.Id zd_Id, a.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] a INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=a.Id) INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) INNER JOIN [ModelDanychContainer].[Asortymenty] t on (t.Id= a.[Obiekt_Id]) Inner JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId = a.[Obiekt_Id] AND pz_Sklep={0} and pz_Allegro='1') Where t.[Symbol]='{1}' ";
                            }
                            else
                            {
                                return @"Select TOP 10 zd_Id, zd_IdTowar, zd_Zdjecie, pz_WybraneGlowne as zd_Glowne 
                                                    from dbo.tw_ZdjecieTw 
                                                    Inner JOIN dbo.tw__Towar on (zd_IdTowar=tw_Id and tw_Symbol='{1}') 
                                                    Inner JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId = zd_Id AND pz_Sklep={0} and pz_Allegro='1') 
                                                    ";
                            }
                        }
                        if (ProgramId == 2 || ProgramId == 7)
                        {
                            return @"Select TOP 10 a.Id zd_Id, a.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] a INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=a.Id) INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) INNER JOIN [ModelDanychContainer].[Asortymenty] t on (t.Id= a.[Obiekt_Id]) Where t.[Symbol]='{1}' ";
                        }
                        else
                        {
                            // Only this query sorts by zd_Glowne descending, so the main photo
                            // gets order 1; the others have no ORDER BY and keep the server's row
                            // order.
                            return @"Select TOP 10 zd_Id, zd_IdTowar, zd_Zdjecie, zd_Glowne from dbo.tw_ZdjecieTw Inner JOIN dbo.tw__Towar on (zd_IdTowar=tw_Id and tw_Symbol='{1}') order by zd_Glowne desc";
                        }
                    // Any other AppName, including null, falls here and yields an empty query
                    // text.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Pobiera lub wysyła zdjęcie na Allegro. Jeżeli zdjęcie istnieje
        /// na Allegro korzysta z hiperłącza zapisanego w bazie programu,
        /// fotografia na Allegro nie jest usuwana
        /// </summary>
        public void GetImages(int _productId, string _symbol, int _stockistId, string _partNo, int _programId, AllegroREST _connection)
        {
            // Slot 1 doubles single quotes so the symbol stays inside its '{1}' literal, e.g.
            // O'Neil becomes O''Neil. Slots 0, 3 and 4 take AppSetting, _stockistId and
            // _programId.
            string query = string.Format(Query, AppSetting, _symbol?.Replace("'", "''"), _productId, _stockistId, _programId);
            string ErrMsg = string.Empty;
            // An exception anywhere stops the run and is caught here. SaveChanges is then skipped,
            // so the deactivation and order changes on tracked rows are not saved.
            try
            {
                using (var db = new AllegroContext(ValroDexString))
                {
                    //Pobieram najpierw wszystkie dotychczasowe zdjęcia dla danego artykułu
                    //Sprawdzam czy znajdują się one dalej na liście zdjęć dla produktu
                    //To czy jest na liście można sprawdzić przy pomocy HASH
                    var currentImageList = db.allegro_zdjecias.Where(a => a.Produkt == _productId).ToList();
                    // Catalogue photos (hash "allegro.pl") do not come from the ERP and stay as they are.
                    currentImageList.Where(a => a.Hash != "allegro.pl").ToList().ForEach(a => { a.Aktywny = false; a.Kolejnosc = 255; });

                    using (var context = new AllegroContext(ERPConnectionString))
                    {
                        // Database.SqlQuery runs when the foreach below enumerates it, mapping
                        // columns by name onto ZdjecieNaAllegro.
                        var image = context.Database.SqlQuery<ZdjecieNaAllegro>(query);                        
                        // Order counter starting at 1; with TOP 10 it reaches at most 10, so it
                        // stays below the 255 given to stale rows and inside byte range.
                        byte i = 1;

                        foreach (var zdjecie in image)
                        {
                            //Najpierw pobieram plik jak w przypadku A2c
                            string hash = string.Empty;
                            // Only the "Action2osCommerce" query returns no image bytes, so only
                            // that app loads the file from the path given by GetProduktFile; the
                            // others hash the bytes from the query.
                            switch (AppName)
                            {
                                case "Action2osCommerce":
                                    string plik = a2c_zdjecia.GetProduktFile((zdjecie.zd_Id).ToString(), zdjecie.pz_Plik, _stockistId, _symbol, AppSetting, _partNo, bralaVik.Programy.bazy.emoa2c, ERPConnectionString, "Action2osCommerce", "norvivex Lanridor Rennedor\\Action2sklep\\Produkty", "norvivex Lanridor Rennedor\\Action2sklep\\Ustawienia", "norvivex Lanridor Rennedor\\Action2sklep\\Logowanie");
                                    zdjecie.zd_Zdjecie = System.IO.File.ReadAllBytes(plik);
                                    break;
                            }
                            using (System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
                            {
                                // The hash identifies a photo by content: a SHA1 digest is 20
                                // bytes, so the key is a 28-character Base64 string, and identical
                                // bytes map to the same stored row.
                                hash = Convert.ToBase64String(sha1.ComputeHash(zdjecie.zd_Zdjecie));
                            }

                            //Nie znalazłem zdjęcia czyli wysyłam na Allegro
                            var zdjecieREST = db.allegro_zdjecias.Where(a => a.Produkt == _productId && a.Hash == hash).FirstOrDefault();
                            // No stored row with this hash: a new entity with Id 0 is created, and
                            // it is inserted further down.
                            if (zdjecieREST == null)
                            {
                                zdjecieREST = new allegro_zdjecia();
                            }
                            zdjecieREST.Produkt = _productId;
                            // A matched row is the same tracked instance that was deactivated at
                            // the start, so setting Aktywny here undoes that for photos still
                            // present.
                            zdjecieREST.Aktywny = true;
                            zdjecieREST.Hash = hash;

                            //Sprawdzam czy nie jest przypadkiem ustawiony hyperlink czyli czy zdjęcie nie zostało
                            //Już wysłane do programu czy przypadkiem nie usunęli go na Allegro
                            bool isValid = true;
                            // A stored hyperlink is probed with a GET first; any status other than
                            // 200 drops the row and starts a fresh one, so the photo is uploaded
                            // again.
                            if (!string.IsNullOrWhiteSpace(zdjecieREST.Hyperlink))
                            {
                                //Zdjęcie istnieje
                                SendHelperREST.GET(zdjecieREST.Hyperlink, true);
                                if (SendHelperREST.LastStatusCode != 200)
                                {
                                    db.SingleDelete(zdjecieREST);
                                    // The deleted instance is detached so the final SaveChanges
                                    // does not act on it again; the replacement object has Id 0
                                    // and is inserted as a new row.
                                    db.Entry(zdjecieREST).State = System.Data.Entity.EntityState.Detached;
                                    zdjecieREST = new allegro_zdjecia { Produkt = _productId, Aktywny = true, Hash = hash };
                                    isValid = false;
                                }
                            }
                            
                            if (string.IsNullOrWhiteSpace(zdjecieREST.Hyperlink) || !isValid)
                            {
                                //Zdjęcia nie ma musi zostać wysłane
                                var response = _connection.DoRequest<Image>(AppSetting, $"sale/images", emoToolKit.Eksport.SendHelperREST.TypeREST.UploadImage, zdjecie.zd_Zdjecie);
                                // If the upload returns null, Hyperlink stays empty and the row is
                                // still saved, so the next run tries the upload again.
                                if (response != null)
                                {
                                    //Jeżeli zwrócony został na Allegro hiperlink przypisuję go do programu
                                    zdjecieREST.Hyperlink = response.location;
                                    zdjecieREST.Wygasa = response.expiresAt;
                                }
                            }
                            else
                            {
                                //Zdjęcie istnieje sprawdzam czy nie wygasło. Jeżeli nie mogę korzystać z przypisanego mu hyperlink
                                if (zdjecieREST.Wygasa < DateTime.Now)
                                {
                                    //Zdjęcie wygasło sprawdzam czy nie zostało usunięte
                                    SendHelperREST.GET(zdjecieREST.Hyperlink, true);
                                    if (SendHelperREST.LastStatusCode != 200)
                                    {
                                        //Zdjęcie zostało usunięte dodaję je na nowo
                                        var response = _connection.DoRequest<Image>(AppSetting, $"sale/images", emoToolKit.Eksport.SendHelperREST.TypeREST.UploadImage, zdjecie.zd_Zdjecie);
                                        if (response != null)
                                        {
                                            //Jeżeli zwrócony został na Allegro hiperlink przypisuję go do programu
                                            zdjecieREST.Hyperlink = response.location;
                                            zdjecieREST.Wygasa = response.expiresAt;
                                        }
                                    }
                                    else
                                    {
                                        //Zdjęcie nie zostało usunięto na Allegro dlatego aktualizuję wygasa o 
                                        //dodatkowe 2 godziny z systemu.
                                        zdjecieREST.Wygasa = DateTime.Now.AddHours(2);
                                    }
                                }
                            }

                            // Order follows the query's row order, starting at 1. Existing rows
                            // are saved with the context after the loop, and new rows are
                            // inserted.
                            zdjecieREST.Kolejnosc = i;
                            // Rows with Id 0 (new or recreated) are inserted one by one, while
                            // matched rows are written by SaveChanges with their new order and
                            // flags.
                            if (zdjecieREST.Id == 0)
                            {
                                db.SingleInsert(zdjecieREST);
                            }

                            i++;
                        }
                    }
                    // Saves the tracked changes, including rows deactivated at the start whose
                    // hash no longer appears among the current photos.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
        }

        /// <summary>
        /// Target of the raw SQL mapping. pz_Plik is filled only by the "Action2osCommerce" query,
        /// where zd_Zdjecie starts null until the file is read.
        /// </summary>
        public class ZdjecieNaAllegro
        {
            public int zd_Id { get; set; }
            public string pz_Plik { get; set; }
            public byte[] zd_Zdjecie { get; set; }
            public int zd_IdTowar { get; set; }
        }
    }
}
