using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Anker, Herkunftsmarken, Nachtlüftung, Sonneneintrag und Prüfung der Nutzungszonen.
/// </summary>
public static class GeometrieZonen
{
    /// <summary>Der Anker der <b>Liste</b> der Zonen.</summary>
    public const string ANKER_LISTE = "geometrie.zonen.liste";

    /// <summary>Der Anker der <b>Luftstroeme</b> — eigene Liste, eigener Anker, damit
    /// sie und die der Zonen nicht durcheinandergeraten.</summary>
    public const string ANKER_LUFTSTROEME = "geometrie.zonen.luftstroeme";

    /// <summary>Der Schlüssel einer Zone. Er folgt der Zone, nicht dem Listenplatz.</summary>
    public static string Schluessel(ZoneDaten zone) => "zone" + zone.Id.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Row and field anchors are built from the zone id, not the list position, so they stay valid
    /// when rows are reordered.
    /// </summary>
    public static string Zeilenanker(int id) => "geometrie.zone" + id.ToString(CultureInfo.InvariantCulture);
    public static string Feldanker(int id, string feld) => Zeilenanker(id) + "." + feld;
    public static string Luftanker(int id, string feld) =>
        "geometrie.luftstrom" + id.ToString(CultureInfo.InvariantCulture) + "." + feld;

    /// <summary>Die Zone hinter einem Zonenanker, sonst <c>null</c>.</summary>
    public static int? ZoneAusAnker(string anker)
    {
        // The list and air-flow anchors must be rejected here, since the list anchor also begins
        // with "geometrie.zone" and would otherwise be read as a zone.
        if (anker == null || !anker.StartsWith("geometrie.zone", StringComparison.Ordinal)
            || anker.StartsWith(ANKER_LISTE, StringComparison.Ordinal)
            || anker.StartsWith(ANKER_LUFTSTROEME, StringComparison.Ordinal))
            return null;

        // The id is what follows the prefix up to the first dot, so "geometrie.zone12.volumen" and
        // "geometrie.zone12" both give 12; a leading sign is allowed because unsaved zones can
        // carry negative ids.
        var rest = anker.Substring("geometrie.zone".Length);
        var punkt = rest.IndexOf('.');
        return int.TryParse(punkt < 0 ? rest : rest.Substring(0, punkt),
            NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var id) ? id : null;
    }

    // ----------------------------------------------------------------------------
    // Herkunft und Marke
    // ----------------------------------------------------------------------------

    // die Spaltennamen der Herkunft einer Zone
    public const string NUTZFLAECHE = "Nutzflaeche";
    public const string RAUMHOEHE = "Raumhoehe";
    public const string VOLUMEN = "Volumen";
    public const string BEHEIZT = "IstBeheizt";
    public const string BEWOHNER = "Bewohner";

    /// <summary>Die Herkunft einer Zone als Modell — die Kern-Verrichtung kennt nur
    /// <see cref="ZoneModel"/>.</summary>
    private static ZoneModel Modell(ZoneDaten z) => new()
    {
        Nutzflaeche_Herkunft = z.NutzflaecheHerkunft,
        Raumhoehe_Herkunft   = z.RaumhoeheHerkunft,
        Volumen_Herkunft     = z.VolumenHerkunft,
        IstBeheizt_Herkunft  = z.IstBeheiztHerkunft,
        Bewohner_Herkunft    = z.BewohnerHerkunft,
    };

    /// <summary>Der Herkunftswert einer Spalte — Kern-Verrichtung.</summary>
    public static string Lesen(ZoneDaten z, string spalte) => ZonenHerkunft.Lesen(Modell(z), spalte);

    /// <summary>Ein Wertfeld von Hand gesetzt — Kern-Verrichtung.</summary>
    public static void VonHandGesetzt(ZoneDaten z, string spalte, bool wertLeer)
    {
        // The core routine only knows ZoneModel, so the origins are copied out, changed there and
        // all five written back; dropping a write-back loses that column's change.
        var m = Modell(z);
        ZonenHerkunft.VonHandGesetzt(m, spalte, wertLeer);
        z.NutzflaecheHerkunft = m.Nutzflaeche_Herkunft; z.RaumhoeheHerkunft = m.Raumhoehe_Herkunft;
        z.VolumenHerkunft = m.Volumen_Herkunft;         z.IstBeheiztHerkunft = m.IstBeheizt_Herkunft;
        z.BewohnerHerkunft = m.Bewohner_Herkunft;
    }

