using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;
using MyRes = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Zeitreihe des Klimas. Sie liegt einmal vor, als Rechenspalte, als
/// gerechneter Wert oder als Rohwert, und ist in Auswertung, Bild und Export
/// die <b>gleiche</b>.
/// </summary>
public sealed class KlimaReihe
{
    /// <summary>
    /// Der stabile Schlüssel, sprachunabhängig und unveränderlich.
    /// </summary>
    public string Schluessel { get; init; } = "";

    /// <summary>
    /// Der Anzeigename. Er wird bei jedem Aufruf neu geholt, damit er mit der
    /// Sprache der Oberfläche stimmt.
    /// </summary>
    public Func<string> Name { get; init; } = () => "";
    /// <summary>
    /// The short name is also fetched again on every call, like Name.
    /// </summary>
    public Func<string> Kurzname { get; init; } = () => "";

    /// <summary>Die Einheit, wie sie im Bild und im Export steht.</summary>
    public string Einheit { get; init; } = "";

    /// <summary>
    /// Der Spaltenname der Reihe.
    /// </summary>
    public string Spalte { get; init; } = "";

    /// <summary>Die Ordnungsnummer der Reihe im Katalog.</summary>
    public int Reihenfolge { get; init; }

    /// <summary>Die Farbrolle der Reihe im Diagramm.</summary>
    public Farbrolle Rolle { get; init; } = Farbrolle.UNBENANNT;

    /// <summary>
    /// Der Parameter der Reihe in der Parameterwahl. Fassadenreihen und der
    /// Sonnenwinkel haben keinen.
    /// </summary>
    public KlimaParameter? Parameter { get; init; }

    /// <summary>Die Gruppe, unter der die Reihe zur Wahl steht.</summary>
    public KlimaReihengruppe Gruppe { get; init; }

    /// <summary>Wie die Reihe im Monatsbild zusammengefasst wird.</summary>
    public KlimaMonatsregel Monatsregel { get; init; }

    /// <summary>Woher die Werte der Reihe kommen.</summary>
    public KlimaReihenherkunft Herkunft { get; init; }

    /// <summary>
    /// Raw series are only shown when Sichtbar allows them.
    /// </summary>
    public bool IstRohwert => Herkunft == KlimaReihenherkunft.Rohwert;

    /// <summary>
    /// Ob die Reihe im Monatsbild und im Jahresverlauf gezeichnet wird.
    /// </summary>
    public bool InVorschau { get; init; }
    /// <summary>
    /// Decides whether AusRechenspalten and AusRohwerten build values for this series.
    /// </summary>
    public bool ImJahresverlauf { get; init; }

    /// <summary>
    /// Die feste Skala der Reihe, falls sie eine eigene hat (die Windrichtung).
    /// </summary>
    public ChartRenderer.Festskala? Skala { get; init; }

    /// <summary>
    /// Die Einheit, in der die Reihe im Monatsbild steht. Stetige Größen stehen
    /// als Monatsmittel, Summenreihen als kumulierte Energie in kWh/m².
    /// </summary>
    public string Monatseinheit
        => Monatsregel == KlimaMonatsregel.Summe ? KlimaReihenkatalog.EINHEIT_SUMME : Einheit;
}

/// <summary>Die Werte einer Reihe über das Jahr, stündlich. Fehlende Werte sind NaN.</summary>
public sealed class KlimaReihenwerte
{
    public KlimaReihe Reihe { get; init; } = null!;
    public double[] Werte { get; init; } = [];
    /// <summary>
    /// True only if at least one value is neither NaN nor zero; see Gefuehrt.
    /// </summary>
    public bool Gefuehrt { get; init; }
}

