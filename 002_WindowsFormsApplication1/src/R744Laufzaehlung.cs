using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Laufzeitzählung einer R744-Kältemaschine: Stunden, Kälte und Strom je Betriebsart, die
    /// Grenzen, die Systemvariante und die Wärmerückgewinnung. Die Mittelwerte der Systemvariante
    /// sind mit der Kälte gewichtet, die der Wärmerückgewinnung mit ihrer Wärme.
    /// </summary>
    public sealed class R744Laufzaehlung
    {
        /// <summary>Stunden unterkritisch bzw. transkritisch gefahren.</summary>
        public int StundenSubkritisch, StundenTranskritisch;
        /// <summary>Stunden am Hochdruckdeckel, gesperrte Stunden, Stunden an einer Grenze.</summary>
        public int StundenHochdruckdeckel, StundenGesperrt, StundenGrenze;
        /// <summary>Summe der Hochdruckhöhen der transkritischen Stunden in bar.</summary>
        public double HochdruckSummeTranskritisch;
        /// <summary>Kälte und Strom je Betriebsart in kWh.</summary>
        public double KaelteSubkritischKwh, KaelteTranskritischKwh, StromSubkritischKwh, StromTranskritischKwh;

        // --- Aus der Anlage; Nullen() lässt sie stehen --------------------------------------
        /// <summary>Systemvariante der Anlage.</summary>
        public string Systemvariante;
        /// <summary>Faktor der Systemvariante.</summary>
        public double? Variantenfaktor;
        /// <summary>Herkunft der Kennlinie.</summary>
        public string Herkunft;
        /// <summary>Ob die Anlage eine Systemvariante hat.</summary>
        public bool MitVariante;
        /// <summary>Ob die Anlage eine Wärmerückgewinnung hat.</summary>
        public bool MitWrg;

        // --- Systemvariante -------------------------------------------------------------------
        /// <summary>Kältegewichtete Summen von Mitteldruck, Flashgasanteil und Ejektorhub samt Kälte.</summary>
        public double MitteldruckKaelteSumme, FlashgasKaelteSumme, MitteldruckKaelteKwh, EjektorhubKaelteSumme, EjektorKaelteKwh;
        /// <summary>Stunden, in denen Parallelverdichter, Ejektor oder allein der Bypass wirkten.</summary>
        public int StundenParallelverdichter, StundenEjektor, StundenBypass;

        // --- Wärmerückgewinnung ---------------------------------------------------------------
        /// <summary>Wärme und Mehrstrom der Wärmerückgewinnung in kWh.</summary>
        public double WrgWaermeKwh, WrgMehrstromKwh;
        /// <summary>Stunden mit Anhebung des Hochdrucks bzw. am Deckel.</summary>
        public int WrgStundenAnhebung, WrgStundenDeckel;
        /// <summary>Wärmegewichtete Summen von Hochdruck und Grenzleistungszahl.</summary>
        public double WrgHochdruckWaermeSumme, WrgGrenzleistungszahlWaermeSumme;

        /// <summary>Stunden gesamt.</summary>
        public int Stunden => StundenSubkritisch + StundenTranskritisch;
        /// <summary>Kälte gesamt in kWh.</summary>
        public double KaelteKwh => KaelteSubkritischKwh + KaelteTranskritischKwh;
        /// <summary>Strom gesamt in kWh.</summary>
        public double StromKwh => StromSubkritischKwh + StromTranskritischKwh;

        /// <summary>Über die transkritischen Stunden gemittelter Hochdruck; 0 ohne solche Stunden.</summary>
        public double HochdruckMittelBar => StundenTranskritisch > 0 ? HochdruckSummeTranskritisch / StundenTranskritisch : 0d;
        /// <summary>Kältegewichteter mittlerer Mitteldruck; 0 ohne Kälte am Mitteldruck.</summary>
        public double MitteldruckMittelBar => MitteldruckKaelteKwh > 0d ? MitteldruckKaelteSumme / MitteldruckKaelteKwh : 0d;
        /// <summary>Kältegewichteter mittlerer Flashgasanteil; 0 ohne Kälte am Mitteldruck.</summary>
        public double FlashgasanteilMittel => MitteldruckKaelteKwh > 0d ? FlashgasKaelteSumme / MitteldruckKaelteKwh : 0d;
        /// <summary>Kältegewichteter mittlerer Ejektorhub; 0 ohne Ejektorkälte.</summary>
        public double EjektorhubMittelBar => EjektorKaelteKwh > 0d ? EjektorhubKaelteSumme / EjektorKaelteKwh : 0d;
        /// <summary>Wärmegewichteter mittlerer Hochdruck der Wärmerückgewinnung; <c>null</c> ohne Wärme.</summary>
        public double? WrgHochdruckMittelBar => WrgWaermeKwh > 0d ? WrgHochdruckWaermeSumme / WrgWaermeKwh : null;
        /// <summary>Wärmegewichtete mittlere Grenzleistungszahl der Wärmerückgewinnung; <c>null</c> ohne Wärme.</summary>
        public double? WrgGrenzleistungszahlMittel => WrgWaermeKwh > 0d ? WrgGrenzleistungszahlWaermeSumme / WrgWaermeKwh : null;

        /// <summary>Stellt alle Zähler auf null; die Angaben der Anlage bleiben.</summary>
        public void Nullen()
        {
            StundenSubkritisch = StundenTranskritisch = StundenHochdruckdeckel = StundenGesperrt = StundenGrenze = 0;
            HochdruckSummeTranskritisch = 0d;
            KaelteSubkritischKwh = KaelteTranskritischKwh = StromSubkritischKwh = StromTranskritischKwh = 0d;
            MitteldruckKaelteSumme = FlashgasKaelteSumme = MitteldruckKaelteKwh = EjektorhubKaelteSumme = EjektorKaelteKwh = 0d;
            StundenParallelverdichter = StundenEjektor = StundenBypass = 0;
            WrgWaermeKwh = WrgMehrstromKwh = WrgHochdruckWaermeSumme = WrgGrenzleistungszahlWaermeSumme = 0d;
            WrgStundenAnhebung = WrgStundenDeckel = 0;
        }

        /// <summary>
        /// Zählt eine andere Laufzählung hinzu (Summe über mehrere Maschinen). Die Mittelwerte
        /// ergeben sich aus den addierten Summen; Variante und Wärmerückgewinnung gelten, wenn
        /// eine der Maschinen sie hat.
        /// </summary>
        public void Dazu(R744Laufzaehlung z)
        {
            if (z == null) return;
            StundenSubkritisch += z.StundenSubkritisch;
            StundenTranskritisch += z.StundenTranskritisch;
            StundenHochdruckdeckel += z.StundenHochdruckdeckel;
            StundenGesperrt += z.StundenGesperrt;
            StundenGrenze += z.StundenGrenze;
            HochdruckSummeTranskritisch += z.HochdruckSummeTranskritisch;
            KaelteSubkritischKwh += z.KaelteSubkritischKwh;
            KaelteTranskritischKwh += z.KaelteTranskritischKwh;
            StromSubkritischKwh += z.StromSubkritischKwh;
            StromTranskritischKwh += z.StromTranskritischKwh;
            MitVariante |= z.MitVariante;
            MitWrg |= z.MitWrg;
            MitteldruckKaelteSumme += z.MitteldruckKaelteSumme;
            FlashgasKaelteSumme += z.FlashgasKaelteSumme;
            MitteldruckKaelteKwh += z.MitteldruckKaelteKwh;
            EjektorhubKaelteSumme += z.EjektorhubKaelteSumme;
            EjektorKaelteKwh += z.EjektorKaelteKwh;
            StundenParallelverdichter += z.StundenParallelverdichter;
            StundenEjektor += z.StundenEjektor;
            StundenBypass += z.StundenBypass;
            WrgWaermeKwh += z.WrgWaermeKwh;
            WrgMehrstromKwh += z.WrgMehrstromKwh;
            WrgStundenAnhebung += z.WrgStundenAnhebung;
            WrgStundenDeckel += z.WrgStundenDeckel;
            WrgHochdruckWaermeSumme += z.WrgHochdruckWaermeSumme;
            WrgGrenzleistungszahlWaermeSumme += z.WrgGrenzleistungszahlWaermeSumme;
        }

        /// <summary>
        /// Skalare der Zählung, je Schlüssel Präfix plus Name; Energie in MWh. Die Zahlen der
        /// Systemvariante und der Wärmerückgewinnung stehen nur, wo die Anlage sie hat.
        /// </summary>
        public IReadOnlyList<KeyValuePair<string, double>> Skalare(string praefix)
        {
            var skalare = new List<KeyValuePair<string, double>>();
            void Neu(string n, double w) => skalare.Add(new KeyValuePair<string, double>(praefix + n, w));
            Neu("stunden_subkritisch", StundenSubkritisch);
            Neu("stunden_transkritisch", StundenTranskritisch);
            Neu("hochdruck_mittel_bar", HochdruckMittelBar);
            Neu("stunden_hochdruckdeckel", StundenHochdruckdeckel);
            Neu("stunden_gesperrt", StundenGesperrt);
            Neu("stunden_grenze", StundenGrenze);
            Neu("kaelte_subkritisch_mwh", KaelteSubkritischKwh / 1000d);
            Neu("kaelte_transkritisch_mwh", KaelteTranskritischKwh / 1000d);
            Neu("strom_subkritisch_mwh", StromSubkritischKwh / 1000d);
            Neu("strom_transkritisch_mwh", StromTranskritischKwh / 1000d);
            Neu("eer", StromKwh > 0d ? KaelteKwh / StromKwh : 0d);
            if (MitVariante)
            {
                Neu("mitteldruck_mittel_bar", MitteldruckMittelBar);
                Neu("flashgasanteil_mittel", FlashgasanteilMittel);
                Neu("ejektorhub_mittel_bar", EjektorhubMittelBar);
                Neu("stunden_parallelverdichter", StundenParallelverdichter);
                Neu("stunden_ejektor", StundenEjektor);
                Neu("stunden_bypass", StundenBypass);
            }
            if (MitWrg)
            {
                Neu("wrg_waerme_mwh", WrgWaermeKwh / 1000d);
                Neu("wrg_mehrstrom_mwh", WrgMehrstromKwh / 1000d);
                Neu("wrg_stunden_anhebung", WrgStundenAnhebung);
                Neu("wrg_stunden_deckel", WrgStundenDeckel);
                Neu("wrg_hochdruck_mittel_bar", WrgHochdruckMittelBar ?? 0d);
                Neu("wrg_grenzleistungszahl_mittel", WrgGrenzleistungszahlMittel ?? 0d);
            }
            return skalare;
        }

        /// <summary>Präfix der Skalare der <paramref name="index"/>-ten Kältemaschine.</summary>
        public static string PraefixDerMaschine(int index) =>
            "Kaelte[" + index.ToString(CultureInfo.InvariantCulture) + "].R744.";
    }
}
