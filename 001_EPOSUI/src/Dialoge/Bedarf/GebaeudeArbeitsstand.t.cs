using System.Globalization;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Die Wärmeübergabe rechnet: der Heizkreis ist eingeschaltet und seine Übergabeart rechnet
    /// einen Kreis (nicht ideal). Erst dann gelten Auslegung, Heizkurve und Band.
    /// </summary>
    public bool UebergabeAktiv => Stand.HeizkreisAktiv && Waermeuebergabevorgaben.ArtRechnet(Stand.UebergabeArt);

    /// <summary>
    /// Die wirksame Kälteübergabe: Kühlung und Kälteübergabe sind eingeschaltet und die
    /// Kälteübergabeart rechnet einen Kreis. Der Schalter allein (<see cref="GebaeudeKatalogDaten.KuehluebergabeAktiv"/>)
    /// lässt nur die Wahl der Art zu.
    /// </summary>
    public bool KuehlUebergabeAktiv => Stand.KuehlungAktiv && Stand.KuehluebergabeAktiv
        && Waermeuebergabevorgaben.KuehlArtRechnet(Stand.KuehlUebergabeArt);
}

public sealed partial class GebaeudeArbeitsstand
{
    // ── Kälteübergabe ───────────────────────────────────────────────────────

    /// <summary>Die Felder der Kälteübergabe, die zuletzt einen Fehler meldeten.</summary>
    private readonly HashSet<string> _kuehlFehler = new(StringComparer.Ordinal);

    /// <summary>Die Felder der Kühlkurve, die zuletzt einen Fehler meldeten.</summary>
    private readonly HashSet<string> _kuehlkurveFehler = new(StringComparer.Ordinal);

    /// <summary>Die Wege der Auslegung der Kühlkurve in Listenfolge (Wert von <see cref="GebaeudeKatalogDaten.KuehlkurveAuslegungWeg"/>).</summary>
    private static readonly string[] KUEHLKURVE_WEGE =
    {
        MyResource.Resource.GEBK_KUEHLKURVE_WEG_STUNDE,
        MyResource.Resource.GEBK_KUEHLKURVE_WEG_TAGESMITTEL,
        MyResource.Resource.GEBK_KUEHLKURVE_WEG_EINGABE,
    };

    /// <summary>Der Listenplatz des Wegs „Eingabe“: nur er fragt nach der Auslegungsaußentemperatur.</summary>
    private const int KUEHLKURVE_WEG_EINGABE = 2;

    /// <summary>Die Kälteübergabe ist Teil der Maske: Kühlung eingeschaltet und stündlich nach VDI 6007 gerechnet.</summary>
    public bool KuehluebergabeSichtbar => Stand.KuehlungAktiv && IstVdi6007;

    /// <summary>Schaltet die Kälteübergabe; ausgeschaltet fallen die Fehler ihrer Felder und der Kühlkurve weg.</summary>
    public void KuehluebergabeSetzen(bool an)
    {
        Stand.KuehluebergabeAktiv = an;
        if (!an)
        {
            Vergessen(_kuehlFehler);
            Vergessen(_kuehlkurveFehler);
        }
    }

    /// <summary>Schaltet die Kühlkurve; ausgeschaltet fallen die Fehler ihrer Felder weg.</summary>
    public void KuehlkurveSetzen(bool an)
    {
        Stand.KuehlkurveAktiv = an;
        if (!an) Vergessen(_kuehlkurveFehler);
    }

    /// <summary>Die Felder der Kühlkurve stehen nur bei wirksamer Kälteübergabe mit eingeschalteter Kurve.</summary>
    public bool KuehlkurveFelderSichtbar => KuehlUebergabeAktiv && Stand.KuehlkurveAktiv == true;

    /// <summary>Die Auslegungsaußentemperatur der Kühlkurve wird nur beim Weg „Eingabe“ gefragt.</summary>
    public bool KuehlkurveAussenSichtbar => KuehlkurveWegIndex == KUEHLKURVE_WEG_EINGABE;

    /// <summary>Die Einträge der Kälteübergabeart; eine unbekannte gespeicherte Art steht mit ihrem Schlüssel vorn (-1).</summary>
    public IReadOnlyList<(int Wert, string Text)> KuehlArteintraege(GebaeudeHuelleTexte texte)
    {
        var eintraege = new List<(int Wert, string Text)>();
        if (KuehlArtindex < 0) eintraege.Add((-1, Stand.KuehlUebergabeArt ?? ""));
        for (var i = 0; i < Waermeuebergabevorgaben.KuehlArten.Count; i++)
            eintraege.Add((i, texte.Kuehluebergabe.Artname(Waermeuebergabevorgaben.KuehlArten[i])));
        return eintraege;
    }

