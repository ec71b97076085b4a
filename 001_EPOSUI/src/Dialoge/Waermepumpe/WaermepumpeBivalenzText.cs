using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Rechnet die Bivalenz-Kennzahlen aus den Anlagedaten (<see cref="Werte"/>) und setzt ihre
/// Zeilen: Gerätegrenzen samt Herkunft, Abschaltpunkt, Herleitung und Befunde.
/// </summary>
public static class WaermepumpeBivalenzText
{
    private const string R744 = "R744";
    private const string FEHLT = "—";

    /// <summary>
    /// Die Kennzahlen der Anlage; <c>null</c> ohne Daten. Die Gerätegrenzen kommen aus dem
    /// gewählten Kältemittel der Liste (nur ein Eintrag mit Vorgaben); fehlt seine Rücklaufgrenze,
    /// gilt Höchstvorlauf minus kleinste Spreizung (abgeleitet). Befunde: Vorlauf über dem
    /// Höchstvorlauf, Spreizung außerhalb der Gerätespreizungen, Rücklauf über der Rücklaufgrenze
    /// (wird nie erreicht) und Vorwärmbetrieb ohne bivalenten Kessel.
    /// </summary>
    public static WaermepumpeBivalenzWerte? Werte(WaermepumpeAnlageDaten? daten)
    {
        if (daten is null) return null;

        var eintrag = string.IsNullOrWhiteSpace(daten.Kaeltemittel)
            ? null
            : daten.Kaeltemittelliste?.FirstOrDefault(e => e.Klasse
                && string.Equals(e.Code?.Trim(), daten.Kaeltemittel.Trim(), StringComparison.OrdinalIgnoreCase));
        var grenzen = eintrag is null ? null : Grenzen(eintrag);

        var befunde = new List<Bivalenzbefund>();
        double? hoechstvorlauf = daten.VorlaufMax ?? eintrag?.HoechstvorlaufC;
        if (daten.Vorlauf is int vorlauf && hoechstvorlauf is double hv && vorlauf > hv)
            befunde.Add(new Bivalenzbefund(Bivalenzbefundart.Hoechstvorlauf, false, vorlauf, hv));

        if (grenzen is not null && daten.Vorlauf is int vl && daten.Ruecklauf is int rl)
        {
            double spreizung = vl - rl;
            if (!double.IsNaN(grenzen.SpreizungMinK) && spreizung < grenzen.SpreizungMinK)
                befunde.Add(new Bivalenzbefund(Bivalenzbefundart.Spreizung, false, spreizung, grenzen.SpreizungMinK));
            else if (!double.IsNaN(grenzen.SpreizungMaxK) && spreizung > grenzen.SpreizungMaxK)
                befunde.Add(new Bivalenzbefund(Bivalenzbefundart.Spreizung, false, spreizung, grenzen.SpreizungMaxK));
        }

        if (grenzen is not null && daten.Ruecklauf is int ruecklauf
            && !double.IsNaN(grenzen.RuecklaufMaxC) && ruecklauf > grenzen.RuecklaufMaxC)
            befunde.Add(new Bivalenzbefund(Bivalenzbefundart.RuecklaufNie, false, ruecklauf, grenzen.RuecklaufMaxC));

        if (daten.Vorwaermbetrieb && !daten.BivalenterBetrieb)
            befunde.Add(new Bivalenzbefund(Bivalenzbefundart.VorwaermOhneKessel, true, double.NaN, double.NaN));

        return new WaermepumpeBivalenzWerte
        {
            Grenzen = grenzen,
            Bivalent = daten.BivalenterBetrieb,
            AbschaltpunktC = daten.BivalenterBetrieb ? daten.Abschaltpunkt : null,
            Befunde = befunde,
        };
    }

    private static WaermepumpeBivalenzWerte.Grenzwerte Grenzen(KaeltemittelEintrag e)
    {
        double spreizungMin = e.SpreizungMinK ?? double.NaN;
        double ruecklauf;
        GrenzwertHerkunft ruecklaufHerkunft;
        if (e.RuecklaufGrenzeC is double grenze)
        {
            ruecklauf = grenze;
            ruecklaufHerkunft = GrenzwertHerkunft.Vorgabe;
        }
        else
        {
            // Beispiel: Höchstvorlauf 70 °C, kleinste Spreizung 5 K ergeben 65 °C; fehlt einer, NaN.
            ruecklauf = (e.HoechstvorlaufC ?? double.NaN) - spreizungMin;
            ruecklaufHerkunft = GrenzwertHerkunft.Abgeleitet;
        }
        bool r744 = string.Equals(e.Code?.Trim(), R744, StringComparison.OrdinalIgnoreCase);
        return new WaermepumpeBivalenzWerte.Grenzwerte(
            e.SpreizungAuslegungK ?? double.NaN, e.SpreizungMaxK ?? double.NaN, spreizungMin,
            GrenzwertHerkunft.Vorgabe,
            (e.MindestvolumenstromProzent ?? double.NaN) / 100.0, GrenzwertHerkunft.Vorgabe,
            ruecklauf, ruecklaufHerkunft,
            e.BezugsruecklaufC, e.AbwertungProzentJeK,
            r744 ? e.RuecklaufGrenzeC : null);
    }

