/*
 * Rebuilds a fixed set of SQL Server triggers and helper functions in the database behind ConnStr.
 * It runs as one transaction that either commits everything or rolls everything back. Wykonaj
 * first drops each object by name if it exists, then creates them again from the SQL text. The
 * triggers write change rows into tables of the ralrotro database whenever goods, prices, stock,
 * pictures, documents or promotions change. The functions work out active promotion discounts,
 * units of measure and net or gross prices for callers elsewhere. The result is returned as a
 * bool, with the error text left in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace lormeVan.Set.Narzedzia
{
    /// <summary>
    /// Implements iNarzedzia. Wykonaj is the only operation with logic here, and it reads ConnStr
    /// and CzyTrigery and writes ErrMsg.
    /// </summary>
    internal class SubiektGT : iNarzedzia
    {
        public object UrlAPI { get; set; }
        /// <summary>
        /// Set to an empty string at the start of every Wykonaj call, and filled with a prefixed
        /// exception message when the call fails.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Passed straight to the modelRegistry context constructor, so it decides which database
        /// every drop and create runs against.
        /// </summary>
        public string ConnStr { get; set; }
        /// <summary>
        /// When true, Wykonaj still drops all twelve triggers but recreates none of them, while the
        /// functions are always recreated.
        /// </summary>
        public bool CzyTrigery { get; set; }
        public string AppEmo { get; set; }

        /// <summary>
        /// Returns true only if every drop and create statement ran and the transaction was
        /// completed. Either failure path returns false and sets ErrMsg, and neither rethrows.
        /// </summary>
        public bool Wykonaj(Dane d)
        {
            bool zwrot = true;
            // Clearing the message here means a caller never sees the text left by an earlier
            // failed call on the same instance.
            ErrMsg = string.Empty;

            try
            {
                // The context is disposed when the block ends, after the transaction scope inside
                // it has already been disposed.
                using (bralaVik.model.modelRegistry dc = new bralaVik.model.modelRegistry(this.ConnStr))
                {
                    // The context opens its connection on the first command, inside this scope, so
                    // every statement below joins this one transaction. ReadCommitted replaces the
                    // TransactionScope default of Serializable.
                    TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted });
                    using (ts)
                    {
                        // A timeout of zero means the commands wait without limit instead of
                        // failing after the default period.
                        dc.Database.CommandTimeout = 0;
                        // The drop statements run before any create, because CREATE TRIGGER and
                        // CREATE FUNCTION fail when an object with that name already exists. Each
                        // drop is guarded by an existence check, so a first run on a database
                        // without these objects does not fail.
                        List<string> queryDel = new List<string>();
                        // These six drops cover the triggers on the goods, price, stock, picture
                        // and document tables created further down.
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_AktualizacjaProduktu]'))  DROP TRIGGER [dbo].[s2s_AktualizacjaProduktu];");
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_AktualizacjaCeny]'))  DROP TRIGGER [dbo].[s2s_AktualizacjaCeny];");
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_AktualizacjaStanu]')) DROP TRIGGER [dbo].[s2s_AktualizacjaStanu];");
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_AktualizacjaZdjec]')) DROP TRIGGER [dbo].[s2s_AktualizacjaZdjec];");
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_DokUsun]')) DROP TRIGGER [dbo].[s2s_DokUsun];");
                        queryDel.Add(@"IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_DokZmien]')) DROP TRIGGER [dbo].[s2s_DokZmien];");

                        // Functions are matched by OBJECT_ID on the bare name. Some drops name the
                        // dbo schema explicitly and the others rely on the caller's default
                        // schema.
                        queryDel.Add(@"IF  OBJECT_ID (N'funkcjaemo_PromoSubiekt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiekt; End");
                        queryDel.Add(@"IF  OBJECT_ID (N'funkcjaemo_PromoSubiektHurt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiektHurt; End");
                        queryDel.Add(@"IF  OBJECT_ID (N'funkcjaemo_PromoSubiekt2') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiekt2; End");
                        queryDel.Add(@"IF  OBJECT_ID (N'funkcjaemo_Jednostka') IS NOT NULL Begin DROP FUNCTION funkcjaemo_Jednostka; End");
                        queryDel.Add(@"IF  OBJECT_ID (N'funkcjaemo_JednostkaCJ') IS NOT NULL Begin DROP FUNCTION funkcjaemo_JednostkaCJ; End");
                        queryDel.Add(@"IF OBJECT_ID (N'emo_PoliczCeneNetto') IS NOT NULL Begin DROP FUNCTION emo_PoliczCeneNetto; End");
                        queryDel.Add(@"IF OBJECT_ID (N'emo_PoliczCeneBrutto') IS NOT NULL Begin DROP FUNCTION emo_PoliczCeneBrutto; End");
                        queryDel.Add(@"IF OBJECT_ID (N'funkcjaemo_PromoSubiektAllegro') IS NOT NULL Begin DROP FUNCTION funkcjaemo_PromoSubiektAllegro; End");


                        // These six drops cover the promotion triggers on dok_PromocjaTowar and
                        // dok_Promocja.
                        queryDel.Add(@"IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaPromocjiInsert]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaPromocjiInsert];");
                        queryDel.Add(@"IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaPromocjiDelete]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaPromocjiDelete];");
                        queryDel.Add(@"IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaPromocjiUpdate]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaPromocjiUpdate];");
                        queryDel.Add(@"IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaGrupyPromocjiInsert]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaGrupyPromocjiInsert];");
                        queryDel.Add(@" IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaGrupyPromocjiDelete]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaGrupyPromocjiDelete];");
                        queryDel.Add(@"IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[s2s_ZmianaGrupyPromocjiUpdate]')) 	      DROP TRIGGER [dbo].[s2s_ZmianaGrupyPromocjiUpdate];");

                        // Each entry is run as its own command, which matters because SQL Server
                        // requires CREATE TRIGGER and CREATE FUNCTION to be the only statement in
                        // their batch.
                        List<string> query = new List<string>();                        
                        //triggery 
                        query.Add(@"CREATE TRIGGER s2s_AktualizacjaProduktu 						
						ON  dbo.tw__Towar  
						 AFTER INSERT,UPDATE                  
						AS 
						BEGIN								
				SET NOCOUNT ON;                  
						if exists(select 1 from sys.databases Where name='ralrotro') 				
                    Begin                     
						if (select count(1) from ralrotro.sys.tables Where name in ('produkty_zmiana', 'sklepy')) = 2                    
						Begin 									
                    Declare @subiekt int, @symbol nvarchar(50), @doSklepu bit;                      
						DECLARE prod_cursor CURSOR FOR  
                    Select  tw_Id, tw_Symbol, tw_SklepInternet from inserted;                                                
                    OPEN prod_cursor;                        
						FETCH NEXT FROM prod_cursor INTO @subiekt, @symbol, @doSklepu; 	                      
						WHILE @@FETCH_STATUS = 0 	                      
						BEGIN                                           
						Delete from ralrotro.dbo.produkty_zmiana Where pz_Paczka is null and pz_Subiekt=@subiekt and pz_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 									
									          
                    Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt, pz_Symbol, pz_DoSklepu)                             
						Select s_Id, @subiekt, @symbol, @doSklepu from ralrotro.dbo.sklepy;                             Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt, pz_Symbol, pz_DoSklepu)									  	              
						Select c.su_Sklep, a.tw_Id, ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value), @doSklepu from tw__Towar a , ralrotro.[dbo].sklepy_ustawienia b 						
                Inner JOIN ralrotro.[dbo].sklepy_ustawienia c on (c.su_Sklep = b.su_Sklep and  c.su_Name='SeparatorAtrybutu')															
                Where b.su_Name='ExpAtrybut' and b.su_Value='True'							
                and LEFT (a.tw_Symbol, LEN(ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value))) = ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value)                                                         FETCH NEXT FROM prod_cursor INTO @subiekt, @symbol, @doSklepu                        END 	                      
						CLOSE prod_cursor; 	                      
						DEALLOCATE prod_cursor;                     End                 End                 								
						END");
                        // Follows the same per-row pattern as the goods trigger, but the product
                        // id comes from tc_IdTowar in the inserted price rows. The symbol and shop
                        // flag are looked up by joining back to tw__Towar.
                        query.Add(@"CREATE TRIGGER s2s_AktualizacjaCeny						
						ON  dbo.tw_Cena								
						 AFTER INSERT,UPDATE						
						AS 						
						BEGIN								
						SET NOCOUNT ON;                  
						if exists(select 1 from sys.databases Where name='ralrotro') 				
                    Begin                     
						if (select count(1) from ralrotro.sys.tables Where name in ('produkty_zmiana', 'sklepy')) = 2                     
						Begin 									
						Declare @subiekt int, @symbol nvarchar(50), @doSklepu bit;                      
						DECLARE ceny_cursor CURSOR FOR Select tc_IdTowar, tw_Symbol, tw_SklepInternet from inserted                       
						INNER JOIN tw__Towar on (tc_IdTowar=tw_Id) ;                                               
						OPEN ceny_cursor;                        
						FETCH NEXT FROM ceny_cursor INTO @subiekt, @symbol, @doSklepu; 	                      
						WHILE @@FETCH_STATUS = 0 	                      
						BEGIN                                      
						Delete from ralrotro.dbo.produkty_zmiana Where pz_Paczka is null and pz_Subiekt=@subiekt and pz_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 									
									          
						Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt,pz_Symbol, pz_DoSklepu)                            
						Select s_Id, @subiekt, @symbol, @doSklepu from ralrotro.dbo.sklepy;                            
						Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt, pz_Symbol, pz_DoSklepu)									  	              
						Select c.su_Sklep, a.tw_Id, ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value), @doSklepu from tw__Towar a , ralrotro.[dbo].sklepy_ustawienia b 						                Inner JOIN ralrotro.[dbo].sklepy_ustawienia c on (c.su_Sklep = b.su_Sklep and  c.su_Name='SeparatorAtrybutu')															                Where b.su_Name='ExpAtrybut' and b.su_Value='True'						                and LEFT (a.tw_Symbol, LEN(ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value))) = ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value)                                                         FETCH NEXT FROM ceny_cursor INTO @subiekt, @symbol, @doSklepu                        END 	                      
						CLOSE ceny_cursor; 	                      
						DEALLOCATE ceny_cursor;                     End                   End 								
						END");
                        // Builds its cursor from both inserted and deleted stock rows joined to
                        // tw__Towar. UNION collapses a product that appears in both into one pass.
                        // The per-product delete and insert steps match the goods trigger.
                        query.Add(@"CREATE TRIGGER s2s_AktualizacjaStanu						
						ON  dbo.tw_Stan						
						 AFTER INSERT,UPDATE						
						AS 						
						BEGIN						
				SET NOCOUNT ON;                 
						if exists(select 1 from sys.databases Where name='ralrotro') 				
         Begin                    
						if (select count(1) from ralrotro.sys.tables Where name in ('produkty_zmiana', 'sklepy')) = 2                     
						Begin                       
						Declare @subiekt int, @symbol nvarchar(50), @doSklepu bit;                         
						DECLARE stany_cursor CURSOR FOR                          
						Select st_TowId, tw_Symbol, tw_SklepInternet from inserted                          
						INNER JOIN tw__Towar on (tw_Id=st_TowId)                          UNION Select st_TowId, tw_Symbol, tw_SklepInternet from deleted                         
						INNER JOIN tw__Towar on (tw_Id=st_TowId) ;                                                 
						OPEN stany_cursor;                        FETCH NEXT FROM stany_cursor INTO @subiekt, @symbol, @doSklepu; 	                      
						WHILE @@FETCH_STATUS = 0 	                      
						BEGIN                                      
						Delete from ralrotro.dbo.produkty_zmiana Where pz_Paczka is null and pz_Subiekt=@subiekt and pz_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 				
					          
						Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt,pz_Symbol, pz_DoSklepu)                             
						Select s_Id, @subiekt,@symbol, @doSklepu from ralrotro.dbo.sklepy;                            
Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt, pz_Symbol, pz_DoSklepu)									  	              
						Select c.su_Sklep, a.tw_Id, ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value), @doSklepu from tw__Towar a , ralrotro.[dbo].sklepy_ustawienia b 						                
Inner JOIN ralrotro.[dbo].sklepy_ustawienia c on (c.su_Sklep = b.su_Sklep and  c.su_Name='SeparatorAtrybutu')															                
Where b.su_Name='ExpAtrybut' and b.su_Value='True'						                
and LEFT (a.tw_Symbol, LEN(ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value))) = ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value)                                                         FETCH NEXT FROM stany_cursor INTO @subiekt, @symbol, @doSklepu;                        END 	                      
						CLOSE stany_cursor; 	                      
						DEALLOCATE stany_cursor;                              End                 End								
						END");
                        // Fires only on insert into tw_ZdjecieTw and runs the same delete and
                        // insert steps for the product the picture belongs to.
                        query.Add(@"CREATE TRIGGER s2s_AktualizacjaZdjec						
						ON  dbo.tw_ZdjecieTw						
						 AFTER INSERT						
						AS 						
						BEGIN						
				SET NOCOUNT ON;                 
						if exists(select 1 from sys.databases Where name='ralrotro') 				
         Begin                    
						if (select count(1) from ralrotro.sys.tables Where name in ('produkty_zmiana', 'sklepy')) = 2                     
						Begin                       
						Declare @subiekt int, @symbol nvarchar(50), @doSklepu bit;                         
						DECLARE stany_cursor CURSOR FOR                          
						Select zd_IdTowar, tw_Symbol, tw_SklepInternet from inserted                          
						INNER JOIN tw__Towar on (tw_Id=zd_IdTowar)                                                                         
						OPEN stany_cursor;                        
						FETCH NEXT FROM stany_cursor INTO @subiekt, @symbol, @doSklepu; 	                      
						WHILE @@FETCH_STATUS = 0 	                      
						BEGIN                                      
						Delete from ralrotro.dbo.produkty_zmiana Where pz_Paczka is null and pz_Subiekt=@subiekt and pz_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 									
									          
						Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt,pz_Symbol, pz_DoSklepu)                             
						Select s_Id, @subiekt,@symbol, @doSklepu from ralrotro.dbo.sklepy;                            
						Insert INTO ralrotro.dbo.produkty_zmiana (pz_Sklep, pz_Subiekt, pz_Symbol, pz_DoSklepu)									  	              
						Select c.su_Sklep, a.tw_Id, ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value), @doSklepu from tw__Towar a , ralrotro.[dbo].sklepy_ustawienia b 						                
						Inner JOIN ralrotro.[dbo].sklepy_ustawienia c on (c.su_Sklep = b.su_Sklep and  c.su_Name='SeparatorAtrybutu')															                
						Where b.su_Name='ExpAtrybut' and b.su_Value='True'						                and LEFT (a.tw_Symbol, LEN(ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value))) = ralrotro.[dbo].[fnSplit](0, @symbol , c.su_Value)                                                         FETCH NEXT FROM stany_cursor INTO @subiekt, @symbol, @doSklepu;                        END 	                      
						CLOSE stany_cursor; 	                      
						DEALLOCATE stany_cursor;                              End                 End								
						END");
                        // Runs only when the ralrotro database has both dok_usuniete and sklepy.
                        // It reads a single dok_Id from deleted with TOP 1, clears pending
                        // (du_Paczka null) rows for that id, and then inserts one dok_usuniete row
                        // per shop.
                        query.Add(@"CREATE TRIGGER s2s_DokUsun						
						ON  dbo.dok__Dokument						
						 AFTER Delete 						
						AS 						
						BEGIN						
						SET NOCOUNT ON;                 
						if exists(select 1 from sys.databases Where name='ralrotro') 				
				Begin                    
						if (select count(1)  from ralrotro.sys.tables Where name in ('dok_usuniete', 'sklepy')) = 2                    
						Begin                       
						Declare @subiekt int;                      
						Select TOP 1 @subiekt = dok_Id from deleted;                       
						Delete from ralrotro.dbo.dok_usuniete Where du_Paczka is null and du_Subiekt=@subiekt and du_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 									
									          
                    Insert INTO ralrotro.dbo.dok_usuniete (du_Sklep, du_Subiekt)                       
					Select s_Id, @subiekt from ralrotro.dbo.sklepy;                    End                 End								
					END");
                        // Sets eksz_Eksport to '1' in ralrotro.dbo.eksport_faktur for the updated
                        // document id in every listed shop. Its guard checks for the dok_usuniete
                        // and sklepy tables.
                        query.Add(@"CREATE TRIGGER s2s_DokZmien						
						ON  dbo.dok__Dokument						
						 AFTER Update 						
						AS 						
						BEGIN						
				SET NOCOUNT ON;                  
						if exists(select 1 from sys.databases Where name='ralrotro') 				
          Begin                     
						if (select count(1)  from ralrotro.sys.tables Where name in ('dok_usuniete', 'sklepy')) = 2                    
						Begin                      
						Declare @subiekt int;                      
						Select TOP 1 @subiekt = dok_Id from deleted;                       
						Update ralrotro.dbo.eksport_faktur set eksz_Eksport='1' Where eksz_Id=@subiekt and eksz_Sklep in (Select s_Id from ralrotro.dbo.sklepy); 									
									          
						End                  End								
						END");

                        // Combines group-wide promotions (pc_WyborTw=0 matching @grupa) with
                        // product-specific ones (pc_WyborTw=1 that have a dok_PromocjaTowar row
                        // for @produkt). Both kinds must be active and have today within
                        // pc_Od..pc_Do. TOP 1 ordered by Rabat desc keeps the largest discount, so
                        // a group promotion of 10 and a product promotion of 15 return the 15 row.
                        // The flag text and comment come from LEFT JOINs and stay null when no
                        // flag is set.
                        query.Add(@"Create FUNCTION [dbo].[funkcjaemo_PromoSubiekt] ( @produkt int, @grupa int ) RETURNS TABLE AS RETURN (Select TOP 1 * from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc  from dok_Promocja LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id) Where pc_TwGrId = @grupa and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 Union Select pc_Rabat, pc_CenyPoziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc from dok_Promocja LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id) Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru=@produkt) Where pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 ) A Order by Rabat desc)");
                        // Works like funkcjaemo_PromoSubiekt but also requires pc_CenyPoziom to
                        // equal @poziom. It returns only the discount, level and end date under
                        // the H-suffixed column names.
                        query.Add(@"Create FUNCTION [dbo].[funkcjaemo_PromoSubiektHurt] ( @produkt int, @grupa int, @poziom int ) RETURNS TABLE AS RETURN (Select TOP 1 * from (Select pc_Rabat as RabatH, pc_CenyPoziom  as PoziomH, pc_Do as 'Data promocji hurt' from dok_Promocja Where pc_CenyPoziom=@poziom and pc_TwGrId = @grupa and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 Union Select pc_Rabat as RabatH, pc_CenyPoziom as PoziomH, pc_Do as 'Data promocji hurt' from dok_Promocja Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru=@produkt) Where pc_CenyPoziom=@poziom and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 ) A Order by RabatH desc)");
                        // Works like funkcjaemo_PromoSubiekt with the extra @poziom price-level
                        // filter. It keeps the flag columns on both halves of the UNION.
                        query.Add(@"Create FUNCTION [dbo].[funkcjaemo_PromoSubiekt2] ( @produkt int, @grupa int, @poziom int) RETURNS TABLE AS RETURN (Select TOP 1 * from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc from dok_Promocja LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id) Where pc_CenyPoziom=@poziom and pc_TwGrId = @grupa and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 Union Select pc_Rabat, pc_CenyPoziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc from dok_Promocja Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru=@produkt) LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id) Where pc_CenyPoziom=@poziom and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 ) A Order by Rabat desc)");
                        // When tw_JMSprzInna is '1', it returns the tw_JednMiary conversion for
                        // the product's sales unit with NowaKolejnosc 0. When the flag is '0', it
                        // returns factor 1 and the base unit with NowaKolejnosc 1. Ordering by
                        // NowaKolejnosc picks the alternative unit first, and a product flagged
                        // '1' without a matching tw_JednMiary row gives an empty result.
                        query.Add(@"Create FUNCTION [dbo].[funkcjaemo_Jednostka] ( @produkt int) RETURNS TABLE AS RETURN (Select TOP 1 * from (Select jm_Przelicznik as Przelicznik, jm_IdJednMiary as NowaMiara, 0 as NowaKolejnosc from [dbo].[tw_JednMiary] Inner JOIN tw__Towar on (tw_Id=jm_IdTowar and tw_JMSprzInna='1' and tw_JednMiarySprz=jm_IdJednMiary) Where jm_IdTowar=@produkt Union Select 1 as Przelicznik, tw_JednMiary as NowaMiara, 1 as NowaKolejnosc from tw__Towar Where tw_Id=@produkt and tw_JMSprzInna='0' ) A Order by NowaKolejnosc  )");
                        // Candidate rows are units marked jm_DlaNaklejek=1, plus a fallback of
                        // factor 1 and the base unit with order 0 when tw_JMSprzInna is '0'. The
                        // result column names come from the first UNION branch. Sorting
                        // KolejnoscCenyJednostkowej descending picks the flagged unit with the
                        // highest jm_Id over the fallback.
                        query.Add(@"Create FUNCTION [dbo].[funkcjaemo_JednostkaCJ] ( @produkt int) RETURNS TABLE AS RETURN (Select TOP 1* from (Select jm_Przelicznik as PrzelicznikCenyJednostkowej, jm_IdJednMiary as MiaraCenyJednostkowej, Cast (1 as bit) as CenaJednostkowa, [jm_Id] as KolejnoscCenyJednostkowej  from [dbo].[tw_JednMiary]  Where jm_IdTowar=@produkt and [jm_DlaNaklejek]=1 Union Select 1 as Przelicznik, tw_JednMiary as NowaMiara, Cast (0 as bit) as CenaJednostkowa, 0 as NowaKolejnosc from tw__Towar Where tw_Id=@produkt and tw_JMSprzInna='0' ) A Order by KolejnoscCenyJednostkowej  desc)");
                        // Picks the first branch that matches, in this order. First, a virtual
                        // price level times a multiplier, divided by (1 + @vat/100), for example
                        // 123 × 1 / 1.23 = 100. Next, @cenaWirtualna divided the same way. Next,
                        // @cenaPoziom times the multiplier with no VAT step. For @rodzaj 8 with no
                        // virtual price, it sums the kit components. Otherwise it returns
                        // @cenaPoziom, or 0 when that is null. The kit sum rounds each component
                        // to whole units, and a kit with no components makes SUM, and so the
                        // result, null. The final value is rounded to 4 places.
                        query.Add(@"Create function [dbo].[emo_PoliczCeneNetto] 
	(@produkt int, 
	@rodzaj int,
	@wirtualny int,		
	@cenaWirtualna money,
	@cenaWirtualnaPoziom money,
	@mnoznik money,
	@cenaPoziom money,
	@cenaPoziomWirtualny nvarchar(50),
	@vat money) RETURNS decimal(15,4) AS BEGIN
		Declare @zwrot decimal(15,4);
	set @zwrot = 0;
				if (isnull(@wirtualny,0) > 0 and ISNULL(@cenaWirtualnaPoziom,0)>0 and ISNULL(@mnoznik,0) > 0)
			set @zwrot = @cenaWirtualnaPoziom * @mnoznik  / (1 + @vat / 100) ;
		else if( isnull(@wirtualny,0) > 0 and @cenaWirtualna  > 0  )
						set @zwrot = @cenaWirtualna / (1 + @vat / 100) ;
				else if isnull(@wirtualny,0) > 0 and ISNULL(@mnoznik,0) > 0 
		   set @zwrot = @cenaPoziom * @mnoznik;
		else if  isnull(@wirtualny,0) > 0 and @rodzaj = 8 and ISNULL(@cenaWirtualna,0)=0 
		   set @zwrot =   (SELECT SUM(sumaK) from (Select Round(ISNULL(kz.awz_Mnoznik,1) *  kk. kpl_Liczba *  case when @cenaPoziomWirtualny ='CenaNetto1' then kc.tc_CenaBrutto1 / (1 + v.vat_Stawka / 100) 
																				 when @cenaPoziomWirtualny='CenaNetto2' then kc.tc_CenaBrutto2 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto3' then kc.tc_CenaBrutto3 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto4' then kc.tc_CenaBrutto4 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto5' then kc.tc_CenaBrutto5 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto6' then kc.tc_CenaBrutto6 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto7' then kc.tc_CenaBrutto7 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto8' then kc.tc_CenaBrutto8 / (1 + v.vat_Stawka / 100)
																				 when @cenaPoziomWirtualny='CenaNetto9' then kc.tc_CenaBrutto9 / (1 + v.vat_Stawka / 100)
																				 else kc.tc_CenaBrutto10 / (1 + v.vat_Stawka / 100) end,0) as sumaK                                            FROM tw_Komplet  kk                                            INNER JOIN tw__Towar kt on (kt.tw_Id = kk.kpl_IdSkladnik ) 						   INNER JOIN tw_Cena kc on (kt.tw_Id = kc.tc_IdTowar)   						   Inner JOIN sl_StawkaVat v on (kt.tw_IdVatSp=v.vat_Id)                                                                                 Left JOIN ralrotro.dbo.allegro_wirtualne_zestawy kz on (kz.awz_Wirtualne=@wirtualny and kz.awz_Produkt=kk.kpl_IdSkladnik)                                            Where kpl_IdKomplet=@produkt) A);
		else 
			set  @zwrot = ISNULL(@cenaPoziom,0);       
	  return Round(@zwrot,4);END");


                        // Uses the same branch order as emo_PoliczCeneNetto, but the multiplier
                        // and kit branches leave prices gross. The virtual-price branch divides by
                        // (1 + @vat/100) only when @vat is not null. For a kit component with
                        // gross price 24.60, quantity 2 and no multiplier row, the part is Round(1
                        // × 2 × 24.60, 0) = 49. The result is returned without the final rounding
                        // the net version applies.
                        query.Add(@"Create function [dbo].[emo_PoliczCeneBrutto] 
	(@produkt int, 
	@rodzaj int,
	@wirtualny int,		
	@cenaWirtualna money,
	@cenaWirtualnaPoziom money,
	@mnoznik money,
	@cenaPoziom money,
	@cenaPoziomWirtualny nvarchar(50),
	@vat money) RETURNS money AS BEGIN
		Declare @zwrot money;
	set @zwrot = 0;
	    if (isnull(@wirtualny,0) > 0 and ISNULL(@cenaWirtualnaPoziom,0)>0 and ISNULL(@mnoznik,0) > 0)
			set @zwrot = @cenaWirtualnaPoziom * @mnoznik;
		else if( isnull(@wirtualny,0) > 0 and @cenaWirtualna  > 0  )
		Begin
			if (  @vat is null)
				set @zwrot  =  @cenaWirtualna;
			else 
				set @zwrot = @cenaWirtualna / (1 + @vat / 100) ;
		End
		else if isnull(@wirtualny,0) > 0 and ISNULL(@mnoznik,0) > 0 
		   set @zwrot = @cenaPoziom * @mnoznik;
		else if @wirtualny > 0 and @rodzaj = 8 and ISNULL(@cenaWirtualna,0)=0 
		   set @zwrot =   (SELECT SUM(sumaK) from (Select Round(ISNULL(kz.awz_Mnoznik,1) *  kk. kpl_Liczba *  case when @cenaPoziomWirtualny ='CenaNetto1' then kc.tc_CenaBrutto1 
																				 when @cenaPoziomWirtualny='CenaNetto2' then kc.tc_CenaBrutto2
																				 when @cenaPoziomWirtualny='CenaNetto3' then kc.tc_CenaBrutto3 
																				 when @cenaPoziomWirtualny='CenaNetto4' then kc.tc_CenaBrutto4
																				 when @cenaPoziomWirtualny='CenaNetto5' then kc.tc_CenaBrutto5 
																				 when @cenaPoziomWirtualny='CenaNetto6' then kc.tc_CenaBrutto6 
																				 when @cenaPoziomWirtualny='CenaNetto7' then kc.tc_CenaBrutto7 
																				 when @cenaPoziomWirtualny='CenaNetto8' then kc.tc_CenaBrutto8 
																				 when @cenaPoziomWirtualny='CenaNetto9' then kc.tc_CenaBrutto9 
																				 else kc.tc_CenaBrutto10 end ,0) as sumaK                                            FROM tw_Komplet  kk                                            INNER JOIN tw__Towar kt on (kt.tw_Id = kk.kpl_IdSkladnik )  						    INNER JOIN tw_Cena kc on (kt.tw_Id = kc.tc_IdTowar)   						   Inner JOIN sl_StawkaVat v on (kt.tw_IdVatSp=v.vat_Id)                                                                                         Left JOIN ralrotro.dbo.allegro_wirtualne_zestawy kz on (kz.awz_Wirtualne=@wirtualny and kz.awz_Produkt=kk.kpl_IdSkladnik)                                            Where kpl_IdKomplet=@produkt) A);
		else 
			set  @zwrot = ISNULL(@cenaPoziom,0);       
	  return @zwrot;END");
                        // Applies the discount only when @czyOpcja is 1. It takes the largest
                        // active promotion for the level, group or product and returns @cena × (1
                        // − Rabat/100), so 200 with Rabat 15 gives 170. When no promotion matches,
                        // @zwrot stays null and ISNULL returns @cena unchanged, which is also the
                        // result when @czyOpcja is not 1.
                        query.Add("Create function [dbo].[funkcjaemo_PromoSubiektAllegro] ( @produkt int, @grupa int, @poziom int, @cena decimal(15,2), @czyOpcja bit)  RETURNS decimal(15,2) BEGIN Declare @zwrot decimal(15,2); if( @czyOpcja = '1') Begin  Select TOP 1 @zwrot= @cena * (1- Rabat/ 100) from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc from dok_Promocja LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id)Where pc_CenyPoziom=@poziom and pc_TwGrId = @grupa and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0Union Select pc_Rabat, pc_CenyPoziom, pc_Do as 'Data promocji', flg_Text as FlagaPromo, flw_Komentarz as PromoFlagaWartosc from dok_Promocja Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru=@produkt)LEFT JOIN fl_Wartosc on (pc_Id=flw_IdObiektu and flw_IdGrupyFlag=17) LEFT JOIN fl__Flagi on (flw_IdFlagi = flg_Id) Where pc_CenyPoziom=@poziom and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 ) A Order by Rabat desc  set @zwrot = ISNULL(@zwrot, @cena);  End   else  \tset @zwrot = @cena;   RETURN @zwrot ; END ");
                        // Set-based rather than cursor-based. Each inserted dok_PromocjaTowar row
                        // is joined to its product and CROSS JOINed with every shop, so 3 rows and
                        // 2 shops insert 6 produkty_zmiana rows. Nothing is deleted first.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaPromocjiInsert]
	      ON  [dbo].[dok_PromocjaTowar]
	      AFTER INSERT
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT inserted.pct_IdTowaru, s_Id, '', tw_Symbol, tw_SklepInternet
				      FROM inserted
				      INNER JOIN [dbo].[tw__Towar] ON tw_Id = inserted.pct_IdTowaru
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");
                        // Mirrors the insert trigger but reads the product ids from deleted, so
                        // removing a product from a promotion also records a change for each shop.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaPromocjiDelete]
	      ON  [dbo].[dok_PromocjaTowar]
	      AFTER DELETE
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT deleted.pct_IdTowaru, s_Id, '', tw_Symbol, tw_SklepInternet
				      FROM deleted
				      INNER JOIN [dbo].[tw__Towar] ON tw_Id = deleted.pct_IdTowaru
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");
                        // Takes the product id from inserted, after a FULL OUTER JOIN with deleted
                        // on pct_Id. It then emits one row per matching product and shop.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaPromocjiUpdate]
	      ON  [dbo].[dok_PromocjaTowar]
	      AFTER UPDATE
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT inserted.pct_IdTowaru, s_Id, '', tw_Symbol, tw_SklepInternet
				      FROM inserted
				      FULL OUTER JOIN deleted ON inserted.pct_Id = deleted.pct_Id
				      INNER JOIN [dbo].[tw__Towar] ON tw_Id = inserted.pct_IdTowaru
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");
                        // Queues every product in the promotion's group (tw_IdGrupa = pc_TwGrId)
                        // that has tw_SklepInternet = 1, once for each shop.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaGrupyPromocjiInsert]
	      ON  [dbo].[dok_Promocja]
	      AFTER INSERT
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT tw_Id, s_Id, '', tw_Symbol, tw_SklepInternet
				      from inserted
				      INNER JOIN [dbo].[tw__Towar] on (tw_SklepInternet = 1 AND tw_IdGrupa = inserted.pc_TwGrId)
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");
                        // Same as the group insert trigger but driven by the deleted promotion
                        // rows' group ids.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaGrupyPromocjiDelete]
	      ON  [dbo].[dok_Promocja]
	      AFTER DELETE
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT tw_Id, s_Id, '', tw_Symbol, tw_SklepInternet
				      from deleted
				      INNER JOIN [dbo].[tw__Towar] on (tw_SklepInternet = 1 AND tw_IdGrupa = deleted.pc_TwGrId)
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");
                        // Joins inserted and deleted on pc_TwGrId and then selects shop-enabled
                        // products of the inserted group. Every row combination the join produces
                        // multiplies the rows written.
                        query.Add(@"CREATE TRIGGER [s2s_ZmianaGrupyPromocjiUpdate]
	      ON  [dbo].[dok_Promocja]
	      AFTER UPDATE
      AS 
      BEGIN
	      SET NOCOUNT ON;
	      IF EXISTS(SELECT 1 FROM sys.databases WHERE name='ralrotro') 
	      BEGIN 
		      IF (SELECT count(1) FROM ralrotro.sys.tables WHERE name in ('produkty_zmiana', 'sklepy')) = 2 
		      BEGIN 
			      INSERT INTO [ralrotro].[dbo].[produkty_zmiana] 
			      ([pz_Subiekt] ,[pz_Sklep] ,[pz_Paczka] ,[pz_Symbol] ,[pz_DoSklepu]) 
					      (SELECT tw_Id, s_Id, '', tw_Symbol, tw_SklepInternet
				      FROM inserted
				      FULL OUTER JOIN deleted ON inserted.pc_TwGrId = deleted.pc_TwGrId
				      INNER JOIN [dbo].[tw__Towar] on (tw_SklepInternet = 1 AND tw_IdGrupa = inserted.pc_TwGrId)
				      CROSS JOIN [ralrotro].[dbo].[sklepy]);
		      END
	      END
      END");

                        // A failure in any statement lands in the catch below before ts.Complete
                        // runs. Disposing the uncompleted scope then rolls back the drops as well
                        // as the creates.
                        try
                        {
                            // All drops run unconditionally, before any create, whatever
                            // CzyTrigery is set to.
                            foreach (string q in queryDel)
                            {
                                dc.Database.ExecuteSqlCommand(q);
                            }                          
                            foreach (string item in query)
                            {
                                // The check is a case-sensitive search for the uppercase text
                                // "CREATE TRIGGER". Every trigger entry starts with it, while
                                // every function entry is written "Create FUNCTION" or "Create
                                // function", so only triggers are ever skipped.
                                if (!this.CzyTrigery || !item.Contains("CREATE TRIGGER"))
                                    dc.Database.ExecuteSqlCommand(item);
                            }
                          
                            // Marks the scope for commit, and the commit itself happens when the
                            // using block disposes ts.
                            ts.Complete();
                        }
                        catch (Exception x)
                        {
                            // Catches SQL errors from the drop and create commands. The
                            // transaction is left uncompleted here, so nothing from this run stays
                            // in the database.
                            ErrMsg = "Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: " + x.Message;
                            zwrot = false;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Catches failures outside the command loop, such as building the context or the
                // transaction scope, using the same message prefix as the inner handler.
                ErrMsg = "Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: " + e.Message;
                zwrot = false;
            }

            // True means every statement was committed. False means nothing was committed and
            // ErrMsg holds the reason.
            return zwrot;

        }       
    }

}
