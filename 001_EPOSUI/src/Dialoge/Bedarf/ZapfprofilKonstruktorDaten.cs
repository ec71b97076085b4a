namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zapfregel des Bedarfstagkonstruktors: Name, Kategorie (Code einer Zapfgruppe), das Volumen
/// je Vorgang [l] und die Zapftemperatur [°C].
/// </summary>
public sealed class ZapfprofilRegelDaten
{
    public string Name { get; init; } = "";

    /// <summary>Code der Zapfgruppe; leer ohne Kategorie.</summary>
    public string Kategorie { get; init; } = "";

    public double VolumenJeVorgangL { get; init; }

    public double ZapftemperaturC { get; init; }
}

/// <summary>
/// Eine Vorlage des Bedarfstagkonstruktors: ein fertiger Zeilensatz einer Kategorie mit seinem
/// Bezug (Bezugsart und Bezugsmenge), dazu die Texte ihrer Kachel.
/// </summary>
public sealed class ZapfprofilVorlageDaten
{
    public int Id { get; init; }

    public string Name { get; init; } = "";

    /// <summary>Code der Vorlagenkategorie.</summary>
    public string Kategorie { get; init; } = "";

    /// <summary>Katalog-ID der Bezugsart; <c>null</c> ohne Bezug.</summary>
    public int? Bezugsart { get; init; }

    /// <summary>Bezugsmenge in der Einheit der <see cref="Bezugsart"/>.</summary>
    public double? Bezugsmenge { get; init; }

    /// <summary>Der Bezug als Text, etwa „4 Wohneinheiten“.</summary>
    public string Bezugstext { get; init; } = "";

    /// <summary>Kurzbeschreibung der Zeilen.</summary>
    public string Kurzzeile { get; init; } = "";

    /// <summary>Herkunft der Vorlage (ausgeliefert oder eigen); leer ohne Angabe.</summary>
    public string Herkunft { get; init; } = "";

    /// <summary>Die Summe der Vorlage auf den eingetragenen Bezug umgerechnet; leer, wo sie nicht umzurechnen ist.</summary>
    public string Zielsumme { get; init; } = "";

    /// <summary>Warum die Vorlage nicht auf den Bezug umgerechnet wird; leer ohne Hinweis.</summary>
    public string ZielHinweis { get; init; } = "";
}

/// <summary>
/// Die Zeilen einer übernommenen Vorlage, auf die Bezugsmenge umgerechnet oder unverändert;
/// mit einem <see cref="Grund"/> ist die Übernahme abgelehnt.
/// </summary>
public sealed record ZapfprofilVorlageUebernahme(IReadOnlyList<ZapfprofilKonstruktorZeileDaten> Zeilen, string Grund = "");

/// <summary>Ein im Konstruktor ausgelegter Bedarfstag mit den Zeilen, aus denen er entstand.</summary>
public sealed class ZapfprofilBedarfstagDaten
{
    public IReadOnlyList<ZapfprofilKonstruktorZeileDaten> Konstruktorzeilen { get; init; } = [];
    /// <summary>Name des Tags und sein Bezug (Bezugsart des Katalogs, Bezugsmenge).</summary>
    public string Bezeichner { get; init; } = "";
    public int? Bezugsart { get; init; }
    public double? Bezugsmenge { get; init; }

    /// <summary>Eine Kopie mit kopierten Zeilen.</summary>
    public ZapfprofilBedarfstagDaten Kopie() => new()
    {
        Konstruktorzeilen = Konstruktorzeilen.Select(z => z.Kopie()).ToList(),
        Bezeichner = Bezeichner,
        Bezugsart = Bezugsart,
        Bezugsmenge = Bezugsmenge,
    };
}

/// <summary>
/// Der Befund des Konstruktors: der ausgelegte Tag oder, wo keiner entstand (<c>null</c>), die
/// Meldungen, die das begründen.
/// </summary>
public sealed record ZapfprofilKonstruktorErgebnis(ZapfprofilBedarfstagDaten? Tag, IReadOnlyList<ZapfprofilMeldung> Meldungen);
