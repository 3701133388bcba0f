/*
 * Two enums of fixed codes; TypAdresu is not contiguous, so casting 3 to 10 to it names no member.
 */
namespace emo.SharedCode.webAPI.Customer
{
    public enum TypAdresu{
     glowny = 1,
     dostawy = 11,
     korepondencyjny = 2,
     jednorazowy = 0
 }
 
 public enum SearchType{
     Brak = 0,
     czyNIPEmail = 1,
     czyNIPName = 2,
     czyTelefon = 3
 }
}
