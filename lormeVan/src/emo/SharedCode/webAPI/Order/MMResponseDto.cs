/*
 * Adds Linias, which starts empty, to everything inherited from ResponseDto.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Order
{
    public class MMResponseDto : ResponseDto
    {
        public List<Dokumenty.LiniaMM> Linias { get; set; } = new List<Dokumenty.LiniaMM>();
    }
}
