namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Wofür eine Aufbauzuordnung gilt: nur für die gewählten Bauteile oder für weitere, die mit
/// ihnen etwas gemeinsam haben. <see cref="Auswahl"/> ist die Vorgabe.
/// </summary>
public enum Aufbaugeltung
{
    /// <summary>Nur die gewählten Bauteile.</summary>
    Auswahl,
    /// <summary>Alle Bauteile mit demselben Aufbau.</summary>
    GleicherAufbau,
    /// <summary>Alle Bauteile derselben Art, die noch keinen Aufbau haben.</summary>
    ArtOhneAufbau,
    /// <summary>Alle Bauteile mit gleichem Namen (gleicher Schlüsselfamilie).</summary>
    GleicherName,
    /// <summary>Alle Bauteile derselben Typgruppe.</summary>
    Typgruppe,
    /// <summary>Alle Bauteile im selben Geschoss.</summary>
    Geschoss,
    /// <summary>Alle Bauteile derselben Zone.</summary>
    Zone,
}

/// <summary>Woher ein Baustoff im Aufbaudialog stammt.</summary>
public enum AufbauBaustoffquelle
{
    /// <summary>Aus dem Baustoffkatalog.</summary>
    Katalog,
    /// <summary>Aus den Baustoffen des Projekts.</summary>
    Projekt,
}

/// <summary>Die Art einer Bearbeitung an einem Aufbau.</summary>
public enum AufbaubearbeitungArt
{
    /// <summary>Eine Schicht anfügen.</summary>
    SchichtHinzufuegen,
    /// <summary>Eine Schicht entfernen.</summary>
    SchichtEntfernen,
    /// <summary>Eine Schicht an eine andere Stelle schieben.</summary>
    SchichtVerschieben,
    /// <summary>Den Baustoff einer Schicht setzen.</summary>
    BaustoffSetzen,
    /// <summary>Die Dicke einer Schicht setzen.</summary>
    DickeSetzen,
    /// <summary>Den Flächenanteil eines Abschnitts setzen.</summary>
    AnteilSetzen,
    /// <summary>Eine Luftschicht als belüftet kennzeichnen oder nicht.</summary>
    BelueftetSetzen,
}
