/*
 * Request sending one photo for a product id, with DaneZdjecia holding the name, type, size,
 * default flag, raw bytes and a CRC value.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class DataPhotoDto
    {
        public int TowarId
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public DaneZdjecia dane
        {
            get;
            set;
        } = new DaneZdjecia();
    }


    public class DaneZdjecia
    {
        public string Nazwa
        {
            get;
            set;
        } = string.Empty;


        public string Typ
        {
            get;
            set;
        } = string.Empty;


        public int Rozmiar
        {
            get;
            set;
        }


        public bool Domyslne
        {
            get;
            set;
        }


        /// <summary>
        /// No initializer, so the byte array is null until set; Rozmiar is a separate int, and
        /// nothing here checks it against the array length.
        /// </summary>
        public byte[] Zdjecie
        {
            get;
            set;
        }


        /// <summary>
        /// Stored as an int; nothing in this class computes or verifies it against Zdjecie.
        /// </summary>
        public int CRC
        {
            get;
            set;
        }
    }
}
