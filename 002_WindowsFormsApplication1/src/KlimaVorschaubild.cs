/*
 * Builds chart models for a climate file's preview. The first Modell charts chosen monthly series
 * and falls back to a default chart of global radiation and temperature. Jahresverlauf charts up
 * to four annual series. Series are grouped by unit: the first unit goes on the left axis, the
 * second on the right, and any further units are not drawn. Monthly charts place values at x = 1
 * to 12 and go through ChartRenderer.SummenlinieModell, while annual charts go through
 * ChartRenderer.JahresgangModell. Labels come from a Texte instance, which is created with its
 * resource defaults when none is given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das «klima»-Vorschaubild für die Dateiliste — eine (oder zwei) Achsen mit Monatswerten
    /// einer Klimadatei, dazu das Jahresdiagramm gewählter Verlaufslinien.
    /// </summary>
    public static class KlimaVorschaubild
    {
        /// <summary>Beschriftungen des Bildes.</summary>
        public sealed class Texte
        {
            public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.KLIMA_VK_BILD_TITEL;
            public string Monat { get; set; } = WindowsFormsApplication1.MyResource.Resource.KLIMA_VK_BILD_MONAT;
            public string Strahlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KLIMA_VK_BILD_STRAHLUNG;
            public string Temperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.KLIMA_VK_BILD_TEMPERATUR;
        }

        /// <summary>
        /// Das Bild der gewählten Verlaufslinien (erste Einheit links, zweite rechts). Bleibt die Auswahl
        /// leer oder bei der Vorgabe, ist es das Vorgabebild. Die Auswahl wird auf die gültigen Reihen
        /// beschränkt; bleibt keine Einheit übrig, gibt es kein Bild.
        /// </summary>
        public static Zeichnung.Zeichenmodell Modell(
            KlimaKennzahlen k, IReadOnlyList<string> auswahl, Texte texte = null)
        {
            // Collects the series for one unit: each distinct selected key that the catalog knows,
            // that k has a monthly series for, and whose monthly unit equals the given one. The
            // values are cloned, so the chart gets its own copy of k's array. It reads k and texte
            // as captured, so it must only run after both have been checked and defaulted below.
            List<ChartRenderer.Reihe> reihen(string einheit)
            {
                var liste = new List<ChartRenderer.Reihe>();
                foreach (string s in auswahl.Distinct())
                {
                    KlimaReihe r = KlimaReihenkatalog.Reihe(s);
                    double[] werte = r == null ? null : k.Monatsreihe(s);
                    if (r != null && werte != null && r.Monatseinheit == einheit)
                        liste.Add(new ChartRenderer.Reihe(Reihenname(r, texte), (double[])werte.Clone(), r.Rolle));
                }
                return liste;
            }

            // A lone series names its axis by its own name; two or more share the unit as the axis
            // title.
            string Titel(List<ChartRenderer.Reihe> reihen, string einheit)
                => reihen.Count == 1 ? reihen[0].Name : einheit;

            // This runs before the null check on k, but the default overload also returns null for
            // a null k.
            if (auswahl == null || auswahl.Count == 0 || auswahl.SequenceEqual(KlimaReihenkatalog.VORGABE_VORSCHAU))
                return Modell(k, texte);
            if (k == null)
                return null;
            if (texte == null)
                texte = new Texte();
            // The valid selection drops unknown keys, keys without data and duplicates; the
            // catalog then gives its units in axis order.
            List<string> gueltig = auswahl.Where(s => KlimaReihenkatalog.Reihe(s) != null
                                                      && k.Monatsreihe(s) != null).Distinct().ToList();
            IReadOnlyList<string> einheiten = KlimaReihenkatalog.Monatseinheiten(gueltig);
            if (einheiten.Count == 0)
                return null;
            // Month positions, e.g. x[0] = 1 and x[11] = 12.
            var x = new double[12];
            for (int i = 0; i < 12; i++) x[i] = i + 1;
            List<ChartRenderer.Reihe> links = reihen(einheiten[0]);
            // With one unit only the left axis is drawn; otherwise the second unit's series fill
            // the right axis.
            if (einheiten.Count == 1)
                return ChartRenderer.SummenlinieModell(texte.Titel, links, x, 1, 1,
                    texte.Monat, Titel(links, einheiten[0]));
            List<ChartRenderer.Reihe> rechts = reihen(einheiten[1]);
            return ChartRenderer.SummenlinieModell(texte.Titel, links, x, 1, 1, texte.Monat,
                Titel(links, einheiten[0]), rechts, Titel(rechts, einheiten[1]));
        }

        private static string Reihenname(KlimaReihe r, Texte texte)
        {
            // The two default keys keep the short labels from Texte; every other series shows its
            // name together with its monthly unit through a resource format.
            switch (r.Schluessel)
            {
                case "R_GLOBAL": return texte.Strahlung;
                case "R_TEMPERATUR": return texte.Temperatur;
                default: return string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.KLIMA_RW_NAME_EINHEIT, r.Name(), r.Monatseinheit);
            }
        }

        /// <summary>
        /// Das Jahresdiagramm der gewählten Verlaufslinien — höchstens vier Linien werden genutzt.
        /// Gleiche Einheit auf einer Seite, höchstens zwei Achsen; die Reihenfolge der Einheiten liefert
        /// <c>KlimaReihenkatalog.Jahreseinheiten</c>. Die Linien tragen die Farbe ihrer Rolle.
        /// </summary>
        public static Zeichnung.Zeichenmodell Jahresverlauf(
            IReadOnlyList<KlimaReihenwerte> reihen)
        {
            // A null list counts as empty. An entry needs a series, values and at least two
            // values. Only the first four such entries are kept, e.g. of six valid inputs the last
            // two are dropped.
            List<KlimaReihenwerte> gueltig = (reihen ?? System.Array.Empty<KlimaReihenwerte>())
                .Where(r => r?.Reihe != null && r.Werte != null && r.Werte.Length >= 2).Take(4).ToList();
            if (gueltig.Count == 0)
                return null;
            IReadOnlyList<string> einheiten = KlimaReihenkatalog.Jahreseinheiten(
                gueltig.Select(r => r.Reihe.Schluessel));
            // Entries are grouped by their annual unit Einheit, not by the monthly unit used in
            // Modell.
            List<KlimaReihenwerte> Achse(string einheit) => gueltig
                .Where(r => r.Reihe.Einheit == einheit).ToList();
            List<ChartRenderer.Reihe> Linien(List<KlimaReihenwerte> achse) => achse
                .Select(r => new ChartRenderer.Reihe(r.Reihe.Name(), r.Werte, r.Reihe.Rolle)).ToList();
            string Achsentitel(string einheit) => string.Format(
                CultureInfo.CurrentCulture, MyResource.Resource.KLIMA_RW_ACHSE, einheit);
            // No usable unit means no chart.
            if (einheiten.Count == 0)
                return null;
            List<KlimaReihenwerte> links = Achse(einheiten[0]);
            List<KlimaReihenwerte> rechts = einheiten.Count > 1 ? Achse(einheiten[1])
                : new List<KlimaReihenwerte>();
            // Summe, wenn die erste Reihe der linken Achse eine Monatssumme führt, sonst der Mittelwert.
            bool summe = links[0].Reihe.Monatsregel == KlimaMonatsregel.Summe;
            // A chart with exactly one line across both axes takes that line's name as its title,
            // otherwise the generic title. Each axis uses the scale of its first series.
            return ChartRenderer.JahresgangModell(
                links.Count + rechts.Count == 1 ? links[0].Reihe.Name()
                    : MyResource.Resource.KLIMA_RW_DIA_TITEL,
                Linien(links), MyResource.Resource.KLIMA_ACHSE_X, Achsentitel(einheiten[0]),
                summe, null,
                rechts.Count > 0 ? Linien(rechts) : null,
                rechts.Count > 0 ? Achsentitel(einheiten[1]) : null,
                links[0].Reihe.Skala, rechts.Count > 0 ? rechts[0].Reihe.Skala : null);
        }

        /// <summary>Das Vorgabebild aus Globalstrahlung und Temperatur; <c>null</c>, wenn die Reihen
        /// fehlen oder keine zwölf Werte tragen.</summary>
        public static Zeichnung.Zeichenmodell Modell(
            KlimaKennzahlen k, Texte texte = null)
        {
            // Both monthly arrays must hold exactly twelve values; otherwise no default chart is
            // built.
            if (k == null || k.MonatsmittelTemperatur == null
                    || k.MonatssummeGlobalstrahlungKwhM2 == null
                    || k.MonatsmittelTemperatur.Length != 12
                    || k.MonatssummeGlobalstrahlungKwhM2.Length != 12)
                return null;
            if (texte == null)
                texte = new Texte();
            var x = new double[12];
            for (int i = 0; i < 12; i++) x[i] = i + 1;
            // Radiation sits on the left axis in the solar heat colour role, and temperature on
            // the right in the outside temperature role. Both arrays are cloned.
            return ChartRenderer.SummenlinieModell(
                texte.Titel,
                new List<ChartRenderer.Reihe>
                {
                    new ChartRenderer.Reihe(texte.Strahlung,
                        (double[])k.MonatssummeGlobalstrahlungKwhM2.Clone(), Farbrolle.WAERME_SOLAR)
                },
                x, 1, 1, texte.Monat, texte.Strahlung,
                new List<ChartRenderer.Reihe>
                {
                    new ChartRenderer.Reihe(texte.Temperatur,
                        (double[])k.MonatsmittelTemperatur.Clone(), Farbrolle.AUSSENTEMPERATUR)
                }, texte.Temperatur);
        }
    }
}
