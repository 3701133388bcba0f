/*
 * Declares the document statuses carried by SuDokument.StatusDokumentu.
 */
using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Status of a Subiekt GT document</summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.SubiektDokumentStatusEnum")]
    public enum SubiektDokumentStatusEnum
    {
        /// <summary>
        /// Values start at 1, so default(SubiektDokumentStatusEnum), which is 0, matches no named
        /// status.
        /// </summary>
        gtaSubiektDokumentStatusOdlozony = 1,
        gtaSubiektDokumentStatusWywolany = 2,
        gtaSubiektDokumentStatusWywolanyNa = 3,
        gtaSubiektDokumentStatusAnulowany = 4,
    }
}
