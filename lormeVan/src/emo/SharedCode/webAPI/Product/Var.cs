/*
 * AddWlasciwosc and ModelWlaciwoscCecha pair names and SKUs with CechaAsortymentu values from
 * InsERT.Moria.ModelDanych. No member has an initializer, so CechaNexo and Cecha stay null until
 * set.
 */
using InsERT.Moria.ModelDanych;
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class AddWlasciwosc
    {
        public string Name { get; set; }
        public List<CechaAsortymentu> CechaNexo { get; set; }
        public string SKU { get; set; }
    }

    public class ModelWlaciwoscCecha
    {
        public string Symbol { get; set; }
        public string SKU_Wlasciwosci { get; set; }
        public string Name_Wlasciwosc { get; set; }
        public CechaAsortymentu Cecha { get; set; }
        public string DodajDoNazwy { get; set; }
    }
}
