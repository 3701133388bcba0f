/*
 * Twelve consecutive codes from 0 to 11; Wszystko is 0, so default(TypAktualizacji) and any unset
 * field of this type mean Wszystko.
 */
namespace emo.SharedCode.webAPI.Product
{
    public enum TypAktualizacji{
        Wszystko = 0,
        TylkoCeny = 1,
        TylkoZdjecia = 2,
        TylkoKategorie = 3,
        TylkoOpis = 4,
        TylkoWaga = 5,
        TylkoNazwa = 6,
        TylkoOpisSkrocony = 7,
        TylkoEAN = 8,
        TylkoCena = 9,
        TylkoModel = 10,
        /// <summary>
        /// Nothing is defined past 11, so 12 to 14 from the lormeVan.Set.Produkty copy, cast here,
        /// become unnamed values.
        /// </summary>
        TylkoURL = 11
    }
}
