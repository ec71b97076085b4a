using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Zeilen der Konditionierungsmatrix; jede Größe hat je Zeile eine Zelle.</summary>
public enum KonditionierungZeile
{
    /// <summary>Der Nennwert der Größe.</summary>
    Nennwert,
    /// <summary>Der Wert am Tag (Betriebszeit).</summary>
    Tag,
    /// <summary>Der Wert in der Nacht, mit ihrem Zeitfenster.</summary>
    Nacht,
    Wochenende,
    Ferien,
    /// <summary>Die Saison, in der die Größe wirkt.</summary>
    Saison
}

/// <summary>Woher der Kalender einer Größe seine Werte nimmt.</summary>
public enum KonditionierungZustand
{
    /// <summary>Wie beim Gebäude (geerbt).</summary>
    VomGebaeude,
    /// <summary>Ausgeschaltet.</summary>
    Aus,
    /// <summary>Ein eigener, angelegter Kalender.</summary>
    Angelegt
}

/// <summary>Wessen Zeitstruktur eine Größe übernimmt.</summary>
public enum KonditionierungZeitstruktur
{
    WieHeizung,
    WieAnwesenheit
}

/// <summary>
/// Eine Zelle der Konditionierungsmatrix: ein Wert, ausgeschaltet, oder (bei Nacht und Saison)
/// ein Zeitfenster Von–Bis.
/// </summary>
public sealed class KonditionierungZelle
{
    public double? Wert { get; set; }
    public bool Aus { get; set; }
    /// <summary>Beginn des Zeitfensters (Stunde bzw. Tag).</summary>
    public int? Von { get; set; }
    /// <summary>Ende des Zeitfensters (Stunde bzw. Tag).</summary>
    public int? Bis { get; set; }
    /// <summary>Die Bedingung der Zelle in K (bei der Nachtlüftung der Abstand der Außenluft); null ohne.</summary>
    public double? BedingtK { get; set; }
    /// <summary>Ob die Bedingung am Heizsollwert hängt; null, wenn nicht angegeben.</summary>
    public bool? HeizsollwertBedingung { get; set; }

    /// <summary>Die Zelle trägt weder Wert noch Zeitfenster und ist nicht ausgeschaltet.</summary>
    public bool Leer => !Aus && Wert is null && Von is null && Bis is null && BedingtK is null && HeizsollwertBedingung is null;

    public KonditionierungZelle Kopie() => (KonditionierungZelle)MemberwiseClone();
}

/// <summary>Der Kalender einer Größe: sein Zustand, die Grundangabe, die Woche und die Perioden.</summary>
public sealed class KonditionierungKalender
{
    public KonditionierungZustand Zustand { get; set; } = KonditionierungZustand.VomGebaeude;
    /// <summary>Wie der Kalender seinen Grundwert angibt.</summary>
    public KonditionierungAngabe Angabe { get; set; } = KonditionierungAngabe.Wert;
    /// <summary>Der feste Wert bei der Angabe <see cref="KonditionierungAngabe.Wert"/>.</summary>
    public double? Wert { get; set; }
    /// <summary>Die Stundenwerte einer Woche (7 × 24, Montag zuerst; NaN = aus).</summary>
    public double[]? Woche { get; set; }
    public IReadOnlyList<KonditionierungPeriode> Perioden { get; set; } = Array.Empty<KonditionierungPeriode>();
    /// <summary>Ein Vermerk zum Kalender, z. B. seine Herkunft.</summary>
    public string? Vermerk { get; set; }
    /// <summary>Die benannten Wochen des Kalenders, auf die Perioden mit ihrer Nummer zeigen.</summary>
    public IReadOnlyList<KalenderBenannteWoche> Wochen { get; set; } = Array.Empty<KalenderBenannteWoche>();

    /// <summary>Die eigenen Perioden ohne die Ferien, die getrennt gezählt werden.</summary>
    public int EigenePerioden => Perioden.Count(p => p.Art != KonditionierungPeriodenart.Ferien);

