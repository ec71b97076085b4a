namespace WindowsFormsApplication1;

/// <summary>
/// Bildet aus einer Ecodesign-Zapfprofilklasse den Bedarfstag einer
/// Auslegung: erkennt die Klassenprofile im Katalog, ordnet einen
/// Tagesbedarf je Haushalt einer Klasse zu, bestimmt die Haushaltzahl und
/// verteilt das Klassenprofil auf die Haushalte.
/// </summary>
internal static class EcodesignVorgabetag
{
    /// <summary>
    /// Die Ecodesign-Zapfprofilklassen: Name und Qref je Wohneinheit und Tag.
    /// </summary>
    internal static readonly IReadOnlyList<EcodesignKlasse> KLASSEN =
    [
        new EcodesignKlasse("M", 5.845),
        new EcodesignKlasse("L", 11.655),
        new EcodesignKlasse("XL", 19.07),
        new EcodesignKlasse("XXL", 24.53),
    ];

    /// <summary>
    /// Hinweisschlüssel für die Grenze, von der an nicht mehr angepasst
    /// werden darf.
    /// </summary>
    internal const string HINWEIS_GRENZE = "ECODESIGN_GRENZE";

    /// <summary>
    /// Relative Toleranz beim Wiedererkennen der Klasse an ihrem Tagesbedarf.
    /// </summary>
    internal const double KLASSE_TOLERANZ = 1e-6;

    /// <summary>
    /// Die Ecodesign-Zapfprofilklasse einer Katalogzeile: die Zeile muss aus
    /// der Ecodesign-Quelle stammen, auf Wohneinheiten bezogen sein (sofern
    /// ein Bezug angegeben ist) und die Tagessumme ihrer Ereignisse muss
    /// innerhalb der Toleranz am Qref einer Klasse liegen. Sonst null.
    /// </summary>
    internal static EcodesignKlasse KlasseDerZeile(BedarfstagKatalogzeile zeile)
    {
        if (zeile == null || zeile.QuelleArt != ZapfBedarfstagquelle.Ecodesign
            || zeile.Ereignisse == null)
            return null;
        // A row with no Bezugsart is still accepted.
        if (zeile.Bezugsart.HasValue
            && zeile.Bezugsart.Value != ZapfBezugsart.Wohneinheiten)
            return null;
        double summe = 0;
        foreach (var e in zeile.Ereignisse)
            if (e != null)
                summe += e.EnergieKwh;
        foreach (var klasse in KLASSEN)
            if (Math.Abs(summe - klasse.QrefKwh) <= KLASSE_TOLERANZ * klasse.QrefKwh)
                return klasse;
        return null;
    }

    /// <summary>
    /// Die Ecodesign-Katalogzeilen des Katalogs nach Klassenname: eine Zeile
    /// je Klasse, die der Katalog enthält; bei mehreren Zeilen derselben
    /// Klasse die mit der niedrigsten Id.
    /// </summary>
    internal static System.Collections.Generic.IReadOnlyDictionary<string, BedarfstagKatalogzeile>
        Profile(System.Collections.Generic.IEnumerable<BedarfstagKatalogzeile> katalog)
    {
        var profile = new System.Collections.Generic.Dictionary<string, BedarfstagKatalogzeile>(
            System.StringComparer.Ordinal);
        if (katalog == null)
            return profile;
        foreach (var zeile in katalog)
        {
            var klasse = KlasseDerZeile(zeile);
            if (klasse == null)
                continue;
            // je Klasse die niedrigste Id des Katalogs (eine Zeile)
            if (!profile.TryGetValue(klasse.Name, out var vorhanden)
                || zeile.Id < vorhanden.Id)
                profile[klasse.Name] = zeile;
        }
        return profile;
    }

