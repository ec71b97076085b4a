using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1 {
    /// <summary>
    /// Der Ladefahrplan bündelt alle fürs Laden verwendeten Daten einer Ladegruppe über das Jahr
    /// in Viertelstunden: Anwesenheit, Ankunftsviertel, Index der nächsten Abfahrt, Fahrenergie
    /// bei Ankunft (mit Monatsgewichtung) und die optionale Leistungsgrenze je Viertel.
    /// Die Wochentabelle der Standzeiten wird über den Wochentag jedes Jahrestags auf das Jahr
    /// übertragen; Feier- und Ferientage können wie Sonntage behandelt werden.
    /// </summary>
    public sealed class Ladefahrplan {
        /// <summary>Jahr: Gruppe ist angeschlossen (Viertelindex Tag*96+Viertel).</summary>
        public bool[] Anwesend { get; }
        /// <summary>Ankunftsviertel (das vorangehende Viertel ist nicht anwesend).</summary>
        public bool[] Ankunft { get; }
        /// <summary>
        /// Zu jedem Anwesenheitsviertel der Index des ersten nicht anwesenden Viertels danach
        /// (über den Jahreswechsel fortgezählt); -1 außerhalb der Anwesenheit.
        /// </summary>
        public int[] AbfahrtIndex { get; }
        /// <summary>Je Ankunftsviertel des Jahres die Fahrenergie (kWh, gewichtet); sonst 0.</summary>
        public double[] FahrenergieBeiAnkunftKwh { get; }
        /// <summary>Normierte Monatsfaktoren der 12 Monate.</summary>
        public double[] Monatsfaktoren { get; }
        /// <summary>Leistungsgrenze je Viertel des Jahres, oder null ohne Leistungsgrenze.</summary>
        public double[]? LeistungsgrenzeKw { get; }
        public bool HatLeistungsgrenze => LeistungsgrenzeKw != null;

        private Ladefahrplan(bool[] anwesend, bool[] ankunft, int[] abfahrt, double[] fahr,
            double[] monate, double[]? grenze) {
            Anwesend = anwesend;
            Ankunft = ankunft;
            AbfahrtIndex = abfahrt;
            FahrenergieBeiAnkunftKwh = fahr;
            Monatsfaktoren = monate;
            LeistungsgrenzeKw = grenze;
        }

        /// <summary>Effektive Leistung der Gruppe in Viertel k: pHut, höchstens die Leistungsgrenze.</summary>
        public double Gruppenleistung(double pHut, int k) {
            if (LeistungsgrenzeKw == null) {
                return pHut;
            }
            // Indices past the year end (up to twice the year length, as AbfahrtIndex can hold)
            // wrap back into the year table; a negative k is not handled here.
            int s = k >= LadeFestwerte.VIERTEL_JE_JAHR ? k % LadeFestwerte.VIERTEL_JE_JAHR : k;
            double grenze = LeistungsgrenzeKw[s];
            return grenze < pHut ? grenze : pHut;
        }

        /// <summary>
        /// Sum of effective group power over the quarters von up to but excluding bis; an empty or
        /// reversed range gives 0, and without a limit it is simply the count times pHut.
        /// </summary>
        public double Leistungssumme(double pHut, int von, int bis) {
            if (bis <= von) {
                return 0.0;
            }
            if (LeistungsgrenzeKw == null) {
                return (bis - von) * pHut;
            }
            double berechnung = 0.0;
            for (int viertel = von; viertel < bis; viertel++) {
                berechnung += Gruppenleistung(pHut, viertel);
            }
            return berechnung;
        }

        /// <param name="gruppe">die Auftragsdaten der Ladegruppe,</param>
        /// <param name="tagesarten">die Tagesarten (0 Werktag, 1 Feiertag, 2 Ferientag) der 365 Tage,</param>
        /// <param name="w0">Wochentag des Jahresanfangs (Montag 0 bis Sonntag 6),</param>
        /// <param name="feiertagWieSonntag">Feiertage wie Sonntage behandeln,</param>
        /// <param name="ferienWieSonntag">Ferientage wie Sonntage behandeln.</param>
        public static Ladefahrplan Bauen(Ladegruppe gruppe, byte[]? tagesarten, int w0,
            bool feiertagWieSonntag, bool ferienWieSonntag) {
            if (gruppe == null) {
                throw new ArgumentNullException(nameof(gruppe));
            }
            var standzeiten = gruppe.Standzeiten ?? Array.Empty<Standzeit>();
            var anwesend = new bool[LadeFestwerte.VIERTEL_JE_WOCHE];
            foreach (var s in standzeiten) {
                if (s == null || !Gueltig(s)) {
                    continue;
                }
                // A duration of 0 marks nothing here, so arrival equal to departure means no
                // parking time rather than a full week.
                int lauf = s.DauerViertel;
                for (int i = 0; i < lauf; i++) {
                    anwesend[(s.AnkunftWoche + i) % LadeFestwerte.VIERTEL_JE_WOCHE] = true;
                }
            }
            var fahr = new double[LadeFestwerte.VIERTEL_JE_WOCHE];
            var ankunft = new bool[LadeFestwerte.VIERTEL_JE_WOCHE];
            foreach (var s in standzeiten) {
                if (s == null || !Gueltig(s) || s.DauerViertel == 0) {
                    continue;
                }
                int an = s.AnkunftWoche;
                // A quarter only counts as an arrival if the quarter before it, wrapping from
                // Monday 0 back to Sunday 671, is free; a stay that joins another stay adds no
                // arrival and its distance is dropped.
                if (anwesend[(an - 1 + LadeFestwerte.VIERTEL_JE_WOCHE) % LadeFestwerte.VIERTEL_JE_WOCHE]) {
                    continue; // Vorgängerviertel anwesend: keine Ankunft
                }
                ankunft[an] = true;
                // Several stays starting in the same quarter add up their distances; negative
                // distances count as 0.
                fahr[an] += Math.Max(0.0, s.FahrstreckeKm);
            }
            var monate = NormierteMonatsgewichte(gruppe.Monatsgewichte);
            // Energy per km for the whole group: for example 10 vehicles at 18 kWh per 100 km give
            // 1.8 kWh per km.
            double faktor = gruppe.Anzahl * gruppe.VerbrauchKwhJe100Km / 100.0;

            var k0 = new int[LadeFestwerte.VIERTEL_JE_JAHR];
            for (int tag = 0; tag < LadeFestwerte.TAGE; tag++) {
                // The double modulo keeps the weekday in 0 to 6 even for a negative w0.
                int wb = (((w0 + tag) % 7) + 7) % 7;
                // Days beyond the end of the tagesarten array, or a null array, keep their normal
                // weekday.
                if (tagesarten != null && tag < tagesarten.Length) {
                    byte art = tagesarten[tag];
                    bool ersetze = (art == 1 && feiertagWieSonntag)
                        || (art == 2 && ferienWieSonntag);
                    if (ersetze) {
                        wb = LadeFestwerte.SONNTAG;
                    }
                }
                for (int k = 0; k < LadeFestwerte.VIERTEL_JE_TAG; k++) {
                    // k0 maps each quarter of the year to its quarter in the week table, so day 3
                    // at quarter 10 with weekday 2 gives 2*96+10 = 202.
                    k0[tag * LadeFestwerte.VIERTEL_JE_TAG + k] = wb * LadeFestwerte.VIERTEL_JE_TAG + k;
                }
            }
            var erwartung = new bool[LadeFestwerte.VIERTEL_JE_JAHR];
            for (int k = 0; k < LadeFestwerte.VIERTEL_JE_JAHR; k++) {
                erwartung[k] = anwesend[k0[k]];
            }
            var beiAnkunft = new bool[LadeFestwerte.VIERTEL_JE_JAHR];
            var fahrJahr = new double[LadeFestwerte.VIERTEL_JE_JAHR];
            for (int k = 0; k < LadeFestwerte.VIERTEL_JE_JAHR; k++) {
                // Arrival in the year is judged again after mapping, because a replaced Sunday can
                // break or join stays at day borders; the first quarter of the year looks back to
                // the last quarter of the year.
                if (!erwartung[k] || erwartung[(k - 1 + LadeFestwerte.VIERTEL_JE_JAHR) % LadeFestwerte.VIERTEL_JE_JAHR]) {
                    continue;
                }
                beiAnkunft[k] = true;
                int w = k0[k];
                // Only quarters that were arrivals in the week table carry driving energy;
                // arrivals that exist only in the year, such as at a holiday border, get 0 kWh.
                if (ankunft[w]) {
                    int monat = Zeitsummen.MonatDesTages(k / LadeFestwerte.VIERTEL_JE_TAG);
                    fahrJahr[k] = faktor * fahr[w] * monate[monat];
                }
            }
            var abfahrt = new int[LadeFestwerte.VIERTEL_JE_JAHR];
            for (int k = 0; k < LadeFestwerte.VIERTEL_JE_JAHR; k++) {
                abfahrt[k] = -1;
            }
            int nachfolger = -1; // Index des nächsten nicht anwesenden Viertels
            // Runs backwards over two copies of the year so that a stay running into year end
            // finds its departure in the second copy, giving an index of up to twice the year
            // length. If the group is never absent, every index stays -1.
            for (int h = 2 * LadeFestwerte.VIERTEL_JE_JAHR - 1; h >= 0; h--) {
                int k = h % LadeFestwerte.VIERTEL_JE_JAHR;
                if (!erwartung[k]) {
                    nachfolger = h;
                    continue;
                }
                // Only the first copy is stored; the second copy only serves to set nachfolger.
                if (h < LadeFestwerte.VIERTEL_JE_JAHR) {
                    abfahrt[k] = nachfolger;
                }
            }
            var grenze = LeistungsgrenzenTabelle(gruppe.Leistungsgrenzen, k0);
            return new Ladefahrplan(erwartung, beiAnkunft, abfahrt, fahrJahr, monate, grenze);
        }

        private static bool Gueltig(Standzeit s) {
            // Out-of-range day or quarter values would index outside the week table, so such stays
            // are skipped completely.
            return s.AnkunftTag >= 0 && s.AnkunftTag < LadeFestwerte.SONNTAG + 1
                && s.AbfahrtTag >= 0 && s.AbfahrtTag < LadeFestwerte.SONNTAG + 1
                && s.AnkunftViertel >= 0 && s.AnkunftViertel < LadeFestwerte.VIERTEL_JE_TAG
                && s.AbfahrtViertel >= 0 && s.AbfahrtViertel < LadeFestwerte.VIERTEL_JE_TAG;
        }

        /// <summary>
        /// Zwölf Monatsfaktoren, deren mit den Monatstagen gewichtete Summe 365 ergibt.
        /// Fehlende, ungültige oder nicht positiv summierende Gewichte: alle 1,0.
        /// Internal sichtbar für den Test.
        /// </summary>
        internal static double[] NormierteMonatsgewichte(IReadOnlyList<double>? gewichte) {
            var normiert = new double[12];
            for (int m = 0; m < 12; m++) {
                normiert[m] = 1.0;
            }
            if (gewichte == null || gewichte.Count != 12) {
                return normiert;
            }
            double summe = 0.0;
            for (int m = 0; m < 12; m++) {
                double g = gewichte[m];
                // A single NaN, infinite or negative weight discards all weights, not just that
                // month.
                if (double.IsNaN(g) || double.IsInfinity(g) || g < 0.0) {
                    return normiert;
                }
                summe += g * Zeitsummen.MONATSTAGE[m];
            }
            if (summe <= 0.0) {
                return normiert;
            }
            for (int m = 0; m < 12; m++) {
                // Scaling so that the sum over months of factor times days is 365: with equal
                // weights every factor is 1.0.
                normiert[m] = gewichte[m] * LadeFestwerte.TAGE / summe;
            }
            return normiert;
        }

        /// <summary>
        /// Leistungsgrenze je Viertel des Jahres aus den gültigen Fenstern; überlappende Fenster:
        /// die kleinere Grenze gilt; nicht belegte Viertel: unbegrenzt. Ohne gültiges Fenster null.
        /// </summary>
        private static double[]? LeistungsgrenzenTabelle(IReadOnlyList<Leistungsgrenzfenster>? fenster, int[] k0) {
            if (fenster == null) {
                return null;
            }
            double[]? grenze = null;
            foreach (var eintrag in fenster) {
                if (eintrag == null || !eintrag.Gueltig) {
                    continue;
                }
                // The table is only created once a valid window exists, so a list with only
                // invalid entries gives null and no limit.
                if (grenze == null) {
                    grenze = new double[LadeFestwerte.VIERTEL_JE_WOCHE];
                    for (int k = 0; k < LadeFestwerte.VIERTEL_JE_WOCHE; k++) {
                        grenze[k] = double.PositiveInfinity;
                    }
                }
                for (int tag = eintrag.TagVon; tag <= eintrag.TagBis; tag++) {
                    // Hours become quarter ranges, 4 quarters per hour; StundeBis is exclusive, so
                    // 8 to 10 covers quarters 32 to 39.
                    for (int viertel = eintrag.StundeVon * (LadeFestwerte.VIERTEL_JE_TAG / LadeFestwerte.STUNDEN_JE_TAG);
                        viertel < eintrag.StundeBis * (LadeFestwerte.VIERTEL_JE_TAG / LadeFestwerte.STUNDEN_JE_TAG);
                        viertel++) {
                        int k = tag * LadeFestwerte.VIERTEL_JE_TAG + viertel;
                        if (eintrag.GrenzeKw < grenze[k]) {
                            grenze[k] = eintrag.GrenzeKw;
                        }
                    }
                }
            }
            if (grenze == null) {
                return null;
            }
            // Wochentabelle über die Wochentage des Jahres aufs Jahr übertragen
            var tabelle = new double[LadeFestwerte.VIERTEL_JE_JAHR];
            for (int k = 0; k < LadeFestwerte.VIERTEL_JE_JAHR; k++) {
                // The limit follows the mapped weekday, so a holiday treated as Sunday also takes
                // the Sunday limit.
                tabelle[k] = grenze[k0[k]];
            }
            return tabelle;
        }
    }
}
