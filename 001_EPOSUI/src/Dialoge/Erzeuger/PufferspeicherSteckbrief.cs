/*
 * Builds buffer-storage profile rows the same way as the photovoltaic profile: Zeilen forwards all
 * its arguments to Satzsteckbrief.Zeilen with this class's field-to-key table.
 */
using System.Collections.Generic;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Erzeuger;

public sealed class PufferspeicherSteckbriefTexte : SatzsteckbriefTexte { }

public static class PufferspeicherSteckbrief
{
    public static IReadOnlyList<EPOS.UI.Bausteine.Steckbriefzeile> Zeilen(
        IReadOnlyList<BrowserFeldwert> felder, ErzeugerDetail detail,
        PufferspeicherSteckbriefTexte texte,
        (double investMin, double investMax)? kosten = null,
        IEnumerable<EPOS.UI.Bausteine.Steckbriefzeile>? zusatz = null)
        => Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);

    /// <summary>
    /// The six pairs map record field names to profile row keys in this order; costs come from
    /// GERAETEKOSTEN, not KOSTENSATZ.
    /// </summary>
    public static readonly IReadOnlyList<(string Feld, string Bild)> Auswahl = new[]
    {
        ("BEZEICHNER", "name"),
        ("FIRMA", "hersteller"),
        ("SPEICHERTYP", "speichertyp"),
        ("VOLUMEN", "volumen"),
        ("VERLUSTE", "verluste"),
        ("GERAETEKOSTEN", "geraetekosten"),
    };
}
