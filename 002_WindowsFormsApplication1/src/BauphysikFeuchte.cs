using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Aufbau eines Bauteils, so wie ihn die Diffusionsrechnung sieht -
/// von <b>innen nach außen</b> (Raumluft-Seite zuerst), jede Schicht mit dem
/// Wärmedurchlasswiderstand R und den <b>eigenen</b> Feuchtekennwerten
/// (Kennwert der Schicht schlägt den Kennwert des Baustoffs) und dem Kennzeichen
/// <b>Abschnitt</b> — bei mehreren Abschnitten auch die Nebenabschnitte.
/// </summary>
public sealed class Diffusionsaufbau
{
    /// <summary>
    /// Anteil der Dämmung vor dem ersten Abschnitt am Gesamtwiderstand, ab dem
    /// der Hinweis <see cref="Feuchtehinweis.AnhangDErforderlich"/> ausgegeben wird.
    /// </summary>
    public const double INNENDAEMMUNG_ANTEIL_GRENZE = 0.30;

    /// <summary>
    /// Die Nebenabschnitte neben dem maßgebenden Abschnitt. Der Flächenanteil an der
    /// Gesamtfläche steht je Abschnitt in <see cref="Flaechenanteil"/>.
    /// </summary>
    public List<Diffusionsaufbau> Nebenabschnitte { get; } = [];

    /// <summary>Die Hinweise zum Ausweis im Bericht.</summary>
    public List<Feuchtehinweis> Hinweise { get; } = [];

    /// <summary>Die erste Datenlücke des Aufbaus (leer = keine).</summary>
    public string Datenluecke { get; init; } = "";

    /// <summary>Die Schichtnummern (ab 1), denen ein μ fehlt.</summary>
    public List<int> SchichtenOhneMue { get; } = [];

    public Diffusionsaufbau(IEnumerable<Diffusionsschicht> schichten,
                            double rSi_M2KW, double rSe_M2KW,
                            FeuchteWaermestrom waermestrom = FeuchteWaermestrom.Horizontal)
    {
        // A null layer list becomes empty, so Rechenbar reports false instead of throwing.
        Schichten = schichten?.ToList() ?? [];
        RSi_M2KW = rSi_M2KW;
        RSe_M2KW = rSe_M2KW;
        Waermestrom = waermestrom;
    }

    /// <summary>Die Schichten von innen nach außen — in dieser Folge stehen sie in der Reihung.</summary>
    public IReadOnlyList<Diffusionsschicht> Schichten { get; }

    /// <summary>RSi des Aufbaus — das mitgebrachte.</summary>
    public double RSi_M2KW { get; }

    /// <summary>RSe des Aufbaus — ebenfalls mitgebracht.</summary>
    public double RSe_M2KW { get; }

    /// <summary>
    /// Die Wärmestromrichtung des Bauteils — bestimmt RSi nach EN ISO 13788.
    /// Vorgabe horizontal (Wand).
    /// </summary>
    public FeuchteWaermestrom Waermestrom { get; }

    /// <summary>Das Bauteil ist hinterlüftet.</summary>
    public bool Hinterlueftet { get; init; }

    /// <summary>Dachaufbau.</summary>
    public bool Dach { get; init; }

    /// <summary>
    /// Der Abschnitt dieses Aufbaus — bei einem nicht zerlegten Bauteil leer.
    /// </summary>
    public int? Abschnitt { get; init; }

    /// <summary>
    /// Der Flächenanteil des Abschnitts — bei Bauteilen ohne Abschnitte ist er leer.
    /// </summary>
    public double? Flaechenanteil { get; init; }

    /// <summary>
    /// Ist dieser Aufbau so weit belegt, dass gerechnet werden kann? Eine offene
    /// Datenlücke und fehlendes μ machen den Aufbau unrechenbar.
    /// </summary>
    public bool Rechenbar =>
        Schichten.Count > 0 && string.IsNullOrEmpty(Datenluecke) && SchichtenOhneMue.Count == 0;

    /// <summary>
    /// Der Oberflächenwiderstand RSi nach EN ISO 13788 nach der Wärmestromrichtung:
    /// aufwärts 0,10, horizontal 0,13, abwärts 0,17.
    /// </summary>
    public double RSi13788_M2KW => Waermestrom switch
    {
        FeuchteWaermestrom.Aufwaerts => 0.10,
        FeuchteWaermestrom.Abwaerts => 0.17,
        _ => 0.13,
    };