    /// <summary>
    /// Die Klasse, deren Qref dem Tagesbedarf je Haushalt am nächsten liegt.
    /// Gemessen wird der Abstand der natürlichen Logarithmen; bei gleichem
    /// Abstand gilt die höhere der beiden Klassen (die spätere in
    /// <see cref="KLASSEN"/>). Null, wenn keine Klasse verfügbar ist.
    /// </summary>
    /// <param name="verfuegbar">
    /// Im Katalog erkannte Klassennamen (null = alle).
    /// </param>
    internal static EcodesignKlasse Klasse(double tagesbedarfJeHaushaltKwh,
                                           System.Collections.Generic.ICollection<string> verfuegbar = null)
    {
        Auslegungspruefung.Positiv(tagesbedarfJeHaushaltKwh, ZapfSatz.Neu("BEGRIFF_TAGESBEDARF_JE_HAUSHALT"));
        double lg = Math.Log(tagesbedarfJeHaushaltKwh);
        EcodesignKlasse gewaehlt = null;
        double bestAbstand = double.PositiveInfinity;
        foreach (var klasse in KLASSEN)
        {
            if (verfuegbar != null && !verfuegbar.Contains(klasse.Name))
                continue;
            // Log distance compares ratios, so the M/L boundary is the geometric mean
            // √(5.845·11.655) ≈ 8.25 kWh. For example, 8 kWh goes to M.
            double abstand = Math.Abs(lg - Math.Log(klasse.QrefKwh));
            // Using <= instead of < lets a later class in KLASSEN win a tie.
            if (abstand <= bestAbstand)
            {
                bestAbstand = abstand;
                gewaehlt = klasse;
            }
        }
        return gewaehlt;
    }

    /// <summary>
    /// Die Haushaltzahl: aus den Wohneinheiten oder notfalls aus den Personen
    /// und dem Parameter Personen je Haushalt. null: ohne Angabe.
    /// </summary>
    internal static int? Haushalte(double wohneinheiten, double personen, Parametersatz ps,
                                   out bool ausPersonen)
    {
        ausPersonen = false;
        if (wohneinheiten > 0)
            return Math.Max(1, (int)Math.Ceiling(wohneinheiten - 1e-9));
        // The negated test also catches NaN.
        if (!(personen > 0))
            return null;
        double je = Auslegungspruefung.Positiv(
            ps.Wert("Zapfprofil.Ecodesign.PersonenJeHaushalt"),
            ZapfSatz.Neu("BEGRIFF_PERSONEN_JE_HAUSHALT"));
        ausPersonen = true;
        // For example, 5 persons at 2.3 per household gives 2.17, which rounds up to 3.
        return Math.Max(1, (int)Math.Ceiling(personen / je - 1e-9));
    }

    /// <summary>
    /// Der Bedarfstag der angeschlossenen Haushalte dieser Klasse: das
    /// Katalogprofil als Vorlage, auf den Tagesbedarf skaliert und auf die
    /// Haushaltzahl verteilt; Bezeichner und Herkunft bleiben.
    /// </summary>
    internal static Bedarfstag Bilden(BedarfstagKatalogzeile profil, double tagesbedarfKwh,
                                      int haushalte, ZapfSatz benennung)
    {
        if (haushalte < 1)
            throw new ZapfAuslegungException(
                ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_ECODESIGN_HAUSHALTE"));
        Auslegungspruefung.NichtNegativ(tagesbedarfKwh, ZapfSatz.Neu("BEGRIFF_TAGESBEDARF_GROESSTER"));
        var verlauf = Bedarfstag.AusKatalog(profil, 1);
        // A positive sum is required because basis divides by qd1.
        double qd1 = Auslegungspruefung.Positiv(verlauf.TagessummeKwh,
            ZapfSatz.Neu("BEGRIFF_TAGESBEDARF_PROFIL"));
        var s = verlauf.MinutenKwh;
        double n = haushalte;
        // Tagesbedarf je Haushalt im Verhältnis zur Tagessumme des Profils;
        // je Stunde wird der Anteil n - √n gleichmäßig über die Stunde
        // verteilt, der Anteil √n folgt dem Minutenverlauf des Profils.
        double basis = tagesbedarfKwh / (n * qd1);
        double root = Math.Sqrt(n);
        var ereignisse = new System.Collections.Generic.List<Zapfereignis>();
        // This reads 1440 minute values from the profile.
        for (int st = 0; st < 24; st++)
        {
            int basM = st * 60;
            double summe = 0;
            for (int i = 0; i < 60; i++)
                summe += s[basM + i];
            double mittel = summe / 60.0;
            for (int i = 0; i < 60; i++)
            {
                int minute = basM + i;
                // Over each hour the two parts add up to n times the hour's profile sum, so the
                // day totals basis·n·qd1 = tagesbedarfKwh. With n = 4, root = 2: half follows the
                // profile minute by minute, half is flattened to the hourly mean. With n = 1, n -
                // √n = 0 and the profile shape is kept unchanged.
                double kwh = basis * ((n - root) * mittel + root * s[minute]);
                // Minutes with zero demand produce no event.
                if (kwh > 0)
                    ereignisse.Add(new Zapfereignis(minute, 1, kwh));
            }
        }
        return Bedarfstag.AusEreignissen(ZapfBedarfstagquelle.Ecodesign,
            profil.Bezeichner, ereignisse, profil.Herkunft, benennung);
    }
}
