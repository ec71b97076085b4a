using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wertemengen der Datenbank: jede Liste ist die eine Quelle für die CHECK-Bedingungen
    /// der Schemaschritte, für die Prüfungen beim Speichern und für die Auswahllisten.
    /// </summary>
    public static class DbWerte
    {
        /// <summary>Die Bauteilarten (Spalte Bauteilart an Tab_Bauteil und den Aufbauten).</summary>
        public static readonly IReadOnlyList<string> BAUTEILARTEN = new[]
        {
            "AUSSENWAND", "DACH", "BODENPLATTE", "FENSTER", "TUER", "INNENWAND",
            "DECKE", "VORHANGFASSADE", "SONSTIGES",
        };

        /// <summary>
        /// Die Herkünfte eines Kennwerts (U-Wert, Wärmebrückenzuschlag, Temperaturfaktor,
        /// Sonnenschutz, Sommerklimaregion): von Hand, aus dem Katalog, als Vorgabe gerechnet
        /// oder aus einer eingelesenen Datei (SQPROJ, IFC, GBXML).
        /// </summary>
        public static readonly IReadOnlyList<string> HERKUENFTE = new[]
        {
            "MANUELL", "KATALOG", "VORGABE", "SQPROJ", "IFC", "GBXML",
        };

        /// <summary>
        /// Die Lademodi der Ladeprofile; die Reihenfolge ist die der Glieder von
        /// <c>Lademodus</c>, der gespeicherte Schlüssel ist der Name des Glieds.
        /// </summary>
        public static readonly IReadOnlyList<string> LADEMODI = new[]
        {
            "PV", "MIN_PV", "NUR_PV", "SOFORT",
        };

        /// <summary>Die Zeilenkennwörter der Konditionierungsmatrix.</summary>
        public static readonly IReadOnlyList<string> KOND_ZEILEN = new[]
        {
            "NENNWERT", "TAG", "NACHT", "WOCHENENDE", "FERIEN", "SAISON",
        };

        /// <summary>Die bundesweiten Feiertage, die der Konditionierungskalender als Regeln führt.</summary>
        public static readonly IReadOnlyList<string> KOND_FEIERTAGE = new[]
        {
            "NEUJAHR", "KARFREITAG", "OSTERMONTAG", "ERSTER_MAI", "HIMMELFAHRT",
            "PFINGSTMONTAG", "EINHEIT", "WEIHNACHTEN_1", "WEIHNACHTEN_2",
        };

        /// <summary>Alle bekannten Feiertagsregeln: die bundesweiten und die der Länder.</summary>
        public static readonly IReadOnlyList<string> KOND_FEIERTAGE_ALLE = KOND_FEIERTAGE.Concat(new[]
        {
            "HEILIGE_DREI_KOENIGE", "FRAUENTAG", "FRONLEICHNAM", "MARIAE_HIMMELFAHRT",
            "WELTKINDERTAG", "REFORMATIONSTAG", "ALLERHEILIGEN", "BUSS_UND_BETTAG",
        }).ToArray();

        /// <summary>Die Stoffgruppen des Kältemittelkatalogs.</summary>
        public static readonly IReadOnlyList<string> KAELTEMITTEL_GRUPPEN = new[]
        {
            "HFKW", "HFO", "HFCKW", "GEMISCH", "NATUERLICH",
        };

        /// <summary>Die Sicherheitsgruppen der Kältemittel (Giftigkeit A/B, Brennbarkeit 1 bis 3).</summary>
        public static readonly IReadOnlyList<string> KAELTEMITTEL_SICHERHEITSGRUPPEN = new[]
        {
            "A1", "A2L", "A2", "A3", "B1", "B2L", "B2", "B3",
        };

        /// <summary>Die PFAS-Einstufungen eines Kältemittels.</summary>
        public static readonly IReadOnlyList<string> KAELTEMITTEL_PFAS_STATUS = new[]
        {
            "KEIN", "PFAS", "BESTANDTEIL",
        };

        /// <summary>Der Stand eines Katalogeintrags.</summary>
        public static readonly IReadOnlyList<string> KAELTEMITTEL_STATUS = new[]
        {
            "GESICHERT", "VORLAEUFIG", "PROGNOSE", "ABGEKUENDIGT",
        };

        /// <summary>Die Kriterien der F-Gase-Regeln (Schlüsselteil Kriterium).</summary>
        public static readonly IReadOnlyList<string> FGAS_KRITERIEN = new[]
        {
            "FGAS", "GWP", "HFKW",
        };

        /// <summary>Die Leistungsbänder der F-Gase-Regeln (Schlüsselteil Band).</summary>
        public static readonly IReadOnlyList<string> FGAS_BAENDER = new[]
        {
            "BIS12", "UEBER12", "UEBER12BIS50", "UEBER50", "ALLE",
        };

        /// <summary>Die Geräteklassen der F-Gase-Regeln (Schlüsselteil Geräteklasse).</summary>
        public static readonly IReadOnlyList<string> FGAS_KLASSEN = new[]
        {
            "KUEHLER", "ABSORPTION", "MONOBLOCK", "SPLIT_LUFTWASSER",
        };

        /// <summary>Die Betriebsarten einer bivalenten Wärmepumpe.</summary>
        public static readonly IReadOnlyList<string> WP_BETRIEBSARTEN = new[]
        {
            "Alternativbetrieb", "Parallelbetrieb", "Teilparallelbetrieb",
        };

        /// <summary>Die Betriebsart, wenn keine oder eine unbekannte gespeichert ist.</summary>
        public const string WP_BETRIEBSART_VORGABE = "Teilparallelbetrieb";

        /// <summary>
        /// Die gespeicherte Betriebsart, wenn sie eine der bekannten ist, sonst die Vorgabe
        /// Teilparallelbetrieb.
        /// </summary>
        public static string BetriebsartOderDefault(string? betriebsart)
        {
            string b = (betriebsart ?? "").Trim();
            return WP_BETRIEBSARTEN.Contains(b) ? b : WP_BETRIEBSART_VORGABE;
        }

        /// <summary>
        /// Die Zahl der Werte eines Quellprofils je Betriebsart: 12 Monats-, 365 Tages- oder
        /// 8760 Stundenwerte; 0 bei unbekannter Betriebsart.
        /// </summary>
        public static int QuellprofilWerteanzahl(string? betriebsart) => (betriebsart ?? "").Trim() switch
        {
            "Monat" => 12,
            "Tag" => 365,
            "Stunde" => 8760,
            _ => 0,
        };

        /// <summary>Trägt das Quellprofil Leistungen in kW?</summary>
        public static bool IstQuellprofilEinheitKw(string? einheit)
            => string.Equals((einheit ?? "").Trim(), "kW", StringComparison.OrdinalIgnoreCase);

        /// <summary>Trägt das Quellprofil Temperaturen in °C? Ohne Einheit gilt °C.</summary>
        public static bool IstQuellprofilEinheitGrad(string? einheit)
        {
            string e = (einheit ?? "").Trim();
            return e.Length == 0 || string.Equals(e, "°C", StringComparison.OrdinalIgnoreCase);
        }
    }
}