    /// <summary>
    /// Der Diffusions-Aufbau zu einem Bauteilaufbau. Zu jeder Schicht werden ihre
    /// feuchtetechnischen Kennwerte aufgelöst; die Angaben der Schicht gehen den
    /// Angaben des Baustoffs vor.
    /// </summary>
    public static Diffusionsaufbau AusAufbau(BauteilaufbauModel m,
        Func<int, BaustoffModel?> baustoff, string? bauteilart = null,
        string? randbedingung = null, double? neigungGrad = null)
    {
        if (m is null) throw new ArgumentNullException(nameof(m));
        var grundart = string.IsNullOrWhiteSpace(bauteilart) ? m.Bauteilart : bauteilart;
        var rand = randbedingung ?? BauteilaufbauCtrl.RandVorgabe(grundart);
        var k = BauteilaufbauCtrl.KennwerteAmBauteil(m, grundart, rand, neigungGrad, false);
        var richtung = Bauteilreduktion.RichtungAusNeigung(k.NeigungGrad, null) switch
        {
            Waermestromrichtung.Aufwaerts => FeuchteWaermestrom.Aufwaerts,
            Waermestromrichtung.Abwaerts => FeuchteWaermestrom.Abwaerts,
            _ => FeuchteWaermestrom.Horizontal,
        };
        // A component also counts as roof when heat flows upward to outside air, e.g. a flat
        // ceiling under an unheated attic open to outside air.
        var dach = grundart == "DACH"
            || (richtung == FeuchteWaermestrom.Aufwaerts && rand == "AUSSENLUFT");

        var modelle = (m.Schichten ?? []).Where(s => s is not null).ToList();
        var ds = new Diffusionsschicht[modelle.Count];
        var baustoffe = new BaustoffModel?[modelle.Count];
        var entfaellt = new bool[modelle.Count];
        var luecke = "";
        var ohneMue = new List<int>();
        for (var i = 0; i < modelle.Count; i++)
        {
            // Dropped layers keep their slot in the arrays, so indices stay aligned with modelle
            // and with the per-layer lists of k; they are skipped later by Folge.
            if (i < k.HerkunftJeSchicht.Count && k.HerkunftJeSchicht[i] == Schichtherkunft.Entfallen)
            { entfaellt[i] = true; continue; }
            var s = modelle[i];
            var baustoffz = s.ID_Baustoff is { } bid && baustoff != null ? baustoff(bid) : null;
            baustoffe[i] = baustoffz;
            var r = i < k.RJeSchicht_M2KW.Count ? k.RJeSchicht_M2KW[i] : null;
            if (r is null)
            {
                // Only the first gap is kept; the reason from the characteristic values wins,
                // otherwise the 1-based layer number is recorded.
                if (string.IsNullOrEmpty(luecke))
                    luecke = string.IsNullOrEmpty(k.Grund)
                        ? (i + 1).ToString(CultureInfo.InvariantCulture) : k.Grund;
                // A layer without R stays null in ds and is left out of every sequence, but the
                // build-up becomes non-computable through Datenluecke.
                continue;
            }
            ds[i] = Schicht(s, baustoffz, r.Value, i);
            if (ds[i].MueFehlt) ohneMue.Add(i + 1);
        }

        // With no layers at all the build-up is only marked by a gap if k reports a reason;
        // otherwise Rechenbar still fails because Schichten is empty.
        if (modelle.Count == 0 && string.IsNullOrEmpty(luecke))
            luecke = k.Grund ?? "";

        // Homogeneous build-ups return one build-up with all remaining layers; the Abschnitt
        // numbers are ignored here because Folge receives null.
        if (!InhomogeneSchichten.Inhomogen(m))
        {
            var einAufbau = new Diffusionsaufbau(
                Folge(modelle, ds, entfaellt, null), k.RSi_M2KW, k.RSe_M2KW, richtung)
            {
                Hinterlueftet = k.Hinterlueftet,
                Dach = dach,
                Datenluecke = luecke,
            };
            einAufbau.SchichtenOhneMue.AddRange(ohneMue);
            return einAufbau;
        }

        var abschnitte = modelle.Where(s => s.Abschnitt.HasValue).Select(s => s.Abschnitt!.Value)
            .Distinct().OrderBy(x => x).ToList();

        // A section without an entry in m.Abschnitte gets share 0, so it can only become governing
        // on a tie of all zeros, where the smallest number wins.
        double Anteil(int nr) =>
            m.Abschnitte?.FirstOrDefault(x => x != null && x.Nummer == nr)?.Flaechenanteil ?? 0.0;

        Diffusionsaufbau Abschnittsaufbau(int nr)
        {
            var aufbau = new Diffusionsaufbau(
                Folge(modelle, ds, entfaellt, nr), k.RSi_M2KW, k.RSe_M2KW, richtung)
            {
                Hinterlueftet = k.Hinterlueftet,
                Dach = dach,
                Abschnitt = nr,
                Flaechenanteil = Anteil(nr),
                Datenluecke = luecke,
            };
            // Missing-μ numbers are 1-based, hence z - 1; a section inherits those from shared
            // layers and from its own section, not from other sections.
            aufbau.SchichtenOhneMue.AddRange(
                ohneMue.Where(z => modelle[z - 1].Abschnitt is not { } a || a == nr));
            return aufbau;
        }

        // Maßgeblich ist der Abschnitt mit dem größten Flächenanteil, bei Gleichstand die kleinste Nummer.
        var massgebend = abschnitte
            .OrderByDescending(Anteil)
            .ThenBy(x => x)
            .First();
        // Only the governing section carries the notes; secondary sections are returned without
        // notes and nested in Nebenabschnitte.
        var e = Abschnittsaufbau(massgebend);
        e.Hinweise.Add(Feuchtehinweis.GefachMassgebend);
        foreach (var weitererAnteil in abschnitte.Where(x => x != massgebend))
            e.Nebenabschnitte.Add(Abschnittsaufbau(weitererAnteil));

        // Die Dämmung vor dem ersten Abschnitt im Verhältnis zum Widerstand des maßgebenden Aufbaus.
        var iStaffner = modelle.FindIndex(s => s.Abschnitt.HasValue);
        var daemmungR = 0.0;
        for (var s = 0; s < iStaffner; s++)
        {
            if (entfaellt[s] || ds[s] is null) continue;
            // Only layers of group DAEMMSTOFFE count; e.g. 1.2 of 3.0 m²K/W total is a share of
            // 0.40, above the 0.30 limit.
            if (baustoffe[s]?.GruppeCode == "DAEMMSTOFFE") daemmungR += ds[s]!.R_M2KW;
        }
        // The total is taken from the governing section's layers only, without RSi and RSe.
        var gesamtR = e.Schichten.Sum(s => s.R_M2KW);
        // Extended proof is also required whenever any sectioned layer, in any section, is
        // dampfdicht or of class DAMPFBREMSE, independent of the insulation share; a total of 0
        // skips the ratio.
        var anteilDD = (gesamtR > 0 && daemmungR / gesamtR > INNENDAEMMUNG_ANTEIL_GRENZE)
            || Enumerable.Range(0, modelle.Count).Any(i =>
                modelle[i].Abschnitt.HasValue
                && ds[i] is not null
                && (ds[i].Dampfdicht || baustoffe[i]?.KlasseCode == "DAMPFBREMSE"));
        if (anteilDD) e.Hinweise.Add(Feuchtehinweis.AnhangDErforderlich);

        return e;
    }

