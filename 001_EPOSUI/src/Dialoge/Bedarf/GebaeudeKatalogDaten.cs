using System.Globalization;
using System.Reflection;
using System.Text;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Stammsatz eines Gebäudes, wie ihn der Gebäudedialog bearbeitet: Kopf und Einordnung,
/// Kenngrößen der Hülle (Einzonenmodell), Modellwerte, Regelung, Wärme- und Kälteübergabe und die
/// Konditionierung. Leere Angaben stehen als null und gelten dann mit ihrer Vorgabe.
/// </summary>
public sealed class GebaeudeKatalogDaten
{
    /// <summary>Zahl der Ferienzeiträume des Gebäudes.</summary>
    public const int FERIENZAHL = 4;

    // ── Kopf und Einordnung ─────────────────────────────────────────────────
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    /// <summary>Gebäudetyp (Katalogwert).</summary>
    public string? Typ { get; set; }
    /// <summary>Gebäudeart (Katalogwert).</summary>
    public string? Gebaeudeart { get; set; }
    /// <summary>Nutzung, nach der die Sollwertvorgaben gelten.</summary>
    public string? Verwendung { get; set; }
    public int? Baujahr { get; set; }
    /// <summary>Baualtersklasse als Platz in der Liste (0 = A); null ohne Angabe.</summary>
    public int? Baualtersklasse { get; set; }
    /// <summary>Ob die Baualtersklasse ausdrücklich gesetzt ist (sonst folgt sie dem Baujahr).</summary>
    public bool KlasseGesetzt { get; set; }
    public string? Energiestandard { get; set; }
    /// <summary>Bauart (Platz in der Bauartliste).</summary>
    public int Bauart { get; set; }
    /// <summary>Bauweise für die Wärmespeicherfähigkeit; 0 ohne Angabe.</summary>
    public int Bauweise { get; set; }
    public string? Feiertagsland { get; set; }
    /// <summary>Rechenweg: VDI6007 oder TAGESBILANZ.</summary>
    public string? Rechenweg { get; set; }

    // ── Kenngrößen der Hülle ────────────────────────────────────────────────
    /// <summary>Nutzfläche des Gebäudes in m².</summary>
    public double? WohnflaecheGesamt { get; set; }
    /// <summary>Lichte Raumhöhe in m.</summary>
    public double? Raumhoehe { get; set; }
    /// <summary>Fläche je Nutzer in m².</summary>
    public double? FlaecheNutzer { get; set; }
    /// <summary>Luftwechselrate in 1/h.</summary>
    public double? Luftwechselrate { get; set; }
    public double? LuftwechselInfiltration { get; set; }
    public double? LuftwechselNutzer { get; set; }
    public double? Fensterdurchlassgrad { get; set; }
    public double? FensterflaecheNord { get; set; }
    public double? FensterflaecheOst { get; set; }
    public double? FensterflaecheSued { get; set; }
    public double? FensterflaecheWest { get; set; }
    /// <summary>Fensterfläche Ost und West zusammen, wo sie nicht getrennt vorliegt.</summary>
    public double? FensterflaecheOstWest { get; set; }
    public double? FlaecheAussenwand { get; set; }
    public double? Dachflaeche { get; set; }
    public double? Grundflaeche { get; set; }
    public double? SonstigeFlaechen { get; set; }
    public double? UWertAussenwand { get; set; }
    public double? UWertFenster { get; set; }
    public double? UWertDachflaeche { get; set; }
    public double? UWertGrundflaeche { get; set; }
    public double? UWertSonstiges { get; set; }
    /// <summary>Längenbezogener Wärmebrückenverlustkoeffizient Fenster/Wand in W/(mK).</summary>
    public double? WbvkFensterWand { get; set; }
    public double? WbvkAussenwandKeller { get; set; }
    public double? WbvkWandDach { get; set; }
    /// <summary>Länge des Anschlusses Fenster/Wand in m.</summary>
    public double? AnschlussFensterWand { get; set; }
    public double? AnschlussAussenwandKeller { get; set; }
    public double? AnschlussWandDach { get; set; }
    /// <summary>Randbedingung der Grundfläche: ERDREICH, KELLER oder AUSSENLUFT.</summary>
    public string? GrundflaecheRandbedingung { get; set; }
    public double? Kellertemperatur { get; set; }
    /// <summary>Wirksamer U-Wert gegen Erdreich in W/(m²K).</summary>
    public double? ErdreichUWirksam { get; set; }

