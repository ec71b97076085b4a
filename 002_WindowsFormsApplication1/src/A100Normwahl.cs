/*
 * Picks and reads the parameter values for a design calculation: the charge factor, the delay in
 * minutes and the overtemperature in K. Each of the three main methods first checks whether the
 * complete key group from A100Wahlschluessel is present in the Parametersatz. If it is not, the
 * method reads one fixed fallback key. If it is, the method derives the key from the project
 * state's storage type, storage form, volume or generator type. Each returned value is logged to
 * the Herkunftsprotokoll, when one is passed, with a ZapfSatz note on how it was chosen. The two
 * ...Unbestimmt predicates report in advance the cases in which Verzoegerung and Uebertemperatur
 * throw.
 */
namespace WindowsFormsApplication1;

using System;

/// <summary>Wahl und Anwendung der geführten Parameter (§ 12; <c>A100interface.m</c>).</summary>
internal static class A100Normwahl
{
    /// <summary>
    /// Divides the Gl12 result, which is kJ over kW and so seconds, down to minutes.
    /// </summary>
    private const double SEKUNDEN_JE_MINUTE = 60.0;

    /// <summary>Der Ladungsfaktor-Schlüssel zu einer Bauform und Volumenlage — spiegelt
    /// <c>ladungsfaktor.m</c> (46–70). Ladespeicher nutzen das Ladesystem, nicht liegende
    /// Speicher den vertikalen Wert; liegende Speicher wählen nach der Volumengrenze, ohne
    /// Volumen den kleineren der beiden waagerechten Faktoren.</summary>
    internal static string LadungsfaktorSchluessel(
        ZapfSpeicherart art, bool? liegend, double? volumenL, Parametersatz ps)
    {
        // A Ladespeicher is checked first, so its storage form and volume are never looked at.
        if (art == ZapfSpeicherart.Ladespeicher)
        {
            return A100Wahlschluessel.LADUNGSFAKTOR_SPEICHERLADESYSTEM;
        }

        // An unknown form (null) is treated the same as a standing tank.
        if (liegend != true)
        {
            return A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_VERTIKAL;
        }

        if (volumenL.HasValue)
        {
            // The limit is inclusive. With a limit of 500, a volume of 500 picks KLEIN and 501
            // picks GROSS.
            return volumenL.Value <= ps.Wert(
                A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_VOLUMENGRENZE)
                ? A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_KLEIN
                : A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_GROSS;
        }

        // With no volume, the two factor values themselves are compared and the smaller key is
        // returned. On a tie, KLEIN wins.
        return ps.Wert(A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_KLEIN)
            <= ps.Wert(A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_GROSS)
            ? A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_KLEIN
            : A100Wahlschluessel.LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_GROSS;
    }

    /// <summary>Der Ladungsfaktor aus dem Projektstand — spiegelt <c>ladungsfaktor.m</c>:
    /// Volumeneingang aus dem Nachweis, sonst aus der eigenen Auslegung. Fehlt die
    /// Stammauswahl, gilt der starre Schlüssel.</summary>
    internal static double Ladungsfaktor(ProjektStand p, Parametersatz ps, Herkunftsprotokoll prot)
    {
        // Rückfallstamm: starrer Schlüssel
        if (!ZapfAuslegungParameter.AlleEnthalten(ps, A100Wahlschluessel.LADUNGSFAKTOR_WAHL))
        {
            // If any of the five Ladungsfaktor keys is missing, the single fixed key is read
            // instead.
            return Lies(ps, "A100.Ladungsfaktor", "Auslegung.Ladungsfaktor", "-", prot,
                ZapfSatz.Neu("HERKUNFT_PARAMETER", "A100.Ladungsfaktor"));
        }

        // The verification volume takes precedence over the design volume. If both are null, the
        // horizontal no-volume case applies.
        var volumenL = p.NachweisVolumenL ?? p.AuslegungVolumenL;
        var schluessel = A100Normwahl.LadungsfaktorSchluessel(p.Speicherart, p.SpeicherLiegend, volumenL, ps);

        ZapfSatz vermerk;
        // The note repeats the branch structure of LadungsfaktorSchluessel. A false form is logged
        // as standing, a null form as without form, and a horizontal tank as with or without its
        // volume.
        if (p.Speicherart != ZapfSpeicherart.Ladespeicher)
        {
            vermerk = p.SpeicherLiegend != true
                ? (p.SpeicherLiegend == false
                    ? ZapfSatz.Neu("HERKUNFT_LADUNGSFAKTOR_STEHEND", schluessel)
                    : ZapfSatz.Neu("HERKUNFT_LADUNGSFAKTOR_OHNE_BAUFORM", schluessel))
                : volumenL.HasValue
                    ? ZapfSatz.Neu("HERKUNFT_LADUNGSFAKTOR_LIEGEND", schluessel, volumenL.Value)
                    : ZapfSatz.Neu("HERKUNFT_LADUNGSFAKTOR_LIEGEND_OHNE_VOLUMEN", schluessel);
        }
        else
        {
            vermerk = ZapfSatz.Neu("HERKUNFT_LADUNGSFAKTOR_LADESYSTEM", schluessel);
        }

        // The selected key is logged under the same field name and unit as the fallback, so
        // callers see one field whichever path was taken.
        return Lies(ps, schluessel, "Auslegung.Ladungsfaktor", "-", prot, vermerk);
    }

