/*
 * Orders starts as an empty list, while Ustawienia stays null unless set, so readers check it
 * before use.
 */
using System.Collections.Generic;


namespace emo.SharedCode.webAPI.Order
{
    public class MMDataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public List<Dokumenty.Dokument> Orders { get; set; } = new List<Dokumenty.Dokument>();
        public Opcje.OptionMM Ustawienia { get; set; }
    }
}