/// <summary>
/// Der Katalog der Zeitreihen.
/// <para>
/// Eine neue Reihe wird hier angelegt und steht damit zur Auswahl, in der
/// Oberfläche und im Export.
/// </para>
/// </summary>
public static class KlimaReihenkatalog
{
    public const string R_TEMPERATUR = "R_TEMPERATUR";
    public const string R_LUFTFEUCHTE = "R_LUFTFEUCHTE";
    public const string R_GLOBAL = "R_GLOBAL";
    public const string R_DIREKT_NORMAL = "R_DIREKT_NORMAL";
    public const string R_DIFFUS = "R_DIFFUS";
    public const string R_GEGENSTRAHLUNG = "R_GEGENSTRAHLUNG";
    public const string R_BEDECKUNG = "R_BEDECKUNG";
    public const string F_NORD = "F_NORD";
    public const string F_OST = "F_OST";
    public const string F_SUED = "F_SUED";
    public const string F_WEST = "F_WEST";
    public const string F_SONNENWINKEL = "F_SONNENWINKEL";

    /// <summary>
    /// Die Schlüssel der Rohwertreihen beginnen so, gefolgt vom Spaltennamen.
    /// </summary>
    public const string ROH_PREFIX = "ROH_";

    /// <summary>
    /// Das Monatsbild darf höchstens so viele Einheiten gleichzeitig zeigen.
    /// </summary>
    public const int MONATSBILD_EINHEITEN_MAX = 2;

    /// <summary>
    /// Der Jahresverlauf zeigt höchstens so viele Reihen gleichzeitig.
    /// </summary>
    public const int JAHRESVERLAUF_REIHEN_MAX = 4;

    /// <summary>
    /// The annual chart uses the same unit limit as the monthly chart; changing the monthly value
    /// changes both.
    /// </summary>
    public const int JAHRESVERLAUF_EINHEITEN_MAX = MONATSBILD_EINHEITEN_MAX;

    /// <summary>
    /// Sum series are shown in this unit in the monthly chart. Monatseinheiten and
    /// SperrgrundMonatsbild compare against this exact string.
    /// </summary>
    public const string EINHEIT_SUMME = "kWh/m²";

    /// <summary>Die Rohwertreihen werden nur freigegeben, wo der Speicher sie trägt.</summary>
    public static bool RohwerteFreigeschaltet() => KlimaRohwerteSchema.SchemaVollstaendig();

    // Die Skala der Windrichtung ist eine Richtung von 0 bis 360 Grad.
    public static readonly ChartRenderer.Festskala SKALA_WINDRICHTUNG = new(0d, 360d, 90d);

    /// <summary>Die vorgewählten Reihen des Monatsbildes.</summary>
    public static readonly IReadOnlyList<string> VORGABE_VORSCHAU = new[] { R_GLOBAL, R_TEMPERATUR };

    /// <summary>Die vorgewählten Reihen des Jahresverlaufs.</summary>
    public static readonly IReadOnlyList<string> VORGABE_JAHRESVERLAUF = new[] { R_GLOBAL };

