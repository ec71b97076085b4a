using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Aufbau im Sinne des Normwegs der Nachweisfreiheit: Bauteilart,
    /// Neigung, Hinterlueftung und die wirksamen Schichten im Rechenformat.
    /// </summary>
    public sealed class Nachweisfreiheitsaufbau
    {
        /// <summary>Zusatzspalten je Schicht und Baustoff.</summary>
        internal const string SPALTE_DAMPFDICHT = "Dampfdicht";
        internal const string SPALTE_MUE_MIN = "Mue_Min";
        internal const string SPALTE_MUE_MAX = "Mue_Max";

        /// <summary>Bauteilart nach Normweg.</summary>
        public Feuchtebauteilart Art { get; init; }

        /// <summary>Neigung in Grad (0 = horizontal).</summary>
        public double NeigungGrad { get; init; }

        /// <summary>Der Aufbau ist hinterlueftet (nach ``Aufbaunormweg.Hinterlueftung``).</summary>
        public bool Hinterlueftet { get; init; }

        /// <summary>Dicke der untersten entfallenden Schicht in m.</summary>
        public double? Belueftungsdicke_M { get; init; }

        /// <summary>Der Aufbau ist inhomogen (mehrere Abschnitte).</summary>
        public bool Inhomogen { get; init; }

        /// <summary>Nummer des Abschnitts mit dem groessten Flaechenanteil.</summary>
        public int? MassgebenderAbschnitt { get; init; }

        /// <summary>Bauteilart nach Norm aus Klasse, Bauteilart und Rand.</summary>
        public static Feuchtebauteilart ArtAus(string? klasseCode, string? bauteilart, string? rand)
        {
            // Only the exact code "ERDREICH" counts as ground contact; other spellings give the
            // non-ground cases.
            bool erdreich = rand == "ERDREICH";
            switch (klasseCode)
            {
                case "AUSSENWAND":
                    return erdreich ? Feuchtebauteilart.Erdreichwand : Feuchtebauteilart.Aussenwand;
                case "AUSSENWAND_ERDREICH":
                    return Feuchtebauteilart.Erdreichwand;
                case "BODENPLATTE":
                    return erdreich ? Feuchtebauteilart.Bodenplatte : Feuchtebauteilart.Sonstige;
                case "FLACHDACH":
                case "STEILDACH":
                    return Feuchtebauteilart.Dach;
                case "DECKE_OBEN":
                    return Feuchtebauteilart.ObersteGeschossdecke;
                // An empty or missing class code falls through to the element type; any other
                // unknown code ends as Sonstige without consulting it.
                case null:
                case "":
                    break;
                default:
                    return Feuchtebauteilart.Sonstige;
            }

            switch (bauteilart)
            {
                // Ohne Klassencode entscheidet die Bauteilart.
                case "AUSSENWAND":
                    return erdreich ? Feuchtebauteilart.Erdreichwand : Feuchtebauteilart.Aussenwand;
                case "BODENPLATTE":
                    return erdreich ? Feuchtebauteilart.Bodenplatte : Feuchtebauteilart.Sonstige;
                case "DACH":
                    return Feuchtebauteilart.Dach;
                default:
                    return Feuchtebauteilart.Sonstige;
            }
        }

        /// <summary>Stoffgruppe aus dem KlasseCode (``BauteilkatalogSchema.BAUSTOFF_KLASSEN``); unbekannt = ``null``.</summary>
        public static string? GruppeAusKlasse(string? klasse)
            => klasse is null ? null
             : BauteilkatalogSchema.BAUSTOFF_KLASSEN.FirstOrDefault(k => k.Klasse == klasse).Gruppe;

        /// <summary>
        /// Baut den Normweg-Aufbau aus einem Bauteilaufbau.
        ///
        /// Schichten, die nach ``Aufbaunormweg.Hinterlueftung`` entfallen, rechnen
        /// nicht mit; die unterste von ihnen gibt die Belueftungsdicke. Bei
        /// inhomogenen Aufbauten rechnet je Ebene die Schicht des massgebenden
        /// Abschnitts, die Stoffgruppen der uebrigen werden Nebengruppen.
        /// </summary>
        public static Nachweisfreiheitsaufbau AusAufbau(
            BauteilaufbauModel m,
            Func<int, BaustoffModel?> baustoff,
            string? rand = null,
            double? neigungGrad = null)
        {
            if (m is null) throw new ArgumentNullException(nameof(m));
            // The boundary defaults from the element type only when the caller passes none.
            rand ??= BauteilaufbauCtrl.RandVorgabe(m.Bauteilart);

            // Die Neigung kommt vom Aufrufer, ``GebaeudeZonenCtrl.NeigungVorgabe``
            // ist der Fallback.
            double neigung = neigungGrad ?? GebaeudeZonenCtrl.NeigungVorgabe(m.Bauteilart);
            var richtung = Bauteilreduktion.RichtungAusNeigung(neigung);
            // Null rows are dropped first, so the index i below addresses this filtered list, and
            // Entfaellt is assumed to line up with it.
            var zeilen = (m.Schichten ?? []).Where(s => s is not null).ToList();

            var eval = Aufbaunormweg.Hinterlueftung(m);
            double? belueftungsdicke = null;
            var rechnenden = new List<(BauteilschichtModel S, int Position)>();
            // -1 means no layer drops out; then no ventilation thickness is set.
            int unter = -1;
            for (int i = 0; i < zeilen.Count; i++)
            {
                // Entfallende Schichten rechnen nicht mit; die unterste von
                // ihnen gibt die Belueftungsdicke.
                if (!eval.Entfaellt[i])
                    rechnenden.Add((zeilen[i], i + 1));
                else if (unter < 0
                    || Lage(zeilen, i) < Lage(zeilen, unter))
                    unter = i;
            }
            // A dropped bottom layer with zero or negative thickness leaves the ventilation
            // thickness null.
            if (unter >= 0 && zeilen[unter].Dicke > 0)
                belueftungsdicke = zeilen[unter].Dicke;

            // Sorting by Reihenfolge happens only when every remaining row has a positive value;
            // otherwise input order stays, matching Lage.
            if (rechnenden.Count > 0
                && rechnenden.All(w => w.S.Reihenfolge > 0))
                rechnenden = rechnenden
                    .OrderBy(w => w.S.Reihenfolge).ToList();

            // Massgebend ist der Abschnitt mit dem groessten Flaechenanteil.
            int? massgebend = InhomogeneSchichten.Inhomogen(m)
                && m.Abschnitte is { } qs
                ? qs.Where(a => a?.Flaechenanteil is not null)
                    .OrderByDescending(a => a!.Flaechenanteil)
                    .ThenBy(a => a.Nummer)
                    .Select(a => (int?)a.Nummer)
                    .FirstOrDefault()
                : null;

            var schichten = new List<Nachweisfreiheitsschicht>();
            // Ebenen returns indexes into this list, which shares positions with rechnenden, so
            // the Position lookup below stays valid.
            var nurZeilen = rechnenden.Select(w => w.S).ToList();

            // Je Ebene rechnet eine Schicht: die des massgebenden Abschnitts,
            // sonst die mit dem groessten Anteil.
            foreach (var ebene in InhomogeneSchichten.Ebenen(nurZeilen))
            {
                int wahl = ebene[0];
                if (ebene.Count > 1)
                {
                    // A row whose Abschnitt equals the governing section wins; with no governing
                    // section (null) only rows without a section match.
                    int vertreter = ebene.FirstOrDefault(i => nurZeilen[i].Abschnitt == massgebend, -1);
                    // Fallback picks the largest area share; sections not found count as 0, and
                    // ties keep the first row of the level.
                    wahl = vertreter >= 0
                        ? vertreter
                        : ebene.OrderByDescending(i => Anteil(m, nurZeilen[i].Abschnitt)).First();
                }

                // Groups of the other rows of the level become side groups, without nulls and
                // duplicates; the chosen row's own group may appear among them.
                var neben = ebene.Where(i => i != wahl)
                    .Select(i => Stoffgruppe(nurZeilen[i], baustoff))
                    .Where(g => g is not null).Distinct().ToList();
                // The share is set only for split levels; a single-row level reports null even in
                // an inhomogeneous build-up.
                schichten.Add(SchichtAus(
                    nurZeilen[wahl], rechnenden[wahl].Position, baustoff, richtung,
                    neben!, ebene.Count > 1 ? Anteil(m, nurZeilen[wahl].Abschnitt) : null));
            }

            return new Nachweisfreiheitsaufbau
            {
                Art = ArtAus(m.KlasseCode, m.Bauteilart, rand),
                NeigungGrad = neigung,
                Schichten = schichten,
                Hinterlueftet = eval.Hinterlueftet,
                Belueftungsdicke_M = belueftungsdicke,
                Inhomogen = InhomogeneSchichten.Inhomogen(m),
                MassgebenderAbschnitt = massgebend
            };
        }

        /// Lage einer Zeile: Reihenfolge, wenn alle Zeilen eine tragen,
        /// sonst Eingabeplatz + 1.
        private static int Lage(List<BauteilschichtModel> zeilen, int i)
            => zeilen.All(s => s.Reihenfolge > 0) ? zeilen[i].Reihenfolge : i + 1;

        /// <summary>
        /// Unknown or null section numbers, or a missing share, yield 0.
        /// </summary>
        private static double Anteil(BauteilaufbauModel m, int? nummer)
            => m.Abschnitte?.FirstOrDefault(a => a is not null && a.Nummer == nummer)
                ?.Flaechenanteil ?? 0;

        /// Stoffgruppe einer Zeile fuer die Nebeneinanderregel: Klasse des
        /// Stoffs vor Gruppe des Stoffs vor Freitext; eine Luftschicht ohne
        /// Gruppe zaehlt als Luft. <c>null</c> = keiner Gruppe zugeordnet.
        private static string? Stoffgruppe(
            BauteilschichtModel s, Func<int, BaustoffModel?> baustoff)
        {
            // No lookup when the row has no material id or no lookup function is given.
            var b = s.ID_Baustoff is int id ? baustoff?.Invoke(id) : null;
            string? g = GruppeAusKlasse(b?.KlasseCode)
                ?? Leer(b?.GruppeCode)
                ?? Leer(Text(s.Zusatz, "Gruppe_Code"));
            // Luftschicht ohne Gruppe zaehlt als Luft.
            if (g is null && s.IstLuftschicht) g = "LUFT";
            return g;
        }

        private static string? Leer(string? t)
            => string.IsNullOrWhiteSpace(t) ? null : t.Trim();

        private static string? Text(
            IReadOnlyDictionary<string, object>? zusatz, string spalte)
        {
            if (zusatz is null || !zusatz.TryGetValue(spalte, out var o) || o is null
                || ReferenceEquals(o, DBNull.Value)) return null;
            // Invariant culture keeps numbers in the extra columns from depending on the machine
            // locale.
            return Leer(Convert.ToString(o, CultureInfo.InvariantCulture));
        }

        private static Nachweisfreiheitsschicht SchichtAus(
            BauteilschichtModel s, int nummer, Func<int, BaustoffModel?> baustoff,
            Waermestromrichtung richtung, IReadOnlyList<string> neben, double? anteil)
        {
            // Baustoff der Zeile, sofern gesetzt.
            var b = s.ID_Baustoff is int id ? baustoff?.Invoke(id) : null;

            // mue-Grenzwerte: Schicht vor Baustoff.
            double? mueMin = Bauteilkatalog.Zahl(s.Zusatz, SPALTE_MUE_MIN)
                ?? Bauteilkatalog.Zahl(b?.Zusatz, SPALTE_MUE_MIN);
            // Row values override material values per bound separately, so min and max may come
            // from different sources.
            double? mueMax = Bauteilkatalog.Zahl(s.Zusatz, SPALTE_MUE_MAX)
                ?? Bauteilkatalog.Zahl(b?.Zusatz, SPALTE_MUE_MAX);
            // Either the row or its material marking vapour-tight is enough.
            bool dampfdicht = Aufbaunormweg.Schalter(s.Zusatz, SPALTE_DAMPFDICHT)
                || (b is not null && Aufbaunormweg.Schalter(b.Zusatz, SPALTE_DAMPFDICHT));
            // Zero, negative or infinite thickness is treated as unknown, so neither R nor Sd is
            // derived from it.
            bool mitDicke = s.Dicke > 0 && !double.IsInfinity(s.Dicke);

            // R stays null when no source, no usable lambda and no air-layer rule applies.
            double? r = null;
            // Waermedurchlasswiderstand: aus der Quelle der Schicht, sonst
            // Luftschicht ohne Lambda als ruhende Luft, sonst Dicke/Lambda.
            if (Aufbaunormweg.RAusQuelle(s, out double rWert))
                r = rWert;
            else if (mitDicke && s.IstLuftschicht && s.Lambda is null)
                r = Bauteilreduktion.Waermedurchlasswiderstand(Schicht.RuhendeLuft(s.Dicke), richtung);
            else if (mitDicke && s.Lambda is { } schichtLambda && schichtLambda > 0)
                r = s.Dicke / schichtLambda;

            return new Nachweisfreiheitsschicht
            {
                Nummer = nummer,
                Bezeichnung = b?.Bezeichner ?? Text(s.Zusatz, "Kurztext"),
                Klasse = Leer(b?.KlasseCode),
                Gruppe = Stoffgruppe(s, baustoff),
                Dicke_M = mitDicke ? s.Dicke : null,
                R_M2KW = r,
                MueMin = mueMin,
                MueMax = mueMax,
                Dampfdicht = dampfdicht,
                Luftschicht = s.IstLuftschicht,
                Rho = s.Rho ?? b?.Rho,
                Nebengruppen = neben,
                Abschnittsanteil = anteil
            };
        }

        /// <summary>Die wirksamen Schichten im Rechenformat.</summary>
        public IReadOnlyList<Nachweisfreiheitsschicht> Schichten { get; init; } = Array.Empty<Nachweisfreiheitsschicht>();
    }
}
