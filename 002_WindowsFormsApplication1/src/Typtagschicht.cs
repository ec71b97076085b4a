using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die eigentliche Rechenschicht: je Tag die Zelle aus Monat und Tagesart auflösen, die Normform
/// des zugeordneten Typtages mit der Tagesmenge multiplizieren und das Jahr (8760 Stunden) auf die
/// Jahressumme skalieren.
/// </summary>
public static class Typtagschicht
{
    private const int STUNDEN = 24 * 365, TAG = 24, TAGE = 365, MONATE = 12;

    public sealed class Ergebnis
    {
        /// <summary>
        /// Set only once outJahr holds the scaled year; otherwise outJahr stays all zero.
        /// </summary>
        public bool Gerechnet;
        /// <summary>Tage, deren Zelle keinen nutzbaren Typtag trägt; sie bleiben im Jahr null.</summary>
        public int TageOhneTyptag;
        /// <summary>Typtage mit Tagesmenge, deren Formsumme null ist und die trotzdem angesteuert
        /// werden — je Typtag-Nummer einmal.</summary>
        public List<int> LeereTyptage = new();
        /// <summary>Die Ferienform ergab keine Last; gerechnet wurde mit der Rohform.</summary>
        public bool FerienOhneWirkung;
        /// <summary>Zellen ohne Typtag, als "Monat/Tagesart".</summary>
        public List<string> FehlendeZellen = new();
    }

