using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Arbeitsstand des Gebäudedialogs: der bearbeitete Stammsatz des Gebäudes mit seinen Zonen
/// und Luftströmen, die Fehlerfelder der Eingabe und die gemeinsame Zahl- und Feldschreibweise
/// aller Reiter des Dialogs.
/// </summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>Der bearbeitete Stammsatz.</summary>
    public GebaeudeKatalogDaten Stand { get; set; } = new();

    /// <summary>Die Zonen des Gebäudes in ihrer Reihenfolge.</summary>
    public List<ZoneDaten> Zonen { get; set; } = new();

    /// <summary>Die Zone mit dieser Id; <c>null</c> ohne Id oder wenn keine Zone sie trägt.</summary>
    public ZoneDaten? ZoneMitId(int? id) => id is int i ? Zonen.FirstOrDefault(z => z?.Id == i) : null;

    /// <summary>Die Luftströme zwischen den Zonen.</summary>
    public List<ZonenluftstromDaten> Luftstroeme { get; set; } = new();

    /// <summary>Ersetzt die Luftströme durch eine eigene Liste der gegebenen.</summary>
    public void LuftstroemeSetzen(IEnumerable<ZonenluftstromDaten> luftstroeme) => Luftstroeme = luftstroeme.ToList();

    /// <summary>Die Sommerklimaregion des Projekts (für den Sonneneintrag); null ohne Angabe.</summary>
    public string? Sommerklimaregion { get; set; }

    /// <summary>Der Satz der Sonneneintragsanteile; null heißt der hinterlegte.</summary>
    public Sonneneintragsanteile4108? Sonneneintragsanteile { get; set; }

    /// <summary>Die Felder mit fehlerhafter Eingabe (Feldname in der Form von <see cref="Feld"/>).</summary>
    public HashSet<string> Fehlerfelder { get; } = new(StringComparer.Ordinal);

    /// <summary>Ein Abdruck des Stammsatzes zum Erkennen von Änderungen.</summary>
    public string Abdruck() => Stand.Abdruck();

    /// <summary>Meldet den Fehlerzustand eines Felds: gesetzt nimmt es in die Fehlerfelder auf, sonst fällt es heraus.</summary>
    public void FehlerMelden((string Feld, bool Fehler) e)
    {
        if (string.IsNullOrEmpty(e.Feld)) return;
        if (e.Fehler) Fehlerfelder.Add(e.Feld);
        else Fehlerfelder.Remove(e.Feld);
    }

    // ── Rechenweg ───────────────────────────────────────────────────────────

    /// <summary>Ob nach VDI 6007 gerechnet wird (ohne Angabe ja; <see cref="Gebaeuderechenweg"/>).</summary>
    public bool IstVdi6007 => Gebaeuderechenweg.IstVdi6007(Stand.Rechenweg);

    /// <summary>Wählt den Rechenweg nach Listenplatz: 0 VDI 6007, 1 Tagesbilanz; anderes bleibt ohne Wirkung.</summary>
    public void RechenwegWaehlen(int? index)
    {
        if (index == 0) Stand.Rechenweg = "VDI6007";
        else if (index == 1) Stand.Rechenweg = "TAGESBILANZ";
    }

    /// <summary>Die Werte des Stammsatzes, die die Zonen ohne eigenen Wert übernehmen (<see cref="Zonenvorgaben"/>).</summary>
    public Gebaeudevorgaben Vorgaben => new(
        Stand.WohnflaecheGesamt, Stand.Raumhoehe, Stand.Luftwechselrate,
        Stand.LuftwechselInfiltration, Stand.LuftwechselNutzer, Stand.HeizungStrahlungsanteil,
        Stand.HeizleistungMax, Stand.KuehlleistungMax);

    // ── Hülle (Einzonenmodell) ──────────────────────────────────────────────

    private static readonly string[] RANDBEDINGUNGEN = { "ERDREICH", "KELLER", "AUSSENLUFT" };

    /// <summary>Der Listenplatz der Randbedingung der Grundfläche; ohne oder mit unbekannter Angabe das Erdreich (0).</summary>
    public int Randindex => Math.Max(0, Array.IndexOf(RANDBEDINGUNGEN, Stand.GrundflaecheRandbedingung));

    /// <summary>Wählt die Randbedingung der Grundfläche nach Listenplatz (Erdreich, Keller, Außenluft).</summary>
    public void RandbedingungWaehlen(int? index)
    {
        if (index is { } i && i >= 0 && i < RANDBEDINGUNGEN.Length)
            Stand.GrundflaecheRandbedingung = RANDBEDINGUNGEN[i];
    }

    /// <summary>Der wirksame U-Wert gegen Erdreich gilt nur, solange die Grundfläche an das Erdreich grenzt.</summary>
    public bool ErdreichVorgabeWirkt => Randindex == 0;

    /// <summary>Die Fensterfläche Ost und West: die Summe der getrennten Angaben, sonst die gemeinsame; ohne beide leer.</summary>
    public double? SummeOstWest =>
        Stand.FensterflaecheOst.HasValue || Stand.FensterflaecheWest.HasValue
            ? (Stand.FensterflaecheOst ?? 0) + (Stand.FensterflaecheWest ?? 0)
            : Stand.FensterflaecheOstWest;

    /// <summary>Die Fensterfläche aller Richtungen; fehlende Angaben zählen null.</summary>
    public double Fenstergesamt =>
        (Stand.FensterflaecheNord ?? 0) + (Stand.FensterflaecheSued ?? 0) + (SummeOstWest ?? 0);

    /// <summary>
    /// Die Zeilen der Hülle in der Reihenfolge von <see cref="Huellbauteil"/>: je Fläche U-Wert und
    /// Fläche, je Wärmebrücke ψ und Länge; die Fensterfläche ist die Summe aller Richtungen.
    /// </summary>
    public IReadOnlyList<Huellzeile> Huellzeilen => new[]
    {
        new Huellzeile(Huellbauteil.Aussenwand, Stand.UWertAussenwand, Stand.FlaecheAussenwand),
        new Huellzeile(Huellbauteil.Fenster, Stand.UWertFenster, Fenstergesamt),
        new Huellzeile(Huellbauteil.Dach, Stand.UWertDachflaeche, Stand.Dachflaeche),
        new Huellzeile(Huellbauteil.Grundflaeche, Stand.UWertGrundflaeche, Stand.Grundflaeche),
        new Huellzeile(Huellbauteil.Sonstiges, Stand.UWertSonstiges, Stand.SonstigeFlaechen),
        new Huellzeile(Huellbauteil.PsiFensterWand, Stand.WbvkFensterWand, Stand.AnschlussFensterWand),
        new Huellzeile(Huellbauteil.PsiAussenwandKeller, Stand.WbvkAussenwandKeller, Stand.AnschlussAussenwandKeller),
        new Huellzeile(Huellbauteil.PsiWandDach, Stand.WbvkWandDach, Stand.AnschlussWandDach),
    };

    /// <summary>Setzt den Kennwert (U bzw. ψ) einer Hüllzeile.</summary>
    public void KennwertSetzen(Huellbauteil bauteil, double? wert)
    {
        switch (bauteil)
        {
            case Huellbauteil.Aussenwand: Stand.UWertAussenwand = wert; break;
            case Huellbauteil.Fenster: Stand.UWertFenster = wert; break;
            case Huellbauteil.Dach: Stand.UWertDachflaeche = wert; break;
            case Huellbauteil.Grundflaeche: Stand.UWertGrundflaeche = wert; break;
            case Huellbauteil.Sonstiges: Stand.UWertSonstiges = wert; break;
            case Huellbauteil.PsiFensterWand: Stand.WbvkFensterWand = wert; break;
            case Huellbauteil.PsiAussenwandKeller: Stand.WbvkAussenwandKeller = wert; break;
            case Huellbauteil.PsiWandDach: Stand.WbvkWandDach = wert; break;
        }
    }

    /// <summary>Setzt die Größe (Fläche bzw. Länge) einer Hüllzeile; die Fensterfläche folgt den Richtungen und bleibt unberührt.</summary>
    public void GroesseSetzen(Huellbauteil bauteil, double? wert)
    {
        switch (bauteil)
        {
            case Huellbauteil.Aussenwand: Stand.FlaecheAussenwand = wert; break;
            case Huellbauteil.Dach: Stand.Dachflaeche = wert; break;
            case Huellbauteil.Grundflaeche: Stand.Grundflaeche = wert; break;
            case Huellbauteil.Sonstiges: Stand.SonstigeFlaechen = wert; break;
            case Huellbauteil.PsiFensterWand: Stand.AnschlussFensterWand = wert; break;
            case Huellbauteil.PsiAussenwandKeller: Stand.AnschlussAussenwandKeller = wert; break;
            case Huellbauteil.PsiWandDach: Stand.AnschlussWandDach = wert; break;
        }
    }

    /// <summary>Der Transmissionsleitwert H_T in W/K: die Summe der Leitwerte aller Hüllzeilen.</summary>
    public double HT => Huellzeilen.Sum(z => z.LeitwertWK);

    /// <summary>Wärmekapazität der Luft je m³ in Wh/(m³K).</summary>
    private const double LUFT_WH_M3K = 0.34;

    /// <summary>
    /// Der Lüftungsleitwert H_Ve in W/K: 0,34 Wh/(m³K) mal wirksamer Luftwechsel mal Luftvolumen
    /// (Nutzfläche mal Raumhöhe); ohne Fläche oder Höhe null.
    /// </summary>
    public double HVe
    {
        get
        {
            if (Stand.WohnflaecheGesamt is not { } a || Stand.Raumhoehe is not { } h) return 0;
            double n = Gebaeudemodellvorgaben.WirksamerLuftwechsel(
                Stand.Luftwechselrate, Stand.LuftwechselInfiltration, Stand.LuftwechselNutzer);
            return LUFT_WH_M3K * n * a * h;
        }
    }

    // ── Zonen ───────────────────────────────────────────────────────────────

    /// <summary>Die Kennungen der Bauteile, deren Aufbau automatisch zugeordnet wurde.</summary>
    public HashSet<int> Automatisch { get; } = new();

    /// <summary>Die Kennwerte je Zone, in der Reihenfolge der Zonen (<see cref="Zonensummen.Kennwerte"/>).</summary>
    public IReadOnlyList<Zonenkennwerte> Kennwerte
        => Zonen.Select(z => Zonensummen.Kennwerte(z, Zonen.Count, Stand)).ToList();

    /// <summary>Die wirksame Nutzfläche der Zonen: die Summe der Flächen der beheizten Zonen;
    /// fehlt einer beheizten Zone die Fläche oder ist keine beheizt, keine.</summary>
    public double? NutzflaecheWirksam
    {
        get
        {
            double? summe = null;
            for (var i = 0; i < Zonen.Count; i++)
            {
                if (!Zonen[i].IstBeheizt) continue;
                if (Zonensummen.Kennwerte(Zonen[i], Zonen.Count, Stand).Nutzflaeche is not { } a) return null;
                summe = (summe ?? 0) + a;
            }
            return summe;
        }
    }

    /// <summary>Der angezeigte H_T in W/K: ohne Zonen der der Hüllzeilen, mit Zonen die Summe
    /// der Zonenwerte.</summary>
    public double HTAnzeige => Zonen.Count == 0 ? HT : Kennwerte.Sum(k => k.HT ?? 0);

    /// <summary>Der angezeigte H_Ve in W/K: ohne Zonen der des Gebäudes, mit Zonen die Summe je
    /// Zone aus 0,34 Wh/(m³K), ihrem wirksamen Luftwechsel (eigene Angaben vor denen des Gebäudes)
    /// und ihrem Volumen; eine Zone ohne Volumen trägt nichts bei.</summary>
    public double HVeAnzeige
    {
        get
        {
            if (Zonen.Count == 0) return HVe;
            var kennwerte = Kennwerte;
            var summe = 0d;
            for (var i = 0; i < Zonen.Count; i++)
            {
                if (kennwerte[i].Volumen is not { } v) continue;
                double n = Gebaeudemodellvorgaben.WirksamerLuftwechsel(Stand.Luftwechselrate,
                    Zonen[i].LuftwechselInfiltration ?? Stand.LuftwechselInfiltration,
                    Zonen[i].LuftwechselNutzer ?? Stand.LuftwechselNutzer);
                summe += LUFT_WH_M3K * n * v;
            }
            return summe;
        }
    }

    /// <summary>Der Platzhalter eines Luftwechselfelds ohne eigenen Wert: die Vorgabe mit ihrer Zahl, etwa „Vorgabe 0,3“.</summary>
    public string LuftwechselPlatzhalter(double vorgabe, GebaeudeHuelleTexte texte) =>
        (texte?.MarkeVorgabe ?? "") + " " + Zahl(vorgabe);

    /// <summary>Eine Zahl in der Ansichtssprache; ohne Wert leer.</summary>
    public static string Zahl(double? wert, int stellen = 2)
        => wert is { } w ? w.ToString("0." + new string('#', Math.Max(stellen, 0)), CultureInfo.CurrentCulture) : "";

    /// <summary>Der Feldname zu einer Beschriftung (ohne Doppelpunkt und Ränder).</summary>
    public static string Feld(string beschriftung) => (beschriftung ?? "").Trim().TrimEnd(':').Trim();
}
