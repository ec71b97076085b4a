using System;

namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Die administrativen Angaben im Kopf eines Projekts, wie die Projektkonfiguration sie zeigt und
/// bearbeitet: Name, Klimaregion, Kunde, Bearbeiter, Beschreibung, die Daten und das
/// Inbetriebnahmejahr.
/// </summary>
public sealed class ProjektKopfDaten
{
    public string Name { get; set; } = "";

    /// <summary>Ob der Name noch geändert werden darf; ein angelegtes Projekt behält ihn.</summary>
    public bool NameAenderbar { get; set; } = true;

    /// <summary>Die Kennung der Klimaregion; 0 ohne Region.</summary>
    public int IdKlimaregion { get; set; }

    /// <summary>Der Stammname der Klimaregion, über den sie sich ohne Kennung wiederfinden lässt.</summary>
    public string Klimaname { get; set; } = "";

    public string Kunde { get; set; } = "";
    public string Bearbeiter { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    public DateTime Aenderungsdatum { get; set; } = DateTime.Now;
    public DateTime Erstelldatum { get; set; } = DateTime.Now;

    /// <summary>Das Inbetriebnahmejahr; leer bleibt die Zulässigkeitsprüfung der Kältemittel aus.</summary>
    public int? Inbetriebnahmejahr { get; set; }
}

/// <summary>Der Befund der Projektkopf-Eingabe; <see cref="Ok"/>, wenn alles stimmt.</summary>
public enum ProjektKopfBefund
{
    Ok,
    NameLeer,
    NameVorhanden,
    KeineKlimaregion,
    JahrAusserhalb,
}

/// <summary>Die Regeln der Projektkopf-Eingabe.</summary>
public static class ProjektKopfRegeln
{
    /// <summary>Das früheste zulässige Inbetriebnahmejahr.</summary>
    public const int JAHR_VON = 2000;

    /// <summary>Das späteste zulässige Inbetriebnahmejahr.</summary>
    public const int JAHR_BIS = 2100;

    /// <summary>Ein leeres Jahr ist gültig, sonst nur eines von <see cref="JAHR_VON"/> bis <see cref="JAHR_BIS"/>.</summary>
    public static bool JahrGueltig(int? jahr) => jahr is null || (jahr >= JAHR_VON && jahr <= JAHR_BIS);

    /// <summary>
    /// Prüft die Angaben der Reihe nach: ein Name muss stehen; ein änderbarer Name darf unter den
    /// vergebenen (ohne Rücksicht auf Groß- und Kleinschreibung und Leerraum am Rand) nicht
    /// vorkommen; eine Klimaregion muss gewählt sein (über Kennung oder Namen); das
    /// Inbetriebnahmejahr muss gültig sein. Der erste Verstoß ist der Befund.
    /// </summary>
    public static ProjektKopfBefund Pruefe(ProjektKopfDaten daten, System.Collections.Generic.IReadOnlyCollection<string> vergebeneNamen)
    {
        if (daten is null) return ProjektKopfBefund.NameLeer;
        string name = (daten.Name ?? "").Trim();
        if (name.Length == 0) return ProjektKopfBefund.NameLeer;
        if (daten.NameAenderbar && vergebeneNamen is not null
            && vergebeneNamen.Any(v => string.Equals((v ?? "").Trim(), name, StringComparison.CurrentCultureIgnoreCase)))
            return ProjektKopfBefund.NameVorhanden;
        if (daten.IdKlimaregion <= 0 && string.IsNullOrWhiteSpace(daten.Klimaname))
            return ProjektKopfBefund.KeineKlimaregion;
        if (!JahrGueltig(daten.Inbetriebnahmejahr)) return ProjektKopfBefund.JahrAusserhalb;
        return ProjektKopfBefund.Ok;
    }
}
