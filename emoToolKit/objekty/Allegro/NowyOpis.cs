using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale;
using Newtonsoft.Json.Linq;

namespace emoToolKit.objekty.Allegro
{
    /// <summary>
    /// Opis oferty Allegro w układzie sekcji (tekst/zdjęcia) budowany z szablonu opisu.
    /// Szablon (z edytora opisów) to JSON {"sections":[{"items":[{"type":"TEXT","content":..},{"type":"IMAGE","url":"{foto1}"}]}]}.
    /// W treściach TEXT pola {nazwa}, {opis}, {parametry} i {wyroznik} zastępowane są danymi produktu,
    /// a adresy {foto1}..{foto10} kolejnymi zdjęciami produktu.
    /// </summary>
    public static class NowyOpis
    {
        public static Description PrzetworzNowyStruktura(string wzorzec, string nazwa, string opis, string parametry, string wyroznik, List<string> zdjecia)
        {
            zdjecia = zdjecia ?? new List<string>();
            var sections = new List<Section>();
            JObject szablon = string.IsNullOrWhiteSpace(wzorzec) ? null : JObject.Parse(wzorzec);
            JArray zrodlo = szablon?["sections"] as JArray;
            if (zrodlo == null || zrodlo.Count == 0)
            {
                // Bez szablonu: sam opis produktu.
                zrodlo = new JArray(new JObject(new JProperty("items", new JArray(new JObject(new JProperty("type", "TEXT"), new JProperty("content", "{opis}"))))));
            }
            foreach (JToken s in zrodlo)
            {
                var items = new List<Item>();
                foreach (JToken i in (s["items"] as JArray) ?? new JArray())
                {
                    string type = (string)i["type"];
                    if (type == "TEXT")
                    {
                        string content = Wstaw((string)i["content"] ?? string.Empty, nazwa, opis, parametry, wyroznik);
                        if (!string.IsNullOrWhiteSpace(content))
                            items.Add(new Item { type = "TEXT", content = content });
                    }
                    else if (type == "IMAGE")
                    {
                        string url = Zdjecie((string)i["url"], zdjecia);
                        if (!string.IsNullOrEmpty(url))
                            items.Add(new Item { type = "IMAGE", url = url });
                    }
                }
                if (items.Count > 0)
                    sections.Add(new Section { items = items.ToArray() });
            }
            return new Description { sections = sections.ToArray() };
        }

        private static string Wstaw(string tekst, string nazwa, string opis, string parametry, string wyroznik)
        {
            tekst = Regex.Replace(tekst, @"\{nazwa\}", (nazwa ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            tekst = Regex.Replace(tekst, @"\{opis\}", (opis ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            tekst = Regex.Replace(tekst, @"\{parametry\}", (parametry ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            tekst = Regex.Replace(tekst, @"\{wyroznik\}", (wyroznik ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            return tekst;
        }

        /// <summary>Adres zdjęcia dla {fotoN} (N-te zdjęcie); inny adres zostaje bez zmian; null, gdy zdjęcia nie ma.</summary>
        private static string Zdjecie(string url, List<string> zdjecia)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;
            Match m = Regex.Match(url.Trim(), @"^\{foto(\d+)\}$", RegexOptions.IgnoreCase);
            if (!m.Success)
                return url;
            int n = int.Parse(m.Groups[1].Value);
            return n >= 1 && n <= zdjecia.Count ? zdjecia[n - 1] : null;
        }

        /// <summary>
        /// Usuwa z opisu znaczniki HTML wymienione w tagi (oddzielone przecinkami lub średnikami,
        /// np. "span,font"), zostawiając ich treść. Pusta lista tagów zostawia opis bez zmian.
        /// </summary>
        public static string RemoveHTMLTags(string opis, string tagi)
        {
            if (string.IsNullOrEmpty(opis) || string.IsNullOrWhiteSpace(tagi))
                return opis;
            foreach (string tag in tagi.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim('<', '>', '/', ' ')))
            {
                if (tag.Length == 0)
                    continue;
                opis = Regex.Replace(opis, @"<\s*/?\s*" + Regex.Escape(tag) + @"(\s[^>]*)?/?\s*>", string.Empty, RegexOptions.IgnoreCase);
            }
            return opis;
        }
    }
}