    /// <summary>Die Herkunftsklasse der Marke: eine Datei liefert den Wert
    /// (IFC, gbXML, SQPROJ), von Hand gibt ihn die Bedienung ein, eine Vorgabe
    /// oder der Katalog trifft ihn.</summary>
    public static string Markenschluessel(string herkunft) => herkunft switch
    {
        "IFC" or "GBXML" or "SQPROJ" => "datei",
        "MANUELL"                    => "hand",
        "VORGABE" or "KATALOG"       => "vorgabe",
        _ => ""
    };

    /// <summary>Die Markierung eines Wertfelds einer Zone. Ein leeres Feld gilt als
    /// geerbt, das Volumen als hergeleitet; sonst folgt die Marke der Herkunft.</summary>
    public static Zonenmarke Marke(ZoneDaten z, string spalte, GebaeudeHuelleTexte t, GeometrieAnlageTexte g)
    {
        // Only these four columns can be empty; the heated flag never counts as empty.
        var leer = spalte switch
        {
            NUTZFLAECHE  => z.Nutzflaeche == null,
            RAUMHOEHE    => z.Raumhoehe == null,
            VOLUMEN      => z.Volumen == null,
            BEWOHNER     => z.Bewohner == null,
            _ => false,
        };
        // An empty volume counts as derived because it is computed from other values; other empty
        // fields count as inherited. The empty test comes before the origin, so an empty field
        // never shows its recorded origin.
        if (leer)
            return spalte == VOLUMEN
                ? new Zonenmarke("hergeleitet", g.MarkeHergeleitet)
                : new Zonenmarke("geerbt", t.MarkeGeerbt);

        return Markenschluessel(Lesen(z, spalte)) switch
        {
            "datei"  => new Zonenmarke("datei",   t.MarkeDatei),
            "hand"   => new Zonenmarke("hand",    t.MarkeHand),
            "vorgabe"=> new Zonenmarke("vorgabe", t.MarkeVorgabe),
            _        => Zonenmarke.Keine,
        };
    }

    /// <summary>Die Markierung der ganzen Zeile: »Neu« vor dem Speichern,
    /// sonst »Datei« vor »Hand«, sobald ein Wert so stammt.</summary>
    public static Zonenmarke Zeilenmarke(ZoneDaten z, GebaeudeHuelleTexte t, GeometrieAnlageTexte g)
    {
        // A zone with an id of zero or below has not been saved yet and is marked new, whatever
        // the origins of its values.
        if (z.Id <= 0) return new Zonenmarke("neu", g.MarkeNeu);

        var werte = ZonenHerkunft.Wertspalten.Select(s => Markenschluessel(Lesen(z, s))).ToArray();
        // File origin takes precedence over manual origin for the whole row; default or catalogue
        // origins alone give no row mark.
        if (werte.Contains("datei")) return new Zonenmarke("datei", t.MarkeDatei);
        if (werte.Contains("hand"))  return new Zonenmarke("hand",  t.MarkeHand);
        return Zonenmarke.Keine;
    }

    // ----------------------------------------------------------------------------
    // Nachtlüftung
    // ----------------------------------------------------------------------------

    /// <summary>Die drei Eintragsformen der Nachtlüftung einer Zone; die Zahl ist die
    /// Position in <see cref="ZoneNachtlueftungSchema"/>.</summary>
    public static IReadOnlyList<(int Index, string Text)> Nachtlueftungseintraege(GeometrieAnlageTexte t) =>
    [
        (1, t.NachtlueftungKeine),
        (2, t.NachtlueftungErhoeht),
        (3, t.NachtlueftungHoch),
    ];

    /// <summary>Die Position des Zellwerts in <see cref="ZoneNachtlueftungSchema.WERTE"/>
    /// (ab 1), sonst <c>null</c>.</summary>
    public static int? Nachtlueftungsindex(string wert)
    {
        // A null cell value is looked up as an empty string, so a missing value yields null unless
        // the schema itself lists an empty string.
        var i = ZoneNachtlueftungSchema.WERTE.ToList().IndexOf(wert ?? "");
        // Positions start at 1 so that they match the entries offered in Nachtlueftungseintraege.
        return i < 0 ? null : i + 1;
    }

    /// <summary>Zu einer Position wieder der Wert; <c>null</c> (leer) außerhalb.</summary>
    public static string NachtlueftungAusIndex(int? index) =>
        index is {} i && i >= 1 && i <= ZoneNachtlueftungSchema.WERTE.Count ? ZoneNachtlueftungSchema.WERTE[i - 1] : null;