    /// <summary>
    /// Rohform und Ferienform in einem Zug. <paramref name="ferienfaktor"/> gewichtet die Ferientage,
    /// sofern sie nicht wie Sonntage gerechnet werden.
    /// </summary>
    /// <param name="tagesarten">Tagesart je Tag (365 Werte). null: nur die Wochentagsregel aus
    /// <paramref name="wochentagJan1"/>.</param>
    public static Ergebnis TyptageZuJahr(KaeltetyptagEingabe eingabe, double jahressummeMwh,
        double[] outJahr, int[] moAnfang, int wochentagJan1, byte[]? tagesarten,
        double ferienfaktor, bool ferienKuerzen, bool ferienWieSonntag = false)
    {
        if (eingabe is null)
        {
            throw new ArgumentNullException(nameof(eingabe));
        }
        if (outJahr is null || outJahr.Length < STUNDEN)
        {
            throw new ArgumentException("8760 Stunden erwartet.", nameof(outJahr));
        }
        if (moAnfang is null || moAnfang.Length < MONATE)
        {
            throw new ArgumentException("12 Monatsanfaenge erwartet.", nameof(moAnfang));
        }
        if (tagesarten is not null && tagesarten.Length < TAGE)
        {
            throw new ArgumentException("365 Tagesarten erwartet.", nameof(tagesarten));
        }
        Ergebnis erg = new();
        // Cleared before any early return, so a run without a result leaves no old values.
        Array.Clear(outJahr, 0, STUNDEN);
        double[] rohWt = new double[STUNDEN];
        double[] fer = new double[STUNDEN];

        // Maps negative input into 0..6, so -1 becomes 6. Here 5 is read as Saturday and 6 as
        // Sunday.
        int wochentagVon1Jan = (wochentagJan1 % 7 + 7) % 7;
        SortedSet<int> fehlend = new(), leer = new();
        int monat = 0;
        for (int d = 0; d < TAGE; d++)
        {
            // moAnfang holds each month's first hour in ascending order. A value of 744 at index 1
            // makes day 31 the first February day.
            while (monat + 1 < MONATE && d * TAG >= moAnfang[monat + 1]) { monat++; }
            int ta = tagesarten is null ? 0 : tagesarten[d];
            bool ferientag = ta == 2;
            // Sonn-/Feiertag oder Sonntag: Spalte 2, Samstag: Spalte 1, sonst Werktag: Spalte 0.
            int wochentag = (wochentagVon1Jan + d) % 7;
            int spalte = ta == 1 || wochentag == 6 ? 2
                : wochentag == 5 ? 1 : 0;

            // Only the raw pass counts days without a type day, so each day is counted once. The
            // Ferien pass still records missing cells.
            Tagesform(eingabe, monat, spalte, d, rohWt, 1, true, fehlend, leer, erg);
            if (ferientag && ferienWieSonntag)
            {
                Tagesform(eingabe, monat, 2, d, fer, 1, false, fehlend, leer, erg);
            }
            else if (ferientag)
            {
                // Ferien days use the workday column whatever their weekday.
                Tagesform(eingabe, monat, 0, d, fer, ferienfaktor, false, fehlend, leer, erg);
            }
            else
            {
                Array.Copy(rohWt, d * TAG, fer, d * TAG, TAG);
            }
        }
        foreach (int code in fehlend)
        {
            // code = month × 3 + column, so 7 gives "3/" plus the second day type.
            erg.FehlendeZellen.Add((code / 3 + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "/" + KaeltetyptagSchema.TAGESARTEN[code % 3]);
        }
        erg.LeereTyptage.AddRange(leer);

        // Bezugssumme: mit Ferienkürzung die Rohsumme, sonst die der Ferienform; trägt die
        // Ferienform keine Last, wird mit der Rohform gerechnet.
        double sRoh = 0, sFer = 0;
        for (int s = 0; s < STUNDEN; s++) { sRoh += rohWt[s]; sFer += fer[s]; }
        double[] quelle;
        double summe;
        // With the raw sum as reference the Ferien cut stays: a Ferien form at 90 % of the raw
        // form yields 90 % of the target.
        if (ferienKuerzen)
        {
            quelle = fer;
            summe = sRoh;
        }
        else if (sFer > 0)
        {
            quelle = fer;
            summe = sFer;
        }
        else
        {
            erg.FerienOhneWirkung = sRoh > 0;
            quelle = rohWt;
            summe = sRoh;
        }
        // A NaN sum or target also returns here.
        if (!(summe > 0) || !(jahressummeMwh > 0))
        {
            return erg;
        }
        double faktor = jahressummeMwh * 1000.0 / summe;
        for (int s = 0; s < STUNDEN; s++)
        {
            outJahr[s] = quelle[s] * faktor;
        }
        erg.Gerechnet = true;
        return erg;
    }

    /// <summary>Trägt die Normform des Typtages der Zelle (Monat, Spalte) für den Tag
    /// <paramref name="d"/> mit Faktor und Tagesmenge in <paramref name="ziel"/> ein.</summary>
    private static void Tagesform(KaeltetyptagEingabe eingabe, int monat, int spalte, int d,
        double[] ziel, double faktor, bool zaehlen, SortedSet<int> fehlend, SortedSet<int> leer, Ergebnis erg)
    {
        int nr = eingabe.Matrix[monat, spalte];
        Kaeltetyptag? tt = nr != 0 ? eingabe.Typtag(nr) : null;
        if (tt is null)
        {
            fehlend.Add(monat * 3 + spalte);
            if (zaehlen)
            {
                erg.TageOhneTyptag++;
            }
            return;
        }
        double summe = tt.Formsumme();
        // A type day with an empty form and zero Tagesmenge is not reported. Either way the day
        // stays zero.
        if (!(summe > 0))
        {
            if (tt.Tagesmenge > 0)
            {
                leer.Add(tt.Nr);
                if (zaehlen)
                {
                    erg.TageOhneTyptag++;
                }
            }
            return;
        }
        for (int h = 0; h < TAG; h++)
        {
            // Dividing by the form sum makes the day total faktor × Tagesmenge. For example, 240
            // with a form sum of 12 turns an hourly 1 into 20.
            ziel[d * TAG + h] = faktor * tt.Tagesmenge * tt.Stunden[h] / summe;
        }
    }
}
