// Stand-in for the document library of the nexo .NET SDK (InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe): a picture or
// other file attached to a product.
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;

namespace InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe
{
    public interface IMediaDokument : InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy<MediaDokument>
    {
    }

    internal class ObiektMediaDokumentu : InsERT.Mox.ObiektyBiznesowe.ObiektBiznesowy<MediaDokument>, IMediaDokument
    {
        internal ObiektMediaDokumentu(Uchwyt uchwyt, MediaDokument dane) : base(uchwyt, dane) { }
    }
}
