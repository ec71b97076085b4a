using System.Globalization;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Sammelt die Feldbefunde des Gebaeudeblatts, der Zonen und der Luftstroeme und
/// ordnet jeden Befund der Ebene zu, in der er markiert wird.</summary>
public static class Zonenebenebefunde
{
    // Die Anker der geteilten Werte am Kopf des Gebaeudeblatts:
    public const string ANKER_NUTZFLAECHE = "geometrie.kenngroessen.nutzflaeche";
    public const string ANKER_FLAECHE_NUTZER = "geometrie.kenngroessen.flaeche_nutzer";
    public const string ANKER_RAUMHOEHE = "geometrie.kenngroessen.raumhoehe";
    public const string ANKER_GWERT = "geometrie.kenngroessen.fensterdurchlassgrad";
    public const string ANKER_BAUWEISE = "geometrie.kenngroessen.bauweise";
    /// <summary>
    /// The trailing dot separates the prefix from the model key, e.g. MODELL + "rahmenanteil" gives
    /// "huelle.zonen.modell.rahmenanteil".
    /// </summary>
    public const string MODELL = "huelle.zonen.modell.";
    /// <summary>Der Ort der Befunde an den Modellfeldern der Gebaeudehuelle.</summary>
    public const string ORT_MODELL = "modell";

    /// <summary>Die Texte eines Befundlaufs.</summary>
    public sealed record Texte(
        GebaeudeHuelleTexte Huelle,
        GebaeudePrueftexte Pruef,
        ZonenDialogTexte Zonendialog,
        LuftaustauschTexte Luft,
        GeometrieAnlageTexte Geo);

    /// <summary>Die falsch eingetragenen Felder als Befund je Anker. Gefuellt wird
    /// <paramref name="ausPruefung"/>: die Anker, deren Meldung der Meldungskette
    /// entnommen wurde und deshalb nicht ein zweites Mal angehaengt werden darf. Die Methode
    /// leert die Menge zuvor.</summary>
    public static IReadOnlyList<AnlageFeldbefund> Bestimmen(
        GebaeudeArbeitsstand a, Texte t, bool luftGesperrt, ISet<string> ausPruefung)
    {
        var alle = new List<AnlageFeldbefund>();
        // The set is emptied first so that anchors from an earlier run never hide messages in
        // Meldungen. The caller owns the set and reuses it.
        ausPruefung.Clear();

        // 1. Die von der Anlage selbst gemeldeten Fehlerfelder, unmittelbar.
        var ankerZiele = Feldanker(a, t);
        foreach (string feld in a.Fehlerfelder)
        {
            // Error fields with no entry in the anchor map are skipped without a finding. The
            // facility's own message is used if present, otherwise the generic text with the field
            // name filled in.
            if (ankerZiele.TryGetValue(feld, out (string Anker, string Ort, int? ZoneId) ziel))
                alle.Add(new AnlageFeldbefund(ziel.Anker,
                    a.Feldmeldung?.Invoke(feld) ?? t.Huelle.MeldungUngueltig.Replace("{0}", feld),
                    t.Geo.WoherHand, ziel.Ort, ziel.ZoneId));
        }

        // 2. Die Verletzten der Meldungskette, beschraenkt auf die geteilten Felder des
        // Gebaeudeblatts. Ein durch seine Herkunft geschuetztes Feld wird uebergangen.
        var herkunft = a.Feldherkunft();
        // When room height is shown by its origin, it stays protected. Its chain finding is then
        // never marked, even though the value may be invalid.
        bool hoeheGeschuetzt =
            herkunft[Gebaeudefeld.Raumhoehe].Anzeige == Feldanzeige.Rueckfall;
        foreach (GebaeudePruefbefund v in a.AlleVerletzten(false, t.Pruef, t.Huelle))
        {
            // Only the five shared anchors of the building sheet pass. Every other chain finding
            // is dropped here.
            Gebaeudefeld? gebaeudefeld = GebaeudefeldVonAnker(v.Anker);
            if (gebaeudefeld == null) continue;
            if (gebaeudefeld == Gebaeudefeld.Raumhoehe && hoeheGeschuetzt) continue;
            // The first finding per anchor wins. The order of steps 1 to 4 therefore sets
            // priority: the facility's own error fields beat the message chain, which beats zone
            // checks, which beat air flows.
            if (alle.Any(x => x.Anker == v.Anker)) continue;
            // The source is the file only if the field has an origin entry and that origin is
            // Datei. A missing entry counts as hand input.
            string woher = herkunft.TryGetValue(gebaeudefeld.Value, out Feldauskunft k)
                && k.Herkunft == Feldherkunft.Datei ? t.Geo.WoherDatei : t.Geo.WoherHand;
            alle.Add(new AnlageFeldbefund(v.Anker, v.Meldung, woher, "gebaeude", null));
            // Only findings from the message chain go into the set. Meldungen skips exactly these,
            // because the dialog already receives their message through the chain.
            ausPruefung.Add(v.Anker);
        }

        // 3. Die Pruefungen je Zone. Die Herkunft folgt der Marke des Feldes; eine leere
        // Nutzflaeche gilt als leer.
        foreach (ZoneDaten z in a.Zonen)
        {
            // The number of zones goes into each zone check, so a finding can depend on how many
            // zones exist.
            foreach ((string Feld, string Meldung) in GeometrieZonen.ZonePruefen(z, a.Zonen.Count, t.Zonendialog))
            {
                string fehlerAnker = GeometrieZonen.Feldanker(z.Id, Feld);
                if (alle.Any(x => x.Anker == fehlerAnker)) continue;
                string markenanker = Feld switch
                {
                    "flaeche" => "Nutzflaeche",
                    "raumhoehe" => "Raumhoehe",
                    "volumen" => "Volumen",
                    _ => null,
                };
                // Only area, room height and volume carry a mark, so only they can come from the
                // file. An area that is null counts as empty; every other field counts as hand
                // input.
                string woher = markenanker != null && GeometrieZonen.Markenschluessel(GeometrieZonen.Lesen(z, markenanker)) == "datei"
                    ? t.Geo.WoherDatei
                    : Feld == "flaeche" && z.Nutzflaeche == null ? t.Geo.WoherLeer : t.Geo.WoherHand;
                alle.Add(new AnlageFeldbefund(fehlerAnker, Meldung, woher, "zone", z.Id));
            }
        }

        // 4. Die Luftstroeme, wenn das Luftaustauschblatt zugaenglich ist.
        if (!luftGesperrt)
            foreach ((string anker, string meldung) in GeometrieZonen.LuftstroemePruefen(a, t.Luft))
            {
                // The collective air-flow anchor is attributed to the rule set; row anchors count
                // as hand input.
                if (alle.Any(x => x.Anker == anker)) continue;
                alle.Add(new AnlageFeldbefund(anker, meldung,
                    anker == "geometrie.zonen.luftstroeme" ? t.Geo.WoherRegel : t.Geo.WoherHand,
                    "luft", null));
            }

        // The list keeps discovery order: facility fields, building sheet, zones, then air flows.
        return alle;
    }