    // ----------------------------------------------------------------------------
    // Sonneneintrag
    // ----------------------------------------------------------------------------

    /// <summary>Der Sonneneintrag einer Zone, gerechnet aus ihren Bauteilen und den
    /// Angaben des Arbeitsstands.</summary>
    public static Sonneneintragsergebnis Sonneneintrag(ZoneDaten z, GebaeudeArbeitsstand a, Sonneneintragsanteile4108? satz = null)
    {
        var d = new ZoneModel
        {
            ID = z.Id, Bezeichner = z.Bezeichner, Nutzflaeche = z.Nutzflaeche,
            IstBeheizt = z.IstBeheizt, Nachtlueftung = z.Nachtlueftung,
        };
        // A component without an area enters the calculation with an area of 0.
        d.Bauteile = z.Bauteile.Select(b => new BauteilModel
        {
            ID = b.Id, Bezeichner = b.Bezeichner, Bauteilart = b.Bauteilart,
            Flaeche = b.Flaeche ?? 0, g_Wert = b.GWert, Rahmenanteil = b.Rahmenanteil,
            Neigung = b.Neigung, Azimut = b.Azimut, Randbedingung = b.Randbedingung,
            Sonnenschutz_Fc_Direkt = b.SonnenschutzFcDirekt,
        }).ToList();
        // The zone count is at least 1, so a working state with no zones still passes a positive
        // divisor. A building construction of zero or below is passed as unknown.
        return Sonneneintragskennwerte4108.Rechnen(
            Sonneneintragskennwerte4108.Eingang(d, Math.Max(1, a.Zonen.Count), a.Stand.WohnflaecheGesamt,
                a.Stand.Fensterdurchlassgrad, a.Stand.Bauweise > 0 ? a.Stand.Bauweise : null,
                a.Sommerklimaregion, a.Stand.Verwendung),
            satz ?? a.Sonneneintragsanteile);
    }

    /// <summary>Nur die Geometrieanteile fehlen — für das Urteil oder für den Verzicht.</summary>
    public static bool AnteileFehlen(Sonneneintragsergebnis e) =>
        e.Grund == Sonneneintragsgrund.GeometrieAnteileFehltenNoetig
        || e.VerzichtGrund == Sonneneintragsgrund.GeometrieAnteileFehltenNichtVonBelang;

    /// <summary>
    /// Reasons without their own text give an empty string, which then shows up inside the "not
    /// determinable" text.
    /// </summary>
    public static string Grundtext(Sonneneintragsgrund g, GeometrieAnlageTexte t) => g switch
    {
        Sonneneintragsgrund.Grundflaeche            => t.SeGrundGrundflaeche,
        Sonneneintragsgrund.KlimaregionUnbestimmt   => t.SeGrundRegion,
        Sonneneintragsgrund.BauweiseUnplausibel     => t.SeGrundBauweise,
        Sonneneintragsgrund.GeometrieAnteileFehltenNoetig        => t.SeGrundAnteile,
        Sonneneintragsgrund.GeometrieAnteileFehltenNichtVonBelang => t.SeGrundVerzicht,
        _ => "",
    };

    public static string Urteiltext(Sonneneintragsergebnis e, GeometrieAnlageTexte t) => e.Urteil switch
    {
        Sonneneintragsurteil.Eingehalten    => t.SeEingehalten,
        Sonneneintragsurteil.Ueberschritten => t.SeUeberschritten,
        _ => string.Format(CultureInfo.CurrentCulture, t.SeNichtBestimmbar, Grundtext(e.Grund, t)),
    };

    public static string Verzichttext(Sonneneintragsergebnis e, GeometrieAnlageTexte t) => e.Verzicht switch
    {
        Sonneneintragsverzicht.Erfuellt     => t.SeVerzichtGreift,
        Sonneneintragsverzicht.NichtErfuellt => t.SeVerzichtGreiftNicht,
        _ => string.Format(CultureInfo.CurrentCulture, t.SeNichtBestimmbar, Grundtext(e.VerzichtGrund, t)),
    };

    /// <summary>Die Texte der Hinweise zum Sonneneintrag.</summary>
    public static IReadOnlyList<string> Hinweistexte(Sonneneintragsergebnis e, GeometrieAnlageTexte t) =>
        Hinweise(e, t).Select(h => h.Text).ToList();