    /// <summary>
    /// Die Reihen in der Reihenfolge, wie sie Bild, Jahresverlauf und Export
    /// gemeinsam nutzen. Die Reihenfolge gibt die Nummer, nicht die Stelle im
    /// Katalog.
    /// </summary>
    public static readonly IReadOnlyList<KlimaReihe> Reihen = new List<KlimaReihe>
    {
        // Nummer 10 Temperatur bis 20 Luftfeuchte, 30 Wasserdampfgehalt,
        // 40 Globalstrahlung, 50 Direktnormal, 60 Direkthorizontal,
        // 70 Diffus, 80 Gegenstrahlung, 90 Ausstrahlung, 100 Fassaden,
        // 130 Bedeckungsgrad, 140 Luftdruck, 150 Windgeschwindigkeit,
        // 160 Windrichtung, 170 Qualität, 200 Sonnenwinkel.

        Rechen(10, R_TEMPERATUR, KlimaParameter.Lufttemperatur,
            () => MyRes.KLIMA_RW_NAME_TEMPERATUR, () => MyRes.KLIMA_RW_KURZ_TEMPERATUR,
            "°C", KlimaReihengruppe.TemperaturFeuchte, KlimaMonatsregel.Mittel,
            spalte: "Temperatur", rolle: Farbrolle.AUSSENTEMPERATUR),
        Rechen(20, R_LUFTFEUCHTE, KlimaParameter.Luftfeuchte,
            () => MyRes.KLIMA_RW_NAME_FEUCHTE, () => MyRes.KLIMA_RW_KURZ_FEUCHTE,
            "%", KlimaReihengruppe.TemperaturFeuchte, KlimaMonatsregel.Mittel,
            spalte: "Luftfeuchte", rolle: Farbrolle.SERIE_3),
        Rechen(40, R_GLOBAL, KlimaParameter.Globalstrahlung,
            () => MyRes.KLIMA_RW_NAME_GLOBAL, () => MyRes.KLIMA_RW_KURZ_GLOBAL,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe,
            spalte: "Globalstrahlung", rolle: Farbrolle.WAERME_SOLAR),
        Rechen(50, R_DIREKT_NORMAL, KlimaParameter.DirektstrahlungNormal,
            () => MyRes.KLIMA_RW_NAME_DIREKT_NORMAL, () => MyRes.KLIMA_RW_KURZ_DIREKT_NORMAL,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe,
            spalte: "Direktstrahlung", rolle: Farbrolle.SERIE_1),
        Rechen(70, R_DIFFUS, KlimaParameter.Diffusstrahlung,
            () => MyRes.KLIMA_RW_NAME_DIFFUS, () => MyRes.KLIMA_RW_KURZ_DIFFUS,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe,
            spalte: "Diffusstrahlung", rolle: Farbrolle.SERIE_2),
        Rechen(80, R_GEGENSTRAHLUNG, KlimaParameter.Gegenstrahlung,
            () => MyRes.KLIMA_RW_NAME_GEGENSTRAHLUNG, () => MyRes.KLIMA_RW_KURZ_GEGENSTRAHLUNG,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe,
            spalte: "Gegenstrahlung", rolle: Farbrolle.SERIE_4),
        Rechen(130, R_BEDECKUNG, KlimaParameter.Bedeckungsgrad,
            () => MyRes.KLIMA_RW_NAME_BEDECKUNG, () => MyRes.KLIMA_RW_KURZ_BEDECKUNG,
            "Achtel", KlimaReihengruppe.BewoelkungDruckWind, KlimaMonatsregel.Mittel,
            spalte: "Bedeckungsgrad", rolle: Farbrolle.SERIE_5),

        // Die Fassadenwerte heißen an allen Ausgabestellen gleich.
        Fassade(100, F_SUED, () => MyRes.KLIMA_RW_FASSADE_SUED, () => MyRes.KLIMA_RW_KURZ_SUED,
            "Sol_Sued", Farbrolle.SERIE_6),
        Fassade(101, F_WEST, () => MyRes.KLIMA_RW_FASSADE_WEST, () => MyRes.KLIMA_RW_KURZ_WEST,
            "Sol_West", Farbrolle.SERIE_7),
        Fassade(102, F_OST, () => MyRes.KLIMA_RW_FASSADE_OST, () => MyRes.KLIMA_RW_KURZ_OST,
            "Sol_Ost", Farbrolle.SERIE_8),
        Fassade(103, F_NORD, () => MyRes.KLIMA_RW_FASSADE_NORD, () => MyRes.KLIMA_RW_KURZ_NORD,
            "Sol_Nord", Farbrolle.SERIE_1),

        new KlimaReihe
        {
            Reihenfolge = 200, Schluessel = F_SONNENWINKEL,
            Name = () => MyRes.KLIMA_REIHE_SONNENWINKEL, Kurzname = () => MyRes.KLIMA_REIHE_SONNENWINKEL,
            Einheit = "°", Gruppe = KlimaReihengruppe.Ohne,
            Monatsregel = KlimaMonatsregel.Mittel, Herkunft = KlimaReihenherkunft.Gerechnet,
            Spalte = "Sonnenwinkel", Rolle = Farbrolle.SONNENWINKEL,
        },

        // Die Rohwertreihen, Nummern zwischen den Rechenreihen.
        Roh(30, "Wasserdampfgehalt_g_kg", KlimaParameter.Wasserdampfgehalt,
            () => MyRes.KLIMA_RW_NAME_WASSERDAMPF, () => MyRes.KLIMA_PAR_WASSERDAMPFGEHALT,
            "g/kg", KlimaReihengruppe.TemperaturFeuchte, KlimaMonatsregel.Mittel,
            rolle: Farbrolle.SERIE_3),
        Roh(60, "Direkt_Horizontal_W_m2", KlimaParameter.DirektstrahlungHorizontal,
            () => MyRes.KLIMA_RW_NAME_DIREKT_HORIZONTAL, () => MyRes.KLIMA_PAR_DIREKTSTRAHLUNGHORIZONTAL,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe, rolle: Farbrolle.SERIE_1),
        Roh(90, "Ausstrahlung_W_m2", KlimaParameter.Ausstrahlung,
            () => MyRes.KLIMA_RW_NAME_AUSSTRAHLUNG, () => MyRes.KLIMA_PAR_AUSSTRAHLUNG,
            "W/m²", KlimaReihengruppe.Strahlung, KlimaMonatsregel.Summe, rolle: Farbrolle.SERIE_4),
        Roh(140, "Luftdruck_hPa", KlimaParameter.Luftdruck,
            () => MyRes.KLIMA_RW_NAME_LUFTDRUCK, () => MyRes.KLIMA_PAR_LUFTDRUCK,
            "hPa", KlimaReihengruppe.BewoelkungDruckWind, KlimaMonatsregel.Mittel, rolle: Farbrolle.SERIE_6),
        Roh(150, "Windgeschwindigkeit_m_s", KlimaParameter.Windgeschwindigkeit,
            () => MyRes.KLIMA_RW_NAME_WIND, () => MyRes.KLIMA_PAR_WINDGESCHWINDIGKEIT,
            "m/s", KlimaReihengruppe.BewoelkungDruckWind, KlimaMonatsregel.Mittel, rolle: Farbrolle.SERIE_7),
        // Die Windrichtung hat kein Monatsbild, ein Mittel aus Richtungen ist
        // keine Richtung. Im Jahresverlauf steht sie an ihrer eigenen Skala.
        Roh(160, "Windrichtung_Grad", KlimaParameter.Windrichtung,
            () => MyRes.KLIMA_RW_NAME_WINDRICHTUNG, () => MyRes.KLIMA_PAR_WINDRICHTUNG,
            "°", KlimaReihengruppe.BewoelkungDruckWind, KlimaMonatsregel.KeinBild,
            rolle: Farbrolle.SERIE_8, skala: SKALA_WINDRICHTUNG),
        Roh(170, "Qualitaet_Strahlung", KlimaParameter.QualitaetStrahlung,
            () => MyRes.KLIMA_RW_NAME_QUALITAET, () => MyRes.KLIMA_PAR_QUALITAETSTRAHLUNG,
            // Das Qualitätsbit ist keine Größe des Klimas und wird nicht gezeichnet.
            "", KlimaReihengruppe.Ohne, KlimaMonatsregel.KeinBild,
            rolle: Farbrolle.UNBENANNT, imJahr: false),
    }.OrderBy(r => r.Reihenfolge).ToList();