    /// <summary>Die Schichten eines Abschnitts in der Aufbaufolge (innen → außen).</summary>
    private static IEnumerable<Diffusionsschicht> Folge(List<BauteilschichtModel> modelle,
        Diffusionsschicht[] ds, bool[] entfaellt, int? abschnitt)
    {
        for (var i = 0; i < modelle.Count; i++)
        {
            if (entfaellt[i] || ds[i] is null) continue;
            // Shared layers without a section appear in every sequence; with abschnitt null only
            // shared layers pass, since a numbered section never equals null.
            if (modelle[i].Abschnitt is { } a && a != abschnitt) continue;
            yield return ds[i]!;
        }
    }

    /// <summary>Ein <c>Zusatz</c>-Schalter: ungleich 0 = True, 0 = False, fehlt = leer.</summary>
    private static bool? Schalter(Dictionary<string, object?>? zusatz, string spalte)
    {
        var z = Bauteilkatalog.Zahl(zusatz, spalte);
        // Any non-zero number, including negative values, counts as switched on.
        return z is null ? null : z != 0;
    }

    /// <summary>
    /// Eine Diffusionsschicht aus einer Bauteilschicht: die Angaben der Schicht
    /// gehen den Angaben des Baustoffs vor.
    /// </summary>
    internal static Diffusionsschicht Schicht(BauteilschichtModel s, BaustoffModel? baustoff,
        double r, int index)
    {
        var mueMinSchicht = Bauteilkatalog.Zahl(s.Zusatz, "Mue_Min");
        var mueMaxSchicht = Bauteilkatalog.Zahl(s.Zusatz, "Mue_Max");
        // Layer μ values count as a pair: if the layer gives either Mue_Min or Mue_Max, the
        // material's values are not used at all, so a layer with only Mue_Max keeps MueMin empty
        // instead of mixing in the material's.
        var eigenesMue = mueMinSchicht.HasValue || mueMaxSchicht.HasValue;
        var mueMin = eigenesMue ? mueMinSchicht : Bauteilkatalog.Zahl(baustoff?.Zusatz, "Mue_Min");
        var mueMax = eigenesMue ? mueMaxSchicht : Bauteilkatalog.Zahl(baustoff?.Zusatz, "Mue_Max");
        // The layer switch decides even when it is explicitly 0; the material switch only applies
        // when the layer has none, and a missing value on both ends as false.
        var dampfdicht = (Schalter(s.Zusatz, "Dampfdicht")
            ?? (baustoff is null ? null : Schalter(baustoff.Zusatz, "Dampfdicht"))) == true;
        var kapillaraktiv = Schalter(s.Zusatz, "Kapillaraktiv")
            ?? (baustoff is null ? null : Schalter(baustoff.Zusatz, "Kapillaraktiv"));
        // Air layers are classed as LUFT regardless of material, which makes them non-absorbent,
        // non-protective and not wood.
        var klasse = s.IstLuftschicht ? "LUFT" : baustoff?.KlasseCode;
        var bezeichnung = !string.IsNullOrWhiteSpace(baustoff?.Bezeichner)
            ? baustoff!.Bezeichner
            : s.Zusatz != null && s.Zusatz.TryGetValue("Kurztext", out var kurztext) && kurztext != null
                ? Convert.ToString(kurztext, CultureInfo.InvariantCulture) ?? ""
                : "";

        return new Diffusionsschicht
        {
            Bezeichnung = bezeichnung,
            Schichtindex = index,
            Dicke_M = s.Dicke,
            R_M2KW = r,
            MueMin = mueMin,
            MueMax = mueMax,
            Dampfdicht = dampfdicht,
            IstLuftschicht = s.IstLuftschicht,
            IstSchutzschicht = dampfdicht
                || (klasse != null && SaugfaehigkeitAusKlasse.SCHUTZSCHICHT.Contains(klasse)),
            Saugfaehigkeit = SaugfaehigkeitAusKlasse.Bestimmen(kapillaraktiv, klasse),
            Holzart = SaugfaehigkeitAusKlasse.HolzartAusKlasse(klasse),
            Rho = s.Rho ?? baustoff?.Rho,
        };
    }
}

