namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        public static bool IsChoiceUpdated(string engine)
        {
            if (engine == null)
            {
                return false;
            }
            switch (engine.Length)
            {
                case 7:
                    switch (engine[4])
                    {
                        case 'i':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393287768))
                            {
                                break;
                            }
                            return false;
                        case 'e':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1528168471 ^ 1527945645))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 14:
                    switch (engine[11])
                    {
                        case 'E':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1697016113))
                            {
                                break;
                            }
                            return false;
                        case 'A':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977308074))
                            {
                                break;
                            }
                            return false;
                        case '-':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709200728))
                            {
                                break;
                            }
                            return false;
                        case '1':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142621593))
                            {
                                break;
                            }
                            return false;
                        case '8':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -251679861))
                            {
                                break;
                            }
                            return false;
                        case '9':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371622635))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 9:
                    switch (engine[4])
                    {
                        case 'w':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668777377))
                            {
                                break;
                            }
                            return false;
                        case 'p':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-157748136 << 3 ^ -1262274464))
                            {
                                break;
                            }
                            return false;
                        case 'a':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595851715))
                            {
                                break;
                            }
                            return false;
                        case 'y':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19934212))
                            {
                                break;
                            }
                            return false;
                        case 'g':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -17233260))
                            {
                                break;
                            }
                            return false;
                        case 'S':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470211597))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 10:
                    switch (engine[0])
                    {
                        case 'G':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575162660))
                            {
                                break;
                            }
                            return false;
                        case 'C':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062320410))
                            {
                                break;
                            }
                            return false;
                        case 'B':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1942949699 ^ 1942830252))
                            {
                                break;
                            }
                            return false;
                        case 'S':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51614123))
                            {
                                break;
                            }
                            return false;
                        case 'R':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -251962277))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 11:
                    switch (engine[3])
                    {
                        case 'e':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031953223))
                            {
                                break;
                            }
                            return false;
                        case 'p':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1032123707))
                            {
                                break;
                            }
                            return false;
                        case 'C':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790286398))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 6:
                    switch (engine[1])
                    {
                        case 'h':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 301149761))
                            {
                                break;
                            }
                            return false;
                        case 'y':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765666371))
                            {
                                break;
                            }
                            return false;
                        case 'R':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1884538447 ^ -1884531667))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 8:
                    switch (engine[4])
                    {
                        case 'w':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-266244901 ^ -265947241))
                            {
                                break;
                            }
                            return false;
                        case 'G':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2033243407))
                            {
                                break;
                            }
                            return false;
                        case 'S':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662435566))
                            {
                                break;
                            }
                            return false;
                        case 'y':
                            if (engine == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410108231))
                            {
                                break;
                            }
                            return false;
                        default:
                            return false;
                    }
                    break;
                case 13:
                    if (engine != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -251679797))
                    {
                        return false;
                    }
                    break;
                case 12:
                    if (engine != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 301035553))
                    {
                        return false;
                    }
                    break;
                case 17:
                    if (engine != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84792743))
                    {
                        return false;
                    }
                    break;
                case 20:
                    if (engine != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1343503361))
                    {
                        return false;
                    }
                    break;
                case 5:
                    if (engine != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008625296))
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }
        private void sklep_produkty_Load(object sender, System.EventArgs e)
        {
            System.Windows.Forms.HelpProvider helpProvider4 = new System.Windows.Forms.HelpProvider
            {
                HelpNamespace = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979258557)
            };
            helpProvider4.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider4.SetHelpKeyword(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995194591));
            this.linkSMSAPI.Links.Add(0, 100, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(653655217 >> 2 ^ 163177604));
            this.linkVies.Links.Add(0, 100, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729575682));
            this.rWBMain.AssociatedControl = this.panelMain;
            this.rWBMain.StartWaiting();
            this.bWLoad.RunWorkerAsync();
        }
    }
}