    public KonditionierungKalender Kopie()
    {
        var k = (KonditionierungKalender)MemberwiseClone();
        k.Woche = Woche?.ToArray();
        k.Perioden = Perioden.Select(p => p.Kopie()).ToList();
        return k;
    }
}

/// <summary>Die Spalte einer Größe: ihre Zellen je Zeile und ihr Kalender.</summary>
public sealed class KonditionierungSpalte
{
    public KonditionierungZelle Nennwert { get; set; } = new();
    public KonditionierungZelle Tag { get; set; } = new();
    public KonditionierungZelle Nacht { get; set; } = new();
    public KonditionierungZelle Wochenende { get; set; } = new();
    public KonditionierungZelle Ferien { get; set; } = new();
    public KonditionierungZelle Saison { get; set; } = new();
    public KonditionierungKalender Kalender { get; set; } = new();

    /// <summary>Die Zelle einer Zeile.</summary>
    public KonditionierungZelle Zelle(KonditionierungZeile zeile) => zeile switch
    {
        KonditionierungZeile.Nennwert => Nennwert,
        KonditionierungZeile.Tag => Tag,
        KonditionierungZeile.Nacht => Nacht,
        KonditionierungZeile.Wochenende => Wochenende,
        KonditionierungZeile.Ferien => Ferien,
        KonditionierungZeile.Saison => Saison,
        _ => throw new ArgumentOutOfRangeException(nameof(zeile), zeile, null)
    };

    public KonditionierungSpalte Kopie() => new()
    {
        Nennwert = Nennwert.Kopie(),
        Tag = Tag.Kopie(),
        Nacht = Nacht.Kopie(),
        Wochenende = Wochenende.Kopie(),
        Ferien = Ferien.Kopie(),
        Saison = Saison.Kopie(),
        Kalender = Kalender.Kopie()
    };
}

/// <summary>
/// Die Konditionierung einer Zone oder des Gebäudes: je Größe eine Spalte der Matrix. Eine
/// Größe ohne Spalte übernimmt die des Gebäudes.
/// </summary>
public sealed class KonditionierungDaten
{
    private readonly Dictionary<KonditionierungGroesse, KonditionierungSpalte> _spalten;

    public KonditionierungDaten() : this(new Dictionary<KonditionierungGroesse, KonditionierungSpalte>()) { }

    public KonditionierungDaten(IDictionary<KonditionierungGroesse, KonditionierungSpalte> spalten)
    {
        _spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte>(spalten);
    }

    /// <summary>Die Größen der Matrix in ihrer Reihenfolge.</summary>
    public static IReadOnlyList<KonditionierungGroesse> Alle { get; } = new[]
    {
        KonditionierungGroesse.Heizen, KonditionierungGroesse.Kuehlen, KonditionierungGroesse.Lueftung,
        KonditionierungGroesse.Personen, KonditionierungGroesse.Geraete
    };

    /// <summary>Die Spalte einer Größe; null, wenn diese Konditionierung keine eigene hat.</summary>
    public KonditionierungSpalte? Spalte(KonditionierungGroesse groesse) =>
        _spalten.TryGetValue(groesse, out var s) ? s : null;

    /// <summary>
    /// Ob die Zelle einen Wert der bisherigen Zonenangaben trägt (Solltemperaturen der Heizung
    /// an Tag, Nacht, Wochenende und in den Ferien, Kühlsollwert an Tag und Nacht, Nennwerte von
    /// Lüftung, Personen und Geräten). Solche Zellen stehen auch dann, wenn sie nicht bearbeitbar sind.
    /// </summary>
    public static bool IstBestandszelle(KonditionierungGroesse groesse, KonditionierungZeile zeile) => groesse switch
    {
        KonditionierungGroesse.Heizen => zeile is KonditionierungZeile.Tag or KonditionierungZeile.Nacht
            or KonditionierungZeile.Wochenende or KonditionierungZeile.Ferien,
        KonditionierungGroesse.Kuehlen => zeile is KonditionierungZeile.Tag or KonditionierungZeile.Nacht,
        KonditionierungGroesse.Lueftung or KonditionierungGroesse.Personen or KonditionierungGroesse.Geraete =>
            zeile == KonditionierungZeile.Nennwert,
        _ => false
    };