    /// <summary>Die Reihe zu einem Schlüssel.</summary>
    public static KlimaReihe? Reihe(string schluessel)
        => Reihen.FirstOrDefault(r => string.Equals(r.Schluessel, schluessel, StringComparison.Ordinal));

    /// <summary>Die Reihe zu einem Parameter, falls eine ihn trägt.</summary>
    public static KlimaReihe? Reihe(KlimaParameter p)
        => Reihen.FirstOrDefault(r => r.Parameter == p);

    /// <summary>
    /// Groups without an entry, such as Ohne, give an empty name.
    /// </summary>
    public static string Gruppenname(KlimaReihengruppe g) => g switch
    {
        KlimaReihengruppe.TemperaturFeuchte => MyRes.KLIMA_RW_GRUPPE_TEMPERATUR,
        KlimaReihengruppe.Strahlung => MyRes.KLIMA_RW_GRUPPE_STRAHLUNG,
        KlimaReihengruppe.Fassadenwerte => MyRes.KLIMA_RW_GRUPPE_FASSADE,
        KlimaReihengruppe.BewoelkungDruckWind => MyRes.KLIMA_RW_GRUPPE_BEWOELKUNG,
        _ => "",
    };

    /// <summary>
    /// Computed-column series always appear in the monthly chart.
    /// </summary>
    private static KlimaReihe Rechen(int nr, string schluessel, KlimaParameter p,
        Func<string> name, Func<string> kurz, string einheit, KlimaReihengruppe gruppe,
        KlimaMonatsregel regel, string spalte, Farbrolle rolle, bool imJahr = true)
        => new()
        {
            Reihenfolge = nr, Schluessel = schluessel, Parameter = p,
            Name = name, Kurzname = kurz, Einheit = einheit,
            Gruppe = gruppe, Monatsregel = regel, Herkunft = KlimaReihenherkunft.Rechenspalte,
            Spalte = spalte, Rolle = rolle, InVorschau = true, ImJahresverlauf = imJahr,
        };

