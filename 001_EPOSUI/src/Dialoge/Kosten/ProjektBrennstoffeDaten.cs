using System;
using System.Collections.Generic;
using System.Linq;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>Die Kennwertfelder eines Brennstoffs, in der Reihenfolge der Tabelle.</summary>
public static class ProjektBrennstoffFelder
{
    public const string Hi = "hi";
    public const string Hs = "hs";
    public const string Co2 = "co2";
    public const string So2 = "so2";
    public const string Nox = "nox";
    public const string Staub = "staub";
    public const string PeFaktor = "pe_faktor";

    public static readonly IReadOnlyList<string> Alle = new[] { Hi, Hs, Co2, So2, Nox, Staub, PeFaktor };
}

/// <summary>Ein Brennstoff des Projekts mit seinen Werten und, wo vorhanden, denen seines Katalogsatzes.</summary>
public sealed record ProjektBrennstoffZeile(
    int IdBrennstoff,
    string Bezeichner,
    string Einheit,
    IReadOnlyDictionary<string, double?> Werte,
    IReadOnlyDictionary<string, double?>? Katalogwerte)
{
    /// <summary>Ob der Brennstoff einen Katalogsatz hat.</summary>
    public bool KatalogVorhanden => Katalogwerte is not null;

    /// <summary>Der eigene Wert des Feldes; null ohne Wert.</summary>
    public double? Wert(string feld) => Werte.TryGetValue(feld, out double? w) ? w : null;

    /// <summary>Der Wert des Katalogsatzes; null ohne Katalogsatz oder Wert.</summary>
    public double? Katalogwert(string feld) => Katalogwerte is not null && Katalogwerte.TryGetValue(feld, out double? w) ? w : null;

    /// <summary>Die Felder, deren eigener Wert vom Katalogsatz abweicht; leer ohne Katalogsatz.</summary>
    public IReadOnlySet<string> Abweichungen => KatalogVorhanden
        ? ProjektBrennstoffFelder.Alle.Where(f => !Nullable.Equals(Wert(f), Katalogwert(f))).ToHashSet()
        : new HashSet<string>();

    /// <summary>Ob irgendein Feld vom Katalogsatz abweicht.</summary>
    public bool WeichtAb => Abweichungen.Count > 0;
}

/// <summary>Ein Satz des Brennstoffkatalogs, der ins Projekt übernommen werden kann.</summary>
public sealed record ProjektBrennstoffKatalogsatz(int IdBrennstoff, string Bezeichner);

/// <summary>Der Bestand des Dialogs: das Projekt, seine Brennstoffe und der Katalog.</summary>
public sealed record ProjektBrennstoffeStand(
    string Projekt,
    IReadOnlyList<ProjektBrennstoffZeile> Zeilen,
    IReadOnlyList<ProjektBrennstoffKatalogsatz> Katalog)
{
    /// <summary>Ohne Projekt.</summary>
    public static readonly ProjektBrennstoffeStand Leer = new("", Array.Empty<ProjektBrennstoffZeile>(), Array.Empty<ProjektBrennstoffKatalogsatz>());
}

/// <summary>Die Antwort eines Schreibwegs: Erfolg, Meldung und der nachgelesene Stand (null = der alte bleibt).</summary>
public sealed record ProjektBrennstoffeAntwort(bool Ok, string? Meldung, ProjektBrennstoffeStand? Stand);

/// <summary>Die Sicht der KI auf den Dialog: die Katalogwahl und die Kennwerte des Bearbeitungsblatts.</summary>
public sealed class ProjektBrennstoffeKiSicht(Func<string, double?> lesen, Action<string, double?> setzen)
{
    public Func<int>? KatalogwahlLesen { get; init; }
    public Action<int>? KatalogwahlSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KatalogwahlEintraege { get; init; }

