/*
 * General reply for order operations and the base class of MMResponseDto. Linie, KP and PZ start
 * as empty lists and RW stays null unless set; a fresh instance has Result false and Id 0.
 */
using System;
using System.Collections.Generic;
using emo.SharedCode.webAPI.Customer;

namespace emo.SharedCode.webAPI.Order
{
    public class ResponseDto
    {
        public int FlagIdInput { get; set; }
        public List<Dokumenty.Linia> Linie { get; set; } = new List<Dokumenty.Linia>();
        public String Msg { get; set; } = string.Empty;
        public bool Result { get; set; }
        public int Id { get; set; }
        public string NrPelnyOryg { get; set; } = string.Empty;
        public List<ResultDocument> KP { get; set; } = new List<ResultDocument>();
        public List<DropShippingOrder> PZ { get; set; } = new List<DropShippingOrder>();
        /// <summary>
        /// The only reference member without an initializer, so check it for null before reading
        /// it.
        /// </summary>
        public ErpDocument RW { get; set; }
        public string MsgBrakiZwrot { get; set; } = string.Empty;
        public bool IsUpdateShopStatus { get; set; }
        public bool Kompletacja { get; set; }
        public int EventID { get; set; }
    }
}