    /// <summary>Hinweise mit Kurzform — die Kurzform ist der Schlüssel für
    /// <see cref="Hinweisanker"/>; ein unbekannter Code bleibt selbst der Text.</summary>
    public static IReadOnlyList<(string Code, string Text)> Hinweise(Sonneneintragsergebnis e, GeometrieAnlageTexte t) =>
        e.Hinweise.Select<string, (string Code, string Text)>(h => (h, h switch
        {
            "RAHMENANTEIL_ABWEICHEND"       => t.SeHinweisRahmen,
            "PASSIVE_KUEHLUNG_NICHT_ERFASST" => t.SeHinweisS6,
            "RAUMTIEFE_NICHT_GEPRUEFT"      => t.SeHinweisRaumtiefe,
            "DOPPELFASSADE_TWD_NICHT_ERFASST" => t.SeHinweisDoppelfassade,
            "BAUWEISE_VOM_GEBAEUDE"         => t.SeHinweisBauweise,
            _ => h,
        })).ToList();

    /// <summary>Der Anker eines Hinweises am Sonneneintrag der Zone. Der Code in
    /// Kleinschrift, damit der Anker die Form der übrigen Anker hält.</summary>
    public static string Hinweisanker(int idZone, string code) =>
        Feldanker(idZone, "sonneneintrag." + (code ?? "").ToLowerInvariant());

    // ----------------------------------------------------------------------------
    // Die Prüfung
    // ----------------------------------------------------------------------------

    /// <summary>Zone unvollständig, am Feld. Die Nutzfläche ist ab der zweiten Zone
    /// Pflicht; Flächen, Höhen und Volumen müssen positiv und endlich sein, die
    /// Vorheizzeit zwischen 1 und 47 Stunden liegen.</summary>
    public static IReadOnlyList<(string Anker, string Text)> ZonePruefen(ZoneDaten z, int zonenzahl,
        ZonenDialogTexte t)
    {
        var kulturkreis = CultureInfo.CurrentCulture;
        var mitteilungen = new List<(string, string)>();

        var name = (z.Bezeichner ?? "").Trim();
        if (name.Length == 0) mitteilungen.Add(("bezeichner", t.MeldungName));
        // The dash stands in the messages when the zone has no name.
        var nah = name.Length == 0 ? "—" : name;

        // With a single zone the usable area may stay empty; from two zones on it is required.
        if (zonenzahl >= 2 && z.Nutzflaeche == null)
            mitteilungen.Add(("flaeche", string.Format(kulturkreis, t.MeldungNutzflaechePflicht, nah)));

        // The pattern matches zero, negatives, NaN and positive infinity; negative infinity is
        // already covered by the comparison with zero.
        if (z.Nutzflaeche is {} flaeche and (<= 0 or double.NaN or double.PositiveInfinity))
            mitteilungen.Add(("flaeche", string.Format(kulturkreis, t.MeldungNutzflaeche, nah)));
        if (z.Raumhoehe is {} hoehe and (<= 0 or double.NaN or double.PositiveInfinity))
            mitteilungen.Add(("raumhoehe", string.Format(kulturkreis, t.MeldungRaumhoehe, nah)));
        if (z.Volumen is {} vol and (<= 0 or double.NaN or double.PositiveInfinity))
            mitteilungen.Add(("volumen", string.Format(kulturkreis, t.MeldungVolumen, nah)));

        // Vorheizzeit: zwischen 1 und 47 Stunden.
        if (z.VorheizzeitH is {} vh and (< 1 or > 47))
            mitteilungen.Add(("vorheizzeit", string.Format(kulturkreis, t.MeldungVorheizzeit, nah, 1, 47)));

        return mitteilungen;
    }

