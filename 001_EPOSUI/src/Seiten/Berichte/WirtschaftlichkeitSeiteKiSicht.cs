using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Simulation;
using KiKern;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Sicht der KI auf die Wirtschaftlichkeitsseite (Maske „Wirtschaftlichkeitsseite“):
/// Szenario, Vergleichssicht mit Referenz und Paar, die Zahlungsreihe, der Zeitraum des Verlaufs
/// und die nicht-monetären Wirkungen. Gelesen und gesetzt wird über die Wege der Seite; fehlt ein
/// Weg, liest der Wert leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class WirtschaftlichkeitSeiteKiSicht
{
    public Func<int?>? SzenarioLesen { get; init; }
    public Action<int?>? SzenarioSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SzenarioEintraege { get; init; }
    public Func<int?>? SichtLesen { get; init; }
    public Action<int?>? SichtSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SichtEintraege { get; init; }
    public Func<int?>? ReferenzLesen { get; init; }
    public Action<int?>? ReferenzSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? StandEintraege { get; init; }
    public Func<int?>? ALesen { get; init; }
    public Action<int?>? ASetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? AEintraege { get; init; }
    public Func<int?>? BLesen { get; init; }
    public Action<int?>? BSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BEintraege { get; init; }
    public Func<IReadOnlyList<WirkungKiZeile>>? WirkungenLesen { get; init; }
    public Action<int>? WirkungsanzahlSetzen { get; init; }
    public Func<int?>? ZahlungsstandLesen { get; init; }
    public Action<int?>? ZahlungsstandSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZahlungsstandEintraege { get; init; }
    public Func<int?>? ZahlungsszenarioLesen { get; init; }
    public Action<int?>? ZahlungsszenarioSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZahlungsszenarioEintraege { get; init; }
    public Func<int?>? VerlaufZeitraumLesen { get; init; }
    public Action<int?>? VerlaufZeitraumSetzen { get; init; }
    public Func<IReadOnlyList<Anzeigeschalter>>? VerlaufschalterLesen { get; init; }

    public int? Szenario { get => SzenarioLesen?.Invoke(); set => SzenarioSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> SzenarioWahl => Liste(SzenarioEintraege);

    public int? Vergleichssicht { get => SichtLesen?.Invoke(); set => SichtSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> VergleichssichtWahl => Liste(SichtEintraege);

    public int? Referenz { get => ReferenzLesen?.Invoke(); set => ReferenzSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> ReferenzWahl => Liste(StandEintraege);

    public int? StandA { get => ALesen?.Invoke(); set => ASetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> StandAWahl => Liste(AEintraege);

    public int? StandB { get => BLesen?.Invoke(); set => BSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> StandBWahl => Liste(BEintraege);

    public int? ZahlungsreihenStand { get => ZahlungsstandLesen?.Invoke(); set => ZahlungsstandSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> ZahlungsreihenStandWahl => Liste(ZahlungsstandEintraege);

    public int? ZahlungsreihenSzenario { get => ZahlungsszenarioLesen?.Invoke(); set => ZahlungsszenarioSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> ZahlungsreihenSzenarioWahl => Liste(ZahlungsszenarioEintraege);

    /// <summary>Der Zeitraum des Kapitalwertverlaufs in Jahren.</summary>
    public int? VerlaufZeitraum { get => VerlaufZeitraumLesen?.Invoke(); set => VerlaufZeitraumSetzen?.Invoke(value); }

    /// <summary>Die Schalter des Verlaufs (Stände und Szenarien).</summary>
    public IReadOnlyList<Anzeigeschalter> Verlaufschalter => VerlaufschalterLesen?.Invoke() ?? Array.Empty<Anzeigeschalter>();

    /// <summary>Die Zeilen der nicht-monetären Wirkungen.</summary>
    public IReadOnlyList<WirkungKiZeile> Wirkungen => WirkungenLesen?.Invoke() ?? Array.Empty<WirkungKiZeile>();

    /// <summary>Die Zahl der Wirkungen; das Setzen fügt leere Zeilen an oder nimmt die letzten weg.</summary>
    public int Wirkungsanzahl
    {
        get => Wirkungen.Count;
        set => WirkungsanzahlSetzen?.Invoke(value);
    }

    private static IReadOnlyList<KiWahleintrag> Liste(Func<IReadOnlyList<KiWahleintrag>>? weg) =>
        weg?.Invoke() ?? Array.Empty<KiWahleintrag>();
}

/// <summary>
/// Eine nicht-monetäre Wirkung, wie die KI sie sieht: Kategorie, Dauer und Wirkungen als Text der
/// Auswahl; gesetzt werden sie mit diesem Text oder mit dem Schlüssel der Stufe.
/// </summary>
public sealed class WirkungKiZeile
{
    private readonly ProjektWirkung _zeile;
    private readonly Func<Task>? _gemeldet;

    /// <param name="zeile">Die Wirkung, in die geschrieben wird.</param>
    /// <param name="nummer">Die Nummer der Zeile, ab 1.</param>
    /// <param name="gemeldet">Läuft nach jedem Setzen.</param>
    public WirkungKiZeile(ProjektWirkung zeile, int nummer, Func<Task>? gemeldet = null)
    {
        _zeile = zeile ?? throw new ArgumentNullException(nameof(zeile));
        Nummer = nummer;
        _gemeldet = gemeldet;
    }

    public int Nummer { get; }

    /// <summary>Das Kennzeichen der Zeile: ihre Nummer.</summary>
    public string Kennzeichen => Nummer.ToString(CultureInfo.CurrentCulture);

    public string Kategorie
    {
        get => Text(NichtMonetaereWirkungen.Kategorien(), NichtMonetaereWirkungen.KATEGORIEN.ToList().IndexOf(_zeile.Kategorie));
        set
        {
            int stelle = Stufe(NichtMonetaereWirkungen.Kategorien(), value, nameof(Kategorie));
            Schreiben(() => _zeile.Kategorie = NichtMonetaereWirkungen.KATEGORIEN[stelle]);
        }
    }

    public string Beschreibung
    {
        get => _zeile.Beschreibung;
        set => Schreiben(() => _zeile.Beschreibung = value ?? "");
    }

    public string Dauer
    {
        get => Text(NichtMonetaereWirkungen.Dauerstufen(), _zeile.Dauer);
        set => Schreiben(() => _zeile.Dauer = Stufe(NichtMonetaereWirkungen.Dauerstufen(), value, nameof(Dauer)));
    }

    public string Organisation
    {
        get => Text(NichtMonetaereWirkungen.Wirkungsgrade(), _zeile.WirkungOrganisation);
        set => Schreiben(() => _zeile.WirkungOrganisation = Stufe(NichtMonetaereWirkungen.Wirkungsgrade(), value, nameof(Organisation)));
    }

    public string Mitarbeiter
    {
        get => Text(NichtMonetaereWirkungen.Wirkungsgrade(), _zeile.WirkungMitarbeiter);
        set => Schreiben(() => _zeile.WirkungMitarbeiter = Stufe(NichtMonetaereWirkungen.Wirkungsgrade(), value, nameof(Mitarbeiter)));
    }

    public string Umwelt
    {
        get => Text(NichtMonetaereWirkungen.Wirkungsgrade(), _zeile.WirkungUmwelt);
        set => Schreiben(() => _zeile.WirkungUmwelt = Stufe(NichtMonetaereWirkungen.Wirkungsgrade(), value, nameof(Umwelt)));
    }

    /// <summary>Die Beurteilung der Zeile, nur lesbar.</summary>
    public string Beurteilung => NichtMonetaereWirkungen.BeurteilungText(_zeile, null);

    private void Schreiben(Action schreiben)
    {
        schreiben();
        _gemeldet?.Invoke();
    }

    private static string Text(IReadOnlyList<KeyValuePair<int, string>> stufen, int? schluessel) =>
        schluessel is int s ? stufen.FirstOrDefault(k => k.Key == s).Value ?? "" : "";

    /// <summary>Der Schlüssel zum Text oder zur Zahl der Stufe; ein unbekannter Wert wird abgelehnt.</summary>
    private static int Stufe(IReadOnlyList<KeyValuePair<int, string>> stufen, string? wert, string feld)
    {
        var w = (wert ?? "").Trim();
        foreach (var k in stufen)
        {
            if (string.Equals(k.Value, w, StringComparison.CurrentCultureIgnoreCase)
                || w == k.Key.ToString(CultureInfo.InvariantCulture))
                return k.Key;
        }
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", feld, wert));
    }
}
