/*
 * Synchronises marketplace category data from the sale REST endpoints with a local Entity
 * Framework database for one shop settings row. PobierzKategorie reads the stored categories,
 * walks the remote category tree through ParseCategories and returns the whole tree as one flat
 * list. That walk runs one task per top-level category and recurses down each subtree.
 * PobierzPolaKat takes category ids, fetches each category's parameters, upserts them and their
 * dictionary values into the database, and returns a merged view. Both public methods set the
 * static RESTApi.Sandbox flag and build their own client from ConnStrEmo, uAllegro and
 * IdUstawienia, so those properties must be set first; failures are reported through ErrMsg rather
 * than thrown.
 */
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using static allegro_api.obiekty.Allegro.Kategorie;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Shops;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace allegro_api.obiekty.Interfejs.Kategorie
{
    using Category = global::allegro_api.obiekty.Allegro.Kategorie.Category;

    internal class AllegroREST : IAukcjeKategorie
    {
        /// <summary>
        /// Connection string for every AllegroContext opened here and for the REST client's
        /// constructor.
        /// </summary>
        public string ConnStrEmo { get; set; }
        public string AppName { get; set; }
        public string Login { get; set; }
        public string Pwd { get; set; }
        public string webApiKey { get; set; }
        /// <summary>
        /// Set by PobierzKategorie and PobierzPolaKat when they catch an exception; neither clears
        /// it on success, so a message from an earlier call can remain.
        /// </summary>
        public string ErrMsg { get; set; }
        public int country_code { get; set; }
        /// <summary>
        /// Identifies the shop settings: passed to every DoRequest call and used as the pd_Sklep
        /// filter and value for stored parameters.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Passed unchanged to the REST client's constructor by both public methods.
        /// </summary>
        public global::bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }

        /// <summary>
        /// Snapshots the stored categories as Id/Name pairs in one query; the context is disposed
        /// before the list is returned, so the result is detached from the database.
        /// </summary>
        private List<Category> GetCurrent(string ConnEmoStr)
        {
            List<Category> Category = new List<Category>();
            using (var c = new AllegroContext(ConnEmoStr))
            {
                Category = c.allegro_categories.Select(a => new Category
                {
                    Id = a.Id,
                    Name = a.Name
                }).ToList();
            }
            return Category;
        }

        public List<allegro_category> PobierzKategorie()
        {
            // Sandbox is a static flag shared by every user of RESTApi; it is set before the
            // client is constructed and stays false after this call.
            global::allegro_api.obiekty.Allegro.RESTApi.Sandbox = false;
            var client = new global::emoToolKit.Eksport.Shops.AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, global::allegro_api.obiekty.Allegro.RESTApi.ApiKey, global::allegro_api.obiekty.Allegro.RESTApi.ClientID, global::allegro_api.obiekty.Allegro.RESTApi.ClientSecret, global::allegro_api.obiekty.Allegro.RESTApi.RedirectUri);
            List<allegro_category> response = new List<allegro_category>();

            try
            {
                List<Category> current = GetCurrent(ConnStrEmo);

                var zwrot = ParseCategories(current, client);

                foreach (var item in zwrot.GroupBy(a => a.Id).ToList().Where(a => a.Count() > 1))
                {
                    var i = item.FirstOrDefault();
                    if (i != null)
                    {
                        var z = zwrot.Where(a => a.Id != i.Id).FirstOrDefault();

                        if (z == null)
                        {
                            zwrot.Remove(i);
                        }
                    }
                }

                response.AddRange(zwrot);
            }
            catch (Exception ex)
            {
                // Only the catch reaches this point without AddRange, so an empty list together
                // with ErrMsg means the load failed rather than that no categories exist.
                ErrMsg = string.Format("Błąd podczas ładowania kategorii. Opis: {0}", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Fetches one level of the category tree and recurses into every non-leaf child, so the
        /// result is the whole subtree flattened into one list. If a category's request fails or
        /// its mapping throws, the error is passed on to the caller.
        /// </summary>
        private List<allegro_category> ParseCategories(List<Category> current, global::emoToolKit.Eksport.Shops.AllegroREST client, string parent_id = "")
        {
            // An empty parent_id marks the top-level call, the only one that runs children in
            // parallel; deeper levels take the else branch and recurse sequentially inside their
            // task.
            if (string.IsNullOrEmpty(parent_id))
            {
                // BlockingCollection is used because several tasks add to it at once; order across
                // subtrees depends on task timing, though within one subtree a parent is always
                // added before its descendants.
                BlockingCollection<allegro_category> zwrot = new BlockingCollection<allegro_category>();

                // The parent.id query is never appended in this branch, since parent_id is empty
                // here, so this always requests the top level.
                var get_params = "sale/categories";

                if (!string.IsNullOrWhiteSpace(parent_id))
                {
                    get_params += string.Format("?parent.id={0}", parent_id);
                }

                global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Categories response = client.DoRequest<global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Categories>(IdUstawienia, get_params);

                if (response.categories.Count > 0)
                {
                    // One task per top-level category; each maps its category and then fetches its
                    // whole subtree, and all of them share the same client and current list.
                    var tasks = new Task[response.categories.Count];
                    var i = 0;

                    foreach (var _category in response?.categories ?? new List<global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Category>())
                    {
                        var j = i;

                        tasks[j] = Task.Run(() =>
                        {
                            try
                            {
                                var _c = current.Where(a => a.Id == _category.id).FirstOrDefault();
                                // Parent becomes "0" when the API gives no parent id, which is how
                                // top-level categories are stored; missing options default to
                                // false.
                                allegro_category category = new allegro_category
                                {
                                    Id = _category.id,
                                    Name = _category.name,
                                    Parent = !string.IsNullOrEmpty(_category.parent?.id) ? _category.parent?.id : "0",
                                    Advertisement = _category.options?.advertisement ?? false,
                                    AdvertisementPriceOptional = _category.options?.advertisementPriceOptional ?? false,
                                    VariantsByColorPatternAllowed = _category.options?.variantsByColorPatternAllowed ?? false,
                                    Leaf = _category.leaf,
                                };

                                zwrot.Add(category);

                                if (!_category.leaf)
                                {
                                    foreach (var item in ParseCategories(current, client, _category.id))
                                    {
                                        zwrot.Add(item);
                                    }
                                }
                            }
                            catch (Exception) { throw; }
                        });

                        i++;
                    }

                    // Blocks until every subtree is done; if any task threw, WaitAll rethrows the
                    // failures wrapped in an AggregateException, so the message PobierzKategorie
                    // stores is the aggregate's rather than the inner request error.
                    Task.WaitAll(tasks);
                }

                return zwrot.ToList();
            }
            else
            {
                var zwrot = new BlockingCollection<allegro_category>();

                var get_params = "sale/categories";

                // Example: parent_id "5" gives the request path sale/categories?parent.id=5.
                if (!string.IsNullOrWhiteSpace(parent_id))
                {
                    get_params += string.Format("?parent.id={0}", parent_id);
                }

                global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Categories response = client.DoRequest<global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Categories>(IdUstawienia, get_params);
                // A failed request gives no response; it is passed on to the caller like an
                // exception, so the subtree is not dropped silently.
                if (response == null)
                    throw new Exception(client.ErrMsg);

                // A null or empty category list means the parent has no children, and this level
                // returns an empty list.
                if (response.categories != null && response.categories.Count > 0)
                {
                    foreach (var _category in response?.categories ?? new List<global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories.Category>())
                    {
                        try
                        {
                            var _c = current.Where(a => a.Id == _category.id).FirstOrDefault();
                            allegro_category category = new allegro_category
                            {
                                Id = _category.id,
                                Name = _category.name,
                                Parent = !string.IsNullOrEmpty(_category.parent?.id) ? _category.parent?.id : "0",
                                Advertisement = _category.options?.advertisement ?? false,
                                AdvertisementPriceOptional = _category.options?.advertisementPriceOptional ?? false,
                                VariantsByColorPatternAllowed = _category.options?.variantsByColorPatternAllowed ?? false,
                                Leaf = _category.leaf,
                            };

                            zwrot.Add(category);

                            // Leaf categories end the recursion; each non-leaf costs one more
                            // request, so the whole walk makes one request per non-leaf category
                            // plus one for the top level.
                            if (!_category.leaf)
                            {
                                foreach (var item in ParseCategories(current, client, _category.id))
                                {
                                    zwrot.Add(item);
                                }
                            }
                        }
                        catch (Exception) { throw; }
                    }
                }

                return zwrot.ToList();
            }
        }

        /// <summary>
        /// Maps the parameter type string to its stored numeric code: "integer" 1, "string" 2,
        /// "dictionary" 3, "float" 4; any other value, including null, gives 0.
        /// </summary>
        private int GetAllegroType(string t)
        {
            switch (t)
            {
                case "integer":
                    return 1;
                case "string":
                    return 2;
                case "dictionary":
                    return 3;
                case "float":
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Loads this shop's stored parameter definitions, turning null flags into false. Any
        /// exception is swallowed and yields an empty list, so a database failure here looks the
        /// same as a shop with no stored fields.
        /// </summary>
        private List<AdditionalField> getCurentField(string ConnStrEmo)
        {
            List<AdditionalField> AdditionalField = new List<AdditionalField>();
            try
            {
                using (var c = new AllegroContext(ConnStrEmo))
                {
                    AdditionalField = c.allegro_pola_dodatkowe.Where(a => a.pd_Sklep == IdUstawienia).Select(a => new AdditionalField
                    {
                        Aktywne = a.pd_Aktywne ?? false,
                        Allegro = a.pd_Allegro,
                        Id = a.pd_Id,
                        Nazwa = a.pd_Nazwa,
                        PN = a.pd_PN ?? false,
                        Producer = a.pd_Producer ?? false
                    }).ToList();
                }
            }
            catch (Exception) { }
            return AdditionalField;
        }

        /// <summary>
        /// Returns one entry per parameter of each requested category, in category order, or null
        /// on any exception with ErrMsg set. Database writes made before a failure stay in place,
        /// since no transaction wraps the loop here. _bw may be null; when given, it must accept
        /// progress reports.
        /// </summary>
        public List<AdditionalField> PobierzPolaKat(List<string> kategoria, BackgroundWorker _bw)
        {
            List<AdditionalField> err = new List<AdditionalField>();

            try
            {
                int iteration = kategoria.Count;
                int progress = 1;

                // Taken once before the loop, so fields inserted during this call are not found in
                // it; it supplies the stored PN, Producer and active settings for the returned
                // entries.
                List<AdditionalField> fields = getCurentField(ConnStrEmo);

                global::allegro_api.obiekty.Allegro.RESTApi.Sandbox = false;
                var client = new global::emoToolKit.Eksport.Shops.AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, global::allegro_api.obiekty.Allegro.RESTApi.ApiKey, global::allegro_api.obiekty.Allegro.RESTApi.ClientID, global::allegro_api.obiekty.Allegro.RESTApi.ClientSecret, global::allegro_api.obiekty.Allegro.RESTApi.RedirectUri);

                // One context serves all categories; each parameter is looked up in the database
                // itself, so a row inserted for an earlier category is found and updated rather
                // than inserted again.
                using (var c = new AllegroContext(ConnStrEmo))
                {
                    foreach (var item in kategoria)
                    {
                        string id = item;

                        allegro_pola_dodatkowe oldPole = null;
                        // A null response, for example from a failed request, skips this
                        // category's parameters but still counts as a progress step.
                        global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters.Rootobject parameters = client.DoRequest<global::emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters.Rootobject>(IdUstawienia, string.Format("/sale/categories/{0}/parameters", id));

                        if (parameters != null && parameters.parameters != null)
                        {
                            foreach (var pole in parameters.parameters)
                            {
                                int idPole = 0;
                                int idDbPole = 0;
                                // Example: id "11323" parses to 11323 and is matched and stored as
                                // "11323"; an id that does not parse leaves idPole at 0 and is
                                // matched and stored as "0".
                                int.TryParse(pole.id, out idPole);

                                // oldField is matched on the raw string id, while oldPole below
                                // uses the parsed form.
                                AdditionalField oldField = fields.Where(a => a.Allegro == pole.id).FirstOrDefault();
                                oldPole = c.allegro_pola_dodatkowe.Where(x => x.pd_Sklep == IdUstawienia && x.pd_Allegro == idPole.ToString()).FirstOrDefault();

                                if (oldPole != null)
                                {
                                    oldPole.pd_Nazwa = pole.name.ToString();
                                    // An already active field stays active; an inactive one
                                    // becomes active only when the API marks it required.
                                    if (!(oldPole.pd_Aktywne ?? false)) oldPole.pd_Aktywne = pole.required;
                                    oldPole.pd_Required = pole.required;
                                    oldPole.pd_ResType = GetAllegroType(pole.type);
                                    oldPole.pd_Modyfikacja = DateTime.Now;
                                    oldPole.pd_RequiredForProduct = pole.requiredForProduct;
                                    oldPole.pd_DescribesProduct = pole.options.describesProduct;
                                    oldPole.pd_VariantsAllowed = pole.options.variantsAllowed;
                                    oldPole.pd_VariantsEqual = pole.options.variantsEqual;
                                    oldPole.pd_AmbiguousValueId = string.IsNullOrEmpty(pole.options.ambiguousValueId) ? string.Empty : pole.options.ambiguousValueId;
                                    oldPole.pd_DependsOnParameterId = string.IsNullOrEmpty(pole.options.dependsOnParameterId) ? string.Empty : pole.options.dependsOnParameterId;
                                    oldPole.pd_CustomValuesEnabled = pole.options.customValuesEnabled;
                                    oldPole.pd_MultipleChoices = pole.restrictions.multipleChoices;
                                    c.SingleUpdate(oldPole);

                                    // idDbPole carries the row's key into the returned entry and
                                    // into the dictionary sync below.
                                    idDbPole = oldPole.pd_Id;
                                }
                                else
                                {
                                    oldPole = new allegro_pola_dodatkowe
                                    {
                                        pd_Allegro = idPole.ToString(),
                                        pd_Sklep = IdUstawienia,
                                        pd_Nazwa = pole.name,
                                        pd_Aktywne = pole.required,
                                        pd_Required = pole.required,
                                        pd_ResType = GetAllegroType(pole.type),
                                        pd_Dodanie = DateTime.Now,
                                        pd_Modyfikacja = DateTime.Now,
                                        pd_PN = false,
                                        pd_Producer = false,
                                        pd_RequiredForProduct = pole.requiredForProduct,
                                        pd_DescribesProduct = pole.options.describesProduct,
                                        pd_VariantsAllowed = pole.options.variantsAllowed,
                                        pd_VariantsEqual = pole.options.variantsEqual,
                                        pd_AmbiguousValueId = string.IsNullOrEmpty(pole.options.ambiguousValueId) ? string.Empty : pole.options.ambiguousValueId,
                                        pd_DependsOnParameterId = string.IsNullOrEmpty(pole.options.dependsOnParameterId) ? string.Empty : pole.options.dependsOnParameterId,
                                        pd_CustomValuesEnabled = pole.options.customValuesEnabled,
                                    };
                                    c.SingleInsert(oldPole);
                                    // The key is read from the entity after insertion; if it
                                    // remains 0, the dictionary sync below is skipped for this
                                    // parameter.
                                    idDbPole = oldPole.pd_Id;
                                }

                                // Aktywne comes from the API when there is no stored field or the
                                // parameter is required, otherwise from the stored value. Example:
                                // stored active and not required gives true; no stored field and
                                // not required gives false.
                                err.Add(new AdditionalField
                                {
                                    Aktywne = oldField == null || pole.required ? pole.required : oldField.Aktywne,
                                    Allegro = pole.id,
                                    Id = idDbPole,
                                    Nazwa = pole.name,
                                    Wymagane = pole.required,
                                    Type = GetAllegroType(pole.type),
                                    Kategoria = id,
                                    PN = oldField != null ? oldField.PN : false,
                                    Producer = oldField != null ? oldField.Producer : false,
                                    requiredForProduct = pole.requiredForProduct != null ? pole.requiredForProduct : false,
                                    describesProduct = pole.options.describesProduct != null ? pole.options.describesProduct : false,
                                    variantsAllowed = pole.options.variantsAllowed,
                                    variantsEqual = pole.options.variantsEqual,
                                    ambiguousValueId = string.IsNullOrEmpty(pole.options.ambiguousValueId) ? string.Empty : pole.options.ambiguousValueId,
                                    dependsOnParameterId = string.IsNullOrEmpty(pole.options.dependsOnParameterId) ? string.Empty : pole.options.dependsOnParameterId,
                                    customValuesEnabled = pole.options.customValuesEnabled,
                                    multipleChoices = pole.restrictions.multipleChoices,
                                    AllegroField = pole
                                });

                                // Dictionary values are reconciled with stored ones by value id:
                                // stale rows are deleted, matching rows rewritten and new values
                                // inserted.
                                if (pole.dictionary != null && pole.dictionary.Count() > 0 && idDbPole != 0)
                                {
                                    var currentValues = c.allegro_pola_dodatkowe_wartosci.Where(x => x.allegro_pola_dodatkowe.pd_Sklep == IdUstawienia && x.pdw_Pole == idDbPole).ToList();
                                    var toDelete = new List<allegro_pola_dodatkowe_wartosci>();

                                    foreach (var x in currentValues)
                                    {
                                        // A stored value is stale when its pdw_ParamValues matches
                                        // no id in the current dictionary.
                                        if (pole.dictionary.Where(a => a.id == x.pdw_ParamValues).FirstOrDefault() == null) toDelete.Add(x);
                                    }

                                    if (toDelete != null && toDelete.Count() > 0)
                                    {
                                        c.BulkDelete(toDelete);
                                    }

                                    // Pairs each dictionary entry with the first stored row
                                    // sharing its id, or null when there is none; the stored rows
                                    // are read from the database again when ToList runs the join.
                                    var betweenSlice = pole.dictionary.GroupJoin(
                                        c.allegro_pola_dodatkowe_wartosci.Where(x => x.allegro_pola_dodatkowe.pd_Sklep == IdUstawienia && x.pdw_Pole == idDbPole),
                                        s => s.id,
                                        t => t.pdw_ParamValues,
                                        (s, t) => new { Allegro = s, ParameterFromDB = t.FirstOrDefault() }
                                    ).ToList();

                                    if (betweenSlice != null)
                                    {
                                        // Each update is a new object carrying the stored pdw_Id
                                        // and pdw_Pole plus the fresh name and value id. The name
                                        // shortens "Przedsiębiorstwo Handlowe" to "P.H.", so
                                        // "Przedsiębiorstwo Handlowe X" becomes "P.H. X".
                                        var toUpdate = betweenSlice.Where(x => x.ParameterFromDB != null).Select(a => new allegro_pola_dodatkowe_wartosci
                                        {
                                            pdw_Pole = a.ParameterFromDB.pdw_Pole,
                                            pdw_Id = a.ParameterFromDB.pdw_Id,
                                            pdw_Nazwa = a.Allegro.value.Replace("Przedsiębiorstwo Handlowe", "P.H.").ToString(),
                                            pdw_ParamValues = a.Allegro.id.ToString()
                                        }).ToList();

                                        if (toUpdate != null && toUpdate.Count() > 0)
                                        {
                                            c.BulkUpdate(toUpdate);
                                        }

                                        // Dictionary entries with no stored row are inserted under
                                        // idDbPole, with the same name shortening.
                                        var toInsert = betweenSlice.Where(x => x.ParameterFromDB == null).Select(a => new allegro_pola_dodatkowe_wartosci
                                        {
                                            pdw_Pole = idDbPole,
                                            pdw_Nazwa = a.Allegro.value.Replace("Przedsiębiorstwo Handlowe", "P.H.").ToString(),
                                            pdw_ParamValues = a.Allegro.id.ToString()
                                        }).ToList();

                                        if (toInsert != null && toInsert.Count() > 0)
                                        {
                                            c.BulkInsert(toInsert);
                                        }
                                    }
                                }
                            }
                        }

                        if (_bw != null)
                        {
                            // The first argument is the 1-based step number, not a percentage:
                            // with 10 categories, the third reports 3 and "Krok 3/10".
                            _bw.ReportProgress(progress, string.Format("Proszę czekać... Trwa dodawanie pól dodatkowych. Krok {0}/{1}", progress, iteration));
                        }

                        progress++;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                // null rather than an empty list signals failure, so callers can tell an error
                // apart from categories that have no parameters.
                err = null;
            }

            return err;
        }
    }
}
