/*
 * Attaches hover help text to the controls of this settings form through one ToolTip component. A
 * single private method makes one SetToolTip call per control, in a fixed top-to-bottom order with
 * no branches. Each text comes from the statically imported tE1kD1vbB, called with an int built
 * from constant integer arithmetic. Multi-line texts are made by joining several such results with
 * Environment.NewLine. The method uses only the form's toolTip field and the control fields it
 * annotates, so it must run after those fields exist. A control passed more than once keeps only
 * the text from its last call.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using static SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Registers tooltip text for every listed control on this.toolTip, one statement per
        /// control, with no loops or conditions, so each run repeats the same sequence. All control
        /// fields and this.toolTip must already be non-null. A null toolTip throws
        /// NullReferenceException at the first call, and an exception partway through leaves the
        /// remaining controls without text. Calling the method again only reassigns the same texts,
        /// because SetToolTip replaces any text already stored for a control.
        /// </summary>
        private void ToolTip()
        {
            // Every line follows this shape. The (Control) cast selects
            // ToolTip.SetToolTip(Control, string). The int argument is a constant expression, so
            // the compiler evaluates it and tE1kD1vbB receives a fixed value. Only the tE1kD1vbB
            // call and the registration happen at run time.
            this.toolTip.SetToolTip((Control)this.label31, tE1kD1vbB(1979172865 ^ 1978996313));
            // Constant expressions that overflow int do not compile unless unchecked allows
            // wrap-around. Here 296782995 - 122234325 stays in range, so unchecked changes nothing
            // and the difference is XORed with the right operand. The same subtraction recurs in
            // later calls, where only the right-hand XOR operand differs.
            this.toolTip.SetToolTip((Control)this.cBDostepnosc, tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174438630));
            // Two negative constants XORed give a non-negative result, because their sign bits
            // cancel. For example, -1 ^ -2 is 1. The result is evaluated once at compile time.
            this.toolTip.SetToolTip((Control)this.lblJest, tE1kD1vbB(-540666522 ^ -540751324));
            // The combo box gets its own text. A tooltip shows only while the pointer is over the
            // control it was registered for, so neighbouring controls each need their own call.
            this.toolTip.SetToolTip((Control)this.cbProdDostCzas, tE1kD1vbB(1985284773 ^ 1985467879));
            // A three-operand XOR groups left to right: the first two constants combine, then the
            // third joins in. For example, 5 ^ 3 ^ 6 is (5 ^ 3) ^ 6 = 6 ^ 6 = 0. The same first
            // pair recurs in several later calls, where only the third operand changes.
            this.toolTip.SetToolTip((Control)this.label53, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755229354));
            this.toolTip.SetToolTip((Control)this.cbProdNieCzas, tE1kD1vbB(1595347558 ^ 1595273854));
            // The two tE1kD1vbB results are joined with Environment.NewLine, giving a two-line
            // tooltip. On Windows, NewLine is a carriage return plus line feed, which the tooltip
            // renders as a line break. The + operators here concatenate strings from left to
            // right.
            this.toolTip.SetToolTip((Control)this.butUsunCzasRealizacji, tE1kD1vbB(-3362705 ^ -3256135) + Environment.NewLine + tE1kD1vbB(-2009563713 ^ -2009424673));
            this.toolTip.SetToolTip((Control)this.butZaladujCzasRealizacji, tE1kD1vbB(-47209503 ^ -47365731));
            this.toolTip.SetToolTip((Control)this.rBszybka, tE1kD1vbB(-2057204463 ^ -2057081291));
            // Shift binds tighter than ^, so the left constant is shifted by 4 first and then
            // XORed. A left shift on int drops the bits pushed past bit 31, and this can flip the
            // sign. For example, 0x10000000 << 4 is 0. Shifts never raise overflow errors, so no
            // unchecked is needed.
            this.toolTip.SetToolTip((Control)this.rBprzyrost, tE1kD1vbB(-416782171 << 4 ^ 1921280296));
            // A left shift by 5 multiplies by 32 and discards the high bits that no longer fit, so
            // the sign of the shifted value is not guaranteed to match the literal's sign.
            this.toolTip.SetToolTip((Control)this.rBdokladna, tE1kD1vbB(-1497657066 << 5 ^ -680476394));
            this.toolTip.SetToolTip((Control)this.rbPozycjaDoSklepuInternetowego, tE1kD1vbB(-1830681483 ^ -1830756261));
            // Right-shifting a positive int fills the top bits with zeros, so 8 >> 1 is 4. The
            // shifted value is then XORed with the right operand.
            this.toolTip.SetToolTip((Control)this.rbPozycjaDoSprzedazyMobilnej, tE1kD1vbB(1678270698 >> 5 ^ 52602377));
            // On a negative int, >> is arithmetic and copies the sign bit into the vacated
            // positions. So -8 >> 1 is -4, not a large positive number, and the XOR that follows
            // works on that negative value.
            this.toolTip.SetToolTip((Control)this.rbPozycjaDoSprzedazyAukcji, tE1kD1vbB(-373318195 >> 4 ^ -23520198));
            // Calls with a single tE1kD1vbB result produce a one-line tooltip. Long single strings
            // are wrapped only as the tooltip's own layout decides.
            this.toolTip.SetToolTip((Control)this.chkTylkoZaktualizowane, tE1kD1vbB(966691969 ^ 966552131));
            this.toolTip.SetToolTip((Control)this.chkProduktRoznica, tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174424418));
            // Another two-line text, built from two separate tE1kD1vbB calls. Each part is
            // computed independently, so changing one argument affects only that line of the
            // tooltip.
            this.toolTip.SetToolTip((Control)this.chkSendStany, tE1kD1vbB(667917889 ^ 667776853) + Environment.NewLine + tE1kD1vbB(-34411985 ^ -34602977));
            // The subtraction inside unchecked stays within int range. Its difference is the left
            // XOR operand, and the same difference reappears in several later calls.
            this.toolTip.SetToolTip((Control)this.chkUkryjProdukty, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595809007));
            // Subtracting a positive constant from a negative one could underflow, but -128517176
            // - 580827904 stays above int.MinValue, so nothing wraps before the XOR.
            this.toolTip.SetToolTip((Control)this.chkNiezaktualizowane, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709186310));
            // unchecked(-(-1470338461)) negates a negative literal, giving the positive value
            // before the second line's XOR. Negation overflows only for int.MinValue, which does
            // not appear here.
            this.toolTip.SetToolTip((Control)this.chkStanBezRezerwacji, tE1kD1vbB(1301142372 ^ 1301231148) + Environment.NewLine + tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470199873));
            // The bitwise complement ~x equals -x - 1 for int. For example, ~5 is -6 and ~-6 is 5.
            // The complemented constant is then XORed with the right operand.
            this.toolTip.SetToolTip((Control)this.lblIleSzybka, tE1kD1vbB(-927900915 ^ -927747063) + Environment.NewLine + tE1kD1vbB(~-1047045516 ^ 1047153213));
            this.toolTip.SetToolTip((Control)this.label55, tE1kD1vbB(-1662317388 ^ -1662386974));
            // This line and the next pass the identical expression, so the label and the up-down
            // control each get the result of a tE1kD1vbB call with the same int. Editing one
            // without the other makes their texts diverge.
            this.toolTip.SetToolTip((Control)this.lbMaxRequestsPerMinute, tE1kD1vbB(unchecked(-(479273570)) ^ -479449946));
            // Same argument as the label above. Hovering either control therefore goes through the
            // same tE1kD1vbB input.
            this.toolTip.SetToolTip((Control)this.nUpDMaxRequestsPerMinute, tE1kD1vbB(unchecked(-(479273570)) ^ -479449946));
            // The left XOR operand -3362705 is shared with butUsunCzasRealizacji's first line and
            // several later calls. Only the right operand separates these texts.
            this.toolTip.SetToolTip((Control)this.chkZeroPrice, tE1kD1vbB(-3362705 ^ -3259299));
            this.toolTip.SetToolTip((Control)this.chkStanMinimalny, tE1kD1vbB(~-951040804 ^ 950881881));
            // Three results joined by two NewLines make a three-line tooltip. No line break
            // follows the last part.
            this.toolTip.SetToolTip((Control)this.chkAddOnlyNewProduct, tE1kD1vbB(653655217 >> 2 ^ 163547544) + Environment.NewLine + tE1kD1vbB(-270990801 >> 4 ^ -16816380) + Environment.NewLine + tE1kD1vbB(unchecked(-(1704445409)) ^ -1704276503));
            // Three-line text. The middle argument comes from an unchecked sum of two large
            // negative constants, which lies below int.MinValue and compiles only because
            // unchecked lets it wrap to a positive value before the XOR.
            this.toolTip.SetToolTip((Control)this.lbMaxQty, tE1kD1vbB(1080738299 ^ 1080572265) + Environment.NewLine + tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410493715) + Environment.NewLine + tE1kD1vbB(1111395264 ^ 1111257628));
            // The three parts are evaluated in order. Each tE1kD1vbB call completes before its
            // result is concatenated, so an exception in any part stops the whole method at this
            // line.
            this.toolTip.SetToolTip((Control)this.lbReplaceMaxQty, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001453995) + Environment.NewLine + tE1kD1vbB(1007504707 ^ 1007662677) + Environment.NewLine + tE1kD1vbB(1979172865 ^ 1979003943));
            // The first argument shifts a positive constant right by 6, discarding its low six
            // bits. The second takes a bitwise complement, and the third negates a negative
            // literal. All three fold to fixed ints at compile time.
            this.toolTip.SetToolTip((Control)this.nUDmaxQty, tE1kD1vbB(2036327462 >> 6 ^ 31950594) + Environment.NewLine + tE1kD1vbB(~-126236073 ^ 126143624) + Environment.NewLine + tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461228386));
            // Three-line tooltip for the up-down control. Its first argument uses unchecked
            // negation of a positive literal, which cannot overflow.
            this.toolTip.SetToolTip((Control)this.nUpDReplaceMaxQty, tE1kD1vbB(unchecked(-(1704445409)) ^ -1704279901) + Environment.NewLine + tE1kD1vbB(-901068634 ^ -901237840) + Environment.NewLine + tE1kD1vbB(-1028414572 >> 1 ^ -514118164));
            // This string ends with Environment.NewLine after its second part, so the tooltip text
            // carries a trailing line break. The next call for nUDReserveForComponents has the
            // same shape.
            this.toolTip.SetToolTip((Control)this.nUpDProductReserve, tE1kD1vbB(2033471087 ^ 2033627829) + Environment.NewLine + tE1kD1vbB(665895765 ^ 665992913) + Environment.NewLine);
            // Like the previous call, two parts plus a trailing Environment.NewLine. The first
            // argument arithmetic-shifts a negative constant right by 4, so it stays negative
            // before the XOR.
            this.toolTip.SetToolTip((Control)this.nUDReserveForComponents, tE1kD1vbB(-373318195 >> 4 ^ -23525478) + Environment.NewLine + tE1kD1vbB(-581087143 ^ -580932131) + Environment.NewLine);
            this.toolTip.SetToolTip((Control)this.nUDPackageLastDays, tE1kD1vbB(-273518104 ^ -273641750));
            this.toolTip.SetToolTip((Control)this.cbPackStatus, tE1kD1vbB(-47209503 ^ -47358929));
            this.toolTip.SetToolTip((Control)this.cbChangeShopStatus, tE1kD1vbB(-1150225528 ^ -1150028832));
            // -1647623254 >> 5 keeps the sign bit, so the left operand is negative. The same
            // shifted constant appears in several other calls with different right operands.
            this.toolTip.SetToolTip((Control)this.cbDefaultExportOrderChannel, tE1kD1vbB(-1647623254 >> 5 ^ -51553527) + Environment.NewLine + tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930722613));
            // Two lines. The second argument negates a positive literal inside unchecked; that
            // cannot overflow, so the keyword has no effect there.
            this.toolTip.SetToolTip((Control)this.lblExportDomyslnyKanalSprzedazy, tE1kD1vbB(-34411985 ^ -34477253) + Environment.NewLine + tE1kD1vbB(unchecked(-(938135383)) ^ -938069331));
            // cbFlagaBraki gets text here and again two calls below. SetToolTip stores one text
            // per control, so the later call replaces this one and this text is never shown.
            this.toolTip.SetToolTip((Control)this.cbFlagaBraki, tE1kD1vbB(-290642341 ^ -290577235));
            this.toolTip.SetToolTip((Control)this.cbPayFlagCurrent, tE1kD1vbB(-409491343 >> 4 ^ -25528057));
            // This second registration for cbFlagaBraki runs after the first one, so its text is
            // the one that stays.
            this.toolTip.SetToolTip((Control)this.cbFlagaBraki, tE1kD1vbB(-2009563713 ^ -2009368263));
            // The XOR of two close positive constants is a small non-negative number, since their
            // high bits cancel.
            this.toolTip.SetToolTip((Control)this.chkFlagazProduktu, tE1kD1vbB(1328130414 ^ 1328196686));
            this.toolTip.SetToolTip((Control)this.chkDoNotChangeFlagOrdersCompletely, tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435134801));
            this.toolTip.SetToolTip((Control)this.chkDoNotChangeFlagIfItIsSet, tE1kD1vbB(-2057204463 ^ -2057139251));
            // The shifted constant -416782171 << 4 is also used for rBprzyrost and later controls.
            // Only the right XOR operand changes between them.
            this.toolTip.SetToolTip((Control)this.chkCacheProduct, tE1kD1vbB(-416782171 << 4 ^ 1921355248));
            // ~1696788732 is negative, because the complement of a positive int is -x - 1. It is
            // XORed with a negative right operand, so the signs cancel.
            this.toolTip.SetToolTip((Control)this.chkCacheVariantProduct, tE1kD1vbB(~1696788732 ^ -1696725493));
            this.toolTip.SetToolTip((Control)this.chkRemoveNotExistsProducts, tE1kD1vbB(301014465 ^ 301078343));
            // Labels are registered separately from input controls. A label's text appears only
            // while hovering the label itself.
            this.toolTip.SetToolTip((Control)this.label62, tE1kD1vbB(-65277589 ^ -65471765));
            this.toolTip.SetToolTip((Control)this.cbKategoriaDomyslna, tE1kD1vbB(-979295373 ^ -979228429));
            // unchecked(128183543 + 1318671241) stays below int.MaxValue, so no wrap occurs before
            // the XOR.
            this.toolTip.SetToolTip((Control)this.label27, tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446923498));
            this.toolTip.SetToolTip((Control)this.cbNazwaProduktu, tE1kD1vbB(-1647623254 >> 5 ^ -51554697));
            this.toolTip.SetToolTip((Control)this.lbSymbol, tE1kD1vbB(-1662317388 ^ -1662516850));
            this.toolTip.SetToolTip((Control)this.cbSymbol, tE1kD1vbB(-1325884712 ^ -1325688862));
            this.toolTip.SetToolTip((Control)this.label67, tE1kD1vbB(1328130414 ^ 1328195426));
            // -89649965 << 2 multiplies by 4 and stays within int range here, so no high bits are
            // lost before the XOR.
            this.toolTip.SetToolTip((Control)this.cbOpis, tE1kD1vbB(-89649965 << 2 ^ -358400704));
            // unchecked(-1654867668 + -390412508) stays just above int.MinValue, so the sum does
            // not wrap.
            this.toolTip.SetToolTip((Control)this.lbKrotkiOpis, tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045473148));
            // unchecked(2103636848 - -1552405244) adds two large positives and exceeds
            // int.MaxValue. unchecked lets the result wrap to a negative value, which is why the
            // right XOR operand is also negative.
            this.toolTip.SetToolTip((Control)this.cbKrotkiOpis, tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638990152));
            this.toolTip.SetToolTip((Control)this.cBcenaDetal, tE1kD1vbB(665895765 ^ 666094847));
            this.toolTip.SetToolTip((Control)this.label28, tE1kD1vbB(unchecked(-(-267271448)) ^ 267203250));
            // Two-line tooltip for the combo box. The label on the next call gets its own two-line
            // text from different arguments.
            this.toolTip.SetToolTip((Control)this.cBcenaHurt, tE1kD1vbB(1979172865 ^ 1978980539) + Environment.NewLine + tE1kD1vbB(324170146 ^ 324100196));
            this.toolTip.SetToolTip((Control)this.label29, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709144462) + Environment.NewLine + tE1kD1vbB(1080738299 ^ 1080676413));
            this.toolTip.SetToolTip((Control)this.lblCenaSRP, tE1kD1vbB(-923388974 ^ -923459100));
            this.toolTip.SetToolTip((Control)this.cBcenaSRP, tE1kD1vbB(~-1558996252 ^ 1559197485));
            this.toolTip.SetToolTip((Control)this.label30, tE1kD1vbB(1872441018 ^ 1872248294));
            this.toolTip.SetToolTip((Control)this.cBcenaPromo, tE1kD1vbB(~1977600581 ^ -1977407770));
            this.toolTip.SetToolTip((Control)this.lblWagaPro, tE1kD1vbB(966691969 ^ 966629615));
            // 753739237 << 3 pushes bits past bit 31. Those bits are discarded, so the shifted
            // value is not eight times the literal.
            this.toolTip.SetToolTip((Control)this.cBWagaProd, tE1kD1vbB(753739237 << 3 ^ 1735015238));
            this.toolTip.SetToolTip((Control)this.lbProducent, tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062614700));
            // unchecked(-1639282212 + -1865681284): the sum falls below int.MinValue and wraps to
            // a positive value, which is then XORed with a positive operand.
            this.toolTip.SetToolTip((Control)this.chkEksportBrutto, tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 789943832));
            this.toolTip.SetToolTip((Control)this.chkEksportZdjecia, tE1kD1vbB(unchecked(-(938135383)) ^ -938072139) + Environment.NewLine + tE1kD1vbB(378753358 ^ 378553992));
            this.toolTip.SetToolTip((Control)this.chkEksportTylkoStan, tE1kD1vbB(~1581932733 ^ -1581873172));
            this.toolTip.SetToolTip((Control)this.chkBezZestawu, tE1kD1vbB(1713997955 ^ 1714065835));
            this.toolTip.SetToolTip((Control)this.chkSymbolFK, tE1kD1vbB(328089985 ^ 328030309));
            this.toolTip.SetToolTip((Control)this.chkIAIOrderReservation, tE1kD1vbB(1872441018 ^ 1872246190));
            // unchecked(-1587929863 + -342989866) stays within range, so unchecked changes nothing
            // there. The second part is a separate XOR of two positive constants.
            this.toolTip.SetToolTip((Control)this.chkSzukajPoKodzieKreskowym, tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930715947) + Environment.NewLine + tE1kD1vbB(1007504707 ^ 1007571451));
            this.toolTip.SetToolTip((Control)this.chkUpdateWithOutAttribute, tE1kD1vbB(-1906105330 ^ -1906296530));
            this.toolTip.SetToolTip((Control)this.chkRedCartUpdateProductsSameSKU, tE1kD1vbB(2022283329 ^ 2022344439));
            this.toolTip.SetToolTip((Control)this.cbEmoStan, tE1kD1vbB(~-1942949699 ^ 1942753450));
            this.toolTip.SetToolTip((Control)this.cbVirtualField, tE1kD1vbB(2144075193 ^ 2143870317));
            this.toolTip.SetToolTip((Control)this.cbDostawcazPola, tE1kD1vbB(-901068634 ^ -901125476));
            this.toolTip.SetToolTip((Control)this.cbUseDefaultNotifyField, tE1kD1vbB(unchecked(-807815001 - -2023761663) ^ 1216019670));
            // The left-shifted constant -1497657066 << 5 is shared with rBdokladna and several
            // later calls. Each differs only in the right operand.
            this.toolTip.SetToolTip((Control)this.lbSposobLiczeniaKompletow, tE1kD1vbB(-1497657066 << 5 ^ -680458574));
            this.toolTip.SetToolTip((Control)this.cbSposobLiczenieKompletow, tE1kD1vbB(738350692 ^ 738292246));
            // Two lines. The second argument repeats the wrapped negative sum from lbMaxQty's
            // middle line with a different XOR operand.
            this.toolTip.SetToolTip((Control)this.chkMultipliWarehouse, tE1kD1vbB(-1203989195 ^ -1203785237) + Environment.NewLine + tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410419169));
            this.toolTip.SetToolTip((Control)this.chkChangeSKU, tE1kD1vbB(328089985 ^ 328034303));
            this.toolTip.SetToolTip((Control)this.cbOtherSKU, tE1kD1vbB(~-1558996252 ^ 1559184359));
            this.toolTip.SetToolTip((Control)this.chkChangeJM, tE1kD1vbB(2033471087 ^ 2033673833));
            this.toolTip.SetToolTip((Control)this.cbOtherJM, tE1kD1vbB(2062675021 ^ 2062730463));
            this.toolTip.SetToolTip((Control)this.chkVirtualField, tE1kD1vbB(1111395264 ^ 1111335532));
            this.toolTip.SetToolTip((Control)this.chkCzyNazwa, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595923919));
            this.toolTip.SetToolTip((Control)this.chkCzyOpis, tE1kD1vbB(-1150225528 ^ -1150035658));
            this.toolTip.SetToolTip((Control)this.chkCzyKrotkiOpis, tE1kD1vbB(-266244901 ^ -266188827));
            this.toolTip.SetToolTip((Control)this.chkCzySEO, tE1kD1vbB(-265719740 ^ -265659498));
            // unchecked(1967875567 + 721322830) exceeds int.MaxValue and wraps to a negative value
            // before the XOR with a negative constant.
            this.toolTip.SetToolTip((Control)this.chkCzyProducent, tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605712543));
            this.toolTip.SetToolTip((Control)this.chkCzyKategoria, tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461274200));
            this.toolTip.SetToolTip((Control)this.chkCzyVAT, tE1kD1vbB(738350692 ^ 738294538));
            this.toolTip.SetToolTip((Control)this.chkCzyJM, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755275594));
            // -1506646014 << 6 drops the top six bits of the literal. The result's sign comes from
            // what was bit 25 before the shift.
            this.toolTip.SetToolTip((Control)this.chkCzyCena, tE1kD1vbB(-1506646014 << 6 ^ -1936118260));
            this.toolTip.SetToolTip((Control)this.chkCzyCenaSRP, tE1kD1vbB(~1696788732 ^ -1696718819));
            this.toolTip.SetToolTip((Control)this.chkCzyStan, tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062603866));
            this.toolTip.SetToolTip((Control)this.chkPrzeliczMaseNaKg, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001340705));
            this.toolTip.SetToolTip((Control)this.chkCzyWaga, tE1kD1vbB(unchecked(-(-1200021013)) ^ 1199959787));
            this.toolTip.SetToolTip((Control)this.chkCzyEAN, tE1kD1vbB(1199695868 ^ 1199756928));
            // Three-operand XOR starting with a positive and a negative constant. The pair
            // combines first, and the third operand is then XORed in.
            this.toolTip.SetToolTip((Control)this.chkCzyWidok, tE1kD1vbB(1614874753 ^ -161470050 ^ -1776151805));
            this.toolTip.SetToolTip((Control)this.chkCzyDostepnosci, tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470146347));
            this.toolTip.SetToolTip((Control)this.chkCzyCzasDostepnosci, tE1kD1vbB(-265719740 ^ -265665770));
            this.toolTip.SetToolTip((Control)this.chkCzyPriorytety, tE1kD1vbB(~-1047045516 ^ 1047238243));
            this.toolTip.SetToolTip((Control)this.chkCzyWymiary, tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 789951524));
            // unchecked(1404554194 + 1722664170) overflows int and wraps negative. This matches
            // the negative right XOR operand.
            this.toolTip.SetToolTip((Control)this.chkCzyVATSzybka, tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167677956));
            this.toolTip.SetToolTip((Control)this.chkCzyCenaSzybka, tE1kD1vbB(974508747 ^ 974579459));
            this.toolTip.SetToolTip((Control)this.chkCzySRPSzybka, tE1kD1vbB(unchecked(-(938135383)) ^ -938080527));
            this.toolTip.SetToolTip((Control)this.chkCzyStanSzybka, tE1kD1vbB(328089985 ^ 328038237));
            this.toolTip.SetToolTip((Control)this.chkCzyWidokSzybka, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755282398));
            this.toolTip.SetToolTip((Control)this.chkCzyStatusSzybka, tE1kD1vbB(-1284254207 ^ -1284447753));
            this.toolTip.SetToolTip((Control)this.chkCzyCzasSzybka, tE1kD1vbB(753739237 << 3 ^ 1735006136));
            this.toolTip.SetToolTip((Control)this.chkCzyPolecany, tE1kD1vbB(unchecked(-(479273570)) ^ -479337286));
            // Two-line text with two independent tE1kD1vbB calls joined by Environment.NewLine.
            this.toolTip.SetToolTip((Control)this.chkCzyDodatkoweOpcjeProduktu, tE1kD1vbB(-1664389783 ^ -1664592707) + Environment.NewLine + tE1kD1vbB(1595347558 ^ 1595156698));
            this.toolTip.SetToolTip((Control)this.chkSklepPlatnosciPobierzTylkoNiewyslane, tE1kD1vbB(1301142372 ^ 1301209276) + Environment.NewLine + tE1kD1vbB(-1128437972 ^ -1128375366));
            // The text box gets a tooltip of its own. Nothing here links it to the up-down control
            // registered next.
            this.toolTip.SetToolTip((Control)this.txtSklepPlatnosciPobierzDokumentySprzedDni, tE1kD1vbB(-927900915 ^ -927832475));
            this.toolTip.SetToolTip((Control)this.nUPSklepPlatnosciPobierzDniWstecz, tE1kD1vbB(unchecked(-(-267271448)) ^ 267190384));
            this.toolTip.SetToolTip((Control)this.txtMiejsce, tE1kD1vbB(unchecked(-(-1200021013)) ^ 1199956133));
            this.toolTip.SetToolTip((Control)this.txtPrefiks, tE1kD1vbB(1110435163 >> 1 ^ 555011463));
            this.toolTip.SetToolTip((Control)this.txtWyroznik, tE1kD1vbB(unchecked(-(938135383)) ^ -938078451));
            this.toolTip.SetToolTip((Control)this.txtAllegroKonto, tE1kD1vbB(~1581932733 ^ -1581850822));
            this.toolTip.SetToolTip((Control)this.chkPrefix, tE1kD1vbB(1110435163 >> 1 ^ 555004803));
            this.toolTip.SetToolTip((Control)this.cbReservationType, tE1kD1vbB(-901068634 ^ -901150446));
            this.toolTip.SetToolTip((Control)this.chkEnableUnit, tE1kD1vbB(2022283329 ^ 2022365809));
            this.toolTip.SetToolTip((Control)this.chkZamUpdate, tE1kD1vbB(295008399 ^ 295057923));
            this.toolTip.SetToolTip((Control)this.chkWithoutLines, tE1kD1vbB(unchecked(-(938135383)) ^ -938052863));
            this.toolTip.SetToolTip((Control)this.chkZamBrutto, tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435118119));
            // -1696671346 >> 6 is an arithmetic shift of a negative constant, so the result stays
            // negative and is XORed with another negative constant.
            this.toolTip.SetToolTip((Control)this.chkNiedodawajProZam, tE1kD1vbB(-1696671346 >> 6 ^ -26722738) + Environment.NewLine + tE1kD1vbB(-2057204463 ^ -2057122913));
            this.toolTip.SetToolTip((Control)this.chkBlokujProdukt, tE1kD1vbB(-923388974 ^ -923437788));
            // unchecked(-1841174954 + -2054088020) falls below int.MinValue and wraps to a
            // positive value before the XOR.
            this.toolTip.SetToolTip((Control)this.chkMM, tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399525572));
            this.toolTip.SetToolTip((Control)this.chkMMPrzezSfera, tE1kD1vbB(51277828 ^ 51198232));
            this.toolTip.SetToolTip((Control)this.chkMMOneToOne, tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461264436));
            this.toolTip.SetToolTip((Control)this.chkSklepInternetowy, tE1kD1vbB(~-1558996252 ^ 1559179255));
            this.toolTip.SetToolTip((Control)this.chkZamZaliczka, tE1kD1vbB(~-1047045516 ^ 1047260799));
            // Four parts joined by three NewLines make a four-line tooltip. The parts are
            // evaluated left to right, one tE1kD1vbB call each.
            this.toolTip.SetToolTip((Control)this.chkRozbijSkladniki, tE1kD1vbB(-923388974 ^ -923435170) + Environment.NewLine + tE1kD1vbB(-1497657066 << 5 ^ -680431716) + Environment.NewLine + tE1kD1vbB(216684636 ^ 216602210) + Environment.NewLine + tE1kD1vbB(-995487063 ^ -995533727));
            // unchecked(786017094 + 1356311119) stays just below int.MaxValue, so it does not
            // wrap. The second part shifts a negative constant left by 3, which can lose its high
            // bits.
            this.toolTip.SetToolTip((Control)this.chkBreakTheKitSetByPercentage, tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142378549) + Environment.NewLine + tE1kD1vbB(-157748136 << 3 ^ -1262161274));
            this.toolTip.SetToolTip((Control)this.chkVATzZestawu, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709160564));
            // chkSzukajPoEAN is registered here and again further down. The later call replaces
            // this text, so only the later one is shown.
            this.toolTip.SetToolTip((Control)this.chkSzukajPoEAN, tE1kD1vbB(19939790 ^ 20124550));
            this.toolTip.SetToolTip((Control)this.chkKursSubiekt, tE1kD1vbB(-1128437972 ^ -1128385492));
            this.toolTip.SetToolTip((Control)this.chkVATzSubiekt, tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167670140));
            this.toolTip.SetToolTip((Control)this.chkJednostkaSubiekt, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755256906));
            this.toolTip.SetToolTip((Control)this.chkUslugaJednorazowa, tE1kD1vbB(1678270698 >> 5 ^ 52631245));
            this.toolTip.SetToolTip((Control)this.rbJednorazowaSymbol, tE1kD1vbB(-84496049 ^ -84547701));
            this.toolTip.SetToolTip((Control)this.rbJednorazowaNazwa, tE1kD1vbB(-995487063 ^ -995539701));
            this.toolTip.SetToolTip((Control)this.chkZamBezPlatnosci, tE1kD1vbB(378753358 ^ 378538468));
            this.toolTip.SetToolTip((Control)this.chkExceededSymbol, tE1kD1vbB(unchecked(-(938135383)) ^ -938055347));
            this.toolTip.SetToolTip((Control)this.chkZestawJezeliNiema, tE1kD1vbB(324170146 ^ 324086428));
            this.toolTip.SetToolTip((Control)this.chkCheckERPNumber, tE1kD1vbB(653655217 >> 2 ^ 163456208));
            this.toolTip.SetToolTip((Control)this.chkTranslacjaJednostek, tE1kD1vbB(-1128437972 ^ -1128384144));
            // unchecked(855535785 + -1107508994) adds values of opposite sign, which can never
            // overflow int, so unchecked has no effect there.
            this.toolTip.SetToolTip((Control)this.chkMontazKompletow, tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -252154171));
            this.toolTip.SetToolTip((Control)this.chkMKompletowPodKonfig, tE1kD1vbB(2033471087 ^ 2033659509));
            this.toolTip.SetToolTip((Control)this.chkMKompletowSpozaZam, tE1kD1vbB(-265719740 ^ -265678400));
            this.toolTip.SetToolTip((Control)this.chkRozbicieRotacjaZam, tE1kD1vbB(966691969 ^ 966651413));
            this.toolTip.SetToolTip((Control)this.chkMMzOdlozonymSkMag, tE1kD1vbB(-319841380 ^ -320014270));
            this.toolTip.SetToolTip((Control)this.chkMMzSkutkiemNaZrodl, tE1kD1vbB(-273518104 ^ -273607412));
            this.toolTip.SetToolTip((Control)this.chkBezSymbolu, tE1kD1vbB(-1284254207 ^ -1284460477));
            // unchecked(-522037702 + -1150407497) remains above int.MinValue, so the sum is used
            // as is.
            this.toolTip.SetToolTip((Control)this.chkAlwaysOrderId, tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672223361));
            this.toolTip.SetToolTip((Control)this.chkValidateNIP, tE1kD1vbB(1110435163 >> 1 ^ 554998509));
            this.toolTip.SetToolTip((Control)this.chkUpdatedOnlyPaid, tE1kD1vbB(-1497657066 << 5 ^ -680441266));
            this.toolTip.SetToolTip((Control)this.chkUpdatedOnlyStatus, tE1kD1vbB(~1058333374 ^ -1058507683));
            this.toolTip.SetToolTip((Control)this.lbSkladnikiWykluczenia, tE1kD1vbB(473096285 ^ -2070245686 ^ -1733621967));
            this.toolTip.SetToolTip((Control)this.label3, tE1kD1vbB(653655217 >> 2 ^ 163451936));
            this.toolTip.SetToolTip((Control)this.label9, tE1kD1vbB(-901068634 ^ -901143684));
            this.toolTip.SetToolTip((Control)this.label11, tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399535150));
            // Three-line tooltip. The middle part uses -89649965 << 2, the same shifted constant
            // as cbOpis but with a different XOR operand.
            this.toolTip.SetToolTip((Control)this.chkPodmienMagazyn, tE1kD1vbB(941202851 ^ 941289541) + Environment.NewLine + tE1kD1vbB(-89649965 << 2 ^ -358392428) + Environment.NewLine + tE1kD1vbB(51277828 ^ 51191666));
            this.toolTip.SetToolTip((Control)this.chkUwzglednijRezerwacjePrzyPodmianie, tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062620204));
            this.toolTip.SetToolTip((Control)this.label33, tE1kD1vbB(-1284254207 ^ -1284462863));
            this.toolTip.SetToolTip((Control)this.label34, tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969140908));
            // string.Concat with five arguments yields the same text as chaining + with the same
            // pieces. The compiler turns + chains on strings into Concat calls anyway.
            this.toolTip.SetToolTip((Control)this.label35, string.Concat(tE1kD1vbB(371333287 ^ 371288781), Environment.NewLine, tE1kD1vbB(unchecked(-(-267271448)) ^ 267210328), Environment.NewLine, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709151960)));
            // Three lines. The last argument shifts -408802824 left by 6, dropping the high bits
            // before the XOR.
            this.toolTip.SetToolTip((Control)this.txtPrefixProdukt, tE1kD1vbB(~1058333374 ^ -1058509013) + Environment.NewLine + tE1kD1vbB(unchecked(-(-172774076)) ^ 172958204) + Environment.NewLine + tE1kD1vbB(-408802824 << 6 ^ -393671200));
            this.toolTip.SetToolTip((Control)this.label64, tE1kD1vbB(-65277589 ^ -65502169));
            this.toolTip.SetToolTip((Control)this.lbDaysZD, tE1kD1vbB(-2035247926 ^ -2035031304));
            this.toolTip.SetToolTip((Control)this.chkZamLastId, tE1kD1vbB(2036327462 >> 6 ^ 31852904));
            // Another three-line Concat. Its parts reuse left XOR operands seen earlier, each with
            // a new right operand.
            this.toolTip.SetToolTip((Control)this.lbOrderSource, string.Concat(tE1kD1vbB(-1647623254 >> 5 ^ -51565159), Environment.NewLine, tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399538470), Environment.NewLine, tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930692167)));
            this.toolTip.SetToolTip((Control)this.txtSelectedOrderSource, tE1kD1vbB(~1696788732 ^ -1696696185) + Environment.NewLine + tE1kD1vbB(unchecked(-(1704445409)) ^ -1704246725) + Environment.NewLine + tE1kD1vbB(1301142372 ^ 1301193234));
            // unchecked(-986062092 - 2144366540) goes below int.MinValue and wraps to a positive
            // value, matching the positive right operand.
            this.toolTip.SetToolTip((Control)this.chkGroupOrders, tE1kD1vbB(1678270698 >> 5 ^ 52640449) + Environment.NewLine + tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164577102));
            // The three-operand XOR groups as (589082374 ^ -861085241) ^ -273467995. The first
            // pair recurs in several later calls.
            this.toolTip.SetToolTip((Control)this.chkAdresDostawydlaKontrahenta, tE1kD1vbB(589082374 ^ -861085241 ^ -273467995));
            this.toolTip.SetToolTip((Control)this.chkCompanyTaxNumber, tE1kD1vbB(-1008662170 ^ -1008568980));
            this.toolTip.SetToolTip((Control)this.chkGUS, tE1kD1vbB(-47209503 ^ -47391047));
            this.toolTip.SetToolTip((Control)this.chkDostawaVAT, tE1kD1vbB(1799170984 ^ 1799247246) + Environment.NewLine + tE1kD1vbB(-901068634 ^ -901138530));
            this.toolTip.SetToolTip((Control)this.chkTaxVies, tE1kD1vbB(-1350030969 ^ -1349801499));
            this.toolTip.SetToolTip((Control)this.chkBreakTheKitSetByPrice, tE1kD1vbB(753739237 << 3 ^ 1735044626));
            this.toolTip.SetToolTip((Control)this.chkWithOutSortID, tE1kD1vbB(-1497657066 << 5 ^ -680418504));
            this.toolTip.SetToolTip((Control)this.chkPodmienZamiennik, tE1kD1vbB(-416782171 << 4 ^ 1921321192));
            this.toolTip.SetToolTip((Control)this.chkBlockOrderOffStockWarehouse, tE1kD1vbB(-157748136 << 3 ^ -1262214880));
            // unchecked(-307871380 - 617890515) stays in range. The second line's left operand is
            // shared with label62 and later calls.
            this.toolTip.SetToolTip((Control)this.chkAddOrderPayment, tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925729825) + Environment.NewLine + tE1kD1vbB(-65277589 ^ -65505515));
            this.toolTip.SetToolTip((Control)this.chkOrderMultiWarehouse, tE1kD1vbB(unchecked(-(479273570)) ^ -479372612) + Environment.NewLine + tE1kD1vbB(-3362705 ^ -3196851));
            this.toolTip.SetToolTip((Control)this.label41, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755300974));
            this.toolTip.SetToolTip((Control)this.label63, tE1kD1vbB(-1014335870 >> 4 ^ -63230216));
            this.toolTip.SetToolTip((Control)this.label18, tE1kD1vbB(1199695868 ^ 1199730126));
            this.toolTip.SetToolTip((Control)this.label59, tE1kD1vbB(1595347558 ^ 1595185296) + Environment.NewLine + tE1kD1vbB(1985284773 ^ 1985380749));
            this.toolTip.SetToolTip((Control)this.label60, tE1kD1vbB(378753358 ^ 378592514));
            this.toolTip.SetToolTip((Control)this.chkRabatKontrahenta, tE1kD1vbB(371333287 ^ 371299739));
            this.toolTip.SetToolTip((Control)this.chkDetal, tE1kD1vbB(2144075193 ^ 2143842381));
            this.toolTip.SetToolTip((Control)this.chkPustyNipDetal, tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -639022942));
            this.toolTip.SetToolTip((Control)this.chkNieZaznaczajJakoDetalJesliNIPPusty, tE1kD1vbB(-979295373 ^ -979194641));
            this.toolTip.SetToolTip((Control)this.chkEdycjaKontr, tE1kD1vbB(~-1047045516 ^ 1047213565));
            this.toolTip.SetToolTip((Control)this.chkKontrahentNIPmail, tE1kD1vbB(unchecked(-(479273570)) ^ -479376134) + Environment.NewLine + tE1kD1vbB(-927900915 ^ -927806761) + Environment.NewLine + tE1kD1vbB(-65277589 ^ -65510867));
            this.toolTip.SetToolTip((Control)this.chkPoziomKontrahenta, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001382493));
            this.toolTip.SetToolTip((Control)this.chkPlatnoscKontrahent, tE1kD1vbB(-995487063 ^ -995522741));
            this.toolTip.SetToolTip((Control)this.chkAktualizacjaTelefonu, tE1kD1vbB(-1150225528 ^ -1150065310));
            // Three-line tooltip. Its last part uses the recurring -514442405 ^ -1983219735 pair
            // with a new third operand.
            this.toolTip.SetToolTip((Control)this.chkAktualizacjaTelefonuZawszeJakoPodstawowy, tE1kD1vbB(~-1558996252 ^ 1559231919) + Environment.NewLine + tE1kD1vbB(-923388974 ^ -923424114) + Environment.NewLine + tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755305576));
            this.toolTip.SetToolTip((Control)this.chkAllowChangeEmail, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709108808) + Environment.NewLine + tE1kD1vbB(301014465 ^ 301105549) + Environment.NewLine + tE1kD1vbB(1110435163 >> 1 ^ 554987395));
            this.toolTip.SetToolTip((Control)this.chkKontrahentAdresGlowny, tE1kD1vbB(~-1047045516 ^ 1047214323));
            this.toolTip.SetToolTip((Control)this.chkRabatyLEO, tE1kD1vbB(~-1942949699 ^ 1942786506));
            this.toolTip.SetToolTip((Control)this.chkPaczkomatAdres, tE1kD1vbB(-373318195 >> 4 ^ -23566738));
            this.toolTip.SetToolTip((Control)this.chkJednorazowy, tE1kD1vbB(-1575455216 ^ -1575233834));
            this.toolTip.SetToolTip((Control)this.chkKontrahentFirmaImieNazwisko, tE1kD1vbB(295008399 ^ 295098861));
            this.toolTip.SetToolTip((Control)this.chkCompaanyShopId, tE1kD1vbB(2030507795 ^ 2030351781));
            this.toolTip.SetToolTip((Control)this.chkSymboAutoSubiekt, tE1kD1vbB(2062675021 ^ 2062700513));
            this.toolTip.SetToolTip((Control)this.lbSymbolKontrahenta, tE1kD1vbB(~1977600581 ^ -1977380656));
            this.toolTip.SetToolTip((Control)this.txtWymusSymbolKontrahenta, tE1kD1vbB(1199695868 ^ 1199719062));
            this.toolTip.SetToolTip((Control)this.chkWymusSymbolKontrahenta, tE1kD1vbB(1031827399 ^ 1032046949));
            this.toolTip.SetToolTip((Control)this.chkWymusNieAdresKontr, tE1kD1vbB(1111395264 ^ 1111305400));
            this.toolTip.SetToolTip((Control)this.chkWymusbezNipu, tE1kD1vbB(-1575455216 ^ -1575231962));
            this.toolTip.SetToolTip((Control)this.chkOnlyCompany, tE1kD1vbB(1979172865 ^ 1978949907));
            this.toolTip.SetToolTip((Control)this.cBDefaultCurrency, tE1kD1vbB(295008399 ^ 295096611));
            // unchecked(-551948499 + 1225660693) mixes signs and cannot overflow. The result is a
            // positive left operand.
            this.toolTip.SetToolTip((Control)this.cBDefaultReport, tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 673948164));
            this.toolTip.SetToolTip((Control)this.chkDiscountPriceLevel, tE1kD1vbB(-1664389783 ^ -1664563601));
            this.toolTip.SetToolTip((Control)this.chkAdresNoChange, tE1kD1vbB(-266244901 ^ -266157931));
            this.toolTip.SetToolTip((Control)this.chkAdres2NoChange, tE1kD1vbB(-409491343 >> 4 ^ -25504165));
            this.toolTip.SetToolTip((Control)this.chkWithOutPhone, tE1kD1vbB(2030507795 ^ 2030353021));
            this.toolTip.SetToolTip((Control)this.chkUzyjMiejscaKontaktu, tE1kD1vbB(~1058333374 ^ -1058491593));
            this.toolTip.SetToolTip((Control)this.chkAddAlwaysDeliveryAddress, tE1kD1vbB(-540666522 ^ -540689684));
            this.toolTip.SetToolTip((Control)this.chkReplaceMainAddress, tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142430643));
            this.toolTip.SetToolTip((Control)this.chkWyszukajKontrahentaPoSymbolu, tE1kD1vbB(-47209503 ^ -47443207));
            this.toolTip.SetToolTip((Control)this.chkIsReplaceMail, tE1kD1vbB(unchecked(-(-267271448)) ^ 267227024));
            this.toolTip.SetToolTip((Control)this.txtReplaceEmail, tE1kD1vbB(2008260996 ^ 2008028030));
            this.toolTip.SetToolTip((Control)this.chkSearchPhone, tE1kD1vbB(47084210 ^ 47038926));
            this.toolTip.SetToolTip((Control)this.chkSearchAll, tE1kD1vbB(~1581932733 ^ -1581896530));
            this.toolTip.SetToolTip((Control)this.chkAllowChangeEmailAsDefaultContact, tE1kD1vbB(-1575455216 ^ -1575239020) + Environment.NewLine + tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045502082));
            this.toolTip.SetToolTip((Control)this.chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow, tE1kD1vbB(-2009563713 ^ -2009348047));
            this.toolTip.SetToolTip((Control)this.label4, tE1kD1vbB(-1350030969 ^ -1349804257));
            this.toolTip.SetToolTip((Control)this.cBStatusPrzyjecia, tE1kD1vbB(-581087143 ^ -580983103));
            this.toolTip.SetToolTip((Control)this.label5, tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -639012370));
            this.toolTip.SetToolTip((Control)this.cBStatusZakonczenia, tE1kD1vbB(1872441018 ^ 1872271672));
            this.toolTip.SetToolTip((Control)this.cBStatusUniewaznienia, tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045495160));
            this.toolTip.SetToolTip((Control)this.cBTagPoczatkowy, tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410444791));
            this.toolTip.SetToolTip((Control)this.cbTagUniewaznienia, tE1kD1vbB(2144075193 ^ 2143831825));
            this.toolTip.SetToolTip((Control)this.cbTagZakonczenia, tE1kD1vbB(-405565599 ^ -405785361));
            // cBStatusDownload is registered twice in a row. The next call replaces this text
            // right away, so this one never appears.
            this.toolTip.SetToolTip((Control)this.cBStatusDownload, tE1kD1vbB(2062675021 ^ 2062700691));
            // This call runs after the one above on the same control, so its text is the one
            // cBStatusDownload keeps.
            this.toolTip.SetToolTip((Control)this.cBStatusDownload, tE1kD1vbB(589082374 ^ -861085241 ^ -273419333));
            this.toolTip.SetToolTip((Control)this.lbStatusZamPobrania, tE1kD1vbB(unchecked(-(-1200021013)) ^ 1199923915));
            this.toolTip.SetToolTip((Control)this.butZaladujStatusy, tE1kD1vbB(-1664389783 ^ -1664560291) + Environment.NewLine + tE1kD1vbB(-1765373311 ^ -1765460935));
            // Here unchecked wraps the whole expression. It governs the integer + and ^ inside
            // both arguments but has no effect on the string concatenation. Inside each argument,
            // + binds tighter than ^, so the sum is formed before the XOR.
            this.toolTip.SetToolTip((Control)this.chkMail, unchecked(tE1kD1vbB(-1144847149 + -198773978 ^ -1343604795) + Environment.NewLine + tE1kD1vbB(786017094 + 1356311119 ^ 2142410063)));
            this.toolTip.SetToolTip((Control)this.label6, tE1kD1vbB(unchecked(-(-267271448)) ^ 267254976));
            this.toolTip.SetToolTip((Control)this.cbStatusRemove, tE1kD1vbB(unchecked(-(-267271448)) ^ 267255772));
            this.toolTip.SetToolTip((Control)this.cbStatusRW, tE1kD1vbB(589082374 ^ -861085241 ^ -273445613));
            this.toolTip.SetToolTip((Control)this.butDown, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729493334));
            this.toolTip.SetToolTip((Control)this.chkProduktIF, tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435150419));
            this.toolTip.SetToolTip((Control)this.chkCenaIF, tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803345379));
            this.toolTip.SetToolTip((Control)this.chkTylkoKategorie, tE1kD1vbB(-1906105330 ^ -1906250472));
            this.toolTip.SetToolTip((Control)this.chkTylkoObrazki, tE1kD1vbB(2030507795 ^ 2030362273) + Environment.NewLine + tE1kD1vbB(473096285 ^ -2070245686 ^ -1733581603));
            this.toolTip.SetToolTip((Control)this.chkTylkoOpis, tE1kD1vbB(unchecked(-807815001 - -2023761663) ^ 1215960394));
            this.toolTip.SetToolTip((Control)this.chkTylkoOpisSkrocony, tE1kD1vbB(~-1942949699 ^ 1942799420));
            this.toolTip.SetToolTip((Control)this.chkTylkoEAN, tE1kD1vbB(~-1047045516 ^ 1047226799));
            this.toolTip.SetToolTip((Control)this.chkDodajTylkoCene, tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174369288));
            this.toolTip.SetToolTip((Control)this.chkTylkoWage, tE1kD1vbB(-1128437972 ^ -1128355308));
            this.toolTip.SetToolTip((Control)this.chkTylkoNazwa, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729491200));
            this.toolTip.SetToolTip((Control)this.chkTylkoURL, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595881897));
            this.toolTip.SetToolTip((Control)this.chkTylkoLokalizacja, tE1kD1vbB(~987773777 ^ -988018094));
            this.toolTip.SetToolTip((Control)this.chkTylkoIdProduktu, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595881581));
            this.toolTip.SetToolTip((Control)this.chkTylkoNumerAukcji, tE1kD1vbB(~1696788732 ^ -1696669857));
            this.toolTip.SetToolTip((Control)this.chkSymbolToId, tE1kD1vbB(1707421300 ^ 1707540334) + Environment.NewLine + tE1kD1vbB(47084210 ^ 47031124));
            this.toolTip.SetToolTip((Control)this.chkPW, tE1kD1vbB(-84496049 ^ -84581765) + Environment.NewLine + tE1kD1vbB(-533091536 ^ -533037250) + Environment.NewLine + tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167702926));
            this.toolTip.SetToolTip((Control)this.chkNowyAlgorytmProdukty, tE1kD1vbB(966691969 ^ 966613679));
            this.toolTip.SetToolTip((Control)this.chkProduktUsluga, tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605747017));
            // Second registration for chkSzukajPoEAN. It runs later than the first, so its text
            // replaces the earlier one.
            this.toolTip.SetToolTip((Control)this.chkSzukajPoEAN, tE1kD1vbB(-273518104 ^ -273569328));
            this.toolTip.SetToolTip((Control)this.chkAtrybutWartoscSymbol, tE1kD1vbB(-964981894 ^ -965192820) + Environment.NewLine + tE1kD1vbB(328089985 ^ 328046685));
            this.toolTip.SetToolTip((Control)this.chkReplaceSKUfromID, tE1kD1vbB(-901068634 ^ -901180438) + Environment.NewLine + tE1kD1vbB(966691969 ^ 966612805));
            this.toolTip.SetToolTip((Control)this.chkMultiWariant, tE1kD1vbB(1678270698 >> 5 ^ 52666249));
            // Single-line text. The extra space after the comma has no effect on the call.
            this.toolTip.SetToolTip((Control)this.chkZamienWariantyJakoProste,  tE1kD1vbB(1301142372 ^ 1301153282));
            this.toolTip.SetToolTip((Control)this.chkReplaceItemToSet, tE1kD1vbB(371333287 ^ 371312259));
            this.toolTip.SetToolTip((Control)this.chkAddQuantityToAdditionalFields, tE1kD1vbB(1007504707 ^ 1007588257) + Environment.NewLine + tE1kD1vbB(-405565599 ^ -405778381));
            this.toolTip.SetToolTip((Control)this.lbInvoiceOddzial, tE1kD1vbB(-1203989195 ^ -1203800707));
            this.toolTip.SetToolTip((Control)this.cbInvoiceDepartment, tE1kD1vbB(~-1942949699 ^ 1942810378));
            this.toolTip.SetToolTip((Control)this.nUpDoInvoiceDownload, tE1kD1vbB(1111395264 ^ 1111321452));
            this.toolTip.SetToolTip((Control)this.lbInvoiceprzed, tE1kD1vbB(-1325884712 ^ -1325696396));
            this.toolTip.SetToolTip((Control)this.cbSkutekMagazynowy, tE1kD1vbB(473096285 ^ -2070245686 ^ -1733587009) + Environment.NewLine + tE1kD1vbB(2033471087 ^ 2033692589));
            this.toolTip.SetToolTip((Control)this.chkInvoiceNetto, tE1kD1vbB(1872441018 ^ 1872284712));
            this.toolTip.SetToolTip((Control)this.cbInvoicePriceId, tE1kD1vbB(-533091536 ^ -533051370));
            this.toolTip.SetToolTip((Control)this.lbInvoicePriceId, tE1kD1vbB(-1203989195 ^ -1203800557));
            this.toolTip.SetToolTip((Control)this.chkOnlyInvoice, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729483522));
            this.toolTip.SetToolTip((Control)this.cbInvoiceStatus, tE1kD1vbB(-1906105330 ^ -1906261764));
            this.toolTip.SetToolTip((Control)this.lbInvoiceStatus, tE1kD1vbB(1199695868 ^ 1199702798));
            this.toolTip.SetToolTip((Control)this.chkInvoiceOnlyPaid, tE1kD1vbB(~-951040804 ^ 950820109));
            this.toolTip.SetToolTip((Control)this.chkInvoiceOnlyOrderExist, tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062651048));
            this.toolTip.SetToolTip((Control)this.cbDefaultInvoicePayment, tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672254777));
            this.toolTip.SetToolTip((Control)this.cbInvoiceCategory, tE1kD1vbB(~-1942949699 ^ 1942808560));
            this.toolTip.SetToolTip((Control)this.chkIsSendShopInvoice, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595875031));
            this.toolTip.SetToolTip((Control)this.chkInvoiceSendState, tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969106174));
            this.toolTip.SetToolTip((Control)this.cbInvoiceChangeStatus, tE1kD1vbB(unchecked(-(-1200021013)) ^ 1199911949));
            this.toolTip.SetToolTip((Control)this.cbInvoicePrinter, tE1kD1vbB(1595347558 ^ 1595209920));
            this.toolTip.SetToolTip((Control)this.cbInvoiceSeries, tE1kD1vbB(-266244901 ^ -266172429));
            this.toolTip.SetToolTip((Control)this.cbInvoiceFiltrSeria, tE1kD1vbB(unchecked(-(1704445409)) ^ -1704210033));
            // chkAddInvoice gets text here and again further down. The later call replaces it.
            this.toolTip.SetToolTip((Control)this.chkAddInvoice, tE1kD1vbB(1110435163 >> 1 ^ 554966715));
            this.toolTip.SetToolTip((Control)this.chkInvoiceOrderCategory, tE1kD1vbB(966691969 ^ 966615137));
            this.toolTip.SetToolTip((Control)this.chkReceiptToInvoice, tE1kD1vbB(1678270698 >> 5 ^ 52670017));
            this.toolTip.SetToolTip((Control)this.chkDownloadInvoicesFromOrders, tE1kD1vbB(653655217 >> 2 ^ 163484300));
            this.toolTip.SetToolTip((Control)this.chkInvoiceOnlyFile, tE1kD1vbB(589082374 ^ -861085241 ^ -273440615));
            this.toolTip.SetToolTip((Control)this.chkInvoiceWithCorrecting, tE1kD1vbB(-373318195 >> 4 ^ -23587240));
            this.toolTip.SetToolTip((Control)this.cbInvoiceCorrectingSeries, tE1kD1vbB(~-1942949699 ^ 1942814536));
            this.toolTip.SetToolTip((Control)this.cbInvoiceCorrectingStatus, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729487978));
            this.toolTip.SetToolTip((Control)this.chkInvoiceMargin, tE1kD1vbB(~1581932733 ^ -1581879626));
            this.toolTip.SetToolTip((Control)this.chkSendToKsef, tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605756391));
            this.toolTip.SetToolTip((Control)this.lbParagonOddzial, tE1kD1vbB(378753358 ^ 378581254));
            this.toolTip.SetToolTip((Control)this.cbReceiptDepartment, tE1kD1vbB(~-1047045516 ^ 1047217603));
            this.toolTip.SetToolTip((Control)this.cbSkutekMagazynowyReceipt, tE1kD1vbB(1459295532 ^ 1459152614) + Environment.NewLine + tE1kD1vbB(378753358 ^ 378578218));
            this.toolTip.SetToolTip((Control)this.cbReceiptType, tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174363530));
            this.toolTip.SetToolTip((Control)this.cbReceiptUrzadzenieFiskalne, tE1kD1vbB(2036327462 >> 6 ^ 31885906));
            this.toolTip.SetToolTip((Control)this.cbInvoiceDeviceFiscal, tE1kD1vbB(1080738299 ^ 1080637313) + Environment.NewLine + tE1kD1vbB(-979295373 ^ -979184569));
            this.toolTip.SetToolTip((Control)this.chkInvoiceChangeField2, tE1kD1vbB(-2009563713 ^ -2009363895));
            // This later call for chkAddInvoice overwrites the text set earlier, so this text is
            // what the control shows.
            this.toolTip.SetToolTip((Control)this.chkAddInvoice, tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709117804));
            this.toolTip.SetToolTip((Control)this.chkIsSendShopReceipt, tE1kD1vbB(1080738299 ^ 1080637621));
            this.toolTip.SetToolTip((Control)this.lbReceiptDownload, tE1kD1vbB(-1128437972 ^ -1128358186));
            this.toolTip.SetToolTip((Control)this.cbInvoiceKontrolaRezerwacji, tE1kD1vbB(2062675021 ^ 2062685831));
            this.toolTip.SetToolTip((Control)this.nUpDoReceiptDownload, tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605758777));
            this.toolTip.SetToolTip((Control)this.nUpDTimeReceipt, tE1kD1vbB(-1575455216 ^ -1575252624));
            this.toolTip.SetToolTip((Control)this.lbTimeReceipt, tE1kD1vbB(1111395264 ^ 1111322784));
            this.toolTip.SetToolTip((Control)this.lbParagonTyp, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729489406));
            this.toolTip.SetToolTip((Control)this.cbReceiptPriceId, tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446951802));
            // XOR of two constants that differ only in a few low bits gives a small positive
            // number.
            this.toolTip.SetToolTip((Control)this.lbReceiptPriceId, tE1kD1vbB(1528168471 ^ 1528167405));
            this.toolTip.SetToolTip((Control)this.cbReceiptStatus, tE1kD1vbB(51277828 ^ 51219608));
            this.toolTip.SetToolTip((Control)this.lbReceiptStatus, tE1kD1vbB(1707421300 ^ 1707528936));
            this.toolTip.SetToolTip((Control)this.chkReceiptOnlyPaid, tE1kD1vbB(-901068634 ^ -901171902));
            this.toolTip.SetToolTip((Control)this.chkReceiptOnlyOrderExist, tE1kD1vbB(2022283329 ^ 2022336339));
            this.toolTip.SetToolTip((Control)this.chkReceiptChangeField2, tE1kD1vbB(-1884538447 ^ -1884305847));
            this.toolTip.SetToolTip((Control)this.cbDefaultReceiptPayment, tE1kD1vbB(371333287 ^ 371323025));
            this.toolTip.SetToolTip((Control)this.cbCategoryReceipt, tE1kD1vbB(-581087143 ^ -581349319));
            this.toolTip.SetToolTip((Control)this.cbReceiptChangeStatus, tE1kD1vbB(1301142372 ^ 1300880306));
            this.toolTip.SetToolTip((Control)this.cbReceiptPrinter, tE1kD1vbB(974508747 ^ 974246829));
            this.toolTip.SetToolTip((Control)this.chkReceiptInERPOrder, tE1kD1vbB(665895765 ^ 666157759));
            this.toolTip.SetToolTip((Control)this.chkReceiptWithOutDiffrent, tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399967132));
            this.toolTip.SetToolTip((Control)this.ckkInvoiceNoPrinterReceipt, tE1kD1vbB(-157748136 << 3 ^ -1262247888));
            this.toolTip.SetToolTip((Control)this.chkReceiptsfromOrders, tE1kD1vbB(-1647623254 >> 5 ^ -51750417));
            this.toolTip.SetToolTip((Control)this.chkWieleSklepow, tE1kD1vbB(unchecked(-(-1200021013)) ^ 1199757921));
            this.toolTip.SetToolTip((Control)this.label17, tE1kD1vbB(2036327462 >> 6 ^ 31554122));
            this.toolTip.SetToolTip((Control)this.txtSklepCecha, tE1kD1vbB(-1497657066 << 5 ^ -680122598));
            // SetToolTip accepts any Control, so a non-input control such as this one also gets
            // hover text.
            this.toolTip.SetToolTip((Control)this.tabUstawSMTP, tE1kD1vbB(941202851 ^ 941464405));
            this.toolTip.SetToolTip((Control)this.label23, tE1kD1vbB(295008399 ^ 294747769));
            this.toolTip.SetToolTip((Control)this.label25, tE1kD1vbB(-1506646014 << 6 ^ -1935800384));
            this.toolTip.SetToolTip((Control)this.txtPort, tE1kD1vbB(589082374 ^ -861085241 ^ -273397375));
            this.toolTip.SetToolTip((Control)this.label20, tE1kD1vbB(unchecked(-(938135383)) ^ -938395841));
            this.toolTip.SetToolTip((Control)this.txtMail, tE1kD1vbB(295008399 ^ 294747929));
            this.toolTip.SetToolTip((Control)this.txtUser, tE1kD1vbB(1110435163 >> 1 ^ 554956157));
            this.toolTip.SetToolTip((Control)this.label22, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001551047));
            this.toolTip.SetToolTip((Control)this.label21, tE1kD1vbB(-266244901 ^ -265984771));
            this.toolTip.SetToolTip((Control)this.txtPwd, tE1kD1vbB(51277828 ^ 51017762));
            // txtTo and label13, two calls further down, pass the identical expression. Both get
            // the result of a tE1kD1vbB call with the same int.
            this.toolTip.SetToolTip((Control)this.txtTo, tE1kD1vbB(941202851 ^ 941463007));
            this.toolTip.SetToolTip((Control)this.txtSignature, tE1kD1vbB(-1965716915 ^ -1965980865));
            // Same argument as txtTo above. Changing one of the two calls without the other makes
            // their texts differ.
            this.toolTip.SetToolTip((Control)this.label13, tE1kD1vbB(941202851 ^ 941463007));
            this.toolTip.SetToolTip((Control)this.chkHandlowiec, tE1kD1vbB(-416782171 << 4 ^ 1921155970));
            this.toolTip.SetToolTip((Control)this.chkSMTPSSL, tE1kD1vbB(-1284254207 ^ -1283990425));
            this.toolTip.SetToolTip((Control)this.chkSMTPInnyPriorWysylkiEmail, tE1kD1vbB(-923388974 ^ -923649834));
            // Two lines. The first part XORs two negative constants, and the second reuses
            // -581087143 as its left operand.
            this.toolTip.SetToolTip((Control)this.chkerrSystem, tE1kD1vbB(-1765373311 ^ -1765637805) + Environment.NewLine + tE1kD1vbB(-581087143 ^ -581346293));
            this.toolTip.SetToolTip((Control)this.chkerrDB, tE1kD1vbB(~-951040804 ^ 950777439) + Environment.NewLine + tE1kD1vbB(1595347558 ^ 1595088436));
            this.toolTip.SetToolTip((Control)this.chkRapZam, tE1kD1vbB(-270990801 >> 4 ^ -17195482));
            this.toolTip.SetToolTip((Control)this.chkRapDokFakt, tE1kD1vbB(371333287 ^ 371594799));
            this.toolTip.SetToolTip((Control)this.chkRapUsun3Dni, tE1kD1vbB(-1203989195 ^ -1204250081));
            this.toolTip.SetToolTip((Control)this.chkSendOrdersReport, tE1kD1vbB(1031827399 ^ 1032085621));
            this.toolTip.SetToolTip((Control)this.chkSendReceiptReport, tE1kD1vbB(371107984 ^ 370849840));
            this.toolTip.SetToolTip((Control)this.chkSendIvoiceReport, tE1kD1vbB(-1664389783 ^ -1664123655));
            this.toolTip.SetToolTip((Control)this.chkSendErrorReport, tE1kD1vbB(-790160264 ^ -790426110));
            this.toolTip.SetToolTip((Control)this.chkErrorLogCmd, tE1kD1vbB(2030507795 ^ 2030240771));
            // unchecked(2033425370 - -2017923009) adds two large positives, exceeds int.MaxValue
            // and wraps negative before the XOR.
            this.toolTip.SetToolTip((Control)this.chkSendRaportAktualizacjaProduktow, tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243353363));
            this.toolTip.SetToolTip((Control)this.chkNowainstalacja, tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446597834));
            this.toolTip.SetToolTip((Control)this.chkNewKategoria, tE1kD1vbB(-540666522 ^ -540933758) + Environment.NewLine + tE1kD1vbB(-1659222003 ^ -1658954373));
            // unchecked covers both arguments. -(-172774076) negates without overflow, while
            // -986062092 - 2144366540 wraps past int.MinValue to a positive value.
            this.toolTip.SetToolTip((Control)this.chkUpdateSoft, unchecked(tE1kD1vbB(-(-172774076) ^ 172508582) + Environment.NewLine + tE1kD1vbB(-986062092 - 2144366540 ^ 1164797022)));
            this.toolTip.SetToolTip((Control)this.chkStatusUsun, tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446598910));
            this.toolTip.SetToolTip((Control)this.chkProducentKategoria, tE1kD1vbB(-540666522 ^ -540930206));
            this.toolTip.SetToolTip((Control)this.chkPoleKategoria, tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803223421));
            // unchecked(494219764 + 174255927) is well within range. The XOR then combines two
            // close positive values.
            this.toolTip.SetToolTip((Control)this.chkOstatniaKategoria, tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668744997));
            this.toolTip.SetToolTip((Control)this.chkPowiazaneNavi, tE1kD1vbB(-65277589 ^ -65016709));
            this.toolTip.SetToolTip((Control)this.chkPromocjaSubiekt, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729610040));
            this.toolTip.SetToolTip((Control)this.chkBoxPromoHurt, tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174291010));
            this.toolTip.SetToolTip((Control)this.chkUsunFaktury, tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243364869));
            this.toolTip.SetToolTip((Control)this.chkGrupyOff, tE1kD1vbB(974508747 ^ 974255083));
            this.toolTip.SetToolTip((Control)this.chkKategoriaOff, tE1kD1vbB(-540666522 ^ -540920042));
            this.toolTip.SetToolTip((Control)this.chkQtyProductDecimal, tE1kD1vbB(-1647623254 >> 5 ^ -51742251));
            this.toolTip.SetToolTip((Control)this.chkReplaceDostawaTekst, tE1kD1vbB(-790160264 ^ -790415150));
            this.toolTip.SetToolTip((Control)this.chkTrigger, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001542315));
            this.toolTip.SetToolTip((Control)this.chkUsunGradacje, tE1kD1vbB(371333287 ^ 371605399));
            this.toolTip.SetToolTip((Control)this.chkTylkoZeSklepuZam, tE1kD1vbB(738350692 ^ 738623010));
            this.toolTip.SetToolTip((Control)this.chkPromoBezGlownej, tE1kD1vbB(1080738299 ^ 1081011151));
            this.toolTip.SetToolTip((Control)this.chkDostawaZero, tE1kD1vbB(1979172865 ^ 1978917603));
            this.toolTip.SetToolTip((Control)this.chkBlokujFaktZamBezPDF, tE1kD1vbB(-1575455216 ^ -1575199356));
            this.toolTip.SetToolTip((Control)this.chkKrajDoAmazonRedCart, tE1kD1vbB(~958252065 ^ -957999132));
            this.toolTip.SetToolTip((Control)this.chkSendPurchasePrice, tE1kD1vbB(1080738299 ^ 1081011479));
            this.toolTip.SetToolTip((Control)this.chkSendQuantitySold, tE1kD1vbB(-2057204463 ^ -2056936681));
            this.toolTip.SetToolTip((Control)this.chkUsunPDFDok, tE1kD1vbB(-89649965 << 2 ^ -358343214));
            this.toolTip.SetToolTip((Control)this.chkSprawdzRezerwacje, tE1kD1vbB(1713997955 ^ 1714268123));
            this.toolTip.SetToolTip((Control)this.chkSearchParametr, tE1kD1vbB(2030507795 ^ 2030254277));
            this.toolTip.SetToolTip((Control)this.chkProductsWithoutEAN, tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638650634));
            this.toolTip.SetToolTip((Control)this.chkFormOnlyInvoice, tE1kD1vbB(~-1558996252 ^ 1558729811));
            this.toolTip.SetToolTip((Control)this.chkFormOnlyInvoiceEmail, tE1kD1vbB(-65277589 ^ -65027947));
            this.toolTip.SetToolTip((Control)this.chkFormOnlyReceipt, tE1kD1vbB(2036327462 >> 6 ^ 31542638));
            this.toolTip.SetToolTip((Control)this.chkFormOnlyReceiptEmail, tE1kD1vbB(2062675021 ^ 2062934007));
            this.toolTip.SetToolTip((Control)this.chkGetOrderPaymentsHistory, tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2001538475));
            // The recurring -514442405 ^ -1983219735 pair appears again, and only its third
            // operand distinguishes this text.
            this.toolTip.SetToolTip((Control)this.chkKompletReplaceLine, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1754823344));
            this.toolTip.SetToolTip((Control)this.chkKompletRemoveLine, tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -251721871));
            this.toolTip.SetToolTip((Control)this.chkNoCheckOryginal, tE1kD1vbB(1595347558 ^ 1595090398));
            this.toolTip.SetToolTip((Control)this.chkNoCheckOryginals2s, tE1kD1vbB(-1884538447 ^ -1884815017));
            this.toolTip.SetToolTip((Control)this.chkNumberZKField1, tE1kD1vbB(unchecked(-(-1969079618)) ^ 1968831692));
            this.toolTip.SetToolTip((Control)this.chkZamDateRealizacji, tE1kD1vbB(1111395264 ^ 1111142814));
            // Two lines. The second reuses the wrapping subtraction from chkGroupOrders with a
            // different right operand.
            this.toolTip.SetToolTip((Control)this.chkKompensata, tE1kD1vbB(-514442405 ^ -1983219735 ^ 1754822654) + Environment.NewLine + tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164791624));
            this.toolTip.SetToolTip((Control)this.chkFlagInputUpdatedWithout, tE1kD1vbB(-408802824 << 6 ^ -393329748));
            this.toolTip.SetToolTip((Control)this.chkRemoveDuplicateProduct, tE1kD1vbB(-1350030969 ^ -1349773323) + Environment.NewLine + tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638650080));
            this.toolTip.SetToolTip((Control)this.chkGetOrderPurchasePrice, tE1kD1vbB(-265719740 ^ -265465874) + Environment.NewLine + tE1kD1vbB(473096285 ^ -2070245686 ^ -1733546487));
            this.toolTip.SetToolTip((Control)this.chkSetOrderPurchasePrice, tE1kD1vbB(1595347558 ^ 1595102030) + Environment.NewLine + tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672166801));
            this.toolTip.SetToolTip((Control)this.chkAttribut2Description, tE1kD1vbB(1713997955 ^ 1714276733) + Environment.NewLine + tE1kD1vbB(1985284773 ^ 1985038907));
            this.toolTip.SetToolTip((Control)this.chkDeliveryWithPayments, tE1kD1vbB(653655217 >> 2 ^ 163134928) + Environment.NewLine + tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 789758150));
            this.toolTip.SetToolTip((Control)this.chkOrderPurchisePrice, tE1kD1vbB(-1647623254 >> 5 ^ -51766827) + Environment.NewLine + tE1kD1vbB(47084210 ^ 46806580));
            this.toolTip.SetToolTip((Control)this.chkBrakiZwrot, tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435315133));
            this.toolTip.SetToolTip((Control)this.chkOrderSourceId, tE1kD1vbB(1301142372 ^ 1300864336) + Environment.NewLine + tE1kD1vbB(966691969 ^ 966445685));
            this.toolTip.SetToolTip((Control)this.chkUwagiWithoutNewLine, tE1kD1vbB(-65277589 ^ -65029789));
            // 199059569 << 1 doubles the literal and stays within range, so no bits are lost
            // before the XOR.
            this.toolTip.SetToolTip((Control)this.chkGetAllegroId, tE1kD1vbB(473096285 ^ -2070245686 ^ -1733548535) + Environment.NewLine + tE1kD1vbB(199059569 << 1 ^ 398367148));
            this.toolTip.SetToolTip((Control)this.chkDebugMode, tE1kD1vbB(-1659222003 ^ -1658977733));
            this.toolTip.SetToolTip((Control)this.chkRemoveJS, tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605524597));
            this.toolTip.SetToolTip((Control)this.chkUsunKategorie, tE1kD1vbB(unchecked(-(-172774076)) ^ 172497280));
            this.toolTip.SetToolTip((Control)this.chkEnableUrlEncode, tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243341373));
            this.toolTip.SetToolTip((Control)this.chkDocsMultipleEmail, tE1kD1vbB(1080738299 ^ 1080986703));
            this.toolTip.SetToolTip((Control)this.chkPobierzProduktyPodczasAktualizacjiDoSklepu, tE1kD1vbB(2022283329 ^ 2022561337));
            this.toolTip.SetToolTip((Control)this.chkKompletPlus, tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435312387));
            this.toolTip.SetToolTip((Control)this.chkSendReceipt2Invoice, tE1kD1vbB(1872441018 ^ 1872723654));
            this.toolTip.SetToolTip((Control)this.chkReplacePurchasePrice, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595451049) + Environment.NewLine + tE1kD1vbB(-1575455216 ^ -1575209330));
            this.toolTip.SetToolTip((Control)this.chkKompletGrosz, tE1kD1vbB(-1765373311 ^ -1765615467));
            this.toolTip.SetToolTip((Control)this.chkKompletZaZero, tE1kD1vbB(-1350030969 ^ -1349747869));
            this.toolTip.SetToolTip((Control)this.chkKompletPlusBlock, tE1kD1vbB(-1028414572 >> 1 ^ -513965466));
            this.toolTip.SetToolTip((Control)this.chkKompletMergeLines, tE1kD1vbB(-901068634 ^ -900817714));
            this.toolTip.SetToolTip((Control)this.chkSyliusDefault, tE1kD1vbB(-581087143 ^ -581368477));
            // Two-line tooltip. Both parts XOR positive constants, so neither argument depends on
            // overflow.
            this.toolTip.SetToolTip((Control)this.chkBaseLinkerQtySet, tE1kD1vbB(1872441018 ^ 1872722812) + Environment.NewLine + tE1kD1vbB(1199695868 ^ 1199944070));
            this.toolTip.SetToolTip((Control)this.chkAlwaysItem, tE1kD1vbB(51277828 ^ 50997018));
            this.toolTip.SetToolTip((Control)this.chkRabatWcennikuPromocja, tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142569011));
            this.toolTip.SetToolTip((Control)this.chkSendDocOnlyRelatedToOrders, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595453357) + Environment.NewLine + tE1kD1vbB(-2009563713 ^ -2009324511));
            this.toolTip.SetToolTip((Control)this.chkGroupByMail, tE1kD1vbB(-65277589 ^ -65033371));
            this.toolTip.SetToolTip((Control)this.chkUpdateOrdersWitoutPayments, tE1kD1vbB(-1575455216 ^ -1575211862));
            this.toolTip.SetToolTip((Control)this.chkDocOnlyCurrentWarehouse, tE1kD1vbB(974508747 ^ 974227811));
            this.toolTip.SetToolTip((Control)this.chkSKUforSylius, tE1kD1vbB(-89649965 << 2 ^ -358322312));
            this.toolTip.SetToolTip((Control)this.chkWithOutDeliveryCost, tE1kD1vbB(~1977600581 ^ -1977325312));
            this.toolTip.SetToolTip((Control)this.chkPaidOrdersOnly, tE1kD1vbB(~-1047045516 ^ 1047328913));
            this.toolTip.SetToolTip((Control)this.chkName2Description, tE1kD1vbB(1707421300 ^ 1707176886));
            this.toolTip.SetToolTip((Control)this.chkBezRabatu, tE1kD1vbB(-408802824 << 6 ^ -393338774));
            // The same overflowing negative sum as in lbMaxQty and chkMultipliWarehouse wraps to a
            // positive value before the XOR.
            this.toolTip.SetToolTip((Control)this.chkOrderCurrencyPLN, tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410060277));
            this.toolTip.SetToolTip((Control)this.chkNoInfiniteRequest, tE1kD1vbB(371107984 ^ 370854106));
            this.toolTip.SetToolTip((Control)this.chkMakeAlwaysInvoice, tE1kD1vbB(1459295532 ^ 1459581970));
            this.toolTip.SetToolTip((Control)this.chkDownloadAllPackage, tE1kD1vbB(-1284254207 ^ -1284000761));
            // Concat builds a three-line text from three independent calls separated by
            // Environment.NewLine.
            this.toolTip.SetToolTip((Control)this.chkChangeOrdersDataToEnglishChars, string.Concat(tE1kD1vbB(unchecked(-(938135383)) ^ -938388927), Environment.NewLine, tE1kD1vbB(-2009563713 ^ -2009325983), Environment.NewLine, tE1kD1vbB(unchecked(-807815001 - -2023761663) ^ 1216199570)));
            this.toolTip.SetToolTip((Control)this.chkGetProductNameFromHTMLTitle, tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167985664));
            // Two lines. The second argument uses the mixed-sign unchecked sum also seen for
            // cBDefaultReport.
            this.toolTip.SetToolTip((Control)this.chkStanProduktuJakoLiczbaCalkowita, tE1kD1vbB(-1662317388 ^ -1662031508) + Environment.NewLine + tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 674000556));
            this.toolTip.SetToolTip((Control)this.chkWyslijOpisSkroconyBaseLinker, tE1kD1vbB(~-1942949699 ^ 1942710526));
            this.toolTip.SetToolTip((Control)this.chkSellyPersonalComment, tE1kD1vbB(-1014335870 >> 4 ^ -63123490));
            this.toolTip.SetToolTip((Control)this.chkSellyStanDostawcyJakoNull, tE1kD1vbB(-319841380 ^ -320081346));
            this.toolTip.SetToolTip((Control)this.cbFullPayExcludeDeliveries, tE1kD1vbB(-1497657066 << 5 ^ -680114118));
            this.toolTip.SetToolTip((Control)this.cbFullPayExcludedFlagChange, tE1kD1vbB(1110435163 >> 1 ^ 554932547));
            this.toolTip.SetToolTip((Control)this.chkVirtualHit, tE1kD1vbB(47084210 ^ 46800682));
            this.toolTip.SetToolTip((Control)this.chkChangeItemProducer, tE1kD1vbB(1614874753 ^ -161470050 ^ -1775940065));
            this.toolTip.SetToolTip((Control)this.chkOrderProductPurchasePrice, tE1kD1vbB(~1581932733 ^ -1582173988));
            this.toolTip.SetToolTip((Control)this.chkRozbijKompletNew, tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470621129));
            this.toolTip.SetToolTip((Control)this.chkOnlyOneConnection, tE1kD1vbB(665895765 ^ 666153593));
            this.toolTip.SetToolTip((Control)this.chkRecoveryOrders, tE1kD1vbB(1111395264 ^ 1111161180) + Environment.NewLine + tE1kD1vbB(966691969 ^ 966459335));
            this.toolTip.SetToolTip((Control)this.noweWyslijParametryCheckBox, tE1kD1vbB(199059569 << 1 ^ 398369868));
            this.toolTip.SetToolTip((Control)this.chkExpPola, tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729587528));
            this.toolTip.SetToolTip((Control)this.chkExpCech, tE1kD1vbB(~-951040804 ^ 950783359));
            this.toolTip.SetToolTip((Control)this.chkExpNormal, tE1kD1vbB(301014465 ^ 301296395));
            this.toolTip.SetToolTip((Control)this.chkStockParametr, tE1kD1vbB(2144075193 ^ 2144307809));
            this.toolTip.SetToolTip((Control)this.chkGabarytParametr, tE1kD1vbB(-65277589 ^ -65042123));
            this.toolTip.SetToolTip((Control)this.chkParametrTextValue, tE1kD1vbB(unchecked(-(-267271448)) ^ 267011072));
            this.toolTip.SetToolTip((Control)this.chkDeleteParmsWhenUpdating, tE1kD1vbB(1614874753 ^ -161470050 ^ -1775936743));
            this.toolTip.SetToolTip((Control)this.chkAtrybuty, tE1kD1vbB(-1128437972 ^ -1128718900));
            this.toolTip.SetToolTip((Control)this.chkDisableModel, tE1kD1vbB(-1008662170 ^ -1008373222));
            this.toolTip.SetToolTip((Control)this.label26, tE1kD1vbB(-1014335870 >> 4 ^ -63120218));
            this.toolTip.SetToolTip((Control)this.txtSepAtrybutu, tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470623315));
            this.toolTip.SetToolTip((Control)this.chkAtrybutyMagazyn, tE1kD1vbB(1080738299 ^ 1080999321));
            this.toolTip.SetToolTip((Control)this.chkAtrybutyPola, tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672151235));
            // Like chkMail, unchecked spans the whole concatenation. It affects only the integer
            // arithmetic inside the two tE1kD1vbB arguments.
            this.toolTip.SetToolTip((Control)this.chkAtrybutyWaga, unchecked(tE1kD1vbB(2033425370 - -2017923009 ^ -243346209) + Environment.NewLine + tE1kD1vbB(680398908 + 48945806 ^ 729585014)));
            this.toolTip.SetToolTip((Control)this.chkUsunAtrybuty, tE1kD1vbB(1595347558 ^ 1595118318) + Environment.NewLine + tE1kD1vbB(-964981894 ^ -964752668));
            this.toolTip.SetToolTip((Control)this.chkUpdateVariantsPriceByMainProduct, tE1kD1vbB(1528168471 ^ 1527939705) + Environment.NewLine + tE1kD1vbB(-1325884712 ^ -1325655606));
            // Whole-expression unchecked. The first sum falls below int.MinValue and wraps, and
            // the second argument negates a negative literal.
            this.toolTip.SetToolTip((Control)this.chkWieleBaz, unchecked(tE1kD1vbB(-1841174954 + -2054088020 ^ 400000390) + Environment.NewLine + tE1kD1vbB(-(-1200021013) ^ 1199725555)));
            this.toolTip.SetToolTip((Control)this.label32, tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595437199));
            this.toolTip.SetToolTip((Control)this.txtDBname, tE1kD1vbB(1111395264 ^ 1111100606));
            // Two lines. The second part reuses the mixed-sign sum from cBDefaultReport with a new
            // right operand.
            this.toolTip.SetToolTip((Control)this.chkStanWieleBaz, tE1kD1vbB(-979295373 ^ -979000181) + Environment.NewLine + tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 674005360));
            this.toolTip.SetToolTip((Control)this.label37, tE1kD1vbB(~1058333374 ^ -1058040671));
            this.toolTip.SetToolTip((Control)this.txtSMSlogin, tE1kD1vbB(-373318195 >> 4 ^ -23104572));
            this.toolTip.SetToolTip((Control)this.label38, tE1kD1vbB(753739237 << 3 ^ 1735239014));
            this.toolTip.SetToolTip((Control)this.label36, tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803260041));
            // -373318195 >> 4 again keeps the sign bit. The result is XORed with a negative
            // constant close to the one used for txtSMSlogin.
            this.toolTip.SetToolTip((Control)this.chkSMSon, tE1kD1vbB(-373318195 >> 4 ^ -23104714));
            this.toolTip.SetToolTip((Control)this.chkSMSeco, tE1kD1vbB(2030507795 ^ 2030279825));
            this.toolTip.SetToolTip((Control)this.txtSMSName, tE1kD1vbB(1614874753 ^ -161470050 ^ -1775916207));
            this.toolTip.SetToolTip((Control)this.txtSMSNumer, tE1kD1vbB(216684636 ^ 216978112));
            this.toolTip.SetToolTip((Control)this.chkWlaczSello, tE1kD1vbB(-405565599 ^ -405339309));
            this.toolTip.SetToolTip((Control)this.txtSelloDB, tE1kD1vbB(unchecked(-(1704445409)) ^ -1704151331));
            this.toolTip.SetToolTip((Control)this.label42, tE1kD1vbB(-995487063 ^ -995189141));
            this.toolTip.SetToolTip((Control)this.cbDropShippingMagazyn, tE1kD1vbB(~-1942949699 ^ 1942717004));
            this.toolTip.SetToolTip((Control)this.chkDropShippingEnable, tE1kD1vbB(-270990801 >> 4 ^ -17228428));
            this.toolTip.SetToolTip((Control)this.chkDropShippingPurchasePrice, tE1kD1vbB(-1008662170 ^ -1008367764));
            this.toolTip.SetToolTip((Control)this.chkDropShippingOne2One, tE1kD1vbB(-533091536 ^ -532863600));
            // unchecked spans both arguments. The first wraps a negative subtraction past
            // int.MinValue, and the second wraps a positive sum past int.MaxValue.
            this.toolTip.SetToolTip((Control)this.chkBSWDebug, unchecked(tE1kD1vbB(-986062092 - 2144366540 ^ 1164835840) + Environment.NewLine + tE1kD1vbB(1967875567 + 721322830 ^ -1605540169)));
            // Two-line tooltip built from two independent XOR constants.
            this.toolTip.SetToolTip((Control)this.chkBSWUpdateOrder, tE1kD1vbB(1301142372 ^ 1300843326) + Environment.NewLine + tE1kD1vbB(324170146 ^ 324468264));
            this.toolTip.SetToolTip((Control)this.chkBSWBlockOrder, tE1kD1vbB(~1696788732 ^ -1697013793));
            this.toolTip.SetToolTip((Control)this.chkBSWBlokInvoice, tE1kD1vbB(-3362705 ^ -3661535));
            this.toolTip.SetToolTip((Control)this.chkBSWBlockReceipt, tE1kD1vbB(-1647623254 >> 5 ^ -51721311));
            this.toolTip.SetToolTip((Control)this.chkBSWBlockState, tE1kD1vbB(-540666522 ^ -540899498));
            // The shifted constant -1506646014 << 6, also used for chkCzyCena, is XORed with a new
            // operand.
            this.toolTip.SetToolTip((Control)this.nUDBSWBlockToCount, tE1kD1vbB(-1506646014 << 6 ^ -1935764958));
            this.toolTip.SetToolTip((Control)this.chkBSWUpdateQueue, tE1kD1vbB(-2035247926 ^ -2035021836));
            // unchecked(-1144847149 + -198773978) stays above int.MinValue, the same sum used
            // inside chkMail's text.
            this.toolTip.SetToolTip((Control)this.nUDBSWUpdateQueue, tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1343396973));
            this.toolTip.SetToolTip((Control)this.lb2sklepSource, tE1kD1vbB(-1128437972 ^ -1128664530));
            this.toolTip.SetToolTip((Control)this.lb2sklepOrderSuffix, tE1kD1vbB(~1581932733 ^ -1582232878));
            this.toolTip.SetToolTip((Control)this.cb2SklepSource, tE1kD1vbB(-1765373311 ^ -1765662845));
            this.toolTip.SetToolTip((Control)this.cb2sklepChangeStatus, tE1kD1vbB(216684636 ^ 216977018));
            this.toolTip.SetToolTip((Control)this.txt2sklepOrderSuffix, tE1kD1vbB(-923388974 ^ -923621822));
            this.toolTip.SetToolTip((Control)this.chk2sklepOnlyOrder, tE1kD1vbB(-923388974 ^ -923622186));
            this.toolTip.SetToolTip((Control)this.chk2sklepUpdateOrder, tE1kD1vbB(753739237 << 3 ^ 1735244008));
            this.toolTip.SetToolTip((Control)this.chk2sklepPaymentAsPaymentWithDeliveryMethod, tE1kD1vbB(1528168471 ^ 1527945221));
            this.toolTip.SetToolTip((Control)this.cb2SklepCOD, tE1kD1vbB(2033471087 ^ 2033243807));
            // Last registration. The method returns nothing and changes no other state, and each
            // text stays until SetToolTip is called again for that control or the ToolTip is
            // cleared or disposed.
            this.toolTip.SetToolTip((Control)this.lb2sklepCOD, tE1kD1vbB(-1350030969 ^ -1349734025));
        }
    }
}