    /// <summary>Der Verzögerungs-Schlüssel zur Erzeugerart — spiegelt
    /// <c>verzogerungszeiten.m</c> (86–95); Pellet und Hackschnitzel teilen einen Wert.</summary>
    internal static string VerzoegerungSchluessel(ZapfErzeugerart art)
    {
        // The default arm covers every generator not listed, for example Standkessel and Bhkw.
        return art switch
        {
            ZapfErzeugerart.Waermepumpe => A100Wahlschluessel.VERZOEGERUNG_WAERMEPUMPE,
            ZapfErzeugerart.Pelletkessel
            or ZapfErzeugerart.Hackschnitzelkessel => A100Wahlschluessel.VERZOEGERUNG_PELLETKESSEL,
            ZapfErzeugerart.Holzkessel => A100Wahlschluessel.VERZOEGERUNG_HOLZKESSEL,
            ZapfErzeugerart.WandgeraetAlu => A100Wahlschluessel.VERZOEGERUNG_WANDGERAET_ALU,
            _ => A100Wahlschluessel.VERZOEGERUNG_STANDKESSEL_KWK,
        };
    }

    /// <summary>Der Übertemperaturfaktor-Schlüssel zur Erzeugerart — spiegelt
    /// <c>verzogerungszeiten.m</c> (11–14); alle übrigen Erzeugerarten teilen den Kesselwert.</summary>
    internal static string FaktorThetaSchluessel(ZapfErzeugerart art)
    {
        // Every generator other than Bhkw and heat pump, including Pellet and wood boilers, shares
        // the boiler factor.
        return art switch
        {
            ZapfErzeugerart.Bhkw => A100Wahlschluessel.F_HG_THETA_KWK,
            ZapfErzeugerart.Waermepumpe => A100Wahlschluessel.F_HG_THETA_WAERMEPUMPE,
            _ => A100Wahlschluessel.F_HG_THETA_KESSEL,
        };
    }

    /// <summary>Der Faktor <c>f_HG_Q</c> zur Erzeugerart — spiegelt
    /// <c>verzogerungszeiten.m</c> (18–34). Pellet und Hackschnitzel bilden das
    /// Spannenmittel; alle übrigen Erzeugerarten teilen den Kesselwert.</summary>
    internal static (double Faktor, ZapfSatz Vermerk) FaktorQ(ZapfErzeugerart art, Parametersatz ps)
    {
        string? mindestSchluessel = null;
        string? maximalSchluessel = null;
        // Only Pellet and Hackschnitzel set a key pair. Every other type leaves both keys null.
        switch (art)
        {
            case ZapfErzeugerart.Pelletkessel:
                mindestSchluessel = A100Wahlschluessel.F_HG_Q_PELLETKESSEL_MIN;
                maximalSchluessel = A100Wahlschluessel.F_HG_Q_PELLETKESSEL_MAX;
                break;
            case ZapfErzeugerart.Hackschnitzelkessel:
                mindestSchluessel = A100Wahlschluessel.F_HG_Q_HACKSCHNITZELKESSEL_MIN;
                maximalSchluessel = A100Wahlschluessel.F_HG_Q_HACKSCHNITZELKESSEL_MAX;
                break;
        }

        // A null minimum key means the type has no range, so the single key for the remaining
        // boilers is read.
        if (mindestSchluessel is null)
        {
            return (ps.Wert(A100Wahlschluessel.F_HG_Q_UEBRIGE_KESSEL),
                ZapfSatz.Neu("HERKUNFT_PARAMETER", A100Wahlschluessel.F_HG_Q_UEBRIGE_KESSEL));
        }

        var mindest = ps.Wert(mindestSchluessel);
        // maximalSchluessel is always set together with mindestSchluessel in the switch above.
        var maximal = ps.Wert(maximalSchluessel!);
        // The factor is the midpoint of the range: a minimum of 0.6 and a maximum of 0.8 give 0.7.
        // The note keeps both ends.
        return ((mindest + maximal) / 2.0,
            ZapfSatz.Neu("HERKUNFT_F_HG_Q_SPANNE", mindest, maximal));
    }

