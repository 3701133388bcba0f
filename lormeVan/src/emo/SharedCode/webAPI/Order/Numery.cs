/*
 * The constructor sets NrPelny and NrPelnyFa to empty strings; NrZamowienia gets no value and
 * stays null.
 */
using System;

namespace emo.SharedCode.webAPI.Order
{
    public class Numery
    {
        public Numery()
        {
            NrPelny = NrPelnyFa = String.Empty;
        }

        public String NrPelny { get; set; }
        public String NrPelnyFa { get; set; }
        public String NrZamowienia { get; set; }
    }
}