/// <summary>
/// Nachschlagetabellen für die Baustoff-Klassen: Saugfähigkeit, Schutzschicht und Holzart.
/// </summary>
public static class SaugfaehigkeitAusKlasse
{
    /// <summary>Baustoff-Klassen ohne kapillares Saugen (→ nicht saugend, wenn nicht per Schalter überschrieben).</summary>
    public static readonly IReadOnlySet<string> NICHT_SAUGEND = new HashSet<string>(StringComparer.Ordinal)
    {
        "MINERALWOLLE", "POLYSTYROL", "POLYURETHAN", "SCHAUMGLAS", "VAKUUMDAEMMUNG",
        "STAHL", "ALUMINIUM", "KUPFER", "GLAS", "BITUMEN", "KUNSTSTOFFBAHN",
        "DAMPFBREMSE", "KUNSTSTOFFBELAG", "GUSSASPHALT", "LUFT",
    };

    /// <summary>Baustoff-Klassen mit kapillarem Saugen (→ saugend, wenn nicht per Schalter überschrieben).</summary>
    public static readonly IReadOnlySet<string> SAUGEND = new HashSet<string>(StringComparer.Ordinal)
    {
        "ZIEGEL", "KALKSANDSTEIN", "PORENBETON", "LEICHTBETONSTEIN", "NATURSTEIN",
        "MAUERWERK_SONSTIGE", "NORMALBETON", "STAHLBETON", "LEICHTBETON",
        "ZEMENTESTRICH", "CALCIUMSULFATESTRICH", "TROCKENESTRICH", "KALKPUTZ", "ZEMENTPUTZ",
        "GIPSPUTZ", "LEHMPUTZ", "DAEMMPUTZ", "MOERTEL", "HOLZFASER", "NATURFASER", "VOLLHOLZ",
        "HOLZWERKSTOFF", "GIPSPLATTE", "ZEMENTPLATTE", "PARKETT", "TEXTILBELAG",
        "BINDIG", "NICHTBINDIG", "FELS",
    };