    /// <summary>
    /// Facade series have no parameter and are left out of the monthly chart, because InVorschau
    /// keeps its default of false.
    /// </summary>
    private static KlimaReihe Fassade(int nr, string schluessel,
        Func<string> name, Func<string> kurz, string spalte, Farbrolle rolle)
        => new()
        {
            Reihenfolge = nr, Schluessel = schluessel, Name = name, Kurzname = kurz,
            Einheit = "W/m²", Gruppe = KlimaReihengruppe.Fassadenwerte,
            Monatsregel = KlimaMonatsregel.Summe, Herkunft = KlimaReihenherkunft.Gerechnet,
            Spalte = spalte, Rolle = rolle, ImJahresverlauf = true,
        };

    /// <summary>
    /// The key is ROH_PREFIX plus the column name, and Rohstundenwert matches these full strings.
    /// Renaming a column means changing that switch too. Series with KeinBild never appear in the
    /// monthly chart.
    /// </summary>
    private static KlimaReihe Roh(int nr, string spalte, KlimaParameter p,
        Func<string> name, Func<string> kurz, string einheit, KlimaReihengruppe gruppe,
        KlimaMonatsregel regel, Farbrolle rolle, bool imJahr = true, ChartRenderer.Festskala? skala = null)
        => new()
        {
            Reihenfolge = nr, Schluessel = ROH_PREFIX + spalte, Parameter = p,
            Name = name, Kurzname = kurz, Einheit = einheit,
            Gruppe = gruppe, Monatsregel = regel, Herkunft = KlimaReihenherkunft.Rohwert,
            Spalte = spalte, Rolle = rolle, InVorschau = regel != KlimaMonatsregel.KeinBild,
            ImJahresverlauf = imJahr, Skala = skala,
        };

    /// <summary>
    /// Ist eine Reihe für diese Auswertung sichtbar? Rohwertreihen nur, wo der
    /// Speicher sie trägt.
    /// </summary>
    public static bool Sichtbar(KlimaReihe r, bool rohwerteFreigeschaltet)
        => r != null && (!r.IstRohwert || rohwerteFreigeschaltet);

    /// <summary>
    /// Die Monatseinheiten der Wahl, in der Reihenfolge der Wahl. Die
    /// Summeneinheit steht, wenn gewählt, vorn.
    /// </summary>
    public static IReadOnlyList<string> Monatseinheiten(IEnumerable<string> wahl)
    {
        var einheiten = new List<string>();
        foreach (var s in wahl ?? Array.Empty<string>())
        {
            var r = Reihe(s);
            if (r != null && !einheiten.Contains(r.Monatseinheit))
                einheiten.Add(r.Monatseinheit);
        }
        int summe = einheiten.IndexOf(EINHEIT_SUMME);
        // Only an index above 0 needs moving; at 0 the sum unit is already first, and at -1 it was
        // not chosen. Example: a choice of temperature then global radiation gives "°C", "kWh/m²",
        // which becomes "kWh/m²", "°C".
        if (summe > 0)
        {
            einheiten.RemoveAt(summe);
            einheiten.Insert(0, EINHEIT_SUMME);
        }
        return einheiten;
    }

