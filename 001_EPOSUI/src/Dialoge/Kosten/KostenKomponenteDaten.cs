using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>Was die Kostenverwaltung lädt: Anlage (Eintrag), Kostenkategorie und Variante.</summary>
/// <param name="EintragId">Die gewählte Anlage; ohne Wahl <c>null</c>.</param>
/// <param name="Invest"><c>true</c> für Investitionskosten, sonst Betriebskosten.</param>
/// <param name="VarianteId">Die gewünschte Variante; <c>null</c> lässt den Lader wählen.</param>
public sealed record KostenKomponenteKontext(int? EintragId, bool Invest, int? VarianteId);

/// <summary>Eine Kostenposition der Kostenverwaltung, wie sie geladen und bearbeitet wird.</summary>
public sealed class KostenPositionZeile
{
    public int Id { get; init; }
    public string Bezeichnung { get; set; } = "";
    /// <summary>Die Bemessungsgrundlage (Kennung aus <see cref="KostenKomponenteStand.Bemessungen"/>).</summary>
    public int? BemessungId { get; set; }
    public double? Satz { get; set; }
    /// <summary>Nutzungsdauer in Jahren.</summary>
    public double? Nutzungsdauer { get; set; }
    public string Einheit { get; init; } = "";
    public string BetragText { get; init; } = "";
    public string? BetragKurztext { get; init; }
    /// <summary>Ob der Betrag mit anderen Positionen verkettet ist.</summary>
    public bool Kette { get; init; }
    /// <summary>Ob für die Bemessung keine Basis ermittelt wurde.</summary>
    public bool OhneBasis { get; init; }
    public string BasisHerleitung { get; init; } = "";
    public string Herleitung { get; init; } = "";
    public string EmpfehlungKurztext { get; init; } = "";
    public string EmpfehlungZeile { get; init; } = "";
    public string SatzHerleitung { get; init; } = "";
    /// <summary>Ein gesperrter Satz wird nie von der Vorlage überschrieben.</summary>
    public bool SatzGesperrt { get; init; }
    public string NutzungsdauerHerleitung { get; init; } = "";
    public bool Schreibbar { get; init; } = true;
    /// <summary>Warum die Worst-/Best-Case-Eingabe gesperrt ist; leer, wenn sie offen ist.</summary>
    public string LaufSperrgrund { get; init; } = "";
    /// <summary>Der Hinweis der Kostenvorlage; ohne ihn ist nichts zu übernehmen.</summary>
    public string VorlagenHinweis { get; init; } = "";
    public int? VorlagenBemessungId { get; init; }
    public double? VorlagenSatz { get; init; }
    public string? VorlagenKostenart { get; init; }
    /// <summary>Ob nur die Bemessungsgrundlage von der Vorlage abweicht.</summary>
    public bool VorlagenBemessungAnders { get; init; }
}

/// <summary>Ein vorgeschlagener Kostensatz, der als neue Position übernommen werden kann.</summary>
public sealed record SatzvorlageZeile(string Satz, string Text, bool Uebernehmbar);

/// <summary>Ergebnis der Übernahme eines Satzvorschlags: Kennung der neuen Position (0 = abgelehnt) und Meldung.</summary>
public sealed record SatzvorlageUebernahme(int PositionId, string Meldung);

/// <summary>Ergebnis eines Abgleichs mit dem Kostenkatalog, als Vorschau oder nach dem Schreiben.</summary>
public sealed record KatalogAbgleichStand
{
    /// <summary>Warum nicht abgeglichen werden kann; leer, wenn es geht.</summary>
    public string? Absage { get; init; }
    public int Fehlt { get; init; }
    public int WeichtAb { get; init; }
    public string Vorschau { get; init; } = "";
    public int Angelegt { get; init; }
    public int Gesetzt { get; init; }
    /// <summary>Ob beim Schreiben etwas misslang.</summary>
    public bool Fehler { get; init; }
}

/// <summary>
/// Ergebnis eines Vorbelegens der Nutzungsdauern: wie viele leere Felder gefüllt wurden und wie
/// viele schon einen Wert trugen (die erst ein zweiter Lauf mit Überschreiben belegt).
/// </summary>
public sealed record NutzungsdauerVorbelegung(int Gefuellt, int Belegt);

/// <summary>Eine Zeile der Endenergietabelle: Komponente, Bedarf, Kosten und ihre Basis, fertig formatiert.</summary>
public sealed record EndenergieZeile(string Komponente, string Bedarf, string Kosten, string Basis);

