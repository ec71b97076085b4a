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

public sealed partial class GebaeudeArbeitsstand
{
    // ── Wärmeübergabe ───────────────────────────────────────────────────────

    /// <summary>Die Felder der Wärmeübergabe (Auslegung, Heizkurve, Band), die zuletzt einen Fehler meldeten.</summary>
    private readonly HashSet<string> _uebergabeFehler = new(StringComparer.Ordinal);

    /// <summary>
    /// Die festen Bänder der Wahl nach der Vorgabe: die Grenzen des freien Bandfelds (0 und 5 K,
    /// wie im Zonenfeld und in der KI-Sicht).
    /// </summary>
    private static readonly double[] BAENDER = { 0d, 5d };

    /// <summary>Der Listenplatz „frei“ der Bandwahl: nur er zeigt das Zahlenfeld.</summary>
    private const int BAND_FREI = 3;

    /// <summary>Ist die Bandwahl „frei“ getroffen (bleibt, bis ein anderer Platz gewählt wird)?</summary>
    private bool _bandFrei;

    /// <summary>Schaltet den Heizkreis; ausgeschaltet fallen die Fehler der Übergabefelder weg.</summary>
    public void HeizkreisSetzen(bool an)
    {
        Stand.HeizkreisAktiv = an;
        if (!an) Vergessen(_uebergabeFehler);
    }

    /// <summary>Die Einträge der Wärmeübergabeart; eine unbekannte gespeicherte Art steht mit ihrem Schlüssel vorn (-1).</summary>
    public IReadOnlyList<(int Wert, string Text)> Arteintraege(GebaeudeHuelleTexte texte)
    {
        var eintraege = new List<(int Wert, string Text)>();
        if (Artindex < 0) eintraege.Add((-1, Stand.UebergabeArt ?? ""));
        for (var i = 0; i < Waermeuebergabevorgaben.Arten.Count; i++)
            eintraege.Add((i, texte.Uebergabe.Artname(Waermeuebergabevorgaben.Arten[i])));
        return eintraege;
    }

    /// <summary>Der Listenplatz der Wärmeübergabeart; ohne Art die ideale, -1 bei unbekannter Art.</summary>
    public int Artindex
    {
        get
        {
            var art = string.IsNullOrEmpty(Stand.UebergabeArt) ? "IDEAL" : Stand.UebergabeArt;
            for (var i = 0; i < Waermeuebergabevorgaben.Arten.Count; i++)
                if (Waermeuebergabevorgaben.Arten[i] == art) return i;
            return -1;
        }
    }

    /// <summary>
    /// Wählt die Wärmeübergabeart nach Listenplatz; andere Plätze ändern nichts. Rechnet die
    /// Übergabe danach nicht mehr, fallen die Fehler ihrer Felder weg.
    /// </summary>
    public void ArtWaehlen(int? index)
    {
        if (index is not { } i || i < 0 || i >= Waermeuebergabevorgaben.Arten.Count) return;
        Stand.UebergabeArt = Waermeuebergabevorgaben.Arten[i];
        if (!UebergabeAktiv) Vergessen(_uebergabeFehler);
    }