    /// <summary>
    /// Der Grund, warum eine Reihe jetzt nicht ins Monatsbild genommen werden darf.
    /// Ein leerer Text heißt: sie darf.
    /// <para>
    /// Das Monatsbild zeigt höchstens zwei Einheiten; eine Reihe, deren Einheit
    /// schon gewählt ist, bleibt wählbar.
    /// </para>
    /// </summary>
    public static string SperrgrundMonatsbild(string schluessel, IReadOnlyCollection<string>? wahl)
    {
        var reihe = Reihe(schluessel);
        if (reihe == null) return "";
        wahl ??= Array.Empty<string>();
        // Eine schon gewählte Reihe lässt sich wieder abwählen, die letzte bleibt.
        if (wahl.Contains(schluessel))
            return wahl.Count > 1 ? "" : MyRes.KLIMA_RW_LETZTE_BLEIBT;
        var einheiten = Monatseinheiten(wahl);
        // A new unit is refused only once the limit is reached. A series whose monthly unit is
        // already present always passes, so several radiation series can share kWh/m².
        if (einheiten.Count >= MONATSBILD_EINHEITEN_MAX && !einheiten.Contains(reihe.Monatseinheit))
            return string.Format(CultureInfo.CurrentCulture,
                MyRes.KLIMA_RW_ZWEI_EINHEITEN, string.Join(", ", einheiten));
        return "";
    }

    /// <summary>
    /// Die Einheiten der Wahl im Jahresverlauf, in der Reihenfolge der Wahl.
    /// </summary>
    public static IReadOnlyList<string> Jahreseinheiten(IEnumerable<string> wahl)
    {
        var einheiten = new List<string>();
        foreach (var s in wahl ?? Array.Empty<string>())
        {
            var r = Reihe(s);
            if (r != null && !einheiten.Contains(r.Einheit)) einheiten.Add(r.Einheit);
        }
        return einheiten;
    }

    /// <summary>
    /// Der Grund, warum eine Reihe jetzt nicht in den Jahresverlauf genommen werden
    /// darf: höchstens vier Reihen und zwei Einheiten. Ein leerer Text heißt: sie darf.
    /// </summary>
    public static string SperrgrundJahresverlauf(string schluessel, IReadOnlyCollection<string>? wahl)
    {
        var reihe = Reihe(schluessel);
        if (reihe == null) return "";
        wahl ??= Array.Empty<string>();
        // Eine schon gewählte Reihe lässt sich wieder abwählen, die letzte bleibt.
        if (wahl.Contains(schluessel))
            return wahl.Count > 1 ? "" : MyRes.KLIMA_RW_LETZTE_BLEIBT;
        // The count limit is checked before the unit limit, so with four series chosen the count
        // reason is given even if the unit would also fail.
        if (wahl.Count >= JAHRESVERLAUF_REIHEN_MAX)
            return MyRes.KLIMA_RW_VIER_REIHEN;
        var einheiten = Jahreseinheiten(wahl);
        // Unlike the monthly chart, this compares the plain unit, so W/m² series stay W/m² here
        // rather than kWh/m².
        if (einheiten.Count >= JAHRESVERLAUF_EINHEITEN_MAX && !einheiten.Contains(reihe.Einheit))
            return string.Format(CultureInfo.CurrentCulture,
                MyRes.KLIMA_RW_ZWEI_EINHEITEN, string.Join(", ", einheiten));
        return "";
    }

    /// <summary>
    /// Ein Klick auf eine Reihe des Jahresverlaufs. Eine gewählte Reihe fällt wieder
    /// heraus, sonst prüft <see cref="SperrgrundJahresverlauf"/> die Regeln des Bildes.
    /// Ist die Reihe gesperrt, bleibt die Wahl unverändert und der Grund wird geliefert.
    /// </summary>
    public static IReadOnlyList<string> JahresverlaufKlick(
        IReadOnlyList<string>? wahl, string schluessel, out string grund)
    {
        // This works on a copy, so the caller's list is never changed; without a choice it starts
        // empty.
        var ergebnis = new List<string>(wahl ?? Array.Empty<string>());
        grund = "";
        // An unknown key leaves the choice unchanged with an empty reason, so it is ignored
        // silently.
        if (Reihe(schluessel) == null) return ergebnis;
        grund = SperrgrundJahresverlauf(schluessel, ergebnis);
        if (grund.Length > 0) return ergebnis;
        // After a passing check, a key already present is removed and a missing one is added. The
        // check has already refused removing the last one.
        if (!ergebnis.Remove(schluessel)) ergebnis.Add(schluessel);
        return ergebnis;
    }