/// <summary>Eine Zeile der Tabelle zu Ersatzbeschaffung und Restwert, fertig formatiert.</summary>
public sealed record ErsatzRestwertZeile(string Position, string Betrag, string Dauer, string Ersatz, string? ErsatzBarwert,
    string Restwert, string? RestwertBarwert, string Herkunft, bool IstSumme = false);

/// <summary>Alles, was die Kostenverwaltung für eine Anlage, Kategorie und Variante zeigt.</summary>
public sealed class KostenKomponenteStand
{
    public string Titel { get; init; } = "";
    public string Untertitel { get; init; } = "";
    public IReadOnlyList<KostenPositionZeile> Zeilen { get; init; } = Array.Empty<KostenPositionZeile>();
    public IReadOnlyList<(int Id, string Bezeichnung)> Bemessungen { get; init; } = Array.Empty<(int, string)>();
    public bool VariantePflegbar { get; init; }
    public IReadOnlyList<(int Id, string Name)> Varianten { get; init; } = Array.Empty<(int, string)>();
    public int? VarianteId { get; init; }
    public bool VarianteLoeschbar { get; init; }
    public bool NurLesen { get; init; }
    public string? NurLesenGrund { get; init; }
    public bool ErtragSichtbar { get; init; }
    public IReadOnlyDictionary<string, object?>? ErtragGaben { get; init; }
    public string? DoppelpflegeWarnung { get; init; }
    public string? Laufstand { get; init; }
    public string? CVerLesezeile { get; init; }
    public IReadOnlyList<SatzvorlageZeile> Satzvorlagen { get; init; } = Array.Empty<SatzvorlageZeile>();
    /// <summary>Die Zellen der Summenzeile; nach jeder Änderung neu gerechnet.</summary>
    public IReadOnlyList<(string Text, bool Stark)> Summen { get; set; } = Array.Empty<(string, bool)>();
    public IReadOnlyList<EndenergieZeile> Endenergie { get; init; } = Array.Empty<EndenergieZeile>();
    public IReadOnlyList<ErsatzRestwertZeile> ErsatzRestwert { get; init; } = Array.Empty<ErsatzRestwertZeile>();
    public string? ErsatzRestwertHinweis { get; init; }
    public string SpalteRestwert { get; init; } = "Restwert";
    public string SpalteBetrag { get; init; } = "Betrag";
    public bool MitNutzungsdauer { get; init; }
    public bool MitWorstBest { get; init; }
    public bool PositionNeuMoeglich { get; init; }
    public bool NutzungsdauerVorbelegbar { get; init; }
    public bool SaetzeVorbelegbar { get; init; }
    public bool KatalogAbgleichbar { get; init; }
}

/// <summary>Die Sicht der KI-Schnittstelle auf die Kostenverwaltung (Pfade wie im Maskenkatalog).</summary>
public sealed class KostenKomponenteKiSicht
{
    public Func<KostenKomponenteStand>? Standquelle { get; init; }
    public Func<int?>? KomponenteLesen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KomponenteEintraege { get; init; }
    public Func<int?>? PvVerguetungLesen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? PvVerguetungEintraege { get; init; }
    public Func<int?>? PvProjektLesen { get; init; }
    public Action<int?>? PvProjektSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? PvProjektEintraege { get; init; }

    private KostenKomponenteStand Stand => Standquelle?.Invoke() ?? new KostenKomponenteStand();

    public string Titel => Stand.Titel;
    public string Untertitel => Stand.Untertitel;
    public bool NurLesen => Stand.NurLesen;
    public int? Komponentenwahl => KomponenteLesen?.Invoke();
    public IReadOnlyList<KiWahleintrag> KomponentenwahlWahl => KomponenteEintraege?.Invoke() ?? [];
    public int? VarianteId => Stand.VarianteId;
    public int? PvVerguetung => PvVerguetungLesen?.Invoke();
    public IReadOnlyList<KiWahleintrag> PvVerguetungWahl => PvVerguetungEintraege?.Invoke() ?? [];
    public int? PvProjekt { get => PvProjektLesen?.Invoke(); set => PvProjektSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> PvProjektWahl => PvProjektEintraege?.Invoke() ?? [];
    /// <summary>Die Positionen mit Bezeichnung, Bemessung, Satz, Nutzungsdauer und Betrag.</summary>
    public IReadOnlyList<KostenPositionZeile> Zeilen => Stand.Zeilen;
}
