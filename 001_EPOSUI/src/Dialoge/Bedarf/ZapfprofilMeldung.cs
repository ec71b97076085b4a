namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Art einer Meldung des Zapfprofils.</summary>
public enum ZapfprofilMeldungsart
{
    /// <summary>Ein Hinweis; erscheint als Zeile, nicht als Warnbanner.</summary>
    Info,
    /// <summary>Eine Warnung zur Rechnung.</summary>
    Warnung,
    /// <summary>Ein Fehler; die Eingabe lässt sich so nicht übernehmen.</summary>
    Fehler,
    /// <summary>Eine Meldung zu einem Grundelement des Profils.</summary>
    Grundelement,
}

/// <summary>
/// Eine Meldung des Zapfprofils: ihre Kennung (Ressourcenschlüssel), die Zone, die sie betrifft
/// (leer: keine), der Text und ihre Art; dazu das betroffene Feld, die Position der Zone in der
/// Eingabe (null: nur über den Namen zuzuordnen) und ob sie erst ab der Stufe Experte gilt.
/// </summary>
public sealed record ZapfprofilMeldung(
    string Kennung,
    string Zone,
    string Text,
    ZapfprofilMeldungsart Art,
    string Feld = "",
    int? Position = null,
    bool AbExperte = false);