    /// <summary>Mittelwert, Minimum und Maximum über alle gültigen Werte.</summary>
    public static (double? Mittel, double? Min, double? Max) Kennwerte(IReadOnlyList<double> werte)
    {
        // Min starts at +∞ and max at −∞, so the first valid value replaces both. When there are
        // no valid values, nulls are returned instead of these start values.
        double summe = 0; double min = double.PositiveInfinity; double max = double.NegativeInfinity;
        int zaehler = 0;
        foreach (var v in werte ?? Array.Empty<double>())
        {
            // Kein NaN, kein Unendlich: beides ist nicht gemessen.
            if (double.IsNaN(v) || double.IsInfinity(v)) continue;
            summe += v; zaehler++;
            if (v < min) min = v;
            if (v > max) max = v;
        }
        // An empty list, or one with only NaN or infinite values, gives three nulls, never a
        // division by zero. Example: {2, NaN, 4} gives a mean of 3, a minimum of 2 and a maximum
        // of 4.
        return zaehler == 0 ? (null, null, null) : (summe / zaehler, min, max);
    }

    /// <summary>
    /// Die Reihen des Jahresverlaufs aus den Rechenspalten, ohne Rohwertreihen.
    /// </summary>
    public static IReadOnlyList<KlimaReihenwerte> AusRechenspalten(IReadOnlyList<SolardatenModel>? zeilen)
    {
        var ausgabe = new List<KlimaReihenwerte>();
        if (zeilen == null || zeilen.Count == 0) return ausgabe;
        foreach (var reihe in Reihen)
        {
            // Raw series are skipped here even when they belong in the annual chart; their values
            // come only from AusRohwerten.
            if (!reihe.ImJahresverlauf || reihe.Herkunft == KlimaReihenherkunft.Rohwert) continue;
            var werte = new double[zeilen.Count];
            for (int i = 0; i < zeilen.Count; i++)
                werte[i] = Spaltenwert(zeilen[i], reihe.Schluessel) ?? double.NaN;
            ausgabe.Add(new KlimaReihenwerte { Reihe = reihe, Werte = werte, Gefuehrt = Gefuehrt(werte) });
        }
        return ausgabe;
    }

    /// <summary>
    /// Eine Reihe gilt als geführt, sobald ein Wert vorliegt, der weder NaN noch null ist.
    /// </summary>
    public static bool Gefuehrt(IReadOnlyList<double> werte)
    {
        if (werte == null) return false;
        foreach (var v in werte)
            if (!double.IsNaN(v) && v != 0) return true;
        return false;
    }

    /// <summary>
    /// Die Rohwertreihen des Jahresverlaufs aus geladenen Rohdaten. Eine fehlende
    /// Rohwertspalte ergibt eine Reihe aus NaN, die nicht als geführt gilt.
    /// </summary>
    public static IReadOnlyList<KlimaReihenwerte> AusRohwerten(KlimaExportDaten roh)
    {
        var ausgabe = new List<KlimaReihenwerte>();
        if (roh == null) return ausgabe;
        foreach (var reihe in Reihen)
        {
            if (!reihe.ImJahresverlauf || !reihe.IstRohwert) continue;
            double[] werte;
            // An empty or null array counts as a missing column, so it is replaced by the NaN
            // year.
            if (roh.Rohdaten && roh.Rohwerte.TryGetValue(reihe.Spalte, out var s)
                && s != null && s.Length > 0)
            {
                // The array is copied so that later changes to the returned values never write
                // back into the loaded raw data.
                werte = (double[])s.Clone();
            }
            else
            {
                // Nicht geführt: ein ganzes Jahr an Stunden, alle ohne Wert.
                werte = new double[8760];
                for (int i = 0; i < werte.Length; i++) werte[i] = double.NaN;
            }
            ausgabe.Add(new KlimaReihenwerte
            {
                Reihe = reihe,
                Werte = werte,
                Gefuehrt = roh.Rohdaten && Gefuehrt(werte),
            });
        }
        return ausgabe;
    }

