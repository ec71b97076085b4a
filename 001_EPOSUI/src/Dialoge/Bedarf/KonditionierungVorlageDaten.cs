namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Vorlage eines Konditionierungskalenders, wie die Vorlagenwahl und die Verwaltung sie
/// zeigen: Nummer, Name, Beschreibung, Nutzung und die Größe, für die sie gilt. Ausgelieferte
/// Vorlagen lassen sich weder umbenennen noch löschen.
/// </summary>
public sealed class KonditionierungVorlageDaten
{
    public long Id { get; init; }
    public string Name { get; init; } = "";
    public string Beschreibung { get; init; } = "";

    /// <summary>Die Kennung der Nutzung (z. B. WOHNEN); null ohne.</summary>
    public string? Nutzung { get; init; }

    public KonditionierungGroesse Groesse { get; init; }

    /// <summary>Mit dem Programm ausgeliefert, nicht vom Nutzer angelegt.</summary>
    public bool Ausgeliefert { get; init; }
}

/// <summary>Die Eingabe beim Speichern einer Stellung als Vorlage: Name, Beschreibung und Nutzung.</summary>
public sealed record KonditionierungVorlageEingabe(string Name, string Beschreibung, string? Nutzung);

/// <summary>
/// Das Ergebnis beim Speichern als Vorlage: gelungen mit der neuen Vorlage, oder abgelehnt mit der
/// Meldung – <see cref="AmNamen"/>, wenn die Meldung den Namen betrifft.
/// </summary>
public sealed record KonditionierungVorlageErgebnis(bool Ok, string? Meldung, bool AmNamen, KonditionierungVorlageDaten? Vorlage);

/// <summary>
/// Ein Ziel, in das eine Vorlage kopiert werden kann: die Zielgröße und, wo das Ziel Sollwerte
/// trägt, der vorgeschlagene Komfort- und Absenksollwert mit dem zulässigen Bereich.
/// </summary>
public sealed record KonditionierungKopierziel(KonditionierungGroesse Ziel, double? Komfortsollwert, double? Absenksollwert, double Min, double Max);
