using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Tarifstruktur eines Projekts (<see cref="TarifstrukturDialog"/>, Schritt 498 <see cref="TarifstrukturSchema"/>) und
    /// was die Energiekosten aus ihr und den Zeitreihen des Stromträgers lesen: die Stundenpreise (Spotpreisreihe, sonst
    /// Kostenprofil) auf den stündlichen Netzbezug des Laufs und den Leistungspreis auf seine Spitze.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private static readonly JsonSerializerOptions TARIF_JSON = new() { IncludeFields = true };

        /// <summary>Die Tarifstruktur des Projekts; ohne gespeicherte eine leere (nicht aktiv).</summary>
        internal static TarifParameter TarifLesen(int idProjekt)
        {
            string json = TarifstrukturSchema.Vollstaendig() ? Text(DataRepository.ExecuteScalar(
                "SELECT \"Tarif\" FROM \"" + TarifstrukturSchema.TABELLE + "\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))) : "";
            try { return json.Length == 0 ? new TarifParameter() : JsonSerializer.Deserialize<TarifParameter>(json, TARIF_JSON) ?? new TarifParameter(); }
            catch (JsonException) { return new TarifParameter(); }
        }

        /// <summary>Die Gaben des Tarifstrukturdialogs: der Tarif des Projekts, die Sicht und sein Speichern.</summary>
        private static IReadOnlyDictionary<string, object> TarifGaben(int idProjekt, TarifSicht sicht)
        {
            TarifParameter tarif = TarifLesen(idProjekt);
            return new Dictionary<string, object>
            {
                [nameof(TarifstrukturDialog.Tarif)] = tarif,
                [nameof(TarifstrukturDialog.Sicht)] = sicht,
                [nameof(TarifstrukturDialog.Speichern)] = (Func<bool>)(() =>
                {
                    if (idProjekt <= 0 || !TarifstrukturSchema.Vollstaendig()) return false;
                    using DbVorgang v = DataRepository.Vorgang();
                    v.Ausfuehren("DELETE FROM \"" + TarifstrukturSchema.TABELLE + "\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt));
                    v.Ausfuehren("INSERT INTO \"" + TarifstrukturSchema.TABELLE + "\" (\"ID_Projekt\", \"Tarif\") VALUES (?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", JsonSerializer.Serialize(tarif, TARIF_JSON)));
                    v.Commit();
                    return true;
                }),
            };
        }

        /// <summary>Eine gespeicherte Stundenreihe des Ergebnisses (<see cref="SimulationControl.ReiheSchreiben"/>); <c>null</c> ohne sie.</summary>
        private static double[]? Stundenreihe(int idErgebnis, string reihe)
        {
            if (!(DataRepository.ExecuteScalar("SELECT \"Werte\" FROM \"" + SimulationControl.TAB_REIHEN + "\" WHERE \"ID_Ergebnis\" = ? AND \"Reihe\" = ?",
                    new DbParam("?", idErgebnis), new DbParam("?", reihe)) is byte[] bytes)) return null;
            var werte = new double[bytes.Length / sizeof(double)];
            Buffer.BlockCopy(bytes, 0, werte, 0, werte.Length * sizeof(double));
            return werte;
        }

        /// <summary>
        /// Die Spotpreisreihe eines Trägers in ct/kWh (die des Projekts vor der aller Projekte, das laufende Jahr vor dem
        /// jüngsten); ohne sie <c>null</c>.
        /// </summary>
        internal static double[]? Spotpreise(int idProjekt, int carrier)
        {
            string text = Text(DataRepository.ExecuteScalar("SELECT \"werte\" FROM \"energy_spotpreis\" WHERE \"carrier_id\" = ? AND (\"ID_Projekt\" = 0 OR \"ID_Projekt\" = ?) "
                + "ORDER BY \"ID_Projekt\" DESC, \"jahr\" = ? DESC, \"jahr\" DESC LIMIT 1", new DbParam("?", carrier), new DbParam("?", idProjekt), new DbParam("?", DateTime.Today.Year)));
            return text.Length == 0 ? null : Zahlenliste(text).ToArray();
        }

        /// <summary>
        /// Die Stundenpreise eines Trägers in €/kWh: seine Spotpreisreihe, sonst sein Kostenprofil über das laufende Jahr
        /// (<see cref="KostenprofilJahr"/>); <c>null</c>, wenn er keines hat.
        /// </summary>
        private static double[]? Stundenpreise(int idProjekt, int carrier)
        {
            if (Spotpreise(idProjekt, carrier) is { } spot) return spot.Select(ct => ct / 100.0).ToArray();
            DataTable p = DataRepository.GetDataTable("SELECT \"monatswerte\", \"wochenwerte\" FROM \"energy_kostenprofil\" WHERE \"carrier_id\" = ?", new DbParam("?", carrier));
            if (p.Rows.Count == 0 || Zahlenliste(Text(p.Rows[0][0])).Count == 0) return null;
            return KostenprofilJahr(Zahlenliste(Text(p.Rows[0][0])), Zahlenliste(Text(p.Rows[0][1])), DateTime.Today.Year).Select(ct => ct / 100.0).ToArray();
        }

        /// <summary>
        /// Der Arbeitspreis des Netzstroms in €/kWh: mit wirksamer Tarifstruktur ihr Arbeitspreis des Bezugs, sonst die
        /// Stundenpreise des Trägers (<see cref="Stundenpreise"/>) auf den stündlichen Netzbezug des Laufs (<see cref="AufNetzbezug"/>);
        /// <c>null</c> ohne beides (dann gilt der feste Preis).
        /// </summary>
        internal static double? NetzpreisJeKwh(int idProjekt, int idErgebnis, int carrier)
            => TarifLesen(idProjekt) is { Wirksam: true, Bezug.ArbeitspreisEurKWh: double fest } ? fest : AufNetzbezug(Stundenpreise(idProjekt, carrier), idErgebnis);

        /// <summary>Stundenpreise (€/kWh) auf den stündlichen Netzbezug des Laufs: Summe Bezug · Preis durch die Summe des Bezugs; <c>null</c> ohne Preise oder Bezug.</summary>
        internal static double? AufNetzbezug(double[]? preise, int idErgebnis)
        {
            double[]? bezug = Stundenreihe(idErgebnis, SimulationControl.REIHE_NETZBEZUG);
            if (preise == null || bezug == null) return null;
            double kwh = 0.0, eur = 0.0;
            for (int h = 0; h < Math.Min(preise.Length, bezug.Length); h++)
            {
                kwh += bezug[h];
                eur += bezug[h] * preise[h];
            }
            return kwh > 0.0 ? eur / kwh : null;
        }

        /// <summary>
        /// Leistungspreis und Grundpreise der Tarifstruktur (<see cref="StromMatrix"/> über den stündlichen Netzbezug des Laufs):
        /// mit wirksamer Tarifstruktur ihr Grundpreis von Bezug und Einspeisung und, hat ihr Bezug einen, der Leistungspreis des Bezugs (Jahr: Monatspreis
        /// · 12 · Jahresspitze; monatlich: Monatspreis · Summe der Monatsspitzen; Staffel: je Monat die Spitze über die Stufen zum
        /// Sommer- oder Winterpreis); sonst mit saisonalen Leistungspreisen des Trägers je Monat Satz · Monatsspitze, sonst sein
        /// Leistungspreis (€/(kW·a)) · Jahresspitze, mit <paramref name="stichtag"/> der des dann geltenden Preisstands.
        /// </summary>
        private static void Leistungskosten(int idProjekt, int idErgebnis, int carrier, double menge, Energierechnung r, string? stichtag = null)
        {
            double[]? bezug = Stundenreihe(idErgebnis, SimulationControl.REIHE_NETZBEZUG);
            TarifParameter t = TarifLesen(idProjekt);
            StromMatrix? m = bezug == null ? null : StromMatrix.Baue(new ZeitreihenSatz(new[] { KeyValuePair.Create("Netzbezug", bezug.Select(w => w * menge).ToArray()) }), t);
            if (t.Wirksam) r.GrundpreisEur += t.Bezug.GrundpreisEurJahr + t.Einspeisung.GrundpreisEurJahr;
            if (m == null) return;
            StromMatrix.Lastbild l = m.LastBezug;
            if (t.Wirksam && (t.Bezug.MonatspreisEurKWMonat > 0 || t.Bezug.Stufen.Any(s => s.Gepflegt)))
            {
                r.LeistungspreisEur = t.Bezug.Leistungsmodell switch
                {
                    "JAHR" => t.Bezug.MonatspreisEurKWMonat * 12.0 * l.MaxJahr,
                    "STAFFEL" => Enumerable.Range(0, 12).Sum(i => Staffel(t.Bezug.Stufen, l.MaxMonat[i], StromMatrix.IstWinter(i + 1, t.WinterVonMonat, t.WinterBisMonat))),
                    _ => t.Bezug.MonatspreisEurKWMonat * l.SummeMonatsmaxima,
                };
                return;
            }
            if (carrier <= 0) return;
            string saison = Text(DataRepository.ExecuteScalar("SELECT \"werte\" FROM \"energy_leistungspreisreihe\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? "
                + "ORDER BY \"jahr\" = ? DESC, \"jahr\" DESC LIMIT 1", new DbParam("?", carrier), new DbParam("?", idProjekt), new DbParam("?", DateTime.Today.Year)));
            if (saison.Length > 0)
            {
                r.LeistungspreisEur = Zahlenliste(saison).Take(12).Select((satz, i) => satz * l.MaxMonat[i]).Sum();
                return;
            }
            KostenEmissionRechner.PreisSatz(idProjekt, carrier, WirtschaftlichkeitSzenario.ERWARTET, out _, out _, out double? leistung, stichtag);
            r.LeistungspreisEur = (leistung ?? 0.0) * l.MaxJahr;
        }

        /// <summary>Die Spitze eines Monats über die Leistungsstufen (je Stufe bis zu ihrer Obergrenze, die letzte der Rest), €.</summary>
        private static double Staffel(List<LeistungsStufe> stufen, double kw, bool winter)
        {
            double eur = 0.0, unten = 0.0;
            for (int i = 0; i < stufen.Count && kw > unten; i++)
            {
                double oben = i == stufen.Count - 1 || stufen[i].ObergrenzeKW <= unten ? kw : Math.Min(kw, stufen[i].ObergrenzeKW);
                eur += (oben - unten) * (winter ? stufen[i].PreisWinter : stufen[i].PreisSommer);
                unten = oben;
            }
            return eur;
        }

        /// <summary>Die stündliche PV-Einspeisung des Laufs in kWh (Einspeisung ohne die des BHKW); <c>null</c> ohne Reihe.</summary>
        internal static double[]? PvEinspeisungStunden(int idErgebnis)
        {
            double[]? einsp = Stundenreihe(idErgebnis, SimulationControl.REIHE_EINSPEISUNG);
            double[]? bhkw = Stundenreihe(idErgebnis, SimulationControl.REIHE_BHKW_EINSPEISUNG);
            return einsp?.Select((w, h) => Math.Max(0.0, w - (bhkw != null && h < bhkw.Length ? bhkw[h] : 0.0))).ToArray();
        }
    }
}