    /// <summary>Der Monat (0 bis 11) zu einer Jahresstunde (1 bis 8760).</summary>
    public static int MonatVonStunde(int stunde)
    {
        // Hours outside 1 to 8760 give -1 rather than an exception, so callers must check for a
        // negative month.
        if (stunde < 1 || stunde > 8760) return -1;
        // Shifts the 1-based hour to a 0-based offset so that it compares against the month
        // starts. Example: hour 744 gives t = 743 < 744, so month 0; hour 745 gives t = 744, so
        // month 1.
        int t = stunde - 1;
        for (int m = 0; m < 12; m++)
            if (t < MONATSBEGINN[m + 1]) return m;
        return -1;
    }

    /// <summary>Ein Rohwert einer Stunde zum Schlüssel der Reihe.</summary>
    internal static double? Rohstundenwert(KlimaRohstunde s, string schluessel) => schluessel switch
    {
        "ROH_Wasserdampfgehalt_g_kg" => s.Wasserdampfgehalt_g_kg,
        "ROH_Direkt_Horizontal_W_m2" => s.DirektHorizontal,
        "ROH_Ausstrahlung_W_m2" => s.Ausstrahlung,
        "ROH_Luftdruck_hPa" => s.Luftdruck_hPa,
        "ROH_Windgeschwindigkeit_m_s" => s.Windgeschwindigkeit_m_s,
        "ROH_Windrichtung_Grad" => s.Windrichtung_Grad,
        _ => null,
    };

    /// <summary>Ein Wert der Rechenspalte. Unbekannte Reihen liefern nichts, nie einen Fehler.</summary>
    private static double? Spaltenwert(SolardatenModel z, string schluessel) => schluessel switch
    {
        R_TEMPERATUR => z.Außen_Temp,
        R_LUFTFEUCHTE => z.Luftfeuchte,
        R_GLOBAL => z.Globalstrahlung,
        R_DIREKT_NORMAL => z.Direktstrahlung,
        R_DIFFUS => z.Diffusstrahlung,
        R_GEGENSTRAHLUNG => z.Gegenstrahlung,
        R_BEDECKUNG => z.Bedeckungsgrad,
        F_SUED => z.Sol_Sued,
        F_WEST => z.Sol_West,
        F_OST => z.Sol_Ost,
        F_NORD => z.Sol_Nord,
        F_SONNENWINKEL => z.Sonnenwinkel,
        _ => null,
    };

    /// <summary>Ein Stundenwert der Wetterdatei, wo sie den Kanal führt.</summary>
    internal static double? Stundenwert(TmyHourlyData s, string schluessel) => schluessel switch
    {
        R_TEMPERATUR => s.Temperature,
        R_LUFTFEUCHTE => s.Humidity,
        R_GLOBAL => s.GlobalIrradiance,
        R_DIREKT_NORMAL => s.DirectIrradiance,
        R_DIFFUS => s.DiffuseIrradiance,
        R_GEGENSTRAHLUNG => s.Gegenstrahlung,
        R_BEDECKUNG => s.Bedeckungsgrad,
        _ => null,
    };

    /// <summary>
    /// Zero-based start hour of each month in a 365-day year, with 8760 as the end of December. The
    /// gaps are the month lengths times 24, e.g. 744 = 31 × 24 and 1416 − 744 = 672 = 28 × 24, so
    /// there is no leap day.
    /// </summary>
    private static readonly int[] MONATSBEGINN =
        { 0, 744, 1416, 2160, 2880, 3624, 4344, 5088, 5832, 6552, 7296, 8016, 8760 };
}
