namespace WindowsFormsApplication1;

/// <summary>
/// Rechengrößen der Pufferauslegung: Werte aus dem Auslegungseingang, ersatzweise aus der Parameterdatei.
/// </summary>
internal sealed class PufferRechengroessen
{
    public PufferAuslegungEingang E;
    public PufferAuslegungParameter P;
    public string Typ;                          // Name der Vorlage
    public double C;                            // Konstante in Wh je l·K
    public double SEin;                         // Schwelle Ein
    public double SAus;                         // Schwelle Aus
    public double Eta;                          // η = s_aus − s_ein
    public double DeltaT;                       // Spreizung = Vorlauf − Rücklauf [K]
    public double PraxisgrenzeL;                // Praxisgrenze in Litern
    public double Deckungsziel;
    public double Startziel;                    // Anzahl Starts je Tag

    public List<PufferWarnung> Warnungen = [];
    public double[] Maske;

    /// <summary>Rechengrößen aus dem Auslegungseingang; fehlt ein Wert des Eingangs, übernimmt ihn die Parameterdatei.</summary>
    public static PufferRechengroessen Aus(PufferAuslegungEingang e)
    {
        var P = e.Parameter ?? PufferAuslegungParameter.Vorgabe();
        var Rg = new PufferRechengroessen { E = e, P = P };
        Rg.Typ = e.Vorlage.ToString();
        Rg.C = P.WertOder("Konstante.Wh_je_l_K", 1.16);
        Rg.SEin = e.SchwelleEin ?? P.Wert("Puffer.Schwelle_Ein");
        Rg.SAus = e.SchwelleAus ?? P.Wert("Puffer.Schwelle_Aus");
        Rg.Eta = Rg.SAus - Rg.SEin;
        // The negated comparison also rejects NaN thresholds. Only the range (0, 1] passes.
        if (!(Rg.Eta > 0) || Rg.Eta > 1) throw new ArgumentException("Der nutzbare Anteil s_aus − s_ein muss in (0, 1] liegen (s_ein " + Zahl(Rg.SEin) + ", s_aus " + Zahl(Rg.SAus) + ").");
        Rg.DeltaT = e.VorlaufC - e.RuecklaufC;
        Rg.PraxisgrenzeL = P.Wert("Deckung.Praxisgrenze_l");
        Rg.Deckungsziel = e.Deckungsziel ?? P.Wert("Deckung.Ziel");
        var startzielVorlage = P.VorlageWert(Rg.Typ, "Startziel_je_Tag", 0);
        // A template value of 0 or less counts as absent and falls back to the general parameter.
        Rg.Startziel = e.StartzielJeTag ?? (startzielVorlage > 0 ? startzielVorlage : P.Wert("Takt.Startziel_je_Tag"));
        return Rg;
    }

    /// <summary>
    /// Example: C 1.16, DeltaT 20, Eta 0.5 gives 1000 / 11.6 ≈ 86.2 l per kWh. DeltaT 0 yields
    /// infinity, not an exception.
    /// </summary>
    public double LiterJeKwhNutzbar => 1000 / (C * DeltaT * Eta);

    /// <summary>Kopie der Rechengrößen mit einer anderen Spreizung.</summary>
    public PufferRechengroessen MitSpreizung(double deltaT)
    {
        // Shallow copy: the copy shares Warnungen, Maske, E and P with the original, so warnings
        // added through either object appear in both.
        var Kopie = (PufferRechengroessen)MemberwiseClone();
        Kopie.DeltaT = deltaT;
        return Kopie;
    }

    /// <summary>Eine Warnung aufreihen, außer wenn dieselbe bei derselben Zone schon steht.</summary>
    public void Warnung(string code, PufferStufe stufe, Textbaustein text, Textbaustein herkunft, PufferZone? zone)
    {
        // Duplicates are matched on code and zone only, so the first entry's level and text are
        // kept.
        foreach (var W in Warnungen)
            if (W.Code == code && W.Zone == zone) return;
        Warnungen.Add(new PufferWarnung(code, stufe, text, herkunft, zone));
    }

    /// <summary>
    /// German format, for example 1234.5 gives "1.234,5", with at most three decimals.
    /// </summary>
    public static string Zahl(double w) => w.ToString("#,##0.###", DE);
    private static readonly System.Globalization.CultureInfo DE = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
}