    /// <summary>Verzögerung nach Gleichung 12 in Minuten.</summary>
    internal static double VerzoegerungGl12(
        Erzeugertraegheit t,
        double waermekapazitaetWasserKjJeKgK,
        double speicherC,
        double erzeugerKw,
        double fTheta,
        double fQ)
    {
        if (t is null)
        {
            throw new ArgumentNullException(nameof(t));
        }

        // The heat output and fQ are checked as positive because both appear in the divisor.
        Auslegungspruefung.Positiv(erzeugerKw, ZapfSatz.Neu("BEGRIFF_ERZEUGERLEISTUNG"));
        Auslegungspruefung.Positiv(fQ, ZapfSatz.Neu("BEGRIFF_VERZOEGERUNG"));
        // Heat capacity in kJ/K is water mass times the water cp plus generator mass times its own
        // cp. For example, 50 kg × 4.1868 + 100 kg × 0.5 = 259.34 kJ/K.
        var kapazitaet =
            (Auslegungspruefung.NichtNegativ(t.WasserKg, ZapfSatz.Neu("BEGRIFF_VERZOEGERUNG")) *
                waermekapazitaetWasserKjJeKgK) +
            (Auslegungspruefung.NichtNegativ(t.MasseKg, ZapfSatz.Neu("BEGRIFF_VERZOEGERUNG")) *
                Auslegungspruefung.NichtNegativ(
                    t.WaermekapazitaetKjJeKgK,
                    ZapfSatz.Neu("BEGRIFF_VERZOEGERUNG")));
        // A tank at or below ambient temperature gives a zero delay rather than a negative one.
        // Continuing the example, 60 °C storage and 20 °C ambient give 40 K. With fTheta = fQ = 1
        // and 10 kW, the result is 259.34 × 40 / 600 ≈ 17.29 min.
        var temperatur = Math.Max(0.0, speicherC - t.UmgebungC);
        return kapazitaet * fTheta * temperatur /
            (erzeugerKw * fQ * SEKUNDEN_JE_MINUTE);
    }