    /// <summary>Der Listenplatz der Kälteübergabeart; ohne Art die ideale, -1 bei unbekannter Art.</summary>
    public int KuehlArtindex
    {
        get
        {
            var art = string.IsNullOrEmpty(Stand.KuehlUebergabeArt) ? "IDEAL" : Stand.KuehlUebergabeArt;
            for (var i = 0; i < Waermeuebergabevorgaben.KuehlArten.Count; i++)
                if (Waermeuebergabevorgaben.KuehlArten[i] == art) return i;
            return -1;
        }
    }

    /// <summary>Wählt die Kälteübergabeart nach Listenplatz; andere Plätze ändern nichts.</summary>
    public void KuehlArtWaehlen(int? index)
    {
        if (index is { } i && i >= 0 && i < Waermeuebergabevorgaben.KuehlArten.Count)
            Stand.KuehlUebergabeArt = Waermeuebergabevorgaben.KuehlArten[i];
    }

    /// <summary>Die Einträge der Wege zur Auslegung der Kühlkurve.</summary>
    public IReadOnlyList<(int Wert, string Text)> KuehlkurveWegeintraege(GebaeudeHuelleTexte texte) =>
        KUEHLKURVE_WEGE.Select((t, i) => (i, t)).ToList();

    /// <summary>Der Listenplatz des Wegs; ohne Angabe oder bei unbekanntem Wert der erste (stündlich).</summary>
    public int KuehlkurveWegIndex => Stand.KuehlkurveAuslegungWeg is { } w && w >= 0 && w < KUEHLKURVE_WEGE.Length ? w : 0;

    /// <summary>Wählt den Weg nach Listenplatz; andere Plätze ändern nichts.</summary>
    public void KuehlkurveWegWaehlen(int? index)
    {
        if (index is { } i && i >= 0 && i < KUEHLKURVE_WEGE.Length) Stand.KuehlkurveAuslegungWeg = i;
    }

    /// <summary>Meldet den Fehlerzustand eines Felds der Kälteübergabe.</summary>
    public void KuehlFehlerMelden((string Feld, bool Fehler) e) => Melden(_kuehlFehler, e);

    /// <summary>Meldet den Fehlerzustand eines Felds der Kühlkurve.</summary>
    public void KuehlkurveFehlerMelden((string Feld, bool Fehler) e) => Melden(_kuehlkurveFehler, e);

    /// <summary>Der wirksame Auslegungsvorlauf der Kälte: der eigene, sonst die Vorgabe der Art.</summary>
    private double? KuehlAuslegungVorlaufWirksam =>
        Stand.KuehlAuslegungVorlauf ?? Waermeuebergabevorgaben.KuehlVorlauf(Stand.KuehlUebergabeArt);

    /// <summary>Der wirksame Auslegungsrücklauf der Kälte: der eigene, sonst die Vorgabe der Art.</summary>
    public double? KuehlAuslegungRuecklaufWirksam =>
        Stand.KuehlAuslegungRuecklauf ?? Waermeuebergabevorgaben.KuehlRuecklauf(Stand.KuehlUebergabeArt);

    /// <summary>Der Platzhalter eines Felds ohne eigenen Wert: „Vorgabe“ mit der Zahl; ohne Vorgabe leer.</summary>
    public static string UebergabeVorgabe(double? vorgabe, GebaeudeHuelleTexte texte) =>
        vorgabe is { } v ? (texte?.MarkeVorgabe ?? "") + " " + Zahl(v) : "";

