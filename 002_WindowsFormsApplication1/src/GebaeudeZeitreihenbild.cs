/*
 * Turns a building series set into chart models, CSV text and state bands for the time-series
 * view. Modell takes up to four places, collects the kinds with Arten, fetches each kind's values
 * per place (adding up load layers for SUMME and converting kW to W/m² on request), passes them
 * through Darstellung and splits them between a power axis and a °C axis. Csv follows the same
 * selection and either writes hourly columns through GebaeudeCsv or, when sorted or averaged,
 * builds the text itself in CsvRaster. Rasterstunden, Fenster and Stufen all read the same window
 * and step width from the selection, so chart and CSV average over identical steps. Zustandsband
 * reads switch series on its own and does not depend on the selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    // Zeitreihenbild eines Gebäudereihensatzes:
    // der Katalog Gruppen×Orte×Arten des Satzes → Zeitreihenmodell,
    // CSV, Zustandsband – unabhängig von der Oberfläche.

    public static class GebaeudeZeitreihenbild
    {
        /// <summary>
        /// A pseudo kind with no series of its own: Summe computes its values, Name maps it to a
        /// resource label, and Rolle maps it to GEB_NETTO.
        /// </summary>
        public const string SUMME = "summe";   // Σ der aktuellen Schichten

        /// <summary>
        /// A null set gives false, as does a set with no series in the load group.
        /// </summary>
        public static bool HatLasten(GebaeudeReihensatz s) =>
            s != null && s.Reihen.Any(r => r.Gruppe == GebaeudeReihengruppe.Lasten);

        /// <summary>
        /// Zone indices 0 to Zonen.Count-1, so three zones give [0, 1, 2]. The building position
        /// (negative place) is never included, and a null set gives an empty list.
        /// </summary>
        public static IReadOnlyList<int> Zonenorte(GebaeudeReihensatz s) =>
            s == null ? Array.Empty<int>() : Enumerable.Range(0, s.Zonen.Count).ToArray();

        public static string Ortsname(GebaeudeReihensatz s, int ort)
        {
            // A negative place or a null set gives the building label. An index past the zone list
            // is labelled by ort+1 as text, so place 5 with three zones reads "6".
            return ort < 0 || s == null
                ? WindowsFormsApplication1.MyResource.Resource.GEXP_KARTE_GEBAEUDE
                : string.Format(WindowsFormsApplication1.MyResource.Resource.GEXP_KARTE_ZONE,
                    ort < s.Zonen.Count ? s.Zonen[ort] : (ort + 1).ToString());
        }

        /// <summary>
        /// Every group other than temperatures and heating/cooling falls through to the load title.
        /// </summary>
        public static string Gruppentitel(GebaeudeReihengruppe g) =>
            g == GebaeudeReihengruppe.Temperaturen
                ? WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_GR_TEMP
                : g == GebaeudeReihengruppe.HeizungKuehlung
                    ? WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_GR_HK
                    : WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_GR_LASTEN;

        // Arten einer Gruppe über die Orte: bei Lasten zuerst die Summe
        public static IReadOnlyList<string> Arten(GebaeudeReihensatz s, GebaeudeReihengruppe g,
            IReadOnlyList<int> orte, bool aufgefaechert)
        {
            // Kinds are kept in order of first appearance across the places, and a kind found at
            // several places appears once.
            var arten = new List<string>();
            // A null set or a null place list yields an empty list rather than null.
            if (s == null || orte == null)
                return arten;
            foreach (var o in orte)
                foreach (var r in g == GebaeudeReihengruppe.Lasten
                                      ? s.Lastschichten(o, aufgefaechert)
                                      : s.Gruppe(g, o))
                    if (!arten.Contains(r.Art))
                        arten.Add(r.Art);
            // The sum goes first, but only when at least one load layer was found, so an empty
            // load group stays empty.
            if (g == GebaeudeReihengruppe.Lasten && arten.Count > 0)
                arten.Insert(0, SUMME);
            // außerhalb der Temperaturgruppe: die Temperaturarten für die
            // zweite Achse hinzusetzen
            if (g != GebaeudeReihengruppe.Temperaturen && arten.Count > 0)
                foreach (var a in Arten(s, GebaeudeReihengruppe.Temperaturen, orte, false))
                    if (IstTemperaturart(a) && !arten.Contains(a))
                        arten.Add(a);

            return arten;
        }

        // Temperatur-Arten
        public static bool IstTemperaturart(string art) =>
            art == "aussen" || art == "raum" || art == "operativ"
            || art == "strahlung" || art == "heizsoll" || art == "kuehlsoll";

        // eigene Einheitenachse °C neben der Leistungsachse
        public static bool AufZweiterAchse(GebaeudeReihengruppe g, string art) =>
            g != GebaeudeReihengruppe.Temperaturen && IstTemperaturart(art);

        // Stunden je Rasterschritt: bei Tagesmittel nach der Spaltenzahl des Bilds
        // über das gewählte Fenster
        public static int Rasterstunden(GebaeudeZeitreihenBildwahl w)
        {
            // Without daily means every step is one hour.
            if (w == null || !w.Tagesmittel)
                return 1;
            // The window is taken over an 8760-hour series whatever the real series length.
            var f = Fenster(w, 8760);
            // A second axis changes the plot's column count, so it is worked out before the step
            // width is requested.
            bool zweiAchsen = w.Arten != null
                && w.Arten.Any(a => AufZweiterAchse(w.Gruppe, a));
            int raster = WindowsFormsApplication1.Zeichnung.Pfadregel.Rasterbreite(
                f.Von, f.Bis - f.Von, 8760,
                ChartRenderer.ZeitreihenSpalten(w.Kartenform, zweiAchsen));
            // Clamped to at least 1 because Stufen advances its loop by this width.
            return Math.Max(1, raster);
        }

        // Stundenfenster der Wahl; ohne gültiges Bis die ganze Reihe
        static (int Von, int Bis) Fenster(GebaeudeZeitreihenBildwahl w, int n)
        {
            // An unset or inverted window, for example Von 0 and Bis 0, means the whole series (0,
            // n).
            if (w.Bis <= w.Von)
                return (0, n);
            // Both ends are clamped into the series and Bis is kept at or above Von: Von 8000, Bis
            // 9000 with n 8760 gives (8000, 8760).
            int von = Math.Clamp(w.Von, 0, n);
            return (von, Math.Clamp(w.Bis, von, n));
        }

        // Mittelwerte je Rasterschritt, auf das Fenster begrenzt;
        // (Beginn, Wert)-Paare
        static List<(int Beginn, double Wert)> Stufen(double[] werte, GebaeudeZeitreihenBildwahl w, int k)
        {
            var f = Fenster(w, werte.Length);
            var ausgabe = new List<(int Beginn, double Wert)>(f.Bis - f.Von);
            // Steps start on multiples of k so they line up with a fixed grid. With Von 30 and k
            // 24 the first step starts at 24 but covers only hours 30–47 and is reported as
            // beginning at 30. The last step is cut off at Bis.
            for (int b = f.Von - f.Von % k; b < f.Bis; b += k)
            {
                double summe = 0;
                int zahl = 0;
                // Non-finite hours are skipped in the mean. A step with no finite hour becomes
                // NaN, which keeps its place in the list.
                for (int i = Math.Max(b, f.Von); i < Math.Min(b + k, f.Bis); i++)
                    if (double.IsFinite(werte[i]))
                    {
                        summe += werte[i];
                        zahl++;
                    }
                ausgabe.Add((Math.Max(b, f.Von), zahl > 0 ? summe / zahl : double.NaN));
            }
            return ausgabe;
        }

        // Sortiert: die endlichen Stufenwerte absteigend als Dauerlinie
        public static double[] Darstellung(double[] werte, GebaeudeZeitreihenBildwahl w)
        {
            // Unsorted output returns the input array unchanged. The averaging width for that case
            // is passed separately to the line model.
            if (werte == null || w == null || !w.Sortiert)
                return werte;
            // Step means with NaN steps dropped, sorted high to low. Steps [3, NaN, 5, 1] become
            // [5, 3, 1], so the result is usually shorter than the hour series.
            var ausgabe = Stufen(werte, w, Rasterstunden(w))
                .Select(f => f.Wert).Where(double.IsFinite).ToList();
            ausgabe.Sort((a, b) => b.CompareTo(a));
            return ausgabe.ToArray();
        }

        // Vorgabearten einer Gruppe
        public static IReadOnlyList<string> Vorgabe(GebaeudeReihengruppe g)
        {
            // The load group has no default and gets null.
            return g == GebaeudeReihengruppe.Temperaturen
                ? new[] { "aussen", "raum", "operativ" }
                : g == GebaeudeReihengruppe.HeizungKuehlung
                    ? new[] { "heiz", "kuehl" }
                    : null;
        }

        public static GebaeudeReihe Reihe(GebaeudeReihensatz s, string art, int ort)
        {
            // Outdoor temperature is looked up by its bare key because it does not depend on the
            // place. Every other kind uses the place-specific key from Schluessel.
            return s == null ? null
                : art == "aussen" ? s.Reihe("aussen")
                : s.Reihe(GebaeudeZeitreihenCtrl.Schluessel(art, ort));
        }

        // Reihenname in der Tabelle/Zeitreihe: bei mehreren Orten ohne das
        // (schon in «Orte» stehende) Ortssuffix
        public static string Name(GebaeudeReihensatz s, string art, IReadOnlyList<int> orte)
        {
            // The sum has no series, so its label comes straight from the resources.
            if (art == SUMME)
                return WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_SUMME;
            // The first place that actually has this series supplies the name. If no place has it,
            // the kind key itself is returned.
            foreach (var o in orte ?? Array.Empty<int>())
            {
                var r = Reihe(s, art, o);
                if (r == null)
                    continue;
                string name = r.Name ?? art;
                // The zone name is stripped whenever the series' zone is a valid index, whatever
                // the number of places. "Raumtemperatur Büro" in zone "Büro" becomes
                // "Raumtemperatur". Only an exact ordinal suffix match is removed.
                if (r.Zone >= 0 && r.Zone < s.Zonen.Count)
                {
                    var suffix = " " + s.Zonen[r.Zone];
                    if (name.EndsWith(suffix, StringComparison.Ordinal))
                        name = name.Substring(0, name.Length - suffix.Length);
                }
                return name;
            }
            return art;
        }

        // Farbrolle der Arten: die Gruppen fest, die Posten nach POSTENROLLEN,
        // die übrigen Arten aus dem Serienvorrat 1–8
        static readonly Dictionary<string, Farbrolle> POSTENROLLEN =
            new Dictionary<string, Farbrolle>(StringComparer.Ordinal)
            {
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Solar)] = Farbrolle.GEB_SOLAR,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Heizung)] = Farbrolle.GEB_HEIZWAERME,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Kuehlung)] = Farbrolle.GEB_KUEHLUNG,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Personen)] = Farbrolle.GEB_P_PERSONEN,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Geraete)] = Farbrolle.GEB_P_GERAETE,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.InnereKonstant)] = Farbrolle.GEB_P_INNERE_KONSTANT,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.TransAussenwand)] = Farbrolle.GEB_P_TRANS_AUSSENWAND,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.TransDach)] = Farbrolle.GEB_P_TRANS_DACH,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.TransFensterTueren)] = Farbrolle.GEB_P_TRANS_FENSTER,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.TransErdreichUnbeheizt)] = Farbrolle.GEB_P_TRANS_ERDREICH,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.TransSonstiges)] = Farbrolle.GEB_P_TRANS_SONSTIGES,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.AustauschNachbarzonen)] = Farbrolle.GEB_P_NACHBARZONEN,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Waermebruecken)] = Farbrolle.GEB_P_WAERMEBRUECKEN,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.LueftungGrund)] = Farbrolle.GEB_P_LUEFTUNG_GRUND,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.LueftungKalender)] = Farbrolle.GEB_P_LUEFTUNG_KALENDER,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.LueftungSommerNacht)] = Farbrolle.GEB_P_LUEFTUNG_SOMMERNACHT,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.LueftungZonen)] = Farbrolle.GEB_P_LUEFTUNG_ZONEN,
                [GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.Speicher)] = Farbrolle.GEB_P_SPEICHER,
                [GebaeudeZeitreihenCtrl.Orientierungsart(GebaeudeBilanz.Orientierung.Nord)] = Farbrolle.GEB_P_SOLAR_NORD,
                [GebaeudeZeitreihenCtrl.Orientierungsart(GebaeudeBilanz.Orientierung.Ost)] = Farbrolle.GEB_P_SOLAR_OST,
                [GebaeudeZeitreihenCtrl.Orientierungsart(GebaeudeBilanz.Orientierung.Sued)] = Farbrolle.GEB_P_SOLAR_SUED,
                [GebaeudeZeitreihenCtrl.Orientierungsart(GebaeudeBilanz.Orientierung.West)] = Farbrolle.GEB_P_SOLAR_WEST,
                [GebaeudeZeitreihenCtrl.Orientierungsart(GebaeudeBilanz.Orientierung.Horizontal)] = Farbrolle.GEB_P_SOLAR_HORIZONTAL,
            };

        /// <summary>
        /// Fixed kinds come first, then the load-item table, then the general palette. Modell
        /// passes a kind's position in the combined kind list as stelle, so a kind gets the same
        /// palette color at every place.
        /// </summary>
        public static Farbrolle Rolle(string art, int stelle = 0)
        {
            switch (art)
            {
                case SUMME:
                    return Farbrolle.GEB_NETTO;
                case "aussen":
                    return Farbrolle.AUSSENTEMPERATUR;
                case "raum":
                    return Farbrolle.GEB_ZR_RAUM;
                case "strahlung":
                    return Farbrolle.GEB_ZR_STRAHLUNG;
                case "operativ":
                    return Farbrolle.GEB_ZR_OPERATIV;
                case "heizsoll":
                    return Farbrolle.GEB_ZR_HEIZSOLL;
                case "kuehlsoll":
                    return Farbrolle.GEB_ZR_KUEHLSOLL;
                case "vorlauf":
                    return Farbrolle.GEB_ZR_VORLAUF;
                case "ruecklauf":
                    return Farbrolle.GEB_ZR_RUECKLAUF;
                case "kuehlvorlauf":
                    return Farbrolle.GEB_ZR_KUEHLVORLAUF;
                case "kuehlruecklauf":
                    return Farbrolle.GEB_ZR_KUEHLRUECKLAUF;
                case "heiz":
                    return Farbrolle.GEB_HEIZWAERME;
                case "heizanf":
                    return Farbrolle.GEB_ZR_HEIZ_ANFORDERUNG;
                case "heizverf":
                    return Farbrolle.GEB_ZR_HEIZ_VERFUEGBAR;
                case "kuehl":
                    return Farbrolle.GEB_KUEHLUNG;
                case "kuehlanf":
                    return Farbrolle.GEB_ZR_KUEHL_ANFORDERUNG;
                case "kuehlverf":
                    return Farbrolle.GEB_ZR_KUEHL_VERFUEGBAR;
                // Lasten je Verlust-/Gewinnart
                case "last.solar":
                    return Farbrolle.GEB_SOLAR;
                case "last.intern":
                    return Farbrolle.GEB_INTERN;
                case "last.trans":
                    return Farbrolle.GEB_TRANSMISSION;
                case "last.lueft":
                    return Farbrolle.GEB_LUEFTUNG;
                case "last.speicher":
                    return Farbrolle.GEB_SPEICHER;
                default:
                    Farbrolle rolle;
                    // Looked up with ordinal comparison, as the table was built. A null kind skips
                    // the table and falls to the palette.
                    if (art != null && POSTENROLLEN.TryGetValue(art, out rolle))
                        return rolle;
                    Farbrolle[] serie =
                    {
                        Farbrolle.SERIE_1, Farbrolle.SERIE_2, Farbrolle.SERIE_3, Farbrolle.SERIE_4,
                        Farbrolle.SERIE_5, Farbrolle.SERIE_6, Farbrolle.SERIE_7, Farbrolle.SERIE_8
                    };
                    // Cycles through the eight series colors: stelle 10 gives 10 % 8 = 2, which is
                    // SERIE_3.
                    return serie[Math.Abs(stelle) % serie.Length];
            }
        }

        /// <summary>
        /// Setpoints and demands are drawn dashed, availabilities dotted, and everything else
        /// solid.
        /// </summary>
        public static ChartRenderer.Strichart Strich(string art) =>
            art == "heizsoll" || art == "kuehlsoll" || art == "heizanf" || art == "kuehlanf"
                ? ChartRenderer.Strichart.Gestrichelt
                : art == "heizverf" || art == "kuehlverf"
                    ? ChartRenderer.Strichart.Gepunktet : ChartRenderer.Strichart.Durchgezogen;

        // Einheit der Gruppe (jeFlaeche: kW wird zu W/m²)
        public static string Einheit(GebaeudeReihensatz s, GebaeudeReihengruppe g, bool jeFlaeche)
        {
            // Temperature groups always show °C. Power shows W/m² only when JeFlaeche holds,
            // otherwise kW.
            return g == GebaeudeReihengruppe.Temperaturen
                ? "°C" : JeFlaeche(s, jeFlaeche) ? "W/m²" : "kW";
        }

        /// <summary>
        /// Area-based output is used only when it is requested and the set has a positive usable
        /// area. A null set falls back to kW.
        /// </summary>
        static bool JeFlaeche(GebaeudeReihensatz s, bool jeFlaeche) =>
            jeFlaeche && s != null && s.NutzflaecheM2 > 0;

        // Reihenwerte je nach Darstellung: Leistungen (kW) flächenbezogen (W/m²)
        static double[] Werte(GebaeudeReihensatz s, GebaeudeReihe r, bool jeFlaeche)
        {
            // Temperature series are never converted and come back as the same array. This also
            // covers temperature kinds shown on the second axis of other groups.
            if (r.Gruppe == GebaeudeReihengruppe.Temperaturen || !JeFlaeche(s, jeFlaeche))
                return r.Werte;
            // kW to W per m² of the series' own zone area: 5 kW over 250 m² gives 5 × 1000 / 250 =
            // 20 W/m². The result is a new array.
            var faktor = 1000.0 / s.FlaecheM2(r.Zone);
            return Array.ConvertAll(r.Werte, w => w * faktor);
        }

        // Lasten-Summe der Schichten (je Ort-Satz)
        static double[] Summe(GebaeudeReihensatz s, int ort, bool aufgefaechert, bool jeFlaeche)
        {
            // Stays null when there are no layers, and the callers then skip the sum.
            double[] summe = null;
            // Each layer is converted before it is added, so an area-based sum scales each layer
            // by its own zone's area.
            foreach (var r in s.Lastschichten(ort, aufgefaechert))
            {
                var w = Werte(s, r, jeFlaeche);
                // The first layer fixes the length. Later layers are added only up to the shorter
                // of the two lengths.
                if (summe == null)
                    summe = new double[w.Length];
                // Non-finite hours are skipped, so an hour where every layer is NaN sums to 0
                // rather than NaN.
                for (int h = 0; h < Math.Min(w.Length, summe.Length); h++)
                    if (double.IsFinite(w[h]))
                        summe[h] += w[h];
            }
            return summe;
        }

        // Zeichenmodell der Zeitreihe; höchstens vier Orte
        public static Zeichenmodell Modell(GebaeudeReihensatz s,
            GebaeudeZeitreihenBildwahl w)
        {
            // Returns null when there is no set, no selection or no place.
            if (s == null || w?.Orte == null || w.Orte.Count == 0)
                return null;
            // Places past the first four are ignored.
            var orte = w.Orte.Take(4).ToList();
            var arten = Arten(s, w.Gruppe, orte, w.Aufgefaechert);
            var titel = Gruppentitel(w.Gruppe);
            var einheit = Einheit(s, w.Gruppe, w.JeFlaeche);
            // With several places the per-place series are merged through ReihenJeOrt. With one
            // place its lists are used directly.
            bool mehrere = orte.Count > 1;
            var oststreifen = new List<(string Ortsname, IReadOnlyList<ChartRenderer.Reihe> Reihen)>();
            var wesstreifen = new List<(string Ortsname, IReadOnlyList<ChartRenderer.Reihe> Reihen)>();
            for (int h = 0; h < orte.Count; h++)
            {
                var achseI = new List<ChartRenderer.Reihe>();
                var achseII = new List<ChartRenderer.Reihe>();
                for (int a = 0; a < arten.Count; a++)
                {
                    var art = arten[a];
                    // Only kinds the selection contains are drawn.
                    if (!w.Hat(art))
                        continue;
                    // Outdoor temperature is the same everywhere, so only the first place
                    // contributes it.
                    if (art == "aussen" && h > 0)
                        continue;
                    double[] werte = art == SUMME
                        ? Summe(s, orte[h], w.Aufgefaechert, w.JeFlaeche)
                        : ReiheWerte(s, art, orte[h], w);
                    // A kind missing at this place is skipped, and the other places still show it.
                    if (werte == null)
                        continue;
                    werte = Darstellung(werte, w);
                    // Temperature kinds in non-temperature groups go to the second list, which
                    // becomes the °C axis.
                    if (werte != null)
                        (AufZweiterAchse(w.Gruppe, art) ? achseII : achseI).Add(new ChartRenderer.Reihe(
                            Name(s, art, orte), werte, Rolle(art, a))
                        {
                            Luecken = true,
                            Strichart = Strich(art),
                            Breite = art == SUMME ? 2f : 0f,
                            OhneBand = h > 0
                        });
                }
                // Each place adds an entry even when its lists are empty, so both axes keep one
                // entry per place in the same order.
                oststreifen.Add((Ortsname(s, orte[h]), achseI));
                wesstreifen.Add((Ortsname(s, orte[h]), achseII));
            }
            var je = mehrere ? ChartRenderer.ReihenJeOrt(oststreifen) : oststreifen[0].Item2.ToList();
            var jeII = mehrere ? ChartRenderer.ReihenJeOrt(wesstreifen) : wesstreifen[0].Item2.ToList();
            // Lasten an einem Ort unsortiert als Schichtenstapel, die Summe
            // als eigene Linie, sofern gewählt
            if (w.Gruppe == GebaeudeReihengruppe.Lasten && !mehrere && !w.Sortiert)
            {
                // Removes any series whose name equals the sum label, which the sum gets from
                // Name. The rebuilt series keep only name, values and Ton, so the line style,
                // width and gap settings set above are dropped.
                var schichten = je.Where(r => r.Name != WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_SUMME)
                    .Select(r => new ChartRenderer.Reihe(r.Name, r.Werte, r.Ton)).ToList();
                // The sum label is passed only when the sum is selected. The temperature series of
                // the second axis are kept.
                return ChartRenderer.ZeitreihenStapelModell(titel,
                    schichten, einheit, w.Hat(SUMME) ? WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_SUMME : null,
                    w.Tagesmittel, w.Kartenform, jeII);
            }
            // Used for sorted display, for several places, and for every group except a
            // single-place load stack. The step width goes along so the renderer can average.
            return ChartRenderer.ZeitreihenLinienModell(titel, je, einheit, w.Tagesmittel,
                w.Gruppe == GebaeudeReihengruppe.Temperaturen ? 5.0 : 0, w.Kartenform, jeII,
                w.Sortiert, Rasterstunden(w));
        }

        // Zustandsband: aus den Schalter-Reihen (Wert ≠ 0) zusammenhängende
        // Abschnitte je Zustandsart, auf höchstens «spalten» Spalten des Fensters
        // aufgelöst (Spalte aktiv ⇔ eine Stunde aktiv)
        public static List<GebaeudeZustandsabschnitt> Zustandsband(GebaeudeReihensatz s,
            int ort, int von, int bis, int spalten = 400)
        {
            // Holds the sections of all three states: first all heating-period sections, then
            // summer ventilation, then comfort loss.
            var abschnitte = new List<GebaeudeZustandsabschnitt>();
            // A null set or an empty or inverted window gives no sections.
            if (s == null || bis <= von)
                return abschnitte;
            var heiz = Reihe(s, "heiz", ort);
            var lueft = Reihe(s, GebaeudeZeitreihenCtrl.Postenart(GebaeudeBilanz.Posten.LueftungSommerNacht), ort);
            // Heiz- und Kühlfahrplan als Komfortausfall
            var fahr = Reihe(s, "fahrplan", ort);
            var kfahr = Reihe(s, "kuehlfahrplan", ort);
            var schalter = new (GebaeudeZustandsart Art, Func<int, bool> Schalten)[]
            {
                (GebaeudeZustandsart.Heizzeit, h => Aktiv(heiz, h)),
                (GebaeudeZustandsart.Sommerlueftung, h => Aktiv(lueft, h)),
                (GebaeudeZustandsart.Komfortausfall, h => Aktiv(fahr, h) || Aktiv(kfahr, h)),
            };
            int dauer = bis - von;
            // At most spalten columns and at least one. Von 0, Bis 8760 and 400 columns give n =
            // 400, with column edges at von + i·8760/400: 0, 21, 43…
            int n = Math.Max(1, Math.Min(dauer, spalten));
            foreach (var (art, aktiv) in schalter)
            {
                int? beginn = null;
                // The extra pass at i = n is always inactive and closes a section that runs to the
                // end. Its start a then equals bis.
                for (int i = 0; i <= n; i++)
                {
                    // The long product keeps i·dauer from overflowing on large windows.
                    int a = von + (int)((long)i * dauer / n);
                    int b = von + (int)((long)(i + 1) * dauer / n);
                    bool an = false;
                    // A column counts as active as soon as one of its hours is. The scan stops at
                    // the first active hour.
                    if (i < n)
                        for (int h = a; h < b && !an; h++)
                            an = aktiv(h);
                    // A section runs from the first hour of its first active column up to, but not
                    // including, the first hour of the next inactive column.
                    if (an && beginn == null)
                        beginn = a;
                    else if (!an && beginn != null)
                    {
                        abschnitte.Add(new GebaeudeZustandsabschnitt(art, beginn.Value, a));
                        beginn = null;
                    }
                }
            }
            return abschnitte;
        }

        // Reihe vorhanden und zur Stunde h endlich und ungleich null
        internal static bool Aktiv(GebaeudeReihe r, int h) =>
            r?.Werte != null && h < r.Werte.Length
            && double.IsFinite(r.Werte[h]) && Math.Abs(r.Werte[h]) > 1e-9;

        // Werte einer Art am Ort, je nach Flächenbezug der Wahl
        static double[] ReiheWerte(GebaeudeReihensatz s, string art, int ort,
            GebaeudeZeitreihenBildwahl w)
        {
            // Returns null when the series or its values are missing, and Modell then skips the
            // kind.
            var r = Reihe(s, art, ort);
            return r?.Werte == null ? null : Werte(s, r, w.JeFlaeche);
        }

        public static string Csv(GebaeudeReihensatz s, GebaeudeZeitreihenBildwahl w,
            (int Von, int Bis)? fenster, Energieeinheit energie, string projekt = "", string lauf = "")
        {
            // eine Spalte je Art je Ort; sortiert oder gerastert über CsvRaster
            if (s == null || (w?.Orte == null || w.Orte.Count == 0))
                return "";
            // Sorted or averaged output goes to CsvRaster, which ignores the hour window, the
            // energy unit, the project and the run.
            if (w.Sortiert || Rasterstunden(w) > 1)
                return CsvRaster(s, w);
            if (energie == null)
                energie = Energieeinheit.Vorgabe;
            // Same rule as Modell: only the first four places are used.
            var orte = w.Orte.Take(4).ToList();
            bool mehrere = orte.Count > 1;
            bool flaeche = JeFlaeche(s, w.JeFlaeche);
            var csvsatz = new GebaeudeZeitreihensatz
            {
                Gebaeude = s.Gebaeude, Projekt = projekt ?? "", Lauf = lauf ?? "",
                NutzflaecheM2 = s.NutzflaecheM2
            };
            var optionen = new GebaeudeCsvOptionen { Raster = GebaeudeCsvRaster.Stunde };
            if (fenster.HasValue && fenster.Value.Bis > fenster.Value.Von)
            {
                // Stundenfenster in 1-basierte Tage; Bis ist exklusiv
                optionen.Zeitraum = GebaeudeCsvZeitraum.VonBis;
                // Hours become 1-based days clamped to 1–365, with the last day kept at or after
                // the first. Hours 30–48 (Bis exclusive) give day 30/24+1 = 2 to day 47/24+1 = 2.
                optionen.VonTag = Math.Clamp(fenster.Value.Von / 24 + 1, 1, 365);
                optionen.BisTag = Math.Clamp((fenster.Value.Bis - 1) / 24 + 1,
                    optionen.VonTag, 365);
            }
            // Places form the outer loop, so the columns are grouped by place.
            foreach (var o in orte)
                foreach (var art in Arten(s, w.Gruppe, orte, w.Aufgefaechert))
                {
                    // Outdoor temperature is written once, for the first place only.
                    if (!w.Hat(art) || (art == "aussen" && o != orte[0]))
                        continue;
                    bool temp = w.Gruppe == GebaeudeReihengruppe.Temperaturen
                        || IstTemperaturart(art);
                    // The sum is built in raw kW here and converted below with the factor of place
                    // o.
                    double[] roh = art == SUMME
                                ? Summe(s, o, w.Aufgefaechert, false)
                                : Reihe(s, art, o)?.Werte;
                    if (roh == null)
                        continue;
                    double faktor;
                    string einheit;
                    if (temp)
                    {
                        faktor = 1;
                        einheit = "°C";
                    }
                    else
                    {
                        // The area factor uses the area of the current place, through the same
                        // 1000/m² conversion as Werte.
                        faktor = flaeche ? 1000.0 / s.FlaecheM2(o) : 1;
                        einheit = flaeche ? "W/m²" : "kW";
                    }
                    // A factor of 1 reuses the raw array unchanged.
                    double[] werte = faktor == 1 ? roh : Array.ConvertAll(roh, x => x * faktor);
                    // With several places each column name gets the place label, except outdoor
                    // temperature.
                    string name = Name(s, art, orte) + (mehrere && art != "aussen"
                        ? " · " + Ortsname(s, o) : "");
                    // The identifier pairs kind and place, for example "raum@1". It names the
                    // column in the option list, and GebaeudeCsv.Text receives that list.
                    string id = art + "@" + o;
                    csvsatz.Reihen.Add(new GebaeudeCsvReihe(id, name, temp
                        ? GebaeudeReihenart.Temperatur : GebaeudeReihenart.Leistung, werte)
                    {
                        EinheitFest = einheit
                    });
                    optionen.Reihen.Add(id);
                }
            // Returns an empty string when no selected kind had values.
            return optionen.Reihen.Count == 0 ? "" : GebaeudeCsv.Text(csvsatz, optionen);
        }

        // Stundenwerte als Mittelwerte je Rasterschritt oder, sortiert,
        // als absteigende Rangreihe
        static string CsvRaster(GebaeudeReihensatz s, GebaeudeZeitreihenBildwahl w)
        {
            // The same step width the chart uses, so CSV rows match the chart's steps.
            int k = Rasterstunden(w);
            var orte = w.Orte.Take(4).ToList();
            bool mehrere = orte.Count > 1;
            // A default option set, used only for its separator and number culture.
            var csv = new GebaeudeCsvOptionen();
            string sep = csv.TrennzeichenText;
            var spalten = new List<(string Name, double[] Werte)>();
            foreach (var o in orte)
                foreach (var art in Arten(s, w.Gruppe, orte, w.Aufgefaechert))
                {
                    if (!w.Hat(art) || (art == "aussen" && o != orte[0]))
                        continue;
                    // Unlike Csv, the area conversion is applied before averaging, through Werte
                    // or Summe.
                    double[] stunden = art == SUMME
                        ? Summe(s, o, w.Aufgefaechert, w.JeFlaeche)
                        : (Reihe(s, art, o) is { Werte: { } } r
                             ? Werte(s, r, w.JeFlaeche) : null);
                    if (stunden == null)
                        continue;
                    string einheit = w.Gruppe == GebaeudeReihengruppe.Temperaturen || IstTemperaturart(art)
                        ? "°C"
                        : (JeFlaeche(s, w.JeFlaeche) ? "W/m²" : "kW");
                    string name = Name(s, art, orte) + (mehrere && art != "aussen"
                        ? " · " + Ortsname(s, o) : "");
                    // Unsorted columns keep NaN steps so every column stays aligned with the step
                    // starts. Sorted columns drop them and can differ in length.
                    var werte = w.Sortiert
                        ? Darstellung(stunden, w)
                        : Stufen(stunden, w, k).Select(f => f.Wert).ToArray();
                    // The header cell holds name and unit, for example "Raumtemperatur [°C]",
                    // escaped against the separator.
                    spalten.Add((ZeitreihenCsv.Entschaerft(name + " [" + einheit + "]",
                        sep), werte));
                }
            if (spalten.Count == 0)
                return "";
            // Stufenbeginne aus einer Beispielreihe (alle Reihen teilen die Fenstergröße)
            var beginne = Stufen(new double[8760], w, k).Select(f => f.Beginn).ToList();
            // In sorted mode the longest column sets the row count, and shorter columns get empty
            // cells at the bottom.
            int zeilen = w.Sortiert ? spalten.Max(x => x.Werte.Length) : beginne.Count;
            var ausgabe = new StringBuilder(1024);
            // The window is labelled from its first hour to its last included hour, Bis-1. Without
            // a valid window the whole-year label is used.
            string zeitraum = w.Bis > w.Von
                ? Zeitachse.Datum(w.Von) + " – " + Zeitachse.Datum(w.Bis - 1)
                : WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_GEMEINJAHR_CSV;
            // The header shows the averaging width k when steps are longer than an hour.
            string raster = k > 1
                ? string.Format(WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_CSV_MITTEL, k)
                : WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_STUNDENWERTE;
            // Kopfzeile: Gruppe, ggf. sortiert, Raster und Zeitraum
            ausgabe.Append("# ").Append(ZeitreihenCsv.Entschaerft(Gruppentitel(w.Gruppe)
                + (w.Sortiert ? " · " + WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_SORTIERT_CSV : "")
                + " · " + raster + " · " + zeitraum, sep)).Append("\r\n");
            if (w.Sortiert)
            {
                ausgabe.Append(WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_CSV_RANG).Append(sep)
                    .Append(WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_CSV_ANTEIL).Append(" [%]");
            }
            else
                ausgabe.Append(WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_CSV_BEGINN).Append(sep)
                    .Append(WindowsFormsApplication1.MyResource.Resource.GEXP_ZR_CSV_STUNDE);
            foreach (var (name, _) in spalten)
                ausgabe.Append(sep).Append(name);
            ausgabe.Append("\r\n");
            for (int z = 0; z < zeilen; z++)
            {
                // Sorted rows carry a 1-based rank and a share from 0 to 100 %: five rows give 0,
                // 25, 50, 75 and 100. A single row gets 0.
                if (w.Sortiert)
                    ausgabe.Append((z + 1).ToString(CultureInfo.InvariantCulture))
                        .Append(sep)
                        .Append((zeilen > 1 ? 100.0 * z / (zeilen - 1) : 0).ToString("0.0##",
                            csv.Zahlkultur));
                else
                    ausgabe.Append(ZeitreihenCsv.Entschaerft(Zeitachse.Datum(beginne[z]),
                        sep)).Append(sep).Append(beginne[z].ToString(CultureInfo.InvariantCulture));
                foreach (var (_, werte) in spalten)
                {
                    ausgabe.Append(sep);
                    // Missing or non-finite values leave the cell empty while still writing the
                    // separator, so the columns stay in line.
                    if (z < werte.Length && double.IsFinite(werte[z]))
                        ausgabe.Append(werte[z].ToString("0.0##", csv.Zahlkultur));
                }
                // Rows end with CRLF, like the header lines above.
                ausgabe.Append("\r\n");
            }
            return ausgabe.ToString();
        }
    }
}