    /// <summary>Die Verzögerung aus dem Projektstand — spiegelt
    /// <c>verzogerungszeiten.m</c> (Abschnitt 2.1.2): mit Trägheit und Heizleistung die
    /// Gleichung 12 mit den geführten Faktoren, sonst die Erzeugerart-Tabelle, in
    /// beiden Fällen zuzüglich der Verteilungszeit. Fehlt die Stammauswahl oder die
    /// Erzeugerart, gilt der starre Schlüssel.</summary>
    internal static double Verzoegerung(
        ProjektStand p,
        Parametersatz ps,
        ZapfErzeugerart? art,
        double speicherC,
        double? erzeugerKw,
        Herkunftsprotokoll prot)
    {
        // Rückfallstamm: starrer Schlüssel
        var stammAus = ZapfAuslegungParameter.AlleEnthalten(
            ps, A100Wahlschluessel.VERZOEGERUNG_WAHL);
        // The fixed key is used when the group is incomplete or the generator type is unknown.
        if (!stammAus || !art.HasValue)
        {
            // With a complete group but no generator type, there is no key to choose. If the fixed
            // key is also absent, nothing can be read, so the method throws.
            if (stammAus && !ps.Enthaelt("A100.Verzoegerung"))
            {
                throw new ZapfAuslegungException(
                    ZapfAuslegungsfehler.UebertragerUnbestimmt,
                    ZapfSatz.Neu("AUSLEGUNG_ERZEUGERART_FEHLT_VERZOEGERUNG"));
            }

            return Lies(ps, "A100.Verzoegerung", "Auslegung.Verzoegerung", "min", prot,
                ZapfSatz.Neu("HERKUNFT_PARAMETER", "A100.Verzoegerung"));
        }

        // The distribution time is read up front because both branches add it to their result.
        var verteilung = ps.Lies(A100Wahlschluessel.VERZOEGERUNG_VERTEILUNG);
        double verzoegerung;
        ZapfSatz vermerk;
        Provenienz? herkunft;
        // Gl12 needs both the inertia data and the heat output. Without either one, the per-type
        // table value is used.
        if (p?.Traegheit != null && erzeugerKw.HasValue)
        {
            var fTheta = ps.Lies(A100Normwahl.FaktorThetaSchluessel(art.Value));
            var (fQ, fQVermerk) = A100Normwahl.FaktorQ(art.Value, ps);
            // Specific heat capacity of water in kJ/(kg·K), matching the kJ and kW units in Gl12.
            const double waermekapazitaetWasserKjJeKgK = 4.1868;
            verzoegerung = A100Normwahl.VerzoegerungGl12(
                p.Traegheit,
                waermekapazitaetWasserKjJeKgK,
                speicherC,
                erzeugerKw.Value,
                fTheta.Wert,
                fQ);
            // Only the provenance of fTheta is recorded; the provenance of fQ appears only inside
            // the note.
            herkunft = fTheta.Herkunft;
            vermerk = ZapfSatz.Neu("HERKUNFT_VERZOEGERUNG_GL12", fTheta.Wert, fQ, fQVermerk, verteilung.Wert);
        }
        else
        {
            var erzeugerSchluessel = A100Normwahl.VerzoegerungSchluessel(art.Value);
            var erzeuger = ps.Lies(erzeugerSchluessel);
            verzoegerung = erzeuger.Wert;
            herkunft = erzeuger.Herkunft;
            vermerk = ZapfSatz.Neu("HERKUNFT_VERZOEGERUNG_TABELLE", erzeugerSchluessel, verteilung.Wert);
        }

        // The logged and returned delay includes the distribution time. For example, 17.29 min
        // from Gl12 plus 1 min distribution gives 18.29 min.
        var wert = verzoegerung + verteilung.Wert;
        prot?.Vermerken(
            string.Empty,
            "Auslegung.Verzoegerung",
            wert,
            "min",
            Wertstatus.Vorgabe,
            herkunft,
            vermerk);
        return wert;
    }

    /// <summary>Der Ladetemperatur-Schlüssel zur geführten Erzeugerart.</summary>
    internal static string LadetemperaturSchluessel(ZapfErzeugerart art)
    {
        // Every generator other than Bhkw and heat pump uses the boiler charge temperature.
        return art switch
        {
            ZapfErzeugerart.Bhkw => A100Wahlschluessel.LADETEMPERATUR_BHKW,
            ZapfErzeugerart.Waermepumpe => A100Wahlschluessel.LADETEMPERATUR_WAERMEPUMPE,
            _ => A100Wahlschluessel.LADETEMPERATUR_KESSEL,
        };
    }