    /// <summary>Baustoff-Klassen, die als Schutzschicht zählen.</summary>
    public static readonly IReadOnlySet<string> SCHUTZSCHICHT = new HashSet<string>(StringComparer.Ordinal)
    {
        "DAMPFBREMSE", "BITUMEN", "KUNSTSTOFFBAHN",
    };

    /// <summary>Die Saugfähigkeit einer Schicht: der Schalter Kapillaraktiv gewinnt vor der Klasse.</summary>
    public static Saugfaehigkeit Bestimmen(bool? kapillaraktiv, string? klasseCode)
    {
        // An explicit switch overrides the class in both directions, so a class from either table
        // can be turned around.
        if (kapillaraktiv == true) return Saugfaehigkeit.Saugend;
        if (kapillaraktiv == false) return Saugfaehigkeit.NichtSaugend;
        if (string.IsNullOrWhiteSpace(klasseCode)) return Saugfaehigkeit.Unbekannt;
        // Class codes are trimmed and compared case-sensitively; an unlisted code stays Unbekannt
        // rather than defaulting to either side.
        var k = klasseCode.Trim();
        if (NICHT_SAUGEND.Contains(k)) return Saugfaehigkeit.NichtSaugend;
        if (SAUGEND.Contains(k)) return Saugfaehigkeit.Saugend;
        return Saugfaehigkeit.Unbekannt;
    }

    /// <summary>Die Holzart einer Schicht aus ihrer Baustoff-Klasse.</summary>
    public static Holzart HolzartAusKlasse(string? klasseCode) => klasseCode switch
    {
        "VOLLHOLZ" => Holzart.Holz,
        "HOLZWERKSTOFF" => Holzart.Holzwerkstoff,
        _ => Holzart.Keine,
    };
}

/// <summary>
/// Eine Schicht der Diffusionsrechnung — was die Rechnung je Schicht braucht:
/// Dicke, Wärmedurchlasswiderstand R, μ-Spanne und gegebenenfalls ein fester sd-Wert.
/// </summary>
public sealed class Diffusionsschicht
{
    /// <summary>μ einer dampfdichten Schicht.</summary>
    public const double MUE_DAMPFDICHT = 100_000.0;

    /// <summary>sd-Wert einer Luftschicht in der Glaser-Variante.</summary>
    public const double SD_LUFTSCHICHT_GLASER_M = 0.01;

    /// <summary>
    /// Dicke, mit der eine dampfdichte Schicht ohne Dickenangabe gerechnet wird.
    /// </summary>
    public const double DICKE_OHNE_ANGABE_M = 0.001;

    /// <summary>Dicke der Schicht in m.</summary>
    public double Dicke_M { get; init; }

    /// <summary>Wärmedurchlasswiderstand der Schicht in m²·K/W (R_i).</summary>
    public double R_M2KW { get; init; }

    /// <summary>Kleinwert μ.</summary>
    public double? MueMin { get; init; }

