/*
 * Seven integer constants numbered 1 through 7, one per program name, with no behaviour of their
 * own.
 */
namespace bralaVik.Programy
{
    public class ERP
    {
        public const int SubiektGT = 1;
        public const int Nexo = 2;
        public const int WFMAG = 3;
        public const int A2C = 4;
        public const int SferaGT = 5;
        public const int Navireo = 6;
        public const int WebAPI = 7;
    }
}
