using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    // Reine Berechnungs-/Pruefschicht der Kaelteprofil-Eingabe — ohne UI, ohne
    // Speicherzugriff, rein deterministisch.
    //   Umlagerung: MWh → Prozent und zurueck
    //   Pruefung der Monatssumme (100 % bzw. Summe > 0)
    //   Wochenprofil (168 Stunden) aus Werktag, Samstag und Sonntag
    public static class Kaelteprofileingabe
    {
        public const int MONATE = 12;
        public const int STUNDEN = 24;
        // 7 Tage * 24 Stunden
        public const int WOCHE = 168;
        public const int SAMSTAG = 5;
        public const int SONNTAG = 6;

        // Zulaessige Abweichung der Monatssumme von 100 %.
        public const double PROZENT_TOLERANZ = 0.01;

        public static double Summe(double?[] werte)
        {
            double summe = 0;
            if (werte == null)
                return 0;
            foreach (double? wert in werte)
                summe += wert ?? 0;
            return summe;
        }

        // Prueft die zwoelf Monatswerte: alle vorhanden, endlich und nicht negativ.
        //   prozent: Summe 100 % (± PROZENT_TOLERANZ) ist Pflicht.
        //   !prozent: die Summe muss groesser 0 sein.
        // Liefert die Meldung oder null wenn alles in Ordnung ist.
        public static string PruefeMonate(double?[] werte, bool prozent)
        {
            // Null or anything other than twelve values yields the same message as an invalid
            // month.
            if (werte == null || werte.Length != MONATE)
                return MyResource.Resource.KBP_MSG_MONAT_NEGATIV;
            foreach (double? wert in werte)
            {
                // NaN would slip past the "< 0" test because every comparison with NaN is false,
                // so it is checked on its own.
                if (!wert.HasValue || double.IsNaN(wert.Value) || double.IsInfinity(wert.Value) || wert.Value < 0)
                    return MyResource.Resource.KBP_MSG_MONAT_NEGATIV;
            }
            double summe = Summe(werte);
            if (prozent)
            {
                // Example: a sum of 99.995 passes; 99.98 returns the message with the sum shown as
                // "99,98" or "99.98", depending on the current culture.
                if (Math.Abs(summe - 100.0) > PROZENT_TOLERANZ)
                    return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KBP_MSG_SUMME_PROZENT, summe.ToString("0.##", CultureInfo.CurrentCulture));
                return null;
            }
            if (summe <= 0)
                return MyResource.Resource.KBP_MSG_MONATE_NULL;
            return null;
        }

        // Umlagerung 1 — MWh je Monat → Prozent: prozent = 100 * mwhJeMonat / mwhSumme;
        // ist die Summe 0, bleiben alle Prozent 0 (keine Division durch 0).
        public static (double mwhSumme, double[] prozent) AusMwh(double?[] mwh)
        {
            double summe = Summe(mwh);
            double[] prozent = new double[MONATE];
            if (summe > 0)
            {
                for (int i = 0; i < MONATE; i++)
                    prozent[i] = 100.0 * (mwh[i] ?? 0) / summe;
            }
            return (summe, prozent);
        }

        // Umlagerung 2 — Prozent → MWh je Monat: MWh = Prozent[i] * Summe / 100;
        // fehlende Anteile zaehlen als 0.
        public static double?[] NachMwh(double[] anteile, double summeMwh)
        {
            double?[] mwh = new double?[MONATE];
            for (int i = 0; i < MONATE; i++)
                mwh[i] = (anteile != null && i < anteile.Length ? anteile[i] : 0) * summeMwh / 100.0;
            return mwh;
        }

        // Prueft, ob die Werktage Mo-Fr (die ersten 120 Stunden) dieselben Stundenwerte
        // wie der Montag haben.
        public static bool WerktageGleich(double[] woche)
        {
            if (woche == null || woche.Length != WOCHE)
                return false;
            for (int tag = 1; tag < 5; tag++)
                for (int h = 0; h < STUNDEN; h++)
                    if (woche[tag * STUNDEN + h] != woche[h])
                        return false;
            return true;
        }

        // 24 Stunden eines Tages (0-6, Mo-So; Index [tag*24 + h]) als Kopie.
        public static double[] Tag(double[] woche, int tag)
        {
            var stunden = new double[STUNDEN];
            if (woche != null)
                Array.Copy(woche, tag * STUNDEN, stunden, 0, STUNDEN);
            return stunden;
        }

        // setzt die 24 Stunden eines Tages in die 168-Stunden-Woche
        public static void TagSetzen(double[] woche, int tag, double[] stunden)
        {
            if (woche == null || stunden == null)
                return;
            // A part shorter than 24 overwrites only its leading hours and keeps the rest; a
            // longer part is cut to 24.
            Array.Copy(stunden, 0, woche, tag * STUNDEN, Math.Min(STUNDEN, stunden.Length));
        }

        // 168-Stunden-Wochenprofil aus den drei Tag-Teilen (Mo-Fr=Werktag, Sa, So)
        public static double[] WocheAusTagen(double[] werktag, double[] samstag, double[] sonntag)
        {
            // A null part leaves its days at 0, because TagSetzen does nothing for null.
            var woche = new double[WOCHE];
            for (int tag = 0; tag < 5; tag++)
                TagSetzen(woche, tag, werktag); // Mo-Fr = Werktag
            TagSetzen(woche, 5, samstag);
            TagSetzen(woche, 6, sonntag);
            return woche;
        }

        // 168 nicht-negative Stunden mit Summe > 0, sonst die KBP_MSG_WOCHE-Meldung
        public static string PruefeWoche(double[] woche)
        {
            if (woche == null || woche.Length != WOCHE)
                return MyResource.Resource.KBP_MSG_WOCHE;
            double summe = 0;
            foreach (double wert in woche)
            {
                if (double.IsNaN(wert) || double.IsInfinity(wert) || wert < 0)
                    return MyResource.Resource.KBP_MSG_WOCHE;
                summe += wert;
            }
            // An all-zero week is rejected like a negative one.
            if (summe <= 0)
                return MyResource.Resource.KBP_MSG_WOCHE;
            return null;
        }
    }
}