    /// <summary>Großwert μ.</summary>
    public double? MueMax { get; init; }

    /// <summary>
    /// Fester sd-Wert in m — wenn gesetzt, tritt er an die Stelle von μ·d.
    /// </summary>
    public double? SdFest_M { get; init; }

    /// <summary>
    /// Dampfdichte Schicht (μ = 100 000).
    /// </summary>
    public bool Dampfdicht { get; init; }

    /// <summary>
    /// Luftschicht im Aufbau — zählt mit μ = 1.
    /// </summary>
    public bool IstLuftschicht { get; init; }

    /// <summary>
    /// Schutzschicht — dampfdichte Schichten sowie Dampfbremsen, Bitumen und Kunststoffbahnen.
    /// </summary>
    public bool IstSchutzschicht { get; init; }

    /// <summary>
    /// Saugfähigkeit der Schicht.
    /// </summary>
    public Saugfaehigkeit Saugfaehigkeit { get; init; }

    /// <summary>
    /// Holzart der Schicht (Holz, Holzwerkstoff oder keines).
    /// </summary>
    public Holzart Holzart { get; init; }

    /// <summary>
    /// Rohdichte ρ in kg/m³ der Schicht.
    /// </summary>
    public double? Rho { get; init; }

    /// <summary>Die Schicht hat eine <b>μ-Spanne</b> (μ-min ≠ μ-max).</summary>
    public bool HatMueSpanne =>
        !Dampfdicht && !IstLuftschicht && SdFest_M is null
        && MueMin is { } a && MueMax is { } b && Math.Abs(a - b) > 1e-12;

    /// <summary>Der Schicht fehlt jede Angabe zum Diffusionswiderstand.</summary>
    public bool MueFehlt =>
        !Dampfdicht && !IstLuftschicht && SdFest_M is null && MueMin is null && MueMax is null;

    /// <summary>
    /// μ der Schicht: μmax oder μmin, bzw. 1 bei Luftschichten, 100 000 bei dampfdichten Schichten.
    /// </summary>
    public double Mue(bool gross) =>
        Dampfdicht ? MUE_DAMPFDICHT : IstLuftschicht ? 1.0
        : gross ? (MueMax ?? MueMin ?? 0.0) : (MueMin ?? MueMax ?? 0.0);

    /// <summary>
    /// sd-Wert der Schicht in m. <paramref name="gross"/> wählt die obere Grenze der
    /// μ-Spanne; <paramref name="glaser"/> die Glaser-Variante für Luftschichten.
    /// </summary>
    public double Sd(bool gross, bool glaser)
    {
        // Air layers ignore μ and any fixed sd: Glaser mode always uses 0.01 m, otherwise sd
        // equals the thickness, i.e. μ = 1.
        if (IstLuftschicht)
            return glaser ? SD_LUFTSCHICHT_GLASER_M : Dicke_M;
        if (Dampfdicht)
        {
            // A dampfdicht layer without thickness is reckoned as 1 mm, so its sd never drops to
            // zero; at μ 100 000 that gives 0.001 × 100 000 = 100 m, and 0.2 m thickness gives 20
            // 000 m.
            double glaserBehaltung = (Dicke_M > 0 ? Dicke_M : DICKE_OHNE_ANGABE_M) * MUE_DAMPFDICHT;
            // A fixed sd replaces the μ-based value only when it is larger, so a dampfdicht layer
            // never counts with less than its thickness times 100 000.
            return SdFest_M is { } s2 && s2 > glaserBehaltung ? s2 : glaserBehaltung;
        }
        // A fixed sd overrides μ·d; with neither μ present, Mue returns 0 and the layer adds no
        // sd, which is why such layers are listed in SchichtenOhneMue.
        return SdFest_M is { } s ? s : Dicke_M * Mue(gross);
    }

    /// <summary>Bezeichnung der Schicht für den Ausweis.</summary>
    public string Bezeichnung { get; init; } = "";

    /// <summary>Index der Schicht im Bauteilaufbau (−1 wenn unbekannt).</summary>
    public int Schichtindex { get; init; } = -1;
}
public sealed record Feuchtegrund(Feuchtegrundart Art, string Normstelle,
    double? Wert = null, double? Grenze = null);
