using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dienste;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Berichte;

/// <summary>Eine Zeile des Platzhalterkatalogs: Schlüssel, Art, Kontext, Beschreibung und ein Beispielwert.</summary>
public sealed record Katalogzeile(string Schluessel, string Art, string Kontext, string Beschreibung, string Beispiel);

/// <summary>Die Texte des Platzhalterkatalogs, aus den Ressourcen vorbelegt.</summary>
public sealed class PlatzhalterkatalogTexte
{
    public string Titel { get; set; } = R.VF_KATALOG_TITEL;
    public string Hinweis { get; set; } = R.VF_KATALOG_HINWEIS;
    public string LabelSuche { get; set; } = R.VF_KATALOG_LBL_SUCHE;
    public string SuchePlatzhalter { get; set; } = R.VF_KATALOG_SUCHE_PLATZHALTER;
    public string Leer { get; set; } = R.VF_KATALOG_LEER;
    /// <summary>{0} die Zahl der Zeilen.</summary>
    public string Anzahl { get; set; } = R.VF_KATALOG_ANZAHL;
    /// <summary>{0} die Treffer, {1} alle Zeilen.</summary>
    public string AnzahlGefiltert { get; set; } = R.VF_KATALOG_ANZAHL_GEFILTERT;
    public string KeinTreffer { get; set; } = R.VF_KATALOG_KEIN_TREFFER;
    public string Liste { get; set; } = R.VF_KATALOG_LISTE;
    public string SpalteSchluessel { get; set; } = R.VF_KATALOG_SP_SCHLUESSEL;
    public string SpalteArt { get; set; } = R.VF_KATALOG_SP_ART;
    public string SpalteKontext { get; set; } = R.VF_KATALOG_SP_KONTEXT;
    public string SpalteBeschreibung { get; set; } = R.VF_KATALOG_SP_BESCHREIBUNG;
    /// <summary>{0} der Schlüssel der Zeile.</summary>
    public string ZeileWaehlen { get; set; } = R.VF_KATALOG_ZEILE_WAEHLEN;
    public string LabelSchreibweise { get; set; } = R.VF_KATALOG_LBL_SCHREIBWEISE;
    public string HinweisSchreibweise { get; set; } = R.VF_KATALOG_HINT_SCHREIBWEISE;
    /// <summary>{0} der Beispielwert.</summary>
    public string Beispiel { get; set; } = R.VF_KATALOG_BEISPIEL;
    public string InDerAppZeigen { get; set; } = R.VF_KATALOG_BTN_ZEIGEN;
    /// <summary>{0} das Element am Ort.</summary>
    public string ZeigenOrt { get; set; } = R.VF_KATALOG_ZEIGEN_ORT;
    public string ZeigenKeinOrt { get; set; } = R.VF_KATALOG_ZEIGEN_KEIN_ORT;
    public string ZeigenNichtLesend { get; set; } = R.VF_KATALOG_ZEIGEN_NICHT_LESEND;
    public string ZeigenAssistent { get; set; } = R.VF_KATALOG_ZEIGEN_ASSISTENT;
    public string ZeigenFehler { get; set; } = R.VF_KATALOG_ZEIGEN_FEHLER;
    public string BaukastenSpeichern { get; set; } = R.VF_KATALOG_BTN_BAUKASTEN;
    public string Schliessen { get; set; } = R.VF_KATALOG_BTN_SCHLIESSEN;
}

/// <summary>Die Suche im Platzhalterkatalog und die Schreibweise eines Platzhalters in der Vorlage.</summary>
public static class Platzhalterkatalogsuche
{
    /// <summary>
    /// Die Zeilen, in deren Schlüssel, Art, Kontext oder Beschreibung jedes Wort der Suche vorkommt
    /// (ohne Rücksicht auf Groß- und Kleinschreibung); ohne Suche alle.
    /// </summary>
    public static IReadOnlyList<Katalogzeile> Filtern(IReadOnlyList<Katalogzeile> zeilen, string? suche)
    {
        var alle = (zeilen ?? Array.Empty<Katalogzeile>()).Where(z => z != null).ToList();
        var woerter = (suche ?? "").Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)
            .Select(w => w.Trim('{', '}')).Where(w => w.Length > 0).ToList();
        if (woerter.Count == 0) return alle;
        return alle.Where(z => woerter.All(w => Enthaelt(z, w))).ToList();
    }

    /// <summary>Der Platzhalter, wie er in der Vorlage steht: <c>{{schluessel}}</c>.</summary>
    public static string Schreibweise(string? schluessel) => "{{" + (schluessel ?? "").Trim() + "}}";

    private static bool Enthaelt(Katalogzeile z, string wort) =>
        new[] { z.Schluessel, z.Art, z.Kontext, z.Beschreibung }
            .Any(t => (t ?? "").Contains(wort, StringComparison.OrdinalIgnoreCase));
}

/// <summary>Warum ein Platzhalter nicht in der App gezeigt werden kann.</summary>
public enum Zeigegrund
{
    /// <summary>Es gibt keinen Ort.</summary>
    KeinOrt,

    /// <summary>Die Orte zeigen den Wert nicht lesend (nur in einer Eingabe).</summary>
    NichtLesend,

    /// <summary>Der Wert steht nur im Assistenten.</summary>
    Assistent,
}

/// <summary>Wählt den Ort, an dem ein Platzhalter gezeigt wird, und zeigt ihn.</summary>
public static class Vorlagenfeldzeige
{
    /// <summary>
    /// Der erste lesende Ort außerhalb des Assistenten; ohne ihn kein Ort und der Grund: Assistent,
    /// wenn ein lesender Ort im Assistenten liegt, nicht lesend, wenn es nur solche Orte gibt, sonst
    /// kein Ort.
    /// </summary>
    public static (Vorlagenfeldort?, Zeigegrund) Waehle(IReadOnlyList<Vorlagenfeldort>? orte)
    {
        var liste = (orte ?? Array.Empty<Vorlagenfeldort>()).Where(o => o != null).ToList();
        var ort = liste.FirstOrDefault(o => o.Lesend && !o.Assistent);
        if (ort != null) return (ort, Zeigegrund.KeinOrt);
        if (liste.Any(o => o.Lesend)) return (null, Zeigegrund.Assistent);
        if (liste.Count > 0) return (null, Zeigegrund.NichtLesend);
        return (null, Zeigegrund.KeinOrt);
    }

    /// <summary>
    /// Hebt die Marken des Platzhalters in der Ansicht hervor (die Marke holt sich selbst in die
    /// Sicht); ohne Ansicht, Ort oder Schlüssel oder bei einem Fehler <c>false</c>.
    /// </summary>
    public static bool Zeigen(Vorlagenfeldansicht? ansicht, Vorlagenfeldort? ort, string? schluessel)
    {
        if (ansicht == null || ort == null || string.IsNullOrWhiteSpace(schluessel)) return false;
        try
        {
            ansicht.Leuchten(schluessel.Trim());
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
