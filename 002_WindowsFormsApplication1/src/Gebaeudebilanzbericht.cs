/*
 * Builds the building-balance parts of the energy report: an annual table, a monthly table, an
 * envelope table, a summary sentence and a set of diagrams, all from a GebaeudeBilanz fetched
 * through Gebaeudebilanzsammlung. Only results flagged IstVdi6007 get a balance. Each table
 * builder accepts a list of named balances and has a single-balance overload that passes a null
 * name, so no object name row is drawn. Stammtafel collects every object of the base variant and
 * chooses between those two forms. Schreiben writes one building's parts into a Word document in a
 * fixed order.
 */
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Berichtsbausteine W8 bis W12 des energetischen Nachweises: Jahres-,
    /// Monats- und Hüllentafeln, Kennzahlsatz und Diagramme.
    /// </summary>
    internal static class Gebaeudebilanzbericht
    {
        /// <summary>
        /// Pixel size at which Schreiben places every diagram.
        /// </summary>
        internal const int BILD_BREITE = 620;
        internal const int BILD_HOEHE = 207;

        internal static GebaeudeBedarfErgebnis Ergebnis(VariantenDaten stamm, int idGebaeude)
            => Gebaeudebilanzsammlung.Ergebnis(stamm, idGebaeude);

        /// <summary>
        /// Returns null both for non-VDI 6007 buildings and when no result exists for the building
        /// ID.
        /// </summary>
        internal static GebaeudeBilanz Bilanz(VariantenDaten stamm,
                                              ErgebnisGebaeudeModel g)
            => g == null || !g.IstVdi6007 ? null : Ergebnis(stamm, g.ID_Gebaeude)?.Bilanz;

        /// <summary>
        /// Falls back to the resource key itself, so a missing entry shows the key in the report.
        /// </summary>
        private static string T(string name, System.Globalization.CultureInfo kultur)
            => WindowsFormsApplication1.MyResource.Resource.ResourceManager
                .GetString(name, kultur) ?? name;

        internal static string Postenname(GebaeudeBilanz.Posten p,
                                          System.Globalization.CultureInfo kultur)
            => T(Postenressource(p), kultur);

        /// <summary>
        /// Every Posten not listed explicitly, including any value added later, falls through to
        /// the storage label.
        /// </summary>
        internal static string Postenressource(GebaeudeBilanz.Posten p) => p switch
        {
            GebaeudeBilanz.Posten.Solar => "GBB_SIM_P_SOLAR",
            GebaeudeBilanz.Posten.Personen => "GBB_SIM_P_PERSONEN",
            GebaeudeBilanz.Posten.Geraete => "GBB_W8_P_GERAETE",
            GebaeudeBilanz.Posten.InnereKonstant => "GBB_W8_P_INNERE_KONST",
            GebaeudeBilanz.Posten.Heizung => "GBB_SIM_P_HEIZ",
            GebaeudeBilanz.Posten.TransAussenwand => "GBB_SIM_P_TRANS_WAND",
            GebaeudeBilanz.Posten.TransDach => "GBB_SIM_P_TRANS_DACH",
            GebaeudeBilanz.Posten.TransFensterTueren => "GBB_SIM_P_TRANS_FENSTER",
            GebaeudeBilanz.Posten.TransErdreichUnbeheizt => "GBB_SIM_P_TRANS_BODEN",
            GebaeudeBilanz.Posten.TransSonstiges => "GBB_W8_P_TRANS_SONST",
            GebaeudeBilanz.Posten.AustauschNachbarzonen => "GBB_W8_P_NACHBAR",
            GebaeudeBilanz.Posten.Waermebruecken => "GBB_W8_P_WB",
            GebaeudeBilanz.Posten.LueftungGrund => "GBB_W8_P_LUEFT_GRUND",
            GebaeudeBilanz.Posten.LueftungKalender => "GBB_W8_P_LUEFT_KAL",
            GebaeudeBilanz.Posten.LueftungSommerNacht => "GBB_W8_P_SOMMER_NACHT",
            GebaeudeBilanz.Posten.LueftungZonen => "GBB_W8_P_LUEFT_ZONEN",
            GebaeudeBilanz.Posten.Kuehlung => "GBB_SIM_P_KUEHLUNG",
            _ => "GBB_SIM_P_SPEICHER",
        };

        /// <summary>
        /// NaN values print as a dash instead of "NaN".
        /// </summary>
        private static string Zahl0(double v, System.Globalization.CultureInfo k)
            => double.IsNaN(v) ? "—" : v.ToString("N0", k);
        private static string Zahl1(double v, System.Globalization.CultureInfo k)
            => double.IsNaN(v) ? "—" : v.ToString("N1", k);

        // ------------------------------------------------------------
        // W8 Jahresbilanz
        // ------------------------------------------------------------
        internal static Berichtstabelle Jahrestafel(GebaeudeBilanz b,
                                                    System.Globalization.CultureInfo k)
            => Jahrestafel(new (string, GebaeudeBilanz)[] { (null, b) }, k);

        /// <summary>
        /// Four columns: item, kWh, kWh per m² and share. For each object it writes an optional
        /// name row, then a loss group and then a gain group, each with a header row carrying the
        /// group sum.
        /// </summary>
        internal static Berichtstabelle Jahrestafel(System.Collections.Generic.IReadOnlyList<(string Name, GebaeudeBilanz B)> liste,
                                                    System.Globalization.CultureInfo k)
        {
            // Widths 4200, 1700, 1700 and 1300 give four columns, which matches the 4 passed to
            // Namenszeile below.
            var t = new Berichtstabelle().Feste(new[] { 4200, 1700, 1700, 1300 });
            t.MitKopf(
                Zellen.Kopf(T("GBB_W8_B_SP_POSTEN", k)),
                Zellen.Kopf(T("GBB_W8_B_SP_KWH", k), Tabellenausrichtung.Mitte),
                Zellen.Kopf(T("GBB_W8_B_SP_KWHM2", k), Tabellenausrichtung.Mitte),
                Zellen.Kopf(T("GBB_W8_B_SP_ANTEIL", k), Tabellenausrichtung.Mitte));
            foreach ((string name, GebaeudeBilanz b) in liste)
            {
                Namenszeile(t, name, 4);
                // False comes first, so losses are listed before gains.
                foreach (bool gewinn in new[] { false, true })
                {
                    // Art vor Höhe, leere Zeilen aus (W8 §1.1 Teil 5).
                    var tafel = System.Linq.Enumerable.ToList(
                        System.Linq.Enumerable.Where(
                            System.Linq.Enumerable.Cast<GebaeudeBilanz.Posten>(
                                System.Enum.GetValues(typeof(GebaeudeBilanz.Posten))),
                            p => GebaeudeBilanz.IstGewinn(p) == gewinn
                                 && System.Math.Abs(b.JahrKwh(p)) >= 0.5));
                    // The sum covers only the items that passed the 0.5 kWh filter. For example,
                    // items of 1000 and 3000 kWh give a sum of 4000, shares of 25 % and 75 %, and
                    // a header share of 100 %.
                    double summe = System.Linq.Enumerable.Sum(tafel, b.JahrKwh);
                    t.Zeile(new[] {
                        Zellen.Text(T(gewinn ? "GBB_W8_GEWINNE" : "GBB_W8_VERLUSTE", k),
                                    Tabellenausrichtung.Links, Tabellenrolle.Gruppe, true,
                                    Tabellenhinterlegung.Kopf),
                        Zellen.Zahl(Zahl0(summe, k), summe, "N0",
                                    Tabellenrolle.Gruppe, true, Tabellenhinterlegung.Kopf),
                        Zellen.Zahl(Zahl1(b.JeM2(summe), k), b.JeM2(summe), "N1",
                                    Tabellenrolle.Gruppe, true, Tabellenhinterlegung.Kopf),
                        Zellen.Zahl(summe > 0 ? "100 %" : "—", summe > 0 ? 100 : null,
                                    "N0", Tabellenrolle.Gruppe, true, Tabellenhinterlegung.Kopf),
                    }, Tabellenrolle.Gruppe);
                    foreach (GebaeudeBilanz.Posten p in tafel)
                    {
                        double w = b.JahrKwh(p);
                        // A sum of zero or below leaves the share null, shown as a dash, which
                        // avoids dividing by zero.
                        double? anteil = summe > 0 ? 100 * w / summe : null;
                        t.Zeile(new[] {
                            Zellen.Text(Postenname(p, k)),
                            Zellen.Zahl(Zahl0(w, k), w, "N0"),
                            Zellen.Zahl(Zahl1(b.JeM2(w), k), b.JeM2(w), "N1"),
                            Zellen.Zahl(anteil is double a ? a.ToString("N0", k) + " %" : "—",
                                        anteil, "N0"),
                        });
                        // W8 §5: Sonnenstand davon.
                        if (p == GebaeudeBilanz.Posten.Solar)
                        {
                            // The orientation sub-rows appear directly beneath the solar row they
                            // break down.
                            Orientierungszeilen(t, b, k);
                        }
                    }
                }
            }
            return t;
        }

        private static void Orientierungszeilen(Berichtstabelle t, GebaeudeBilanz b,
                                                System.Globalization.CultureInfo k)
        {
            // Writes one indented sub-row per orientation with at least 0.5 kWh; the share column
            // stays a dash because these rows are not part of the group sum.
            foreach (GebaeudeBilanz.Orientierung o in GebaeudebilanzAuskunft.ORIENTIERUNGEN)
            {
                double w = b.JahrKwh(o);
                if (System.Math.Abs(w) < 0.5)
                {
                    continue;
                }
                // Any orientation other than the four named ones is labelled horizontal.
                string name = T(o switch
                {
                    GebaeudeBilanz.Orientierung.Nord => "GBB_W8_ORI_NORD",
                    GebaeudeBilanz.Orientierung.Ost => "GBB_W8_ORI_OST",
                    GebaeudeBilanz.Orientierung.Sued => "GBB_W8_ORI_SUED",
                    GebaeudeBilanz.Orientierung.West => "GBB_W8_ORI_WEST",
                    _ => "GBB_W8_ORI_HORIZONTAL",
                }, k);
                t.Zeile(new[] {
                    Zellen.Text("   " + string.Format(k,
                        T("GBB_SIM_P_SOLAR_DAVON", k), name)),
                    Zellen.Zahl(Zahl0(w, k), w, "N0"),
                    Zellen.Zahl(Zahl1(b.JeM2(w), k), b.JeM2(w), "N1"),
                    Zellen.Text("—"), // Anteil entfällt für den Unterposten
                });
            }
        }

        // ------------------------------------------------------------
        // W9 Monatsbilanz
        // ------------------------------------------------------------
        internal static Berichtstabelle Monatstafel(GebaeudeBilanz b,
                                                    System.Globalization.CultureInfo k)
            => Monatstafel(new (string, GebaeudeBilanz)[] { (null, b) }, k);

        internal static Berichtstabelle Monatstafel(System.Collections.Generic.IReadOnlyList<(string Name, GebaeudeBilanz B)> liste,
                                                    System.Globalization.CultureInfo k)
        {
            // One item column, twelve month columns and one year column make 14 columns, which
            // matches the 14 passed to Namenszeile.
            var breiten = new System.Collections.Generic.List<int> { 1700 };
            breiten.AddRange(System.Linq.Enumerable.Repeat(560, 12));
            breiten.Add(800);
            var t = new Berichtstabelle().Feste(breiten.ToArray());
            var kopf = new System.Collections.Generic.List<Tabellenzelle>
            {
                Zellen.Kopf(T("GBB_W8_B_SP_POSTEN", k)),
            };
            kopf.AddRange(System.Linq.Enumerable.Select(GebaeudebilanzAuskunft.Monatsnamen(k),
                m => Zellen.Kopf(m, Tabellenausrichtung.Mitte)));
            kopf.Add(Zellen.Kopf(T("GBB_W8_B_SP_JAHR", k), Tabellenausrichtung.Mitte));
            t.MitKopf(kopf);
            foreach ((string name, GebaeudeBilanz b) in liste)
            {
                Namenszeile(t, name, 14);
                foreach (GebaeudebilanzAuskunft.Bilanzart art in GebaeudebilanzAuskunft.ARTEN)
                {
                    // Yields twelve monthly values for the balance type, in the same order as the
                    // month headers.
                    double[] monate = GebaeudebilanzAuskunft.Monate(b, art, false);
                    // A type whose every month is below 0.5 in magnitude gets no row.
                    if (System.Linq.Enumerable.All(monate,
                            x => System.Math.Abs(x) < 0.5))
                    {
                        continue; // leere Zeilen aus (§1.1 Teil 5)
                    }
                    var zeile = new System.Collections.Generic.List<Tabellenzelle>
                    {
                        Zellen.Text(T(ArtSchluessel(art), k)),
                    };
                    zeile.AddRange(System.Linq.Enumerable.Select(monate,
                        x => Zellen.Zahl(Zahl0(x, k), x, "N0")));
                    // The year cell is the sum of the twelve shown monthly values, printed bold.
                    zeile.Add(Zellen.Zahl(Zahl0(System.Linq.Enumerable.Sum(monate), k),
                                          System.Linq.Enumerable.Sum(monate), "N0",
                                          Tabellenrolle.Keine, true));
                    t.Zeile(zeile);
                }
            }
            return t;
        }

        private static string ArtSchluessel(GebaeudebilanzAuskunft.Bilanzart a) => a switch
        {
            GebaeudebilanzAuskunft.Bilanzart.Solar => "GBB_W8_ART_SOLAR",
            GebaeudebilanzAuskunft.Bilanzart.Intern => "GBB_W8_ART_INTERN",
            GebaeudebilanzAuskunft.Bilanzart.Heizwaerme => "GBB_W8_ART_HEIZ",
            GebaeudebilanzAuskunft.Bilanzart.Transmission => "GBB_W8_ART_TRANS",
            GebaeudebilanzAuskunft.Bilanzart.Lueftung => "GBB_W8_ART_LUEFT",
            GebaeudebilanzAuskunft.Bilanzart.Nachtauskuehlung => "GBB_W8_ART_NACHT",
            GebaeudebilanzAuskunft.Bilanzart.Kuehlung => "GBB_W8_ART_KUEHL",
            _ => "GBB_W8_ART_SPEICHER",
        };

        // ------------------------------------------------------------
        // W10 Hüllentafel
        // ------------------------------------------------------------
        internal static Berichtstabelle Huelletafel(GebaeudeBilanz b,
                                                    System.Globalization.CultureInfo k)
            => Huelletafel(new (string, GebaeudeBilanz)[] { (null, b) }, k);

        internal static Berichtstabelle Huelletafel(System.Collections.Generic.IReadOnlyList<(string Name, GebaeudeBilanz B)> liste,
                                                    System.Globalization.CultureInfo k)
        {
            // Four columns, which matches the 4 passed to Namenszeile below.
            var t = new Berichtstabelle().Feste(new[] { 3600, 1900, 1900, 1500 });
            t.MitKopf(
                Zellen.Kopf(T("GBB_W8_B_SP_ART", k)),
                Zellen.Kopf(T("GBB_W8_B_SP_FLAECHE", k), Tabellenausrichtung.Mitte),
                Zellen.Kopf(T("GBB_W8_B_SP_U", k), Tabellenausrichtung.Mitte),
                Zellen.Kopf(T("GBB_W8_B_SP_HT", k), Tabellenausrichtung.Mitte));
            foreach ((string name, GebaeudeBilanz b) in liste)
            {
                Namenszeile(t, name, 4);
                var huelle = GebaeudebilanzAuskunft.Huelle(b);
                foreach (GebaeudebilanzAuskunft.Huellzeile z in huelle)
                {
                    // A missing mean U value prints as a dash and stores null as the cell value.
                    t.Zeile(new[] {
                        Zellen.Text(Huellartname(z.Art, k)),
                        Zellen.Zahl(Zahl0(z.FlaecheM2, k), z.FlaecheM2, "N0"),
                        Zellen.Zahl(z.UMittel is double u ? u.ToString("N2", k) : "—",
                                    z.UMittel, "N2"),
                        Zellen.Zahl(Zahl0(z.HtWk, k), z.HtWk, "N0"),
                    });
                }
                // The total row shows the summed area, the summed HtWk and their ratio as an
                // area-weighted mean U. For example, HtWk 500 over 1000 m² gives 0.50; with zero
                // area the ratio is a dash.
                double flaeche = System.Linq.Enumerable.Sum(huelle, z => z.FlaecheM2);
                double ht = System.Linq.Enumerable.Sum(huelle, z => z.HtWk);
                t.Zeile(new[] {
                    Zellen.Text(T("GBB_W8_B_GESAMT", k), Tabellenausrichtung.Links,
                                Tabellenrolle.Gruppe, true),
                    Zellen.Zahl(Zahl0(flaeche, k), flaeche, "N0", Tabellenrolle.Gruppe, true),
                    Zellen.Zahl(flaeche > 0 ? (ht / flaeche).ToString("N2", k) : "—",
                                flaeche > 0 ? ht / flaeche : null, "N2", Tabellenrolle.Gruppe, true),
                    Zellen.Zahl(Zahl0(ht, k), ht, "N0", Tabellenrolle.Gruppe, true),
                }, Tabellenrolle.Gruppe);
            }
            return t;
        }

        /// <summary>
        /// A null name writes nothing; that is how the single-object forms suppress the row. A
        /// blank name shows as a dash. The remaining cells are empty header-shaded cells, so the
        /// row spans the table, and spalten must equal the table's column count.
        /// </summary>
        private static void Namenszeile(Berichtstabelle t, string name, int spalten)
        {
            if (name == null)
            {
                return;
            }
            var zellen = new System.Collections.Generic.List<Tabellenzelle>
            {
                Zellen.Text(string.IsNullOrWhiteSpace(name) ? "—" : name,
                            Tabellenausrichtung.Links, Tabellenrolle.Gruppe, true,
                            Tabellenhinterlegung.Kopf),
            };
            for (int i = 1; i < spalten; i++)
            {
                zellen.Add(Zellen.Text("", Tabellenausrichtung.Links, Tabellenrolle.Gruppe,
                                       true, Tabellenhinterlegung.Kopf));
            }
            t.Zeile(zellen, Tabellenrolle.Gruppe);
        }

        /// <summary>Alle Objekte in Projektreihenfolge; Objekte ohne
        /// Simulationsbilanz entfallen.</summary>
        internal static System.Collections.Generic.IReadOnlyList<(string Name, GebaeudeBilanz B)>
            Alle(VariantenDaten stamm)
            => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(
                System.Linq.Enumerable.Select(ProjektbeschreibungBaustein.GebaeudeZeilen(stamm),
                    g => (Name: g.Gebaeudename ?? "", B: Bilanz(stamm, g))),
                x => x.B != null));

        /// <summary>Stammtafel mit den vorhandenen Objekten; ohne Stamm oder ohne
        /// Objekt eine leere Tafel mit Grund.</summary>
        internal static Berichtstabelle Stammtafel(VariantenDaten stamm,
                                                   System.Globalization.CultureInfo k,
                                                   System.Func<System.Collections.Generic.IReadOnlyList<(string, GebaeudeBilanz)>,
                                                       System.Globalization.CultureInfo, Berichtstabelle> bau)
        {
            // Each early return produces an empty table carrying the resource key of the reason.
            if (stamm == null)
            {
                return Berichtstabellen.Leer("BV_GRUND_KEIN_STAMM", k);
            }
            var liste = Alle(stamm);
            if (liste.Count == 0)
            {
                return Berichtstabellen.Leer("BV_GRUND_KEIN_VDI6007", k);
            }
            // With exactly one object the list is rebuilt with a null name so the builder draws no
            // name row.
            if (liste.Count == 1)
            {
                // Bei einem Objekt keine Objektnamenzeilen.
                return bau(new (string, GebaeudeBilanz)[] { (null, liste[0].B) }, k);
            }
            return bau(liste, k);
        }

        /// <summary>
        /// Matches the envelope kind strings exactly, case included; any other string gets the
        /// "other" label.
        /// </summary>
        internal static string Huellartname(string art, System.Globalization.CultureInfo k)
            => art switch
            {
                "fenster" => T("GBB_SIM_ART_FENSTER", k),
                "dach" => T("GBB_SIM_ART_DACH", k),
                "wand" => T("GBB_SIM_ART_WAND", k),
                "erdreich" => T("GBB_SIM_ART_ERDREICH", k),
                _ => T("GBB_W8_ART_SONSTIGES", k),
            };

        // ------------------------------------------------------------
        // W11 Kennzahlsatz
        // ------------------------------------------------------------
        internal static string Kennzahlsatz(GebaeudeBedarfErgebnis e,
                                            System.Globalization.CultureInfo k)
            => string.Format(k, T("GBB_W8_B_UNTER", k),
                e.Bilanz.UntertemperaturKh.ToString("N0", k),
                (e.KomfortProzent is double v ? v.ToString("N1", k) + " %" : "—"),
                (e.BetriebsstundenHeizungH is int bh ? bh.ToString("N0", k) : "—"),
                1.0.ToString("0.#", k));

        // ------------------------------------------------------------
        // W12 Diagramme
        // ------------------------------------------------------------
        internal static System.Collections.Generic.IEnumerable<Zeichenmodell> Bilder(
            GebaeudeBedarfErgebnis e, System.Globalization.CultureInfo k)
        {
            // With no result or no balance the sequence is empty. Otherwise the annual and monthly
            // diagrams are always yielded, and the daily and overtemperature diagrams only when
            // their builders return a model.
            GebaeudeBilanz b = e?.Bilanz;
            if (b == null)
            {
                yield break;
            }
            yield return GebaeudebilanzAuskunft.JahrModell(b, false, T("GBB_W8_T_JAHR", k));
            yield return GebaeudebilanzAuskunft.MonatModell(b, false, e.AussentemperaturC, k,
                T("GBB_W8_T_MONAT", k), null, false);
            Zeichenmodell tag = GebaeudebilanzAuskunft.TagModell(b, false, e.AussentemperaturC, k, null);
            if (tag != null)
            {
                yield return tag;
            }
            Zeichenmodell ueber = GebaeudebilanzAuskunft.UebertemperaturModell(b, k,
                T("GBB_W8_T_UEBER", k));
            if (ueber != null)
            {
                yield return ueber;
            }
        }

        // ------------------------------------------------------------
        // Word-Ausgabe
        // ------------------------------------------------------------
        internal static void Schreiben(WordKontext k, VariantenDaten stamm, ErgebnisGebaeudeModel g)
        {
            // Non-VDI 6007 buildings and buildings without a balance write nothing, not even
            // headings.
            if (g == null || !g.IstVdi6007)
            {
                return;
            }
            GebaeudeBedarfErgebnis e = Ergebnis(stamm, g.ID_Gebaeude);
            if (e?.Bilanz == null)
            {
                return;
            }
            // Each heading is written immediately before its table, then the summary note, then
            // the diagrams, so this order sets the document layout.
            System.Globalization.CultureInfo kultur = k.Kultur;
            k.TextRoh(T("GBB_W8_B_BILANZ", kultur));
            k.Fuege(WordTabellenschreiber.Direkt(k, Jahrestafel(e.Bilanz, kultur)));
            k.TextRoh(T("GBB_W8_B_MONATSBILANZ", kultur));
            k.Fuege(WordTabellenschreiber.Direkt(k, Monatstafel(e.Bilanz, kultur)));
            k.TextRoh(T("GBB_W8_B_HUELLE", kultur));
            k.Fuege(WordTabellenschreiber.Direkt(k, Huelletafel(e.Bilanz, kultur)));
            k.HinweisRoh(Kennzahlsatz(e, kultur));
            foreach (Zeichenmodell bild in Bilder(e, kultur))
            {
                // Null models are skipped so k.Bild never receives one.
                if (bild != null)
                {
                    k.Bild(bild, BILD_BREITE, BILD_HOEHE);
                }
            }
        }
    }
}