    // ── Modellwerte ─────────────────────────────────────────────────────────
    public double? Rahmenanteil { get; set; }
    public double? Verschattungsfaktor { get; set; }
    public double? MasseanteilAussen { get; set; }
    public double? Innenflaechenfaktor { get; set; }
    public double? HeizungStrahlungsanteil { get; set; }
    /// <summary>Höchste Heizleistung in kW; null = unbegrenzt.</summary>
    public double? HeizleistungMax { get; set; }
    /// <summary>Kurzwellige Strahlung auf die Außenbauteile berücksichtigen.</summary>
    public bool AussenbauteileStrahlung { get; set; }
    /// <summary>Höchste Kühlleistung in kW; null = unbegrenzt.</summary>
    public double? KuehlleistungMax { get; set; }
    /// <summary>Konvektiver Anteil der inneren Lasten als Bruch.</summary>
    public double? InnereLastenKonvektiv { get; set; }
    /// <summary>Wärmerückgewinnungsgrad als Bruch.</summary>
    public double? Waermerueckgewinnung { get; set; }
    /// <summary>Interne Wärmegewinne in W/m².</summary>
    public double? Waermegewinne { get; set; }
    public bool Sommerlueftung { get; set; }
    public double? SommerlueftungLuftwechsel { get; set; }
    public double? SommerlueftungAbstandK { get; set; }
    /// <summary>Sonnenschutz am Heiztag offen; null = Vorgabe (offen).</summary>
    public bool? SonnenschutzHeiztagOffen { get; set; }

    // ── Regelung ────────────────────────────────────────────────────────────
    /// <summary>Regelgröße: RAUMLUFT oder OPERATIV; null = Vorgabe.</summary>
    public string? Regelgroesse { get; set; }
    public double? SollTag { get; set; }
    public double? Nachtabsenkung { get; set; }
    public double? Wochenendabsenkung { get; set; }
    public double? SollFerien { get; set; }
    /// <summary>Beginn der Nachtabsenkung als Stunde.</summary>
    public int? NachtBeginn { get; set; }
    public int? NachtEnde { get; set; }
    /// <summary>Höchste Raumtemperatur in °C.</summary>
    public double? MaxTemperatur { get; set; }
    public double? KuehlSollwert { get; set; }

    /// <summary>Kühlsollwert nachts (Zelle Nacht der Größe Kühlen), <c>Kuehl_Sollwert_Nacht</c>.</summary>
    public double? KuehlSollwertNacht { get; set; }
    /// <summary>Von Hand vorgegebene Aufheizzeit in Stunden.</summary>
    public int? AufheizzeitManuellH { get; set; }
    /// <summary>Beginn der Ferienzeiträume (Tag und Monat).</summary>
    public int?[] FerienBeginnTag { get; set; } = new int?[FERIENZAHL];
    public int?[] FerienBeginnMonat { get; set; } = new int?[FERIENZAHL];
    public int?[] FerienEndeTag { get; set; } = new int?[FERIENZAHL];
    public int?[] FerienEndeMonat { get; set; } = new int?[FERIENZAHL];

    // ── Wärmeübergabe ───────────────────────────────────────────────────────
    public bool HeizkreisAktiv { get; set; }
    public string? UebergabeArt { get; set; }
    public double? UebergabeExponent { get; set; }
    public double? UebergabeLeistungNennKw { get; set; }
    public double? AuslegungVorlauf { get; set; }
    public double? AuslegungRuecklauf { get; set; }
    public double? AuslegungRaumtemperatur { get; set; }
    public double? AuslegungAussentemperatur { get; set; }
    public double? ReglerProportionalband { get; set; }
    public bool HeizkurveAktiv { get; set; }
    public double? HeizkurveNiveau { get; set; }
    public double? HeizkurveSteilheit { get; set; }
    public double? HeizkurveRaumeinfluss { get; set; }
    /// <summary>Sollwertprofil der Woche (168 Stundenwerte); null ohne eigenes Profil.</summary>
    public double[]? Sollwertprofil { get; set; }