    /// <summary>Die Meldungen der Befundsammlung: je Anker ein Eintrag; die bereits ueber die
    /// Meldungskette an den Dialog gereichten Anker werden nicht ein zweites Mal angehaengt.</summary>
    public static IReadOnlyList<GebaeudeMeldung> Meldungen(
        IReadOnlyList<AnlageFeldbefund> befunde, ISet<string> ausPruefung, GebaeudeArbeitsstand a,
        GebaeudeZonenTexte zonenTexte, GeometrieAnlageTexte geo) =>
        befunde.Where(b => !ausPruefung.Contains(b.Anker))
            .Select(b => new GebaeudeMeldung(
                "geometrie:feld:" + b.Anker,
                "huelle", Markenart.Plan, b.Meldung,
                b.ZoneId is int zoneId && a?.ZoneMitId(zoneId) is { } z ? z.Bezeichner : zonenTexte.Gruppe,
                b.Woher == geo.WoherDatei ? Meldungsquelle.Datei
                    : b.Woher == geo.WoherRegel ? Meldungsquelle.Regel : Meldungsquelle.Hand,
                MyResource.Resource.GBB_NUTZ_FEHLER_ERWARTET, b.Anker, false)
            { IdZone = b.ZoneId })
            .ToList();

    /// <summary>Die Fehlerfarbe je Anker als CSS-Regel fuer die Eingabe- und Auswahlfelder
    /// unter <paramref name="wurzel"/>.</summary>
    public static string Fehlerregeln(IEnumerable<AnlageFeldbefund> befunde, string wurzel) =>
        string.Join("\n", befunde
            .Select(b => b.Anker).Distinct()
            .Select(anker => $"{wurzel} [data-pruefanker=\"{anker}\"]:is(input, select) " +
                "{ background: var(--epos-fehleingabe); border-color: var(--epos-gbb-anl-fehler); }"));

    /// <summary>Das geteilte Feld des Gebaeudeblatts zu einem Anker, sonst null.</summary>
    private static Gebaeudefeld? GebaeudefeldVonAnker(string anker) => anker switch
    {
        ANKER_NUTZFLAECHE => Gebaeudefeld.Nutzflaeche,
        ANKER_FLAECHE_NUTZER => Gebaeudefeld.FlaecheJeNutzer,
        ANKER_RAUMHOEHE => Gebaeudefeld.Raumhoehe,
        ANKER_GWERT => Gebaeudefeld.Fensterdurchlassgrad,
        ANKER_BAUWEISE => Gebaeudefeld.Bauweise,
        _ => null,
    };

