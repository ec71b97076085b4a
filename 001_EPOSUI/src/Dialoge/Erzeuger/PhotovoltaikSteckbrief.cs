/*
 * Builds the profile rows of a photovoltaic module by passing its field values, detail, texts,
 * optional cost range and extra rows to Satzsteckbrief.Zeilen together with this class's
 * field-to-key table.
 */
using System.Collections.Generic;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Adds no members to SatzsteckbriefTexte; only its type sets it apart in the signature of
    /// Zeilen.
    /// </summary>
    public sealed class PhotovoltaikSteckbriefTexte : SatzsteckbriefTexte
    {
    }

    public static class PhotovoltaikSteckbrief
    {
        /// <summary>
        /// Pure forwarding, so the rows depend entirely on Satzsteckbrief.Zeilen; kosten and zusatz
        /// stay null when omitted.
        /// </summary>
        public static IReadOnlyList<EPOS.UI.Bausteine.Steckbriefzeile> Zeilen(
            IReadOnlyList<BrowserFeldwert> felder, ErzeugerDetail detail,
            PhotovoltaikSteckbriefTexte texte,
            (double investMin, double investMax)? kosten = null,
            IEnumerable<EPOS.UI.Bausteine.Steckbriefzeile>? zusatz = null)
            => Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);

        // Feldname → Schlüssel der Steckbriefzeile.
        public static readonly IReadOnlyList<(string Feld, string Bild)> Auswahl = new[]
        {
            ("BEZEICHNER", "name"),
            ("FIRMA", "hersteller"),
            ("TECHNOLOGIE", "technologie"),
            ("LEISTUNG", "pmpp"),
            ("WIRKUNGSGRAD", "wirkungsgrad"),
            ("LAENGE", "laenge"),
            ("BREITE", "breite"),
            ("ALPHA_SC", "alpha"),
            ("BETA_OC", "beta"),
            ("GAMMA_PMP", "gamma"),
            ("T_NOCT", "tnoct"),
            ("U_MPP", "umpp"),
            ("I_MPP", "impp"),
            ("KOSTENSATZ", "invest"),
        };
    }
}