    // ── Kälteübergabe ───────────────────────────────────────────────────────
    public bool KuehlungAktiv { get; set; }
    public bool KuehluebergabeAktiv { get; set; }
    public string? KuehlUebergabeArt { get; set; }
    public double? KuehlUebergabeExponent { get; set; }
    public double? KuehlUebergabeLeistungNennKw { get; set; }
    public double? KuehlAuslegungVorlauf { get; set; }
    public double? KuehlAuslegungRuecklauf { get; set; }
    public double? KuehlAuslegungRaumtemperatur { get; set; }
    public double? KuehlVorlaufgrenze { get; set; }
    public bool? KuehlkurveAktiv { get; set; }
    public double? KuehlkurveFusspunkt { get; set; }
    public double? KuehlkurveRaumeinfluss { get; set; }
    public double? KuehlkurveAuslegungAussen { get; set; }
    /// <summary>Wie die Auslegungsaußentemperatur der Kühlkurve bestimmt wird (Platz in der Liste).</summary>
    public int? KuehlkurveAuslegungWeg { get; set; }

    /// <summary>Die Konditionierung des Gebäudes; null ohne eigene.</summary>
    public KonditionierungDaten? Konditionierung { get; set; }

    private static readonly PropertyInfo[] WERTE =
        typeof(GebaeudeKatalogDaten).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.Name != nameof(Konditionierung))
            .OrderBy(p => p.Name, StringComparer.Ordinal)
            .ToArray();

    /// <summary>Eine eigenständige Kopie; Listen und Konditionierung werden mitkopiert.</summary>
    public GebaeudeKatalogDaten Kopie()
    {
        var k = (GebaeudeKatalogDaten)MemberwiseClone();
        k.FerienBeginnTag = (int?[])FerienBeginnTag.Clone();
        k.FerienBeginnMonat = (int?[])FerienBeginnMonat.Clone();
        k.FerienEndeTag = (int?[])FerienEndeTag.Clone();
        k.FerienEndeMonat = (int?[])FerienEndeMonat.Clone();
        k.Sollwertprofil = (double[]?)Sollwertprofil?.Clone();
        k.Konditionierung = Konditionierung?.Kopie();
        return k;
    }

    /// <summary>
    /// Die Namen der Felder, in denen sich beide Sätze unterscheiden (ohne die Konditionierung);
    /// Zahlenfelder gelten bis 1e-9 als gleich.
    /// </summary>
    public IReadOnlyList<string> Abweichungen(GebaeudeKatalogDaten andere)
    {
        ArgumentNullException.ThrowIfNull(andere);
        var liste = new List<string>();
        foreach (var p in WERTE)
            if (!Gleich(p.GetValue(this), p.GetValue(andere)))
                liste.Add(p.Name);
        return liste;
    }

    /// <summary>Ein Abdruck aller Werte (ohne die Konditionierung) zum Erkennen von Änderungen.</summary>
    public string Abdruck()
    {
        var sb = new StringBuilder();
        foreach (var p in WERTE)
            sb.Append(p.Name).Append('=').Append(Text(p.GetValue(this))).Append(';');
        return sb.ToString();
    }

    private static bool Gleich(object? a, object? b) => (a, b) switch
    {
        (null, null) => true,
        (double x, double y) => Math.Abs(x - y) <= 1e-9,
        (Array x, Array y) => x.Length == y.Length
            && Enumerable.Range(0, x.Length).All(i => Gleich(x.GetValue(i), y.GetValue(i))),
        (null, _) or (_, null) => false,
        _ => a.Equals(b),
    };

    private static string Text(object? w) => w switch
    {
        null => "",
        Array a => string.Join(",", a.Cast<object?>().Select(Text)),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => w.ToString() ?? "",
    };
}