    /// <summary>Luftstrom unvollständig: Quelle, Ziel und Volumenstrom gehören
    /// zusammen. Sind alle vollständig, prüft die Kopplungsregel die Luftströme.</summary>
    public static IReadOnlyList<(string Anker, string Text)> LuftstroemePruefen(GebaeudeArbeitsstand a,
        LuftaustauschTexte t)
    {
        var kulturkreis = CultureInfo.CurrentCulture;
        var mitteilungen = new List<(string, string)>();
        for (var index = 0; index < a.Luftstroeme.Count; index++)
        {
            var s = a.Luftstroeme[index];
            // A missing zone A is reported alone; zone B is checked only once A is set, so one
            // flow yields at most one zone message. Messages count flows from 1.
            if (s.IdZoneA == null) mitteilungen.Add((Luftanker(s.Id, "zone_a"), string.Format(kulturkreis, t.MeldungZone, index + 1)));
            else if (s.IdZoneB == null) mitteilungen.Add((Luftanker(s.Id, "zone_b"), string.Format(kulturkreis, t.MeldungZone, index + 1)));
            if (s.Volumenstrom == null)
                mitteilungen.Add((Luftanker(s.Id, "volumenstrom"), string.Format(kulturkreis, t.MeldungVolumenstrom, index + 1)));
        }
        // The coupling rule runs only when every flow is complete, since it dereferences zone A,
        // zone B and the volume flow without a null check.
        if (mitteilungen.Count == 0 && a.Luftstroeme.Count > 0)
        {
            var regel = Zonenkopplungsregeln.LuftstroemePruefen(
                a.Zonen.Select(z => (z.Id, z.Bezeichner)).ToList(),
                a.Luftstroeme.Select(s => new Zonenkopplungsregeln.Luftstromangabe(s.IdZoneA!.Value, s.IdZoneB!.Value, s.Volumenstrom!.Value)));
            if (regel != null) mitteilungen.Add((ANKER_LUFTSTROEME, regel));
        }
        return mitteilungen;
    }

    public static ZonenluftstromDaten LuftstromAnlegen(GebaeudeArbeitsstand a)
    {
        var kleinsteId = a.Luftstroeme.Count == 0 ? 0 : a.Luftstroeme.Min(l => l.Id);
        // New air flows get negative ids below every existing one and below zero, so they never
        // collide with saved ids; with ids 4 and -2 the next is -3, with none it is -1.
        var neu = new ZonenluftstromDaten { Id = Math.Min(0, kleinsteId) - 1 };
        a.LuftstroemeSetzen(a.Luftstroeme.Append(neu));
        // The stored list is returned rather than the local instance, because LuftstroemeSetzen
        // may hold its own copy; callers edit the entry that is actually kept.
        return a.Luftstroeme[^1];
    }

    public static void LuftstromEntfernen(GebaeudeArbeitsstand a, int id) =>
        a.LuftstroemeSetzen(a.Luftstroeme.Where(l => l.Id != id));
}

/// <summary>
/// Springziel und Gewähltes zu einem Nutzungsraum: die Einträge, die Auswahl,
/// die gesperrten Einträge und der Rückruf bei einer Wahl.
/// </summary>
public sealed record NutzungZielwahl(
    IReadOnlyList<(int Wert, string Text)> Eintraege,
    int Auswahl,
    IReadOnlyDictionary<int, string> Gesperrt,
    Microsoft.AspNetCore.Components.EventCallback<int?> Gewaehlt);

/// <summary>
/// Der zuletzt gezeigte Ansichtsstand der Nutzungsseite, gemerkt je Arbeitsstand,
/// solange dieser lebt.
/// </summary>
public sealed class NutzungAnsichtsmerker
{
    /// <summary>
    /// The table holds the working state weakly, so a remembered view state disappears with its
    /// working state and keeps no state alive.
    /// </summary>
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GebaeudeArbeitsstand, NutzungAnsichtsmerker> MERKER =
        new();

    /// <summary>
    /// The first call for a working state creates its view state; later calls return the same
    /// instance.
    /// </summary>
    public static NutzungAnsichtsmerker Zu(GebaeudeArbeitsstand stand) =>
        MERKER.GetValue(stand, static _ => new NutzungAnsichtsmerker());

    public int? ZoneId { get; set; }
    public bool Alle { get; set; }
    public bool Kalender { get; set; }
    /// <summary>Brauchwasser-Teil der Nutzungsseite aufgeklappt.</summary>
    public bool Brauchwasser { get; set; }
    /// <summary>Ein Kalenderteil per Hand geklappt.</summary>
    public bool KalenderEinzelnOffen { get; set; }

    /// <summary>Die Lesart der Belegung am Kalender.</summary>
    public KonditionierungGroesse Groesse { get; set; }
    /// <summary>Der Tabellenkopf über statt neben den Zellen.</summary>
    public bool KalenderOben { get; set; }
    /// <summary>Der zuletzt gezeigte Anstehend-Merksatz.</summary>
    public string? Anstehend { get; set; }
    public KonditionierungGroesse? GesehenAufgeklappt { get; set; }
    public int GesehenSollwertaufrufe { get; set; }
    /// <summary>Nur die abweichenden Zeilen zeigen.</summary>
    public bool NurAbweichungen { get; set; }
    public int Schritt { get; set; }

    public KonditionierungGroesse GesehenVorn { get; set; }
}
