// Stand-in for the data blocks of the Novitus fiscal printer driver (Novitus.NFPDrv), written from its callers
// (lormeVan.Fiscalization.Interface.Novitius), which marshal them to unmanaged memory for Api.ndrv_ioctrl.
// Text lengths follow the callers' comments (name 48, unit 6, quantity 12, tax letter 1).
using System.Runtime.InteropServices;

namespace Novitus.NFPDrv
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SerialPortParameters
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string com_name;
        public int BaudRate;
        public int ByteSize;
        public int StopBits;
        public int Parity;
        public int FlowControl;
        public int ReadTimeout;
        public int WriteTimeout;
        public int mTimeout;
        public int Thread;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InfoType
    {
        public int infoType;
    }

    /// <summary>Status read back from the printer: the tax rates A-G in hundredths of a percent.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ReadSTATUS
    {
        public int ptuA;
        public int ptuB;
        public int ptuC;
        public int ptuD;
        public int ptuE;
        public int ptuF;
        public int ptuG;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct StartReceipt
    {
        public int numberOfLines;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct Item
    {
        public int numberOfLine;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
        public string name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string unit;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string qtty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string ptu;
        public long price;
        public long brutto;
    }

    /// <summary>Closes a receipt: the total and the amount paid by each method (amounts in grosze).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct EndReceiptWithPaymentMethods1
    {
        public long sum;
        public int fCash;
        public long cash;
        public int fCard;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string cardName;
        public long card;
        public int fCheque;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string chequeName;
        public long cheque;
        public int fBon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string bonName;
        public long bon;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AbortTransaction
    {
        public int reserved;
    }
}
