namespace EPOS.UI.Seiten.Simulation;

/// <summary>Wie eine Kennzahl des Stromspeichers gegen ihre Grenze steht.</summary>
public enum KennzahlStufe
{
    /// <summary>Ohne Bewertung.</summary>
    Keine,

    /// <summary>Innerhalb der Grenze.</summary>
    OkProtokoll,

    /// <summary>Knapp an der Grenze.</summary>
    KnappProtokoll,

    /// <summary>Über der Grenze.</summary>
    UeberschrittenProtokoll
}

/// <summary>Was eine Kennzahlzeile ist.</summary>
public enum KennzahlArt
{
    /// <summary>Ein gewöhnlicher Wert.</summary>
    Wert,

    /// <summary>Eine Zwischensumme.</summary>
    Summe,

    /// <summary>Ein Ergebnis.</summary>
    Ergebnis,

    /// <summary>Ein nur nachrichtlich genannter Wert.</summary>
    Nachrichtlich
}

/// <summary>Der Kennzahlenblock des Stromspeicher-Ergebnisses.</summary>
public static class SpeicherKennzahlenBlock
{
    /// <summary>Eine Kennzahl des Blocks, nach Gruppe und Untergruppe gegliedert.</summary>
    /// <param name="Gruppe">Die Gruppe (ENERGIE, SPEICHER, WIRTSCHAFT).</param>
    /// <param name="Untergruppe">Die Untergruppe; leer ohne.</param>
    /// <param name="Bezeichnung">Der Name der Kennzahl.</param>
    /// <param name="Wert">Der Wert als Text.</param>
    /// <param name="Vergleich">Der Wert des Vergleichs als Text; leer ohne Vergleich.</param>
    /// <param name="Einheit">Die Einheit.</param>
    /// <param name="Art">Was die Zeile ist.</param>
    /// <param name="Stufe">Wie der Wert gegen seine Grenze steht.</param>
    /// <param name="Hinweis">Der Werkzeugtipp; leer ohne.</param>
    public sealed record Zeile(
        string Gruppe,
        string Untergruppe,
        string Bezeichnung,
        string Wert,
        string Vergleich,
        string Einheit,
        KennzahlArt Art = KennzahlArt.Wert,
        KennzahlStufe Stufe = KennzahlStufe.Keine,
        string Hinweis = "");
}
