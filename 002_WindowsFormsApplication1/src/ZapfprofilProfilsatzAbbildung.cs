using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zusammenfassung des Zapfprofils (Baustein b4): die am Stundenraster ausgewerteten Größen des
    /// Baustein-3-Profils werden in Summen, Mittel und Anteile gelegt.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Je Stunde wird die Gesamtzapfung geführt – die Zapfung, bei gesetztem Merker zuzüglich des Zirkulationsanteils.
    /// </para>
    /// <para>
    /// Die Jahressumme ist die Summe der Monatssummen der Stundenwerte – sie ist also <b>aus dem Profil heraus</b>
    /// ermittelt. Die Spitzenstunde ist die Wochenstunde mit dem höchsten Mittel der Stundenwerte – nicht das Maximum
    /// der Stunden des Jahresprofils.
    /// </para>
    /// <para>
    /// Ein Wochenstunden-Mittelwert ist das arithmetische Mittel der Stundenwerte derselben Wochenstunde über die 365
    /// Tage des Jahres, der Monatsanteil die Monatssumme geteilt durch die Jahressumme. Den Wochentag der Stunden
    /// <c>h = 0 … 8759</c> gibt der mitgegebene Wochentag des 1. Januar an.
    /// </para>
    /// </remarks>
    internal static class ZapfprofilProfilsatzAbbildung
    {
        internal const int STUNDEN_JAHR = 8760;
        internal const int STUNDEN_TAG = 24;

        internal const int WOCHENTAGE = 7;

        internal const int WOCHENSTUNDEN = 168;
        internal const int MONATE = 12;
        internal const double KWH_JE_MWH = 1000d;

        /// <summary>
        /// Fasst das ausgewertete Profil des Baustein-3-Laufes zum Profilsatz zusammen. Ohne Ergebnis oder ohne
        /// Zapfung gibt es keinen Profilsatz.
        /// </summary>
        /// <param name="wochentagJan1">
        /// Wochentag des 1. Januar: 0 = Montag … 6 = Sonntag. Ein falscher Wochentag verfälschte die Wochenanteile.
        /// </param>
        internal static ZapfprofilProfilsatz? Abbilden(ZapfprofilErgebnis? e, int wochentagJan1, bool mitZirkulation)
        {
            if (e?.Zapfung == null)
                return null;

            return Abbilden(e.Zapfung, e.Zirkulation, wochentagJan1, mitZirkulation);
        }

        /// <summary>
        /// Fasst Zapfung und (optional) Zirkulationsanteil am Stundenraster zusammen. Ist kein Zirkulationsanteil gegeben
        /// oder <paramref name="mitZirkulation"/> nicht gesetzt, trägt die Stunde allein die Zapfung.
        /// </summary>
        internal static ZapfprofilProfilsatz Abbilden(Bilanzreihe zapfung, Bilanzreihe? zirkulation,
            int wochentagJan1, bool mitZirkulation)
        {
            if (zapfung is null)
                throw new ArgumentNullException(nameof(zapfung));
            // Every weekday cell depends on this offset, so a value outside 0 to 6 would also
            // break the field index below.
            if (wochentagJan1 < 0 || wochentagJan1 >= WOCHENTAGE)
                throw new ArgumentOutOfRangeException(nameof(wochentagJan1), wochentagJan1,
                    "Der Wochentag des 1. Januar liegt zwischen 0 (Montag) und 6 (Sonntag).");

            // Die Gesamtzapfung ist Zapfung + Zirkulationsanteil; ohne Zirkulation trägt sie allein die Zapfung.
            System.Collections.Generic.IReadOnlyList<double> zapfungStunden = zapfung.StundenKwh;
            // The circulation share is dropped when the flag is off, even if a series exists.
            System.Collections.Generic.IReadOnlyList<double>? zirkulationStunden = mitZirkulation ? zirkulation?.StundenKwh : null;

            // Die Gesamtzapfung je Stunde als Kopie – die StundenKwh der Ergebnisreihen nicht verändern.
            double[] gesamtzapfung = new double[STUNDEN_JAHR];
            // Both input series must hold at least 8760 hourly values. Only the first 8760 are
            // read.
            for (int index = 0; index < STUNDEN_JAHR; index++)
                gesamtzapfung[index] = zirkulationStunden is null
                    ? zapfungStunden[index] : zapfungStunden[index] + zirkulationStunden[index];

            // Built from the combined copy so the month sums include circulation when it is
            // enabled.
            var gesamt = new Bilanzreihe(gesamtzapfung);

            // Monatssummen aus der Gesamtreihe; ihre Summe ergibt die Jahressumme.
            var monatssummenKwh = new double[MONATE];
            var monatssummenMwh = new double[MONATE];
            // The annual total is taken from the month sums rather than summed separately, so it
            // always equals their total.
            double jahressummeKwh = 0d;
            for (int monat = 0; monat < MONATE; monat++)
            {
                monatssummenKwh[monat] = gesamt.MonatssummenKwh[monat];
                jahressummeKwh += monatssummenKwh[monat];
            }

            var monatsanteileProzent = new double[MONATE];
            for (int monat = 0; monat < MONATE; monat++)
            {
                monatssummenMwh[monat] = monatssummenKwh[monat] / KWH_JE_MWH;
                // A zero or negative annual total gives 0 % for every month instead of dividing by
                // it.
                monatsanteileProzent[monat] = jahressummeKwh > 0d
                    ? monatssummenKwh[monat] / jahressummeKwh * 100d
                    : 0d;
            }

            // Wochentag-Mittelwerte über jede (Wochentag, Stunde)-Zelle: die 52/53 Iterationen des Jahres.
            var aufsummiert = new double[WOCHENSTUNDEN];
            var anzahl = new int[WOCHENSTUNDEN];
            // 8760 / 24 = 365 days, so each weekday occurs 52 or 53 times. Every cell is counted
            // at least once, which keeps the division below from dividing by zero.
            for (int tag = 0; tag < STUNDEN_JAHR / STUNDEN_TAG; tag++)
            {
                // Wochentag des Jahrestages: 0 = Montag … 6 = Sonntag.
                int wochentag = (wochentagJan1 + tag) % WOCHENTAGE;
                for (int stunde = 0; stunde < STUNDEN_TAG; stunde++)
                {
                    int feld = wochentag * STUNDEN_TAG + stunde;
                    aufsummiert[feld] += gesamtzapfung[tag * STUNDEN_TAG + stunde];
                    anzahl[feld]++;
                }
            }

            var wochenmittelKwh = new double[WOCHENSTUNDEN];
            double wochenanteileSumme = 0d;
            double spitzenstunde = 0d;
            int spitzenstundeIndex = 0;
            for (int feld = 0; feld < WOCHENSTUNDEN; feld++)
            {
                // Averaging per cell evens out the extra 53rd weekday. A plain sum would
                // overweight that weekday.
                wochenmittelKwh[feld] = aufsummiert[feld] / anzahl[feld];
                // The shares are relative to the sum of the 168 means, not to the annual total.
                wochenanteileSumme += wochenmittelKwh[feld];
                // Die Spitzenstunde liegt am ersten Feld mit dem höchsten Mittel (Reihenfolge Montag …
                // Sonntag, 0 … 23) – nur ein strikt größerer Wert verschiebt sie.
                if (wochenmittelKwh[feld] > spitzenstunde)
                {
                    spitzenstunde = wochenmittelKwh[feld];
                    spitzenstundeIndex = feld;
                }
            }

            var wochenanteileProzent = new double[WOCHENSTUNDEN];
            for (int feld = 0; feld < WOCHENSTUNDEN; feld++)
                wochenanteileProzent[feld] = wochenanteileSumme > 0d
                    ? wochenmittelKwh[feld] / wochenanteileSumme * 100d
                    : 0d;

            return new ZapfprofilProfilsatz
            {
                MitZirkulation = mitZirkulation,
                WochentagJan1 = wochentagJan1,
                JahressummeKwh = jahressummeKwh,
                JahressummeMwh = jahressummeKwh / KWH_JE_MWH,
                MonatssummenKwh = System.Array.AsReadOnly(monatssummenKwh),
                MonatssummenMwh = System.Array.AsReadOnly(monatssummenMwh),
                MonatsanteileProzent = System.Array.AsReadOnly(monatsanteileProzent),
                WochenmittelKwh = System.Array.AsReadOnly(wochenmittelKwh),
                WochenanteileProzent = System.Array.AsReadOnly(wochenanteileProzent),
                SpitzenstundeWocheKw = spitzenstunde,
                SpitzenstundeWocheIndex = spitzenstundeIndex,
            };
        }
    }
}