    public int Katalogwahl { get => KatalogwahlLesen?.Invoke() ?? 0; set => KatalogwahlSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> KatalogwahlWahl => KatalogwahlEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    public double? Hi { get => lesen(ProjektBrennstoffFelder.Hi); set => setzen(ProjektBrennstoffFelder.Hi, value); }
    public double? Hs { get => lesen(ProjektBrennstoffFelder.Hs); set => setzen(ProjektBrennstoffFelder.Hs, value); }
    public double? Co2 { get => lesen(ProjektBrennstoffFelder.Co2); set => setzen(ProjektBrennstoffFelder.Co2, value); }
    public double? So2 { get => lesen(ProjektBrennstoffFelder.So2); set => setzen(ProjektBrennstoffFelder.So2, value); }
    public double? Nox { get => lesen(ProjektBrennstoffFelder.Nox); set => setzen(ProjektBrennstoffFelder.Nox, value); }
    public double? Staub { get => lesen(ProjektBrennstoffFelder.Staub); set => setzen(ProjektBrennstoffFelder.Staub, value); }
    public double? PeFaktor { get => lesen(ProjektBrennstoffFelder.PeFaktor); set => setzen(ProjektBrennstoffFelder.PeFaktor, value); }
}

/// <summary>Die Texte des Brennstoffdialogs; der Hostdialog kann sie ersetzen.</summary>
public sealed class ProjektBrennstoffeTexte
{
    public string Titel { get; set; } = "Brennstoffe des Projekts";
    public string Einleitung { get; set; } = "Die Kennwerte der Brennstoffe dieses Projekts im Vergleich zum Katalog.";
    public string KeinProjekt { get; set; } = "Kein Projekt geöffnet.";
    public string Leer { get; set; } = "Das Projekt hat keine Brennstoffe.";
    public string SpalteBrennstoff { get; set; } = "Brennstoff";
    public string SpalteEinheit { get; set; } = "Einheit";
    public string SpalteStand { get; set; } = "Stand";
    public string SpalteAktionen { get; set; } = "";
    public string WieKatalog { get; set; } = "wie Katalog";
    public string Abweichend { get; set; } = "abweichend";
    public string OhneKatalog { get; set; } = "ohne Katalogsatz";
    /// <summary>Mit dem Platzhalter {0} für den Katalogwert.</summary>
    public string TipKatalogwert { get; set; } = "Katalog: {0}";
    public string Bearbeiten { get; set; } = "Bearbeiten";
    /// <summary>Mit dem Platzhalter {0} für den Brennstoff.</summary>
    public string BearbeitenTitel { get; set; } = "Brennstoff „{0}“ bearbeiten";
    public string Zuruecksetzen { get; set; } = "Auf Katalog zurücksetzen";
    /// <summary>Mit dem Platzhalter {0} für den Brennstoff.</summary>
    public string FrageZuruecksetzen { get; set; } = "Die Werte von „{0}“ auf den Katalog zurücksetzen?";
    public string Uebernehmen { get; set; } = "Übernehmen";
    public string UebernehmenWahl { get; set; } = "Katalogsatz";
    public string UebernehmenLeer { get; set; } = "Der Katalog ist leer.";
    public string Speichern { get; set; } = "Speichern";
    public string Abbrechen { get; set; } = "Abbrechen";
    public string Schliessen { get; set; } = "Schließen";
    public string Ja { get; set; } = "Ja";
    public string Nein { get; set; } = "Nein";

    /// <summary>Die Beschriftung je Kennwertfeld.</summary>
    public IReadOnlyDictionary<string, string> Felder { get; set; } = new Dictionary<string, string>
    {
        [ProjektBrennstoffFelder.Hi] = "Heizwert Hi",
        [ProjektBrennstoffFelder.Hs] = "Brennwert Hs",
        [ProjektBrennstoffFelder.Co2] = "CO₂",
        [ProjektBrennstoffFelder.So2] = "SO₂",
        [ProjektBrennstoffFelder.Nox] = "NOx",
        [ProjektBrennstoffFelder.Staub] = "Staub",
        [ProjektBrennstoffFelder.PeFaktor] = "Primärenergiefaktor",
    };
}