    /// <summary>Der Platzhalter eines hergeleiteten Felds: „hergeleitet“ mit der Zahl; ohne Herleitung leer.</summary>
    public static string UebergabeHergeleitet(double? wert, GebaeudeHuelleTexte texte) =>
        wert is { } w ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_VORGABE_HERGELEITET, Zahl(w, 1)) : "";

    /// <summary>Schaltet die Heizkurve; ausgeschaltet fallen die Fehler ihrer Felder weg.</summary>
    public void HeizkurveSetzen(bool an)
    {
        Stand.HeizkurveAktiv = an;
        if (an) return;
        var u = new WaermeuebergabeTexte();
        VergessenFelder(Feld(u.LabelHeizkurveNiveau), Feld(u.LabelHeizkurveSteilheit), Feld(u.LabelHeizkurveRaumeinfluss));
    }

    /// <summary>Die Einträge der Bandwahl: Vorgabe, die festen Bänder, frei.</summary>
    public static IReadOnlyList<(int Wert, string Text)> Bandeintraege(GebaeudeHuelleTexte texte)
    {
        var eintraege = new List<(int Wert, string Text)>
        {
            (0, UebergabeVorgabe(Waermeuebergabevorgaben.Proportionalband, texte) + " K"),
        };
        for (var i = 0; i < BAENDER.Length; i++)
            eintraege.Add((i + 1, Zahl(BAENDER[i]) + " K"));
        eintraege.Add((BAND_FREI, MyResource.Resource.GEBK_BAND_FREI));
        return eintraege;
    }

    /// <summary>
    /// Der Listenplatz des Bands: frei, wenn so gewählt oder der Wert keinem festen Band gleicht;
    /// ohne Wert die Vorgabe.
    /// </summary>
    public int BandIndex
    {
        get
        {
            if (_bandFrei) return BAND_FREI;
            if (Stand.ReglerProportionalband is not { } band) return 0;
            var i = Array.IndexOf(BAENDER, band);
            return i >= 0 ? i + 1 : BAND_FREI;
        }
    }

    /// <summary>
    /// Wählt das Band nach Listenplatz: die Vorgabe leert den Wert, ein festes Band setzt ihn,
    /// „frei“ behält ihn für das Zahlenfeld; andere Plätze ändern nichts.
    /// </summary>
    public void BandWaehlen(int? index)
    {
        if (index is not { } i || i < 0 || i > BAND_FREI) return;
        _bandFrei = i == BAND_FREI;
        if (_bandFrei) return;
        Stand.ReglerProportionalband = i == 0 ? null : BAENDER[i - 1];
        VergessenFelder(Feld(new WaermeuebergabeTexte().LabelBandFrei));
    }

    /// <summary>Setzt das freie Band; die Wahl bleibt „frei“.</summary>
    public void BandSetzen(double? wert)
    {
        _bandFrei = true;
        Stand.ReglerProportionalband = wert;
    }

    /// <summary>Das eigene Sollwertprofil der Woche (168 Stundenwerte); null ohne eigenes.</summary>
    public double[]? ProfilWerte => Stand.Sollwertprofil;

    /// <summary>Setzt das Sollwertprofil; ein leeres Profil gilt als keines.</summary>
    public void ProfilSetzen(double[]? werte) => Stand.Sollwertprofil = werte is { Length: > 0 } ? werte : null;

    /// <summary>
    /// Die Woche der Bestandsfelder als Vorgabe des Profils (Montag 0 Uhr zuerst): am Tag das Soll,
    /// in der Nacht (Beginn bis Ende, ohne Angabe 22 bis 6 Uhr) die Nachtabsenkung, an Samstag und
    /// Sonntag tagsüber das Soll am Wochenende; fehlende Absenkungen gelten als Soll am Tag.
    /// Ohne Soll am Tag keine Woche.
    /// </summary>
    public double[]? Bestandswoche
    {
        get
        {
            if (Stand.SollTag is not { } tag) return null;
            var nacht = Stand.Nachtabsenkung ?? tag;
            var wochenende = Stand.Wochenendabsenkung ?? tag;
            var beginn = Stand.NachtBeginn ?? Nachtzeit.VORGABE_BEGINN;
            var ende = Stand.NachtEnde ?? Nachtzeit.VORGABE_ENDE;
            var woche = new double[7 * 24];
            for (var t = 0; t < 7; t++)
                for (var h = 0; h < 24; h++)
                {
                    var istNacht = beginn <= ende ? h >= beginn && h < ende : h >= beginn || h < ende;
                    woche[t * 24 + h] = istNacht ? nacht : t >= 5 ? wochenende : tag;
                }
            return woche;
        }
    }

    /// <summary>Meldet den Fehlerzustand eines Felds der Wärmeübergabe.</summary>
    public void UebergabeFehlerMelden((string Feld, bool Fehler) e) => Melden(_uebergabeFehler, e);

    /// <summary>Die Zeile der Wärmeübergabeart: Heizkreis aus, ideal oder die rechnende Art.</summary>
    public string UebergabeArtZeile(GebaeudeHuelleTexte texte)
    {
        if (!Stand.HeizkreisAktiv) return MyResource.Resource.GEBK_ZEILE_UEBERGABE_AUS;
        if (!Waermeuebergabevorgaben.ArtRechnet(Stand.UebergabeArt)) return MyResource.Resource.GEBK_ZEILE_UEBERGABE_IDEAL;
        return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_UEBERGABE_ART,
            texte.Uebergabe.Artname(Stand.UebergabeArt));
    }

    /// <summary>Die Auslegungsraumtemperatur: die eigene, sonst das Soll am Tag.</summary>
    public string UebergabeRaumZeile(GebaeudeHuelleTexte texte) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_AUSLEGUNG_RAUM,
            Zahl(Stand.AuslegungRaumtemperatur ?? Stand.SollTag, 1));

    /// <summary>Die Auslegungsaußentemperatur: die eigene, sonst die hergeleitete; ohne beide der Hinweis.</summary>
    public string UebergabeAussenZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        (Stand.AuslegungAussentemperatur ?? herleitung?.AuslegungAussenC) is { } aussen
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_AUSLEGUNG_AUSSEN, Zahl(aussen, 1))
            : MyResource.Resource.GEBK_ZEILE_AUSLEGUNG_AUSSEN_OHNE;

    /// <summary>Die Nennleistung der Wärmeübergabe: die eigene, sonst die hergeleitete Auslegungsheizlast.</summary>
    public string UebergabeNennleistungZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        Stand.UebergabeLeistungNennKw is { } kw
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_NENNLEISTUNG, Zahl(kw, 1))
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_NENNLEISTUNG_OHNE,
                Zahl(herleitung?.AuslegungsheizlastKw, 1));

    /// <summary>
    /// Die Zeile der Heizkurve: eingeschaltet Niveau und Steilheit (eigene oder Vorgabe) und die
    /// Auslegungsaußentemperatur, bei der sie den Auslegungsvorlauf trifft; sonst aus.
    /// </summary>
    public string UebergabeHeizkurveZeile(GebaeudeHuelleTexte texte, UebergabeHerleitungDaten? herleitung) =>
        Stand.HeizkurveAktiv
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_HEIZKURVE_AN,
                Zahl(Stand.HeizkurveNiveau ?? Waermeuebergabevorgaben.HeizkurveNiveau),
                Zahl(Stand.HeizkurveSteilheit ?? Waermeuebergabevorgaben.HeizkurveSteilheit),
                Zahl(Stand.AuslegungAussentemperatur ?? herleitung?.AuslegungAussenC, 1))
            : MyResource.Resource.GEBK_ZEILE_HEIZKURVE_AUS;

    /// <summary>Die Zeile des Proportionalbands mit der Vorgabe in K.</summary>
    public static string UebergabeBandZeile(GebaeudeHuelleTexte texte) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_PROPORTIONALBAND,
            Zahl(Waermeuebergabevorgaben.Proportionalband));

    /// <summary>Die Zeile des Sollwertprofils: mit eigenem Profil oder nach den Bestandsfeldern.</summary>
    public string UebergabeProfilZeile(GebaeudeHuelleTexte texte) =>
        Stand.Sollwertprofil is not null
            ? MyResource.Resource.GEBK_ZEILE_SOLLWERTPROFIL_MIT
            : MyResource.Resource.GEBK_ZEILE_SOLLWERTPROFIL_OHNE;

    // ── Kühlung und Lüftung ─────────────────────────────────────────────────

    /// <summary>
    /// Schaltet die Kühlung; ausgeschaltet fallen die Fehler der Kälteübergabe, der Kühlkurve und
    /// der größten Kühlleistung weg (ihre Felder stehen nicht mehr da).
    /// </summary>
    public void KuehlungSetzen(bool an, GebaeudeHuelleTexte texte)
    {
        Stand.KuehlungAktiv = an;
        if (an) return;
        Vergessen(_kuehlFehler);
        Vergessen(_kuehlkurveFehler);
        VergessenFelder(Feld(texte.LabelKuehlleistungMax));
    }

    /// <summary>Die Zeile der Kühlung: eingeschaltet mit der größten Kühlleistung (ohne sie unbegrenzt), sonst aus.</summary>
    public string Kuehlungszeile(GebaeudeHuelleTexte texte) =>
        Stand.KuehlungAktiv
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_ZEILE_KUEHLUNG_AN,
                Stand.KuehlleistungMax is { } kw ? Zahl(kw, 1) : texte.VorgabeUnbegrenzt)
            : MyResource.Resource.GEBK_ZEILE_KUEHLUNG_AUS;

    /// <summary>Die Zeile des wirksamen Luftwechsels des Gebäudes (<see cref="Gebaeudemodellvorgaben.WirksamerLuftwechsel(double?, double?, double?)"/>).</summary>
    public string Luftwechselzeile(GebaeudeHuelleTexte texte) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_HINWEIS_LUFTWECHSEL,
            Zahl(Gebaeudemodellvorgaben.WirksamerLuftwechsel(Stand.Luftwechselrate, Stand.LuftwechselInfiltration, Stand.LuftwechselNutzer)));

    /// <summary>Nimmt einzelne Felder aus den Fehlerfeldern und den Kanälen der Übergabe.</summary>
    private void VergessenFelder(params string[] felder)
    {
        foreach (var f in felder)
        {
            Fehlerfelder.Remove(f);
            _uebergabeFehler.Remove(f);
        }
    }
}