    /// <summary>Der Name einer Größe in Überschriften.</summary>
    public static string Bundesname(KonditionierungGroesse groesse) => groesse switch
    {
        KonditionierungGroesse.Heizen => "Heizen",
        KonditionierungGroesse.Kuehlen => "Kühlen",
        KonditionierungGroesse.Lueftung => "Lüftung",
        KonditionierungGroesse.Personen => "Personen",
        KonditionierungGroesse.Geraete => "Geräte",
        KonditionierungGroesse.Feuchte => "Feuchte",
        KonditionierungGroesse.Taupunkt => "Taupunkt",
        KonditionierungGroesse.Luftbefeuchter or KonditionierungGroesse.Befeuchter => "Befeuchtung",
        KonditionierungGroesse.Grenze => "Grenzwert",
        KonditionierungGroesse.AussenluftVolumen => "Außenluftvolumen",
        KonditionierungGroesse.AussenluftEnthalpie => "Außenluftenthalpie",
        KonditionierungGroesse.Kueche => "Küche",
        KonditionierungGroesse.Toilette => "Toilette",
        KonditionierungGroesse.HaupttreppeKueche => "Haupttreppe und Küche",
        KonditionierungGroesse.ZweiJahre => "Zwei Jahre",
        _ => groesse.ToString()
    };

    /// <summary>Die Fassung der Bearbeitung; 0, solange die Konditionierung unbearbeitet ist.</summary>
    public int Fassung { get; set; }

    /// <summary>Die Wochenendtage (0 = Montag … 6 = Sonntag); null ohne eigene Angabe.</summary>
    public IReadOnlyList<int>? Wochenendtage { get; set; }

    /// <summary>Die Gesamtleistung einer Größe im Kopf ihrer Karte, in kW; ohne Wert ein Strich.</summary>
    public static string KraftText(double? kw) =>
        kw is double w && !double.IsNaN(w) ? w.ToString("N1", CultureInfo.CurrentCulture) + " kW" : "–";

    /// <summary>Eine tiefe Kopie: Spalten, Zellen, Kalender und Perioden.</summary>
    public KonditionierungDaten Kopie() =>
        new(_spalten.ToDictionary(e => e.Key, e => e.Value.Kopie())) { Fassung = Fassung, Wochenendtage = Wochenendtage?.ToArray() };
}

/// <summary>
/// Der Stand der Konditionierung eines Gebäudes: die des Gebäudes und die der Zonen nach ihrer
/// Nummer.
/// </summary>
public sealed record KonditionierungStand(KonditionierungDaten? Gebaeude,
    IReadOnlyDictionary<long, KonditionierungDaten> Zonen)
{
    /// <summary>Die Nutzfläche des Gebäudes in m²; null ohne Angabe.</summary>
    public double? Nutzflaeche { get; init; }

    /// <summary>Die Fläche je Nutzer des Gebäudes in m²; null ohne Angabe.</summary>
    public double? FlaecheJePerson { get; init; }

    /// <summary>Der Name des Nutzungsprofils des Gebäudes; null ohne.</summary>
    public string? Profil { get; init; }

    /// <summary>Je Zone nach ihrer Nummer die Nutzfläche in m² und der Name ihres Nutzungsprofils.</summary>
    public IReadOnlyDictionary<long, (double? Nutzflaeche, string? Profil)> Zonenangaben { get; init; } =
        new Dictionary<long, (double? Nutzflaeche, string? Profil)>();
}
