using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    // Die Anker der geteilten Kenngrößen am Gebäudeblatt (wie in Zonenebenebefunde).
    private const string ANKER_NUTZFLAECHE = "geometrie.kenngroessen.nutzflaeche";
    private const string ANKER_FLAECHE_NUTZER = "geometrie.kenngroessen.flaeche_nutzer";
    private const string ANKER_RAUMHOEHE = "geometrie.kenngroessen.raumhoehe";
    private const string ANKER_GWERT = "geometrie.kenngroessen.fensterdurchlassgrad";

    /// <summary>Die eigene Meldung eines Fehlerfelds (vom Dialog gegeben, etwa die der
    /// Konditionierung); null oder ohne Antwort gilt die allgemeine Meldung.</summary>
    public Func<string, string?>? Feldmeldung { get; set; }

    /// <summary>Ob ein Fehlerfeld zur Konditionierung gehört (vom Dialog gegeben); ohne Angabe keines.</summary>
    public Func<string, bool>? IstKonditionierungsfeld { get; set; }

    /// <summary>
    /// Der erste Befund vor dem Schreiben: zuerst die Fehlerfelder (nach Namen geordnet), ein Feld der
    /// Konditionierung als Befund der Temperaturen mit seiner eigenen Meldung; dann die erste verletzte
    /// Regel (<see cref="AlleVerletzten"/>). Ohne Befund null.
    /// </summary>
    public GebaeudePruefbefund? Pruefen(bool mitName, GebaeudePrueftexte texte, GebaeudeHuelleTexte huelle)
    {
        foreach (string feld in Fehlerfelder.OrderBy(f => f, StringComparer.Ordinal))
        {
            string meldung = Feldmeldung?.Invoke(feld) ?? huelle.MeldungUngueltig.Replace("{0}", feld);
            return IstKonditionierungsfeld?.Invoke(feld) == true
                ? new GebaeudePruefbefund(meldung, feld, "", GebaeudePruefbereich.Konditionierung) { Temperaturen = true }
                : new GebaeudePruefbefund(meldung, feld, "", GebaeudePruefbereich.Allgemein);
        }
        return AlleVerletzten(mitName, texte, huelle).FirstOrDefault();
    }

    /// <summary>Die Heizsollwerte des Gebäudes als Zeile (<see cref="Gebaeudemodellvorgaben.Sollwertzeile"/>);
    /// die Ferien zählen, wenn ein Zeitraum ganz angegeben ist.</summary>
    public string Sollwertzeile => Gebaeudemodellvorgaben.Sollwertzeile(
        Stand.SollTag, Stand.Nachtabsenkung, Stand.Wochenendabsenkung, Stand.SollFerien,
        Enumerable.Range(0, GebaeudeKatalogDaten.FERIENZAHL).Any(i => Stand.FerienBeginnTag[i] is not null
            && Stand.FerienBeginnMonat[i] is not null && Stand.FerienEndeTag[i] is not null && Stand.FerienEndeMonat[i] is not null),
        Stand.NachtBeginn, Stand.NachtEnde, IstVdi6007);

    /// <summary>Woher die Werte des Gebäudes stammen und wie viele Zonen sie verwenden
    /// (<see cref="Gebaeudefeldherkunft.Bilden"/> über die Zonen und ihre Bauteile).</summary>
    public IReadOnlyDictionary<Gebaeudefeld, Feldauskunft> Feldherkunft() =>
        Gebaeudefeldherkunft.Bilden(Vorgaben, IstVdi6007,
            Zonen.Select(z => new Zonenmerkmale(z.Eingaben(),
                z.Bauteile.Select(b => new Bauteilmerkmal(b.Bauteilart ?? "", b.Randbedingung ?? "",
                    b.TrennflaecheZuordnung ?? "", b.MitAufbau, b.GWert is not null)).ToList())).ToList(),
            Stand.FlaecheNutzer);

    /// <summary>
    /// Alle verletzten Regeln der Gebäudewerte in der Reihenfolge der Prüfung: der Name (nur mit
    /// <paramref name="mitName"/>), die geteilten Kenngrößen, die Luftwechsel und die Nachtabsenkung.
    /// Die Kenngrößen tragen den Anker ihres Felds am Gebäudeblatt.
    /// </summary>
    public IReadOnlyList<GebaeudePruefbefund> AlleVerletzten(bool mitName, GebaeudePrueftexte texte, GebaeudeHuelleTexte huelle)
    {
        var befunde = new List<GebaeudePruefbefund>();
        var s = Stand;
        void Melde(string meldung, string feld, string anker, GebaeudePruefbereich bereich = GebaeudePruefbereich.Allgemein)
            => befunde.Add(new GebaeudePruefbefund(meldung, feld, anker, bereich));
        void Ungueltig(string feld, string anker) => Melde(huelle.MeldungUngueltig.Replace("{0}", feld), feld, anker);

        if (mitName && string.IsNullOrWhiteSpace(s.Name))
            Melde(texte.MeldungNameFehlt, "", "");

        // Ohne Zonen rechnet das Gebäude mit seiner eigenen Fläche: dann muss sie stehen.
        if (s.WohnflaecheGesamt is null && Zonen.Count == 0)
            Melde(string.Format(CultureInfo.CurrentCulture, texte.MeldungZahlFehlt, texte.FeldWohnflaeche),
                texte.FeldWohnflaeche, ANKER_NUTZFLAECHE);
        else if (s.WohnflaecheGesamt is <= 0)
            Ungueltig(texte.FeldWohnflaeche, ANKER_NUTZFLAECHE);
        if (s.FlaecheNutzer is <= 0)
            Ungueltig(texte.FeldFlaecheNutzer, ANKER_FLAECHE_NUTZER);
        if (s.Raumhoehe is <= 0)
            Ungueltig(texte.FeldRaumhoehe, ANKER_RAUMHOEHE);
        if (s.Fensterdurchlassgrad is < 0 or > 1)
            Ungueltig(texte.FeldFensterdurchlassgrad, ANKER_GWERT);

        if (s.Luftwechselrate is < 0 || s.LuftwechselInfiltration is < 0 || s.LuftwechselNutzer is < 0)
            Melde(huelle.MeldungLuftwechsel, texte.FeldLuftwechsel, "");

        // Die Nachtabsenkung nach Nachtzeit.Pruefen: beide Zeiten oder keine, je eine volle Stunde, nicht gleich.
        var kultur = CultureInfo.CurrentCulture;
        switch (Nachtzeit.Pruefen(s.NachtBeginn, s.NachtEnde))
        {
            case NachtzeitBefund.NurEine:
                Melde(string.Format(kultur, texte.MeldungNachtzeitNurEine, Nachtzeit.VORGABE_BEGINN, Nachtzeit.VORGABE_ENDE),
                    s.NachtBeginn.HasValue ? texte.FeldNachtEnde : texte.FeldNachtBeginn, "", GebaeudePruefbereich.Nutzung);
                break;
            case NachtzeitBefund.Bereich:
                Melde(string.Format(kultur, texte.MeldungNachtzeitBereich, 0, 23),
                    s.NachtBeginn is < 0 or > 23 ? texte.FeldNachtBeginn : texte.FeldNachtEnde, "", GebaeudePruefbereich.Nutzung);
                break;
            case NachtzeitBefund.Gleich:
                Melde(texte.MeldungNachtzeitGleich, texte.FeldNachtBeginn, "", GebaeudePruefbereich.Nutzung);
                break;
        }
        return befunde;
    }

    /// <summary>Die Zonen zur Wahl (Nummer und Bezeichnung) in ihrer Reihenfolge.</summary>
    public IReadOnlyList<NachbarzoneWahl> Zonenwahl =>
        Zonen.Select(z => new NachbarzoneWahl(z.Id, z.Bezeichner ?? "")).ToList();

    /// <summary>Eine neue, noch nicht angelegte Zone mit dem Namen.</summary>
    public ZoneDaten NeueZone(string name) => new() { Bezeichner = name ?? "" };

    /// <summary>
    /// Legt die Zone im Arbeitsstand an. Sie erhält eine neue, noch ungespeicherte Nummer: abwärts
    /// vom kleineren Wert aus null und der kleinsten vorhandenen Nummer (bei 5, -2, 7 also -3).
    /// </summary>
    public ZoneDaten ZoneAnlegen(ZoneDaten zone)
    {
        zone.Id = Math.Min(0, Zonen.Count == 0 ? 0 : Zonen.Min(z => z.Id)) - 1;
        Zonen.Add(zone);
        return zone;
    }

    /// <summary>Setzt die Nutzfläche des Gebäudes.</summary>
    public void NutzflaecheSetzen(double? wert) => Stand.WohnflaecheGesamt = wert;

    /// <summary>Wählt die Bauart nach Listenplatz; ohne oder mit negativem Platz bleibt sie.</summary>
    public void BauartWaehlen(int? index)
    {
        if (index is { } i && i >= 0) Stand.Bauart = i;
    }

    /// <summary>Ein Vorgabewert als Platzhalter, etwa „Vorgabe 0,3“.</summary>
    public static string Vorgabe(double wert, GebaeudeHuelleTexte texte) =>
        (texte?.MarkeVorgabe ?? "") + " " + Zahl(wert);

    /// <summary>
    /// Wie die Hülle aus den Zonen folgt: bei genau einer Zone mit ihrem Namen, bei mehreren mit
    /// ihrer Zahl; ohne Zonen gilt die Hülltabelle und die Zeile bleibt leer.
    /// </summary>
    public string Huellwegzeile(GebaeudeZonenTexte texte) => Zonen.Count switch
    {
        0 => "",
        1 => string.Format(CultureInfo.CurrentCulture, texte.ZeileSummenregel, Zonen[0].Bezeichner),
        _ => string.Format(CultureInfo.CurrentCulture, texte.ZeileSummenregelZonen, Zonen.Count),
    };

    /// <summary>Die Hinweise zu den Zonen: je beheizter Zone ohne Nutzfläche einer, mit ihrem Namen.</summary>
    public IEnumerable<string> ZonenHinweise => Zonen
        .Where(z => z.IstBeheizt && z.Nutzflaeche is null)
        .Select(z => z.Bezeichner + ": " + WindowsFormsApplication1.MyResource.Resource.GEBZ_FLAECHE_FEHLT)
        .ToList();
}