    /// <summary>Die Übertemperatur aus dem Projektstand — spiegelt <c>ladetemp.m</c> 38–42.</summary>
    internal static double Uebertemperatur(
        ProjektStand p,
        Parametersatz ps,
        ZapfErzeugerart? art,
        double kaltwasserC,
        double speicherC,
        Herkunftsprotokoll prot)
    {
        // A user-entered overtemperature overrides all parameter selection. A null project yields
        // no input.
        var eingabe = p?.HeizmittelUebertemperaturK;
        if (eingabe.HasValue)
        {
            var vorgabe = eingabe.Value;
            // An input value must be positive. It is logged as Ueberschrieben with no provenance
            // and no note.
            Auslegungspruefung.Positiv(vorgabe, ZapfSatz.Neu("BEGRIFF_UEBERTEMPERATUR"));
            prot?.Vermerken(
                string.Empty,
                "Auslegung.Uebertemperatur",
                vorgabe,
                "K",
                Wertstatus.Ueberschrieben,
                null,
                null);
            return vorgabe;
        }

        if (!art.HasValue || !ZapfAuslegungParameter.AlleEnthalten(
            ps,
            A100Wahlschluessel.LADETEMPERATUR_WAHL))
        {
            // This throws only when the temperature group is complete, the generator type is
            // missing and no fixed key exists. Otherwise the fixed key is read.
            if (!ps.Enthaelt("A100.Uebertrager.Uebertemperatur") &&
                ZapfAuslegungParameter.AlleEnthalten(
                    ps,
                    A100Wahlschluessel.LADETEMPERATUR_WAHL))
            {
                throw new ZapfAuslegungException(
                    ZapfAuslegungsfehler.UebertragerUnbestimmt,
                    ZapfSatz.Neu("AUSLEGUNG_ERZEUGERART_FEHLT_UEBERTEMPERATUR"));
            }

            return Lies(ps, "A100.Uebertrager.Uebertemperatur", "Auslegung.Uebertemperatur", "K",
                prot, ZapfSatz.Neu("HERKUNFT_PARAMETER", "A100.Uebertrager.Uebertemperatur"));
        }

        var ladetemperatur = ps.Lies(A100Normwahl.LadetemperaturSchluessel(art.Value));
        // Overtemperature is the charge temperature minus the mean of the cold-water and storage
        // temperatures. For example, 70 − 0.5 × (10 + 60) = 35 K.
        var wert = ladetemperatur.Wert - (0.5 * (kaltwasserC + speicherC));
        // The negated comparison also rejects NaN, not only zero and negative values.
        if (!(wert > 0.0))
        {
            throw new ZapfAuslegungException(
                ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_UEBERTEMPERATUR_SETZUNG", ladetemperatur.Wert, kaltwasserC, speicherC));
        }

        prot?.Vermerken(
            string.Empty,
            "Auslegung.Uebertemperatur",
            wert,
            "K",
            Wertstatus.Vorgabe,
            ladetemperatur.Herkunft,
            ZapfSatz.Neu("HERKUNFT_UEBERTEMPERATUR_SETZUNG", ladetemperatur.Wert, kaltwasserC, speicherC));
        return wert;
    }

    /// <summary>Ob die Übertemperatur ohne Erzeugerart nicht bestimmt werden kann.</summary>
    internal static bool UebertemperaturUnbestimmt(
        ProjektStand p,
        Parametersatz ps,
        ZapfErzeugerart? art)
    {
        // True exactly when Uebertemperatur would throw for missing generator type. A null
        // parameter set gives false.
        return ps is not null &&
            !art.HasValue &&
            p?.HeizmittelUebertemperaturK is null &&
            !ps.Enthaelt("A100.Uebertrager.Uebertemperatur") &&
            ZapfAuslegungParameter.AlleEnthalten(ps, A100Wahlschluessel.LADETEMPERATUR_WAHL);
    }

    /// <summary>Ob die Verzögerung ohne Erzeugerart nicht bestimmt werden kann.</summary>
    internal static bool VerzoegerungUnbestimmt(Parametersatz ps, ZapfErzeugerart? art)
    {
        // True exactly when Verzoegerung would throw for missing generator type. A null parameter
        // set gives false.
        return ps is not null &&
            !art.HasValue &&
            !ps.Enthaelt("A100.Verzoegerung") &&
            ZapfAuslegungParameter.AlleEnthalten(ps, A100Wahlschluessel.VERZOEGERUNG_WAHL);
    }

    /// <summary>Ein Zahlenschlüssel mit Vermerk.</summary>
    private static double Lies(
        Parametersatz ps, string schluessel, string feld, string einheit,
        Herkunftsprotokoll prot, ZapfSatz vermerk)
    {
        // Reads the value with its provenance, logs it as Vorgabe under the given field and unit,
        // and returns only the number.
        var wert = ps.Lies(schluessel);
        prot?.Vermerken(
            string.Empty,
            feld,
            wert.Wert,
            einheit,
            Wertstatus.Vorgabe,
            wert.Herkunft,
            vermerk);
        return wert.Wert;
    }
}

/// <summary>Ein Auslegungsergebnis mit Verfahren, Status, Volumen, Leistung und Satz.</summary>
internal sealed record Auslegungswert(
    ZapfAuslegungsverfahren Verfahren,
    Auslegungsstatus Status,
    double? VolumenL,
    double? LeistungKw,
    bool Empfohlen,
    ZapfSatz Satz)
{
    /// <summary>
    /// Empty when there is no Satz or its Klartext is null.
    /// </summary>
    public string Text => this.Satz?.Klartext ?? "";
    public ZapfAblehnung Ablehnung { get; init; }
}