    /// <summary>Feldname der Fehlerfelder -> Anker, Ort und Zone, in die die
    /// Fehlermarkierung wandert.</summary>
    public static Dictionary<string, (string Anker, string Ort, int? ZoneId)> Feldanker(
        GebaeudeArbeitsstand a, Texte t)
    {
        // Keys are compared ordinally, so labels that differ only in case or culture stay
        // separate.
        var m = new Dictionary<string, (string, string, int?)>(StringComparer.Ordinal);
        // TryAdd keeps the first entry when two labels give the same field name. Building fields
        // therefore beat model fields, which beat zone and air-flow fields.
        void F(string gebaeude, string anker, string ort, int? zone = null) =>
            m.TryAdd(gebaeude, (anker, ort, zone));

        // Die geteilten Werte am Kopf des Gebaeudeblatts.
        F(t.Pruef.FeldWohnflaeche, ANKER_NUTZFLAECHE, "gebaeude");
        // Bauweise has no entry here. Its anchor can only be reached through the message chain in
        // Bestimmen.
        F(t.Pruef.FeldFlaecheNutzer, ANKER_FLAECHE_NUTZER, "gebaeude");
        F(t.Pruef.FeldFensterdurchlassgrad, ANKER_GWERT, "gebaeude");
        F(t.Pruef.FeldRaumhoehe, ANKER_RAUMHOEHE, "gebaeude");
        foreach (var (prefix, modell) in Modellfelder(t.Huelle))
            F(GebaeudeArbeitsstand.Feld(prefix), MODELL + modell, ORT_MODELL);

        ZonenDialogTexte zt = t.Zonendialog;
        foreach (ZoneDaten z in a.Zonen)
        {
            // The field name is built from the zone and the label, so each zone gets its own keys
            // for the same label.
            void Z(string label, string feld) => m.TryAdd(ZonenInspektorGeometrie.Feldname(z, label),
                (GeometrieZonen.Feldanker(z.Id, feld), "zone", z.Id));
            Z(zt.LabelNutzflaeche, "flaeche");
            Z(zt.LabelRaumhoehe, "raumhoehe");
            Z(zt.LabelVolumen, "volumen");
            Z(zt.LabelBewohner, "bewohner");
            Z(zt.LabelMaxTemperatur, "maxtemperatur");
            Z(zt.LabelWaermerueckgewinnung, "waermerueckgewinnung");
            Z(zt.LabelStrahlungsanteil, "strahlungsanteil");
            Z(zt.LabelVorheizzeit, "vorheizzeit");
        }

        // Air-flow field names depend on the row position, while the anchor uses the flow's Id.
        // Reordering the rows changes the name but not the anchor.
        for (int i = 0; i < a.Luftstroeme.Count; i++)
            m.TryAdd(Luftfeldname(t.Luft, i), (GeometrieZonen.Luftanker(a.Luftstroeme[i].Id, "volumenstrom"), "luft", null));

        return m;
    }

    /// <summary>Die Beschriftungen der Huellenfelder mit ihrem Feldschluessel im Modell.</summary>
    public static IReadOnlyList<(string Beschriftung, string Modell)> Modellfelder(GebaeudeHuelleTexte h) =>
    [
        (h.LabelRahmenanteil, "rahmenanteil"),
        (h.LabelVerschattung, "verschattung"),
        (h.LabelMasseanteil, "masseanteil"),
        (h.LabelInnenflaechenfaktor, "innenflaechenfaktor"),
        (h.LabelHeizungStrahlung, "strahlungsanteil"),
        (h.LabelHeizleistungMax, "heizleistung_max"),
    ];

    /// <summary>
    /// Rows are numbered from 1: i = 0 fills the row template with 1, followed by " – " and the
    /// volume-flow column header.
    /// </summary>
    public static string Luftfeldname(LuftaustauschTexte luft, int i) =>
        string.Format(CultureInfo.CurrentCulture, luft.ZeileNr, i + 1) + " – " + luft.SpalteVolumenstrom;
}

/// <summary>Die gewaehlte Ebene: eine Zone oder eine Raumebene.</summary>
public sealed record Zonenebenenwahl(string Art, string Schluessel)
{
    /// <summary>Art einer Zonenebene.</summary>
    public const string ZONE = "zone";
    /// <summary>Art einer Raumebene.</summary>
    public const string RAUM = "raum";

    /// <summary>Ebene einer Zone.</summary>
    public static Zonenebenenwahl Zone(int id) => new(ZONE, id.ToString(System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>Die Raumebene mit der Kennung.</summary>
    public static Zonenebenenwahl Raum(string kennung) => new(RAUM, kennung);

    /// <summary>Die Zonennummer, falls es eine Zone ist.</summary>
    public int? ZonenId => Art == ZONE
        && int.TryParse(Schluessel, System.Globalization.NumberStyles.AllowLeadingSign,
            System.Globalization.CultureInfo.InvariantCulture, out int z) ? z : null;

    /// <summary>Die Raumkennung, falls es die Raumebene ist.</summary>
    public string Raumkennung => Art == RAUM ? Schluessel : null;
}