    /// <summary>Der Platzhalter der Kälte-Nennleistung: die hergeleitete Auslegungslast, ohne sie unbegrenzt.</summary>
    public static string KuehlNennleistungPlatzhalter(UebergabeHerleitungDaten? herleitung, GebaeudeHuelleTexte texte) =>
        herleitung?.AuslegungsheizlastKw is { } kw
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_VORGABE_HERGELEITET, Zahl(kw, 1))
            : texte?.VorgabeUnbegrenzt ?? "";

    /// <summary>Der Platzhalter der Vorlaufgrenze: ohne Wert keine Grenze.</summary>
    public string KuehlGrenzePlatzhalter(GebaeudeHuelleTexte texte) => MyResource.Resource.GEBK_VORGABE_KEINE_GRENZE;

    /// <summary>Die Zeile der Kälteübergabeart: aus, ideal oder die rechnende Art.</summary>
    public string KuehlArtZeile(GebaeudeHuelleTexte texte)
    {
        if (!Stand.KuehluebergabeAktiv) return MyResource.Resource.GEBK_ZEILE_KUEHLUEBERGABE_AUS;
        if (!Waermeuebergabevorgaben.KuehlArtRechnet(Stand.KuehlUebergabeArt)) return MyResource.Resource.GEBK_ZEILE_KUEHLUEBERGABE_IDEAL;
        return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHLUEBERGABE_ART,
            texte.Kuehluebergabe.Artname(Stand.KuehlUebergabeArt));
    }

    /// <summary>Die wirksamen Werte der Kälteübergabe: Exponent und Auslegung Vorlauf/Rücklauf, eigene oder Vorgabe.</summary>
    public string KuehlWirksamZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_WIRKSAM,
            Zahl(Stand.KuehlUebergabeExponent ?? Waermeuebergabevorgaben.KuehlExponent(Stand.KuehlUebergabeArt)),
            Zahl(KuehlAuslegungVorlaufWirksam, 1), Zahl(KuehlAuslegungRuecklaufWirksam, 1));

    /// <summary>Die Auslegungsraumtemperatur der Kälte: die eigene, sonst der Kühlsollwert; ohne beide der Hinweis.</summary>
    public string KuehlRaumZeile(GebaeudeHuelleTexte texte) =>
        (Stand.KuehlAuslegungRaumtemperatur ?? Stand.KuehlSollwert) is { } raum
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_AUSLEGUNG_RAUM, Zahl(raum, 1))
            : MyResource.Resource.GEBK_ZEILE_KUEHL_OHNE_SOLLWERT;

    /// <summary>Die Nennleistung der Kälteübergabe: die eigene, sonst die hergeleitete Auslegungslast.</summary>
    public string KuehlNennleistungZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        Stand.KuehlUebergabeLeistungNennKw is { } kw
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_NENNLEISTUNG, Zahl(kw, 1))
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_NENNLEISTUNG_OHNE,
                Zahl(herleitung?.AuslegungsheizlastKw, 1));

    /// <summary>Der Auslegungsvorlauf der Kälte; ohne eigenen Wert und ohne Vorgabe der Art der Hinweis.</summary>
    public string KuehlVorlaufZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        KuehlAuslegungVorlaufWirksam is { } vor
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_VORLAUF_AUSLEGUNG, Zahl(vor, 1))
            : MyResource.Resource.GEBK_ZEILE_KUEHL_VORLAUF_OHNE;

    /// <summary>
    /// Der Hinweis zur Vorlaufgrenze: ohne Grenze „keine“; liegt die Grenze über dem wirksamen
    /// Auslegungsvorlauf, erreicht der Kreis die Auslegung nicht; sonst kein Hinweis (null).
    /// </summary>
    public string? KuehlGrenzeHinweis(GebaeudeHuelleTexte texte)
    {
        if (Stand.KuehlVorlaufgrenze is not { } grenze) return MyResource.Resource.GEBK_ZEILE_KUEHL_GRENZE_KEINE;
        return KuehlAuslegungVorlaufWirksam is { } vor && grenze > vor
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHL_GRENZE_UEBER_AUSLEGUNG, Zahl(grenze, 1), Zahl(vor, 1))
            : null;
    }

    /// <summary>Die Zeile der Kühlkurve: Fußpunkt (sonst der wirksame Rücklauf), Raumeinfluss und Weg.</summary>
    public string KuehlkurveZeile(GebaeudeHuelleTexte texte) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHLKURVE,
            Zahl(Stand.KuehlkurveFusspunkt ?? KuehlAuslegungRuecklaufWirksam, 1), Zahl(Stand.KuehlkurveRaumeinfluss),
            KUEHLKURVE_WEGE[KuehlkurveWegIndex]);

    /// <summary>Der Probestand für eine Herleitung: eine eigenständige Kopie des Stammsatzes.</summary>
    public GebaeudeKatalogDaten Probestand() => Stand.Kopie();

    private void Melden(HashSet<string> kanal, (string Feld, bool Fehler) e)
    {
        FehlerMelden(e);
        if (string.IsNullOrEmpty(e.Feld)) return;
        if (e.Fehler) kanal.Add(e.Feld);
        else kanal.Remove(e.Feld);
    }

    /// <summary>Nimmt die Felder eines Kanals aus den Fehlerfeldern, weil sie nicht mehr zu sehen sind.</summary>
    private void Vergessen(HashSet<string> kanal)
    {
        foreach (var f in kanal) Fehlerfelder.Remove(f);
        kanal.Clear();
    }
}
