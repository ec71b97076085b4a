/*
 * Builds the callbacks of the component editor's moisture tab and turns the moisture core's
 * results into display data for it. Wahl offers the climate regions, and Rechnen runs
 * Feuchterechnung on each request. Feuchterechnung loads the layer model from the catalog or the
 * project and builds the diffusion layers with one material reader. It checks the DIN 4108-3 §5.3
 * exemption and then computes either the Glaser method or the monthly balance.
 * Nachweisfreiheitsdaten and Feuchtereiter map the results to tab data, looking up every text by
 * an upper-case resource key and falling back to the key itself. The only outside state read is
 * the open project.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Feuchtewege des Bauteileditors (<see cref="Feuchtewege"/>, Reiter Feuchte): die Wahl der Klimaregion
    /// (ohne offenes Projekt eine des Katalogs, sonst die des Projekts, durch eine des Katalogs übersteuerbar), das Rechnen des
    /// Aufbaus mit <see cref="Feuchtenachweis"/> (Glaser oder Monatsbilanz mit dem Monatsklima aus
    /// <see cref="FeuchteKlimaCtrl"/>) und, wenn der Region die Luftfeuchte fehlt, die Klimadaten
    /// (Maske <see cref="KiMaskenziele.KLIMADATEN"/>), dazu die Nachweisfreiheit nach DIN 4108-3 §5.3.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Each call to Wahl reads the open project and the catalog afresh, so the choice follows a
        /// project opened or closed after the callbacks were built.
        /// </summary>
        private static Feuchtewege Feuchtewege() => new()
        {
            Wahl = () =>
            {
                // OffenesProjektId yields 0 without an open project; the tab then runs in catalog
                // mode and preselects the first catalog region in name order, or null if the
                // catalog is empty. With a project open, nothing is preselected and the project's
                // climate zone applies.
                int idProjekt = OffenesProjektId();
                var regionen = Katalogklimaregionen();
                return new FeuchtewahlDaten(idProjekt <= 0, StartseiteCtrl.ProjektKlimazone(idProjekt), regionen,
                    idProjekt <= 0 ? regionen.Select(r => (int?)r.Id).FirstOrDefault() : null);
            },
            Rechnen = Feuchterechnung,
            KlimadatenMitFeuchte = () => Dienste.Navigation.OeffneMaske(KiMaskenziele.KLIMADATEN),
        };

        /// <summary>Rechnet den Aufbau der Anfrage und bildet das Ergebnis für den Reiter.</summary>
        private static FeuchtereiterDaten Feuchterechnung(FeuchteanfrageDaten a)
        {
            // A single BaustoffCtrl instance is captured by the reader below and used for both the
            // diffusion layers and the exemption check.
            var ctrl = new BaustoffCtrl();
            // a.Katalog decides whether the layer model comes from the catalog build-up or from
            // the project's own build-up.
            BauteilaufbauModel m = a.Katalog ? Aufbaumodell(a.Aufbau) : Projektmodell(a.Aufbau);
            // Das Modell führt einen Katalogbaustoff mit negativer Nummer (Aufbaumodell jeden des Katalogaufbaus).
            Func<int, BaustoffModel?> lesen = id => id < 0 ? ctrl.LesenKatalogsatz(-id)
                : a.Katalog ? ctrl.LesenKatalogsatz(id) : ctrl.LesenProjektsatz(id);
            // The same reader feeds Diffusionsaufbau here and Nachweisfreiheitsaufbau on the next
            // line, so both see the same material records.
            Diffusionsaufbau aufbau = Diffusionsaufbau.AusAufbau(m, lesen);
            // Die Nachweisfreiheit nach DIN 4108-3 §5.3 wie NachweisfreiheitCtrl.Pruefen, mit demselben Baustoffleser.
            NachweisfreiheitDaten nachweis = Nachweisfreiheitsdaten(Nachweisfreiheit4108.Pruefen(Nachweisfreiheitsaufbau.AusAufbau(m, lesen)));
            // Verfahren 0 is the Glaser method, which needs no monthly climate; Bauteillage 1
            // selects an unshaded dark roof, and any other value selects wall or ceiling. An empty
            // block is passed, which Feuchtereiter maps to KEINE.
            if (a.Verfahren == 0)
                return Feuchtereiter(Feuchtenachweis.Rechnen(aufbau, Feuchteverfahren.Glaser,
                    a.Bauteillage == 1 ? GlaserBauteillage.DachUnverschattetDunkel : GlaserBauteillage.WandOderDecke), aufbau, Resource.FEU_KLIMA_BLOCK, "", "")
                    with { Nachweisfreiheit = nachweis };
            // Eine gewählte Region (Katalog oder Prüfregion) liest den Katalog, sonst gilt die Region des Projekts.
            int? region = a.PruefKlimaregion ?? a.IdKlimaregion;
            // A given region (the test region wins over the chosen one) reads that region's
            // monthly climate from the catalog; without one, the open project's climate is used.
            Monatsklimaergebnis klima = region is int r ? FeuchteKlimaCtrl.Monatsklima(r, true) : FeuchteKlimaCtrl.MonatsklimaProjekt(OffenesProjektId());
            // If the id is not among the catalog regions, FirstOrDefault returns the default
            // tuple, whose null Name becomes "".
            string name = region is int k ? Katalogklimaregionen().FirstOrDefault(x => x.Id == k).Name ?? "" : StartseiteCtrl.ProjektKlimazone(OffenesProjektId());
            // The block code later forms a resource key: SpalteFehlt gives
            // FEU_SPERRE_LUFTFEUCHTEFEHLT, and any other block gives its enum name in upper case.
            string sperre = klima.Sperre switch
            {
                Monatsklimasperre.Keine => "KEINE",
                Monatsklimasperre.SpalteFehlt => "LUFTFEUCHTEFEHLT",
                _ => klima.Sperre.ToString().ToUpperInvariant(),
            };
            // Constant humidity is given in percent and passed as a fraction, for example 60 →
            // 0.6; otherwise the chosen humidity class sets the indoor climate.
            Innenklima13788 innen = a.KonstanteFeuchte ? Innenklima13788.KonstantesPhi(a.FeuchteProzent / 100.0) : Innenklima13788.Feuchteklasse(a.Feuchteklasse);
            // The monthly balance runs on the monthly mean values of the climate read above.
            Feuchteergebnis e = Feuchtenachweis.Rechnen(aufbau, Feuchteverfahren.Monatsbilanz13788, monatsklima: klima.Mittel, innen: innen);
            // A block text is built only when a block exists, filled with the affected months
            // joined by ", " and the hour count. The exemption result is attached to both return
            // paths with a with-expression.
            return Feuchtereiter(e, aufbau, string.Format(CultureInfo.CurrentCulture, Resource.FEU_KLIMA_MONAT, name), sperre,
                sperre == "KEINE" ? "" : string.Format(CultureInfo.CurrentCulture, Feuchtetext("FEU_SPERRE_" + sperre),
                    string.Join(", ", klima.Monate), klima.Stunden)) with { Nachweisfreiheit = nachweis };
        }

        /// <summary>
        /// Das Urteil der Nachweisfreiheit für den Reiter: Urteil, Bauteilart, maßgebende Regel, Fehlwerte,
        /// Vorbehalte und die Regelprüfungen; die Texte nach ihren Schlüsseln <c>FEU_NFU_*</c>, <c>FEU_BAUTEILART_*</c>,
        /// <c>FEU_REGEL_*</c>, <c>FEU_STAND_*</c>, <c>FEU_PRUEFGRUND_*</c>, <c>FEU_FEHLWERT_*</c> und <c>FEU_VORBEHALT_*</c>.
        /// </summary>
        private static NachweisfreiheitDaten Nachweisfreiheitsdaten(Nachweisfreiheitsergebnis e)
        {
            CultureInfo k = CultureInfo.CurrentCulture;
            // The verdict code serves both as the data value and as the suffix of the key
            // FEU_NFU_.
            string urteil = e.Urteil switch
            {
                Nachweisurteil.KeinNachweisErforderlich => "KEINNACHWEISERFORDERLICH",
                Nachweisurteil.NachweisErforderlich => "NACHWEISERFORDERLICH",
                _ => "NICHTBEURTEILBAR",
            };
            // Enum values become key suffixes in invariant upper case, so keys do not depend on
            // the user's culture.
            string Gross(Enum w) => w.ToString().ToUpperInvariant();
            // A missing missing-value entry gives an empty text; otherwise the kind's text and the
            // layer are filled into FEU_FEHLWERT.
            string Fehltext(Fehlwert? f) => f == null ? "" : string.Format(k, Resource.FEU_FEHLWERT, Feuchtetext("FEU_FEHLWERT_" + Gross(f.Art)), f.Schicht);
            // Der Vorbehalt „Regelnachweis“ ist der allgemeine.
            string Vorbehalt(Vorbehalt4108 v) => Feuchtetext("FEU_VORBEHALT_" + (v == Vorbehalt4108.Regelnachweis ? "ALLGEMEIN" : Gross(v)));
            // Numbers print with up to three decimals in the current culture, e.g. 0.12345 → 0.123
            // and 2.5 → 2.5; null prints as "".
            string Zahl(double? w) => w is double d ? d.ToString("0.###", k) : "";
            return new NachweisfreiheitDaten(urteil, Feuchtetext("FEU_NFU_" + urteil),
                e.Aufbau == null ? "" : Feuchtetext("FEU_BAUTEILART_" + Gross(e.Aufbau.Art)),
                e.Massgebend == null ? "" : Feuchtetext("FEU_REGEL_" + Gross(e.Massgebend.Regel)),
                e.Massgebend?.Fundstelle ?? "",
                e.Fehlwerte.Select(Fehltext).ToList(),
                e.Vorbehalte.Select(Vorbehalt).ToList(),
                e.Pruefungen.Select(p => new RegelpruefungDaten(Feuchtetext("FEU_REGEL_" + Gross(p.Regel)), p.Fundstelle, Gross(p.Stand),
                    Feuchtetext("FEU_STAND_" + Gross(p.Stand)), Feuchtetext("FEU_PRUEFGRUND_" + Gross(p.Grund)), Zahl(p.Wert), Zahl(p.Grenze),
                    p.Schicht, Fehltext(p.Fehlwert))).ToList(),
                e.PeriodenbilanzUngeeignet,
                Feuchtetext("FEU_PRUEFGRUND_" + Gross(e.Grund)));
        }

        /// <summary>Das Ergebnis des Kerns als Daten des Reiters; die Texte nach ihren Schlüsseln <c>FEU_*</c>.</summary>
        private static FeuchtereiterDaten Feuchtereiter(Feuchteergebnis e, Diffusionsaufbau aufbau, string klimatext, string sperre, string sperrtext)
        {
            string urteil = Urteilcode(e.Urteil);
            // Points are numbered from the inside: index 0 is the inner surface, index n-1 the
            // outer surface, and each point between is labelled as a layer boundary or a
            // sub-boundary with its index.
            int n = e.Grenzpunkte.Count;
            string Ort(Grenzpunkt p) => p.Index == 0 ? Resource.FEU_ORT_INNEN : p.Index == n - 1 ? Resource.FEU_ORT_AUSSEN
                : string.Format(CultureInfo.CurrentCulture, p.Teilgrenze ? Resource.FEU_ORT_TEIL : Resource.FEU_ORT_GRENZE, p.Index);
            // Die Lage einer Grenze: die Dicken der Schichten innen von ihr; in einer Schicht nach ihrem Anteil am sd.
            double X(Grenzpunkt p)
            {
                // The position starts as the summed thickness of all layers inside the point's
                // inner layer; Math.Max guards against a negative layer index.
                double x = aufbau.Schichten.Take(Math.Max(0, p.SchichtInnen)).Sum(s => s.Dicke_M);
                // For an index outside the layer list, the summed thickness stands as it is.
                if (p.SchichtInnen < 0 || p.SchichtInnen >= aufbau.Schichten.Count) return x;
                // A point between two different layers lies at the outer face of its inner layer.
                if (p.SchichtInnen != p.SchichtAussen) return x + aufbau.Schichten[p.SchichtInnen].Dicke_M;
                // A sub-boundary inside one layer is placed linearly by sd between the lowest sd
                // of points entering the layer and the highest sd of points in it. For example,
                // sdVor 0.1, sdNach 0.5 and Sd 0.3 place it at half the thickness; with no sd rise
                // it stays at the layer's inner face.
                double sdVor = e.Grenzpunkte.Where(q => q.SchichtAussen == p.SchichtInnen).Select(q => q.Sd_M).DefaultIfEmpty(p.Sd_M).Min();
                double sdNach = e.Grenzpunkte.Where(q => q.SchichtInnen == p.SchichtInnen).Select(q => q.Sd_M).DefaultIfEmpty(p.Sd_M).Max();
                return x + (sdNach > sdVor ? (p.Sd_M - sdVor) / (sdNach - sdVor) : 0) * aufbau.Schichten[p.SchichtInnen].Dicke_M;
            }
            var punkte = e.Grenzpunkte.Select(p => new FeuchtepunktDaten(p.Index, Ort(p), X(p), p.Sd_M, p.Theta_C, p.PSat_Pa, p.P_Pa, p.Teilgrenze)).ToList();
            // Months outside 1 to 12, including the 0 used for a missing start month, give an
            // empty name.
            string Monat(int m) => m >= 1 && m <= 12 ? CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m) : "";
            // Layer thickness is shown in mm (m × 1000), and a layer with no computed μ or sd
            // shows its material μmax or fixed sd instead. Month columns exist only when the
            // result has months. A side section shows Mc for Glaser, or otherwise its largest
            // monthly Ma, 0 if it has none.
            return new FeuchtereiterDaten
            {
                Verfahren = e.Verfahren == Feuchteverfahren.Glaser ? 0 : 1,
                Urteil = urteil,
                Urteiltext = Feuchtetext("FEU_URTEIL_" + urteil),
                Sperre = sperre.Length == 0 ? "KEINE" : sperre,
                Sperrtext = sperrtext,
                Klimatext = klimatext,
                Datenluecke = e.Datenluecke,
                SchichtenOhneMue = e.SchichtenOhneMue.ToList(),
                Gruende = e.Gruende.Select(g => new FeuchtegrundDaten(g.Art.ToString().ToUpperInvariant(),
                    string.Format(CultureInfo.CurrentCulture, Feuchtetext("FEU_GRUND_" + g.Art.ToString().ToUpperInvariant()), g.Wert, g.Grenze), g.Normstelle)).ToList(),
                Hinweise = e.Hinweise.Select(h => new FeuchtehinweisDaten(h.ToString().ToUpperInvariant(), Feuchtetext("FEU_HINWEIS_" + h.ToString().ToUpperInvariant()))).ToList(),
                Schichten = aufbau.Schichten.Select((s, i) => new FeuchteschichtDaten(i + 1, s.Bezeichnung, s.Dicke_M * 1000.0,
                    i < e.MueJeSchicht.Count ? e.MueJeSchicht[i] : s.MueMax, i < e.SdJeSchicht_M.Count ? e.SdJeSchicht_M[i] : s.SdFest_M,
                    Feuchtetext("FEU_SAUG_" + s.Saugfaehigkeit.ToString().ToUpperInvariant()))).ToList(),
                Punkte = punkte,
                Ebenen = e.Ebenen.Select(t => new TauwasserebeneDaten(t.Bereich
                    ? string.Format(CultureInfo.CurrentCulture, Resource.FEU_ORT_BEREICH, t.GrenzeVon, t.GrenzeBis)
                    : string.Format(CultureInfo.CurrentCulture, Resource.FEU_ORT_GRENZE, t.GrenzeVon), t.Sd_M, t.Mc_KgM2, t.Mev_KgM2, t.GrenzeVon, t.GrenzeBis)).ToList(),
                Mc_KgM2 = e.Mc_KgM2,
                Mev_KgM2 = e.Mev_KgM2,
                GrenzeMc_KgM2 = e.GrenzeMc_KgM2,
                SdT_M = e.SdT_M,
                RT_M2KW = e.RT_M2KW,
                Startmonat = Monat(e.Startmonat ?? 0),
                Monatsspalten = e.Monate.Count > 0 ? punkte.Select(p => p.Ort).ToList() : new List<string>(),
                Monate = e.Monate.Select(m => new FeuchtemonatDaten(m.Monat, Monat(m.Monat), m.ThetaE_C, m.PE_Pa, m.ThetaI_C, m.PI_Pa, m.Ma_KgM2)).ToList(),
                MaxMa_KgM2 = e.MaxMa_KgM2,
                MaxMonat = e.MaxMonat.Select(Monat).ToList(),
                Rest_KgM2 = e.Rest_KgM2,
                Abschnitt = e.Abschnitt,
                Nebenabschnitte = e.Nebenabschnitte.Select(b => new FeuchteabschnittDaten(b.Abschnitt, Urteilcode(b.Urteil), Feuchtetext("FEU_URTEIL_" + Urteilcode(b.Urteil)),
                    string.Format(CultureInfo.CurrentCulture, b.Verfahren == Feuchteverfahren.Glaser ? Resource.FEU_NEBEN_MC : Resource.FEU_NEBEN_MA,
                        b.Verfahren == Feuchteverfahren.Glaser ? b.Mc_KgM2 : b.MaxMa_KgM2.DefaultIfEmpty(0).Max()))).ToList(),
            };
        }

        /// <summary>Die Klimaregionen des Katalogs (<c>Tab_Klimaregion_STAMM</c>) nach Namen.</summary>
        private static IReadOnlyList<(int Id, string Name)> Katalogklimaregionen() =>
            DataRepository.GetDataTable("SELECT \"ID_Klimaregion\", \"Name\" FROM \"Tab_Klimaregion_STAMM\" ORDER BY \"Name\", \"ID_Klimaregion\"").Rows
                .Cast<System.Data.DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();

        /// <summary>
        /// Two pairs of core verdicts share one display code each, so the tab knows only
        /// TAUWASSERFREI, ZULAESSIG, NICHTZULAESSIG and NICHTBERECHNET.
        /// </summary>
        private static string Urteilcode(Feuchteurteil u) => u switch
        {
            Feuchteurteil.Tauwasserfrei => "TAUWASSERFREI",
            Feuchteurteil.Eingehalten or Feuchteurteil.Zulaessig => "ZULAESSIG",
            Feuchteurteil.NichtEingehalten or Feuchteurteil.NichtZulaessig => "NICHTZULAESSIG",
            _ => "NICHTBERECHNET",
        };

        /// <summary>
        /// A key with no resource text is shown as the key itself, so a missing entry stays visible
        /// and does not throw.
        /// </summary>
        private static string Feuchtetext(string schluessel) => Resource.ResourceManager.GetString(schluessel, Resource.Culture) ?? schluessel;
    }
}
