using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Die Widerstände, zwischen denen ein Bauteil liegt, und wie verlässlich der Rechengang
    /// ist, der auf sie gestützt wird. Rechengang DIN EN ISO 13786:2017-08, C.3.1 und 9.3.</summary>
    public sealed record Abschnittsgrenzen(double RT_Oben_M2KW, double RT_Unten_M2KW)
    {
        /// <summary>Der Wärmedurchgangswiderstand als Mittel aus oberem und unterem Grenzwert.</summary>
        public double RT_M2KW => (RT_Oben_M2KW + RT_Unten_M2KW) / 2;

        /// <summary>E_f, der relative Fehler von RT_M2KW; 0, wenn RT_M2KW nicht positiv ist.</summary>
        public double Fehlerschranke =>
            RT_M2KW > 0 ? (RT_Oben_M2KW - RT_Unten_M2KW) / (2 * RT_M2KW) : 0;

        /// <summary>Ob E_f die Grenze von 0,20 überschreitet.</summary>
        public bool FehlerschrankeUeberschritten => Fehlerschranke > 0.20 + 1e-12;
    }

    /// <summary>Inhomogene Schichten: DIN EN ISO 13786:2017-08, C.3.1 und 9.3.
    ///
    /// <para>Ein Bauteil ist inhomogen, wo eine Zeile einem Abschnitt gehört. Die Zeilen einer
    /// Ebene werden dann mit den Flächenanteilen ihrer Abschnitte zu einer Ersatzschicht
    /// zusammengefasst; homogene Ebenen bleiben, wie sie sind.</para></summary>
    public static class InhomogeneSchichten
    {
        /// <summary>Wie genau die Flächenanteile der Abschnitte zusammen 1 ergeben müssen.</summary>
        public const double ANTEIL_TOLERANZ = 0.01;

        /// <summary>Die Grenze für die Fehlerschranke E_f.</summary>
        public const double FEHLERSCHRANKE_GRENZE = 0.20;

        /// <summary>»Inhomogen« heißt: mindestens eine ausgefüllte Zeile gehört einem Abschnitt.</summary>
        public static bool Inhomogen(BauteilaufbauModel m)
        {
            // Null rows are ignored. A null model or a null row list counts as homogeneous.
            return m?.Schichten != null && m.Schichten.Any(s => s?.Abschnitt != null);
        }

        /// <summary>Prüft die Abschnitte des Aufbaus: jede Ebene mit Abschnitten muss dieselben
        /// Abschnitte führen, jeder Abschnitt einen positiven Flächenanteil haben und die Anteile
        /// zusammen 1 ergeben. Gibt die Meldung zurück, oder null, wenn alles passt.</summary>
        public static string Pruefen(BauteilaufbauModel m, string wer = null)
        {
            // Homogeneous builds pass without any check.
            if (!Inhomogen(m))
                return null;
            wer = string.IsNullOrWhiteSpace(wer)
                ? (string.IsNullOrWhiteSpace(m.Bezeichner) ? MyResource.Resource.BTA_WER_AUFBAU : m.Bezeichner.Trim())
                : wer;
            // Null rows are dropped before the planes are formed, so plane indices refer to this
            // filtered list, just as in Rechnen.
            var zeilen = m.Schichten.Where(s => s != null).ToList();
            List<List<int>> ebenen = Ebenen(zeilen);

            List<int> abschnitte = null;
            for (int i = 0; i < ebenen.Count; i++)
            {
                // A homogeneous plane yields no numbers and is skipped. The first plane with
                // sections sets the list that every later plane must match in the same order.
                List<int> ebene = Nummern(zeilen, ebenen[i]);
                if (ebene.Count == 0)
                    continue;
                if (abschnitte == null)
                    abschnitte = ebene;
                else if (!ebene.SequenceEqual(abschnitte))
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.BTA_ABS_MSG_EBENE, wer,
                        i + 1, string.Join(", ", ebene), string.Join(", ", abschnitte));
            }

            // abschnitte is set by this point, because an inhomogeneous build has at least one row
            // with a section.
            double summe = 0;
            foreach (int nr in abschnitte)
            {
                BauteilabschnittModel a = (m.Abschnitte ?? new List<BauteilabschnittModel>())
                    .FirstOrDefault(x => x != null && x.Nummer == nr);
                // A missing section, a missing share, or a share of zero or less stops the check
                // at that number.
                if (a?.Flaechenanteil is double f && f > 0)
                    summe += f;
                else
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.BTA_ABS_MSG_ANTEIL, wer, nr);
            }
            // The small extra keeps sums that land exactly on 0.99 or 1.01 inside the tolerance
            // despite rounding, e.g. 0.6 + 0.39.
            if (Math.Abs(summe - 1) > ANTEIL_TOLERANZ + 1e-12)
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BTA_ABS_MSG_SUMME, wer, summe);
            return null;
        }

        /// <summary>
        /// Expects a build that passed Pruefen; otherwise First or Value throws. Shares are scaled
        /// to sum 1, so 0.6 and 0.41 become about 0.594 and 0.406.
        /// </summary>
        private static Dictionary<int, double> Anteile(BauteilaufbauModel m, IEnumerable<int> nummern)
        {
            var raw = nummern.ToDictionary(nr => nr, nr =>
                m.Abschnitte.First(x => x != null && x.Nummer == nr).Flaechenanteil.Value);
            double summe = raw.Values.Sum();
            return raw.ToDictionary(p => p.Key, p => p.Value / summe);
        }

        /// <summary>Rechnet die Grenzen des Wärmedurchgangswiderstands und je Ebene die Schicht,
        /// die in die weitere Rechnung eingeht. <paramref name="schichten"/> steht je Zeile des
        /// Aufbaus bereit; <paramref name="wer"/> benennt den Aufbau in den Meldungen.</summary>
        internal static (Abschnittsgrenzen Grenzen, IReadOnlyList<Schicht> Ergebnis) Rechnen(
            BauteilaufbauModel m, IReadOnlyList<Schicht> schichten,
            Waermestromrichtung richtung, double rSi, double rSe, string wer = null)
        {
            // Validation comes first so that the section lookups below cannot fail.
            string fehler = Pruefen(m, wer);
            if (fehler != null)
                throw new GebaeudeModellException(GebaeudeModellFehler.SchichtUngueltig, fehler);

            // Filtered the same way as in Pruefen. schichten must line up one to one with the
            // non-null rows.
            var zeilen = m.Schichten.Where(s => s != null).ToList();
            if (schichten == null || schichten.Count != zeilen.Count)
                throw new ArgumentException("Die Schichten passen nicht zu den Zeilen des Aufbaus.", nameof(schichten));

            List<List<int>> ebenen = Ebenen(zeilen);
            // Throws for a homogeneous build, because no plane has sections. Callers must check
            // Inhomogen first.
            List<int> abschnitte = ebenen.Select(ebene => Nummern(zeilen, ebene)).First(n => n.Count > 0);
            Dictionary<int, double> anteil = Anteile(m, abschnitte);

            double rHom = 0;
            double rPar = 0;
            var rStreifen = abschnitte.ToDictionary(nr => nr, nr => 0.0);
            var widerstand = new double[ebenen.Count];
            for (int ri = 0; ri < ebenen.Count; ri++)
            {
                List<int> ebene = ebenen[ri];
                // A row without a section always forms a plane of its own, so the first row
                // decides the whole plane.
                if (zeilen[ebene[0]].Abschnitt == null)
                {
                    Schicht schicht = schichten[ebene[0]];
                    double r = Bauteilreduktion.Waermedurchlasswiderstand(schicht, richtung, wer, ebene[0] + 1);
                    rHom += r;
                    widerstand[ri] = r;
                }
                else
                {
                    double leitwert = 0;
                    foreach (int idx in ebene)
                    {
                        Schicht schicht = schichten[idx];
                        double r = Bauteilreduktion.Waermedurchlasswiderstand(schicht, richtung, wer, idx + 1);
                        // Each stripe collects its row's resistance from every inhomogeneous
                        // plane; these sums feed the upper bound.
                        rStreifen[zeilen[idx].Abschnitt.Value] += r;
                        // Rows of one plane act in parallel, weighted by share. Shares of 0.5 at
                        // 0.1 and 0.5 at 1.0 m²K/W give 5.5 W/m²K, about 0.182 m²K/W.
                        leitwert += anteil[zeilen[idx].Abschnitt.Value] / r;
                    }
                    widerstand[ri] = 1 / leitwert;
                    rPar += widerstand[ri];
                }
            }

            // Upper bound: each stripe is a full series path from inside to outside, and the
            // stripes are combined in parallel by share.
            double uNachOben = 1 / abschnitte.Sum(nr => anteil[nr] / (rSi + rHom + rStreifen[nr] + rSe));
            // Lower bound: the planes are in series, with each inhomogeneous plane counted at its
            // parallel resistance.
            var grenzen = new Abschnittsgrenzen(uNachOben, rSi + rHom + rPar + rSe);

            // Faktor, der die Widerstände der inhomogenen Ebenen auf den mittleren Widerstand bringt.
            double faktor = rPar > 0 ? (grenzen.RT_M2KW - rSi - rSe - rHom) / rPar : 1;

            var ergebnis = new List<Schicht>(ebenen.Count);
            for (int ri = 0; ri < ebenen.Count; ri++)
            {
                List<int> ebene = ebenen[ri];
                // Homogeneous planes keep their original layer unchanged.
                if (zeilen[ebene[0]].Abschnitt == null)
                {
                    ergebnis.Add(schichten[ebene[0]]);
                    continue;
                }
                double dicke = 0, masse = 0, cWasser = 0;
                bool luecke = false, vollkommen = true, duennlage = false;
                foreach (int idx in ebene)
                {
                    Schicht schicht = schichten[idx];
                    double g = anteil[zeilen[idx].Abschnitt.Value];
                    dicke += g * schicht.Dicke_M;
                    luecke |= schicht.IstLuftschicht;
                    duennlage |= schicht.IstWiderstandsschicht;
                    // Rows without a density add thickness but no mass. vollkommen stays true only
                    // if no row has a density.
                    if (!double.IsNaN(schicht.Rohdichte_KgM3))
                    {
                        masse += g * schicht.Rohdichte_KgM3 * schicht.Dicke_M;
                        vollkommen = false;
                    }
                    cWasser += g * Bauteilreduktion.FlaechenbezogeneKapazitaet(schicht);
                }
                // Share-weighted density: shares 0.8 and 0.2 of 0.1 m at 500 and 2000 kg/m³ give
                // 80 kg/m² over 0.1 m, so 800 kg/m³.
                double rho = vollkommen || !(dicke > 0) ? double.NaN : masse / dicke;
                // Turns the summed area capacity back into a capacity per mass of the combined
                // layer.
                double cS = vollkommen || !(rho > 0) || !(cWasser > 0) ? double.NaN : cWasser / (rho * dicke);
                // A single resistance-type row makes the whole plane a resistance layer. Either
                // way the layer carries faktor times the plane's resistance, so the layers
                // together with rSi, rSe and the homogeneous planes give RT_M2KW.
                if (duennlage)
                    ergebnis.Add(Schicht.Widerstand(faktor * widerstand[ri], dicke, rho, cS, luecke));
                else
                {
                    double lambda = dicke / (faktor * widerstand[ri]);
                    ergebnis.Add(new Schicht(dicke, lambda, rho, cS, luecke, double.NaN));
                }
            }
            return (grenzen, ergebnis);
        }

        /// <summary>Teilt die Zeilen in Ebenen: eine Zeile, deren Abschnittsnummer größer ist als
        /// die der Zeile davor, gehört zu deren Ebene; jede andere Zeile beginnt eine neue.</summary>
        public static List<List<int>> Ebenen(IReadOnlyList<BauteilschichtModel> schichten)
        {
            var ebenen = new List<List<int>>();
            int? vorher = null;
            for (int i = 0; i < (schichten?.Count ?? 0); i++)
            {
                int? nr = schichten[i]?.Abschnitt;
                // Only a strictly larger number joins the current plane. An equal or smaller
                // number, a row without a section, or a null row starts a new plane. Sections
                // null, 1, 2, 1, 2, null give planes {0}, {1,2}, {3,4}, {5}.
                if (nr != null && vorher != null && nr > vorher)
                    ebenen[ebenen.Count - 1].Add(i);
                else
                    ebenen.Add(new List<int> { i });
                vorher = nr;
            }
            return ebenen;
        }

        private static List<int> Nummern(IReadOnlyList<BauteilschichtModel> schichten, List<int> ebene)
        {
            // Returns section numbers in row order; rows without a section are left out.
            return ebene.Where(i => schichten[i] != null && schichten[i].Abschnitt != null)
                        .Select(i => schichten[i].Abschnitt.Value).ToList();
        }
    }
}