    private static string Zahl(double wert) =>
        double.IsNaN(wert) ? FEHLT : wert.ToString("0.#", CultureInfo.CurrentCulture);

    private static string Zahl(double? wert) => wert is double w ? Zahl(w) : FEHLT;

    /// <summary>Auslegungs-, größte und kleinste Spreizung als „a / b / c“.</summary>
    public static string Spreizungen(WaermepumpeBivalenzWerte.Grenzwerte g) =>
        $"{Zahl(g.SpreizungAuslegungK)} / {Zahl(g.SpreizungMaxK)} / {Zahl(g.SpreizungMinK)}";

    /// <summary>Bezugsrücklauf, Abwertung je K und R744-Rücklaufgrenze als „a / b / c“.</summary>
    public static string R744Werte(WaermepumpeBivalenzWerte.Grenzwerte g) =>
        $"{Zahl(g.BezugsruecklaufC)} / {Zahl(g.AbwertungProzentJeK)} / {Zahl(g.RuecklaufGrenzeR744C)}";

    /// <summary>Der Text zur Herkunft eines Grenzwerts.</summary>
    public static string Herkunft(GrenzwertHerkunft herkunft, WaermepumpeKonfigurationTexte texte) => herkunft switch
    {
        GrenzwertHerkunft.Abgeleitet => Resource.WPA_HERKUNFT_ABGELEITET,
        _ => texte.HerkunftVorgabe,
    };

    /// <summary>
    /// Die Herleitung der Rücklaufgrenze: abgeleitet aus Höchstvorlauf und kleinster Spreizung, oder
    /// die R744-Grenze; sonst <c>null</c>.
    /// </summary>
    public static string? RuecklaufZeile(WaermepumpeBivalenzWerte.Grenzwerte g, WaermepumpeKonfigurationTexte texte)
    {
        if (g.RuecklaufGrenzeR744C is double r744)
            return string.Format(CultureInfo.CurrentCulture, Resource.WPA_HERLEITUNG_R744, Zahl(r744), Zahl(g.BezugsruecklaufC), Zahl(g.AbwertungProzentJeK));
        if (g.RuecklaufHerkunft == GrenzwertHerkunft.Abgeleitet && !double.IsNaN(g.RuecklaufMaxC))
            return string.Format(CultureInfo.CurrentCulture, Resource.WPA_HERLEITUNG_RUECKLAUF_ABGELEITET, Zahl(g.RuecklaufMaxC), Zahl(g.SpreizungMinK));
        return null;
    }

    /// <summary>Die Zeile zum Abschaltpunkt; <c>null</c> ohne Abschaltpunkt.</summary>
    public static string? AbschaltpunktZeile(WaermepumpeBivalenzWerte? werte, WaermepumpeKonfigurationTexte texte) =>
        werte?.AbschaltpunktC is double punkt
            ? string.Format(CultureInfo.CurrentCulture, Resource.WPA_HERLEITUNG_ABSCHALTPUNKT, Zahl(punkt))
            : null;

    /// <summary>
    /// Die Herleitung der Bivalenz: im Bivalenzbetrieb der Hinweis, dass die Bivalenzpunkte das
    /// Kennfeld brauchen, das die Maske nicht führt; sonst <c>null</c>.
    /// </summary>
    public static string? Zeile(WaermepumpeBivalenzWerte? werte, WaermepumpeKonfigurationTexte texte) =>
        werte is { Bivalent: true } ? Resource.WPA_HERLEITUNG_OHNE_KENNFELD : null;

    /// <summary>Der Text eines Befunds mit seinen Werten; leer ohne Befund.</summary>
    public static string Befundtext(Bivalenzbefund? befund, WaermepumpeKonfigurationTexte texte)
    {
        if (befund is not { } b) return "";
        string muster = b.Art switch
        {
            Bivalenzbefundart.Spreizung => Resource.WPA_WARN_SPREIZUNG,
            Bivalenzbefundart.Hoechstvorlauf => Resource.WPA_WARN_HOECHSTVORLAUF,
            Bivalenzbefundart.RuecklaufNie => Resource.WPA_WARN_RUECKLAUF_NIE,
            Bivalenzbefundart.VorwaermOhneKessel => Resource.WPA_WARN_VORWAERM_OHNE_KESSEL,
            Bivalenzbefundart.Kaskade => Resource.WPA_WARN_KASKADE,
            Bivalenzbefundart.Gmodg => Resource.WPA_WARN_GMODG,
            Bivalenzbefundart.UebergabeBegrenzt => Resource.WPA_WARN_UEBERGABE_BEGRENZT,
            Bivalenzbefundart.EinbindungOhnePuffer => Resource.WPA_WARN_EINBINDUNG_OHNE_PUFFER,
            _ => "",
        };
        return string.Format(CultureInfo.CurrentCulture, muster, Zahl(b.Wert1), Zahl(b.Wert2));
    }
}
