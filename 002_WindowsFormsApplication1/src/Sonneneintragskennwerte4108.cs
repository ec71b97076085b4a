using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kernel DIN 4108-2 (Sonneneintragskennwerte). Eine statische Hülle über
    /// den vorhandenen Bausteinen: aus den Fensterflächen der Zone und ihrer
    /// Grundfläche werden der Fensterflächenanteil fwg und der mit dem
    /// Gesamtenergiedurchlassgrad gewichtete Anteil fwgk gerechnet. Der
    /// Verzicht wird über die Verzichtszeilen des Satzes geprüft, der
    /// zulässige Wert als Summe der Anteile S1 bis S6. Jeder nicht erfasste
    /// Umstand wird als Hinweis ausgegeben.
    /// </summary>
    public static class Sonneneintragskennwerte4108
    {
        public const double BAUART_GRENZE_MITTEL = 50.0;
        public const double BAUART_GRENZE_SCHWER = 130.0;

        // Rahmenanteil der Glasflächen (Regelannahme in der Ableitung).
        public const double RAHMENANTEIL_ABLEITUNG = 0.30;

        public const string HINWEIS_RAHMENANTEIL = "RAHMENANTEIL_ABWEICHEND";
        public const string HINWEIS_S6 = "PASSIVE_KUEHLUNG_NICHT_ERFASST";
        public const string HINWEIS_RAUMTIEFE = "RAUMTIEFE_NICHT_GEPRUEFT";
        public const string HINWEIS_DOPPELFASSADE = "DOPPELFASSADE_TWD_NICHT_ERFASST";
        public const string HINWEIS_BAUWEISE_GEBAEUDE = "BAUWEISE_VOM_GEBAEUDE";

        public static readonly IReadOnlyList<string> HINWEISE = new[]
        {
            HINWEIS_RAUMTIEFE, HINWEIS_DOPPELFASSADE, HINWEIS_BAUWEISE_GEBAEUDE,
            HINWEIS_RAHMENANTEIL, HINWEIS_S6
        };

        private const double EPS = 1e-9;

        /// <summary>
        /// Hinweisschlüssel -> i18n-Schlüssel der GBB_GEO_SE-Familie;
        /// unbekannte Schlüssel werden durchgereicht.
        /// </summary>
        public static string Hinweisschluessel(string code)
        {
            switch (code)
            {
                case HINWEIS_RAUMTIEFE:
                    return "GBB_GEO_SE_HINWEIS_RAUMTIEFE";
                case HINWEIS_DOPPELFASSADE:
                    return "GBB_GEO_SE_HINWEIS_DOPPELFASSADE";
                case HINWEIS_BAUWEISE_GEBAEUDE:
                    return "GBB_GEO_SE_HINWEIS_BAUWEISE";
                case HINWEIS_RAHMENANTEIL:
                    return "GBB_GEO_SE_HINWEIS_RAHMEN";
                case HINWEIS_S6:
                    return "GBB_GEO_SE_HINWEIS_S6";
                // Unknown codes are passed through unchanged as their own key.
                default:
                    return code;
            }
        }

        // Bauart aus der wirksamen Wärmespeicherfähigkeit je Fläche.
        public static Bauart4108? Bauart(double? whm2K)
        {
            // Missing, zero, negative or infinite values give no build type. 50 itself counts as
            // Mittel and 130 still counts as Mittel.
            if (!whm2K.HasValue || whm2K.Value <= 0.0 || double.IsInfinity(whm2K.Value)) return null;
            if (whm2K.Value < BAUART_GRENZE_MITTEL) return Bauart4108.Leicht;
            return whm2K.Value <= BAUART_GRENZE_SCHWER ? Bauart4108.Mittel : Bauart4108.Schwer;
        }

        /// <summary>
        /// Position in ZoneNachtlueftungSchema.WERTE after Wirksam. Comparing positions assumes
        /// WERTE lists the classes from weakest to strongest.
        /// </summary>
        private static int Rang(string klasse) =>
            ZoneNachtlueftungSchema.WERTE.ToList().IndexOf(ZoneNachtlueftungSchema.Wirksam(klasse));

        // --- Abdeckung: kreisendes Winkelintervall + optionaler Rahmen -------

        // Zeile deckt Azimut ab (null = rundum; sonst [von, bis], kreisrechnend).
        internal static bool ImAzimut(double? azimut, double? von, double? bis)
        {
            if (von == null && bis == null) return true;
            // A row limited to some azimuth never covers a window without an azimuth.
            if (azimut == null) return false;
            // Normalises any angle into [0, 360), e.g. -30 becomes 330 and 370 becomes 10, so rows
            // can be written in one turn.
            double a = ((azimut.Value % 360.0) + 360.0) % 360.0;
            double v = von ?? 0.0, b = bis ?? 360.0;
            // When von > bis the range wraps past north: von 300, bis 60 covers 350 and 10 but not
            // 180. A missing von means 0 and a missing bis means 360.
            return v <= b ? (a >= v - EPS && a <= b + EPS)
                          : (a >= v - EPS || a <= b + EPS);
        }

        private static bool ImBereich(double x, double? von, double? bis) =>
            (von == null || x >= von.Value - EPS) && (bis == null || x <= bis.Value + EPS);

        private static bool Trifft(Sonneneintragsverzichtszeile z, Sonneneintragsfenster f) =>
            ImBereich(f.NeigungGrad, z.NeigungVon, z.NeigungBis) &&
            ImAzimut(f.AzimutGrad, z.AzimutVon, z.AzimutBis);

        // --- Tabellenpfad des Verzichts --------------------------------------

        // Alle Fensterflächen müssen in je einer Verzichtszeile liegen;
        // Grenze = Minimum der je Fenster ersten passenden Grenze, Vergleich
        // fwg ≤ Grenze. Zeilen mit Wohnen-Marke gehören dem Wohnbaupfad.
        private static bool VerzichtTabelle(Sonneneintragsanteile4108 satz,
            List<Sonneneintragsfenster> fenster, double fwg)
        {
            List<Sonneneintragsverzichtszeile> zeilen = satz.Verzicht
                .Where(z => !z.Wohnen.HasValue).ToList();
            if (zeilen.Count == 0) return false;
            double grenze = double.PositiveInfinity;
            foreach (var f in fenster)
            {
                var passend = zeilen.FirstOrDefault(x => Trifft(x, f));
                // One window outside every row rules out the whole table path, whatever fwg is.
                if (passend == null) return false;  // nicht abgedeckte Fläche
                grenze = Math.Min(grenze, passend.GrenzeFwg);
            }
            // Grenze stays infinite only when there are no windows. The strictest row limit then
            // applies, so fwg = 0 still passes.
            if (double.IsPositiveInfinity(grenze))
                grenze = zeilen.Min(z => z.GrenzeFwg); // keine Fenster
            return fwg <= grenze + EPS;
        }

        /// <summary>
        /// Wohnbaupfad des Verzichts: fwg darf die kleinste Grenze der
        /// Wohnzeilen nicht überschreiten, die Nachtlüftung muss jede
        /// geforderte Mindestklasse erreichen. Je Fenster wird unter den
        /// treffenden Zeilen die mit der engsten G-Grenze (G ≤ GBis) gewählt,
        /// sonst eine Zeile ohne G-Grenze; deren Fc-Grenze muss eingehalten
        /// sein. Fenster ohne treffende Zeile bleiben außer Betracht.
        /// </summary>
        private static bool VerzichtWohnbau(Sonneneintragsanteile4108 satz,
            List<Sonneneintragsfenster> fenster, double fwg, string nacht)
        {
            List<Sonneneintragsverzichtszeile> zeilen = satz.Verzicht
                .Where(z => z.Wohnen == true).ToList();
            if (zeilen.Count == 0) return false;                     // nicht hinterlegt
            if (fwg > zeilen.Min(z => z.GrenzeFwg) + EPS) return false;
            // Every row that sets a minimum class must be met, not only the rows that match a
            // window.
            if (zeilen.Any(z => z.NachtlueftungMindestens != null &&
                                Rang(nacht) < Rang(z.NachtlueftungMindestens))) return false;

            foreach (var f in fenster)
            {
                // Windows that no residential row covers are skipped here and do not block the
                // waiver. The fwg limit above still counts their area.
                var passend = zeilen.Where(z => Trifft(z, f)).ToList();
                if (passend.Count == 0) continue;
                // Takes the tightest GBis that the window's G still meets. For G 0.5 with rows
                // GBis 0.4, 0.6 and 0.8, the 0.6 row wins. A row without GBis is used only when no
                // limited row fits.
                Sonneneintragsverzichtszeile? sel =
                    passend.Where(x => x.GBis.HasValue && f.G <= x.GBis.Value + EPS)
                           .OrderBy(x => x.GBis!.Value)
                           .FirstOrDefault()
                    ?? passend.FirstOrDefault(x => x.GBis == null);
                // The window matches only rows whose GBis is below its G, and there is no
                // unlimited row to fall back on.
                if (sel == null) return false;
                // A window without a direct Fc counts as Fc 1.0, meaning no shading, so any FcBis
                // below 1 rules it out.
                if (sel.FcBis.HasValue && (f.FcDirekt ?? 1.0) > sel.FcBis.Value + EPS) return false;
            }
            return true;
        }

        // --- Rechnung --------------------------------------------------------

        public static Sonneneintragsergebnis Rechnen(
            Sonneneintragseingang e, Sonneneintragsanteile4108? satz = null)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));
            satz ??= Sonneneintragsanteile4108.Hinterlegt;

            // Null windows and windows with zero or negative area are dropped before any sum.
            var fenster = (e.Fenster ?? Array.Empty<Sonneneintragsfenster>())
                .Where(f => f != null && f.Flaeche > 0.0).ToList();
            string nacht = ZoneNachtlueftungSchema.Wirksam(e.Nachtlueftung);
            var bauart = Bauart(e.BauweiseWhm2K);

            var hinw = new List<string> { HINWEIS_RAUMTIEFE, HINWEIS_DOPPELFASSADE };
            if (bauart != null) hinw.Add(HINWEIS_BAUWEISE_GEBAEUDE);
            // Flagged when any window gives a frame share other than 0.30. A missing share is not
            // flagged.
            if (fenster.Any(f => f.Rahmenanteil != null &&
                                 Math.Abs(f.Rahmenanteil.Value - RAHMENANTEIL_ABLEITUNG) > EPS))
                hinw.Add(HINWEIS_RAHMENANTEIL);

            var anteile = new Dictionary<Sonneneintragsanteil, double>();

            double a;
            // The zone area must be present, positive and finite before it is divided by.
            // Otherwise no ratio is reported and both the verdict and the waiver are not
            // determinable.
            if (!e.Grundflaeche.HasValue || e.Grundflaeche.Value <= 0.0 ||
                double.IsInfinity(e.Grundflaeche.Value))
                return new Sonneneintragsergebnis(
                    null, null, null, anteile, bauart, nacht,
                    Sonneneintragsurteil.NichtBestimmbar,
                    Sonneneintragsgrund.OhneGrundflaeche,
                    Sonneneintragsverzicht.NichtBestimmbar,
                    Sonneneintragsgrund.OhneGrundflaeche, hinw);
            a = e.Grundflaeche.Value;

            double ag = fenster.Sum(f => f.Flaeche);
            // Example: 12 m² of windows on 80 m² of floor gives fwg 0.15. With g_tot 0.6, fwgk is
            // 7.2/80 = 0.09.
            double fwg = ag / a;
            double aggk = fenster.Sum(f => f.Flaeche * f.GTot);
            double fwgk = aggk / a;

            // Verzicht: zuerst das hinterlegte Tabellenmaß, sonst Wohnbaupfad;
            // ohne Verzichtszeilen -> nicht bestimmbar.
            Sonneneintragsverzicht verzicht;
            Sonneneintragsgrund verzichtGrund = Sonneneintragsgrund.Keiner;
            if (!satz.VerzichtVorhanden)
            {
                verzicht = Sonneneintragsverzicht.NichtBestimmbar;
                verzichtGrund = Sonneneintragsgrund.VerzichtNichtHinterlegt;
            }
            else
                verzicht = (VerzichtTabelle(satz, fenster, fwg) ||
                            (e.Wohnen && VerzichtWohnbau(satz, fenster, fwg, nacht)))
                    ? Sonneneintragsverzicht.Verzicht : Sonneneintragsverzicht.Keiner;

            // Ohne gültige Sommerklimaregion „nicht anwendbar" statt
            // nicht bestimmbar.
            var klimaGrund = Sonneneintragsgrund.Keiner;
            // Order of precedence: an invalid region outranks an unknown build type, which
            // outranks missing share rows. fwg, fwgk and the waiver are still returned.
            if (!KlimaregionSommerklimaSchema.IstRegion(e.Sommerklimaregion)) klimaGrund = Sonneneintragsgrund.NichtAnwendbar;
            else if (bauart == null) klimaGrund = Sonneneintragsgrund.GebaeudeBauartUnbekannt;
            else if (!satz.AnteileVorhanden) klimaGrund = Sonneneintragsgrund.AnteileNichtHinterlegt;

            if (klimaGrund != Sonneneintragsgrund.Keiner)
                return new Sonneneintragsergebnis(
                    fwg, fwgk, null, anteile, bauart, nacht,
                    Sonneneintragsurteil.NichtBestimmbar, klimaGrund,
                    verzicht, verzichtGrund, hinw);

            // Anteilseingänge; erste passende Zeile gilt.
            var w = new Dictionary<Sonneneintragsanteil, double>();
            // The first row that fits wins, so specific rows must come before general ones in the
            // set. A null field in a row matches any input.
            var s1 = satz.Anteile.FirstOrDefault(z =>
                z.Anteil == Sonneneintragsanteil.S1 &&
                (z.Nachtlueftung == null || z.Nachtlueftung == nacht) &&
                (z.Bauart == null || z.Bauart == bauart) &&
                (z.Region == null || z.Region == e.Sommerklimaregion) &&
                (z.Wohnen == null || z.Wohnen == e.Wohnen));
            var s2 = satz.Anteile.FirstOrDefault(z =>
                z.Anteil == Sonneneintragsanteil.S2 &&
                (z.Wohnen == null || z.Wohnen == e.Wohnen));
            if (s1 == null || s2 == null)
                return new Sonneneintragsergebnis(
                    fwg, fwgk, null, anteile, bauart, nacht,
                    Sonneneintragsurteil.NichtBestimmbar,
                    Sonneneintragsgrund.AnteileNichtHinterlegt,
                    verzicht, verzichtGrund, hinw);

            // S1 adds Steigung once, without an area factor. S2 below scales it with fwg.
            w[Sonneneintragsanteil.S1] = s1.Wert + s1.Steigung;
            w[Sonneneintragsanteil.S2] = s2.Wert + s2.Steigung * fwg;

            // S3: je Zeile die Fenster bis zur G-Grenze; flächengewichtetes Mittel.
            double sgsg = 0.0;
            foreach (var z in satz.Anteile.Where(z => z.Anteil == Sonneneintragsanteil.S3))
            {
                double agk = fenster.Where(f => z.GBis == null || f.G <= z.GBis.Value + EPS)
                                    .Sum(f => f.Flaeche);
                // Each S3 row weighs its value by the share of window area within its G limit.
                // With 4 and 6 m² of windows and only the 4 m² under GBis, the weight is 0.4. The
                // ag guard keeps a zone without windows at 0.
                if (ag > 0.0 && agk > 0.0) sgsg += (z.Wert + z.Steigung) * agk / ag;
            }
            w[Sonneneintragsanteil.S3] = sgsg;

            // The arguments arrive at Flaechenanteil's ag and aw parameters in this order. There,
            // ag holds the floor area a and aw holds the window area.
            w[Sonneneintragsanteil.S4] = Flaechenanteil(satz, Sonneneintragsanteil.S4, fenster, a, ag);
            w[Sonneneintragsanteil.S5] = Flaechenanteil(satz, Sonneneintragsanteil.S5, fenster, a, ag);
            w[Sonneneintragsanteil.S6] = 0.0; // Hinweis, rechnet nicht
            // This note is added only on the full calculation path, because S6 is set to 0 and
            // only flagged.
            hinw.Add(HINWEIS_S6);

            double summe = w.Values.Sum();
            // Compared with an EPS tolerance, so a sum exactly at fwgk counts as sufficient.
            var u = fwgk <= summe + EPS
                ? Sonneneintragsurteil.Ausreichend : Sonneneintragsurteil.Unzureichend;
            return new Sonneneintragsergebnis(
                fwg, fwgk, summe, w, bauart, nacht, u,
                Sonneneintragsgrund.Keiner,
                verzicht, verzichtGrund, hinw);
        }

        // S4/S5: je Anteilszeile die Fenster in Neigungs- und Azimutbereich,
        // Flächengewichtung nach Bezug (Fensterfläche oder Grundfläche).
        private static double Flaechenanteil(Sonneneintragsanteile4108 satz,
            Sonneneintragsanteil anteil, List<Sonneneintragsfenster> fenster,
            double ag, double aw)
        {
            double summe = 0.0;
            foreach (var z in satz.Anteile.Where(z => z.Anteil == anteil))
            {
                double f = fenster.Where(fe => ImBereich(fe.NeigungGrad, z.NeigungVon, z.NeigungBis) &&
                                               ImAzimut(fe.AzimutGrad, z.AzimutVon, z.AzimutBis))
                                  .Sum(fe => fe.Flaeche);
                // Rows with no window in their range add nothing, including their Wert.
                if (f <= 0.0) continue;
                // Bezug Fensterflaeche divides by the total window area, otherwise by the floor
                // area. With 6 m² in range, 30 m² of windows and 80 m² of floor, the share is
                // Steigung*0.2 or Steigung*0.075.
                double grund = z.Bezug == Sonneneintragsbezug.Fensterflaeche ? aw : ag;
                summe += z.Wert + z.Steigung * f / grund;
            }
            return summe;
        }

        /// <summary>
        /// Zonen-JSON -> Eingang, über das Modellschema gelesen: transparente
        /// Bauteile an Außenluft (oder ohne Randbedingung) werden Fenster;
        /// g aus g_Wert, sonst vom Gebäude (ohne Wert 0), Neigung ohne Wert
        /// 90°. Ohne Nutzfläche der Zone gilt bei höchstens einer Zone die
        /// des Gebäudes.
        /// </summary>
        public static Sonneneintragseingang Eingang(
            ZoneModel z, int zonenzahl,
            double? nutzflaecheGebaeude, double? gGebaeude,
            double? bauweise, string sommerklimaregion, string verwendung)
        {
            if (z == null) throw new ArgumentNullException(nameof(z));
            // Only transparent parts bordering outside air, or with no boundary set, become
            // windows. Other boundaries are ignored.
            var fenster = (z.Bauteile ?? new List<BauteilModel>())
                .Where(b => b != null && Bauteilzuordnung.IstTransparent(b.Bauteilart) &&
                            (b.Randbedingung == null ||
                             string.Equals(b.Randbedingung, "AUSSENLUFT", StringComparison.Ordinal)))
                .Select(b => new Sonneneintragsfenster(
                    b.Flaeche, b.g_Wert ?? gGebaeude ?? 0.0,
                    b.Sonnenschutz_Fc_Direkt,
                    b.Neigung ?? 90.0, b.Azimut, b.Rahmenanteil))
                .ToList();
            // With more than one zone a missing zone area stays null, which later makes the result
            // not determinable instead of borrowing the building area.
            return new Sonneneintragseingang(
                z.Nutzflaeche ?? (zonenzahl > 1 ? null : nutzflaecheGebaeude),
                fenster, bauweise, sommerklimaregion,
                !GebaeudeFestwerte.Nichtwohngebaeude(verwendung),
                z.Nachtlueftung);
        }
    }
}
