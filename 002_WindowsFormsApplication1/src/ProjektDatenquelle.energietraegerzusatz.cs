/*
 * Adds the rest of the energy-carrier dialog's Gaben on top of the core entries: display
 * conversion of prices, unit-conversion rules, value gaps and their fill-ins, deletion from the
 * price history, emission values, catalogue variants, removal from a project, and the Gaben of the
 * cost-profile, spot-price, seasonal demand-price and emission-catalogue sub-dialogs.
 * EnergietraegerGabenErgaenzen replaces the core TraegerLaden, Nachrechnen and Speichern with
 * wrappers that call the core delegates. All handlers share one set of captured state: the loaded
 * carrier id, the loaded view, and the display factors faktorJetzt and monatJetzt, so each handler
 * converts between shown and stored units the same way. Loading enriches the state
 * (EnergietraegerStandErgaenzen) and then derives bases, chain violations, gaps and the emission
 * sum (EnergietraegerAbleiten). Saving converts back to €/kWh and €/(kW·a), writes rules,
 * emissions and price components, lets the core write the price stand, and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Kosten;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die übrigen Gaben des Energieträgerdialogs (<see cref="EnergietraegerDialog"/>): Preisbasis und
    /// Leistungsmodus, die Umrechnungsregeln der Einheitenkette, die Preisbestandteile (Summe und Rest,
    /// „In Arbeitspreis übernehmen“, Speichern), Lücken und ihre Übernahme aus einem
    /// anderen Träger, Katalogwerte ins Projekt, die Preishistorie, Varianten, das Entfernen aus dem
    /// Projekt, die Emissionswerte und die Unterdialoge Kostenprofil, Spotpreise, saisonale
    /// Leistungspreise und Emissionskatalog (Tabellen aus <see cref="EnergietraegerReihenSchema"/>).
    /// Gespeichert wird stets in €/kWh und €/(kW·a); Preisbasis und Monatsmodus sind nur Anzeige.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string EINHEIT_KWH = "kWh";
        /// <summary>
        /// Gap keys go to the dialog in each Wertluecke and come back into LueckenWahl and
        /// LueckeUebernehmen. LUECKE_CO2 is also the emission-kind abbreviation that is matched
        /// against emissionsart.kuerzel and passed to EmissionSetzen.
        /// </summary>
        private const string LUECKE_ARBEITSPREIS = "ARBEITSPREIS";
        private const string LUECKE_CO2 = "CO2";

        /// <summary>
        /// Hängt die übrigen Gaben an die des Dialogs. <c>TraegerLaden</c>, <c>Nachrechnen</c> und
        /// <c>Speichern</c> werden umhüllt: das Laden ergänzt den Stand, das Nachrechnen leitet ab,
        /// das Speichern rechnet die Anzeige auf die gespeicherten Einheiten zurück.
        /// </summary>
        private static void EnergietraegerGabenErgaenzen(Dictionary<string, object> gaben, int idProjekt)
        {
            // A project id of 0 or less selects the catalogue scope, whose price stands carry
            // ID_Projekt NULL instead of a project id.
            bool katalog = idProjekt <= 0;
            // The core delegates are read before their entries are overwritten, and the wrappers
            // call them. This method must therefore run after EnergietraegerGaben has filled
            // TraegerLaden and Speichern; otherwise the indexer throws.
            var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
            var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];
            // This is a separate copy of the loaded carrier id. It always matches the core's own
            // copy because every load goes through the core laden.
            int aktuell = 0;
            EnergietraegerAnsicht meine = new EnergietraegerAnsicht();
            // Die Anzeigeeinheiten des geladenen Stands: ein frisch geladener Stand zeigt €/kWh und €/(kW·a).
            double faktorJetzt = 1;
            // True while the demand price is shown per month, in which case the shown value is the
            // stored yearly €/kW divided by 12.
            bool monatJetzt = false;
            // Holds the message of the last successful save, read through SpeichernHinweis. A
            // failed save returns before this is assigned, so the previous text stays.
            string hinweis = "";
            // behalten is set by UnterdialogGeschlossen and consumed by exactly one load.
            // emissionenNeu is cleared when the emission catalogue reports no change, so that load
            // keeps the card's emission inputs.
            bool behalten = false, emissionenNeu = true;

            // Loads or refreshes a carrier, enriches the returned state, derives the shown values
            // and stores the result in meine, which every other handler reads.
            EnergietraegerAnsicht Laden(int id)
            {
                // Old inputs are kept only when the same carrier is reloaded right after a
                // sub-dialog closes. A load of a different carrier, or any second load, starts
                // fresh.
                EnergietraegerStand? alt = id == aktuell && behalten ? meine.Stand : null;
                behalten = false;
                aktuell = id;
                // The core keeps the same EnergietraegerStand object that is returned here.
                // In-place edits to meine.Stand are therefore exactly what the core Speichern
                // later writes.
                EnergietraegerAnsicht a = laden(id);
                // When no carrier row exists, the core returns a view without a state, and there
                // is nothing to enrich or derive.
                if (a.Stand == null) { meine = a; return a; }
                EnergietraegerStandErgaenzen(idProjekt, id, a.Stand);
                if (alt != null)
                {
                    // Nach einem Unterdialog bleiben die ungespeicherten Eingaben; die Emissionen nur,
                    // wenn der Emissionskatalog nichts geändert hat.
                    a.Stand.Arbeitspreis = alt.Arbeitspreis;
                    // The copied prices are still in display units, so faktorJetzt and monatJetzt
                    // stay as they were. That is why the else branch resets them only for fresh
                    // values.
                    a.Stand.Grundpreis = alt.Grundpreis;
                    a.Stand.Leistungspreis = alt.Leistungspreis;
                    a.Stand.Regeln = alt.Regeln;
                    // When the emission catalogue changed something, the freshly read emission
                    // rows win. Otherwise the unsaved emission inputs are restored.
                    if (!emissionenNeu) a.Stand.Emissionszeilen = alt.Emissionszeilen;
                    a.Stand.PreisbasisId = alt.PreisbasisId;
                    a.Stand.EinheitArbeitspreis = alt.EinheitArbeitspreis;
                    a.Stand.LeistungsModusMonat = alt.LeistungsModusMonat;
                    a.Stand.EinheitLeistungspreis = alt.EinheitLeistungspreis;
                    a.Stand.Zerlegung = alt.Zerlegung;
                    a.Stand.Bestandteile = alt.Bestandteile;
                }
                else
                {
                    // Freshly read prices are in the stored units, so the display returns to the
                    // €/kWh basis and the yearly demand price.
                    faktorJetzt = 1;
                    monatJetzt = false;
                }
                // The flag is re-armed so that only an explicit "unchanged" result from the next
                // catalogue visit keeps the old emission rows.
                emissionenNeu = true;
                // Only carriers in the electricity category get the electricity cards, the cost
                // profile and the spot-price status. Other carriers get empty status texts.
                bool strom = EnergietraegerRueckfall.Kategorie(id) == KostenEmissionRechner.PREISMODELL_STROM;
                meine = new EnergietraegerAnsicht
                {
                    Stand = a.Stand,
                    StammName = a.StammName,
                    StammGruppe = a.StammGruppe,
                    MitStromkarten = strom,
                    MitKostenprofil = strom,
                    KarteProfilStatus = strom ? KostenprofilStatus(id) : "",
                    KarteSpotStatus = strom ? SpotStatus(id, idProjekt) : "",
                };
                // Derivation uses the current display factor so that the price-basis explanation
                // matches the shown price.
                EnergietraegerAbleiten(meine.Stand!, faktorJetzt);
                meine = MitPreisblock(meine, idProjekt, id, faktorJetzt);
                return meine;
            }

            // Reads meine at call time, so every handler sees the state of the latest load, not
            // the state at the time its closure was created.
            EnergietraegerStand? Stand() => meine.Stand;

            gaben[nameof(EnergietraegerDialog.TraegerLaden)] = (Func<int, EnergietraegerAnsicht>)Laden;
            // Re-derives with the current display factor before the view is returned. The core
            // version only returned its stored view.
            gaben[nameof(EnergietraegerDialog.Nachrechnen)] = (Func<EnergietraegerAnsicht>)(() =>
            {
                if (meine.Stand != null) EnergietraegerAbleiten(meine.Stand, faktorJetzt);
                meine = MitPreisblock(meine, idProjekt, aktuell, faktorJetzt);
                return meine;
            });
            // Saving converts the shown prices back, writes the side data, lets the core write the
            // price stand, and reloads on success.
            gaben[nameof(EnergietraegerDialog.Speichern)] = (Func<bool>)(() =>
            {
                EnergietraegerStand? s = Stand();
                if (aktuell <= 0 || s == null) return false;
                // Zurück auf die gespeicherten Einheiten, dann schreibt der Kern die Preise; scheitert er,
                // bleibt die Anzeige in ihren Einheiten.
                (double? arbeit, double? leistung) = (s.Arbeitspreis, s.Leistungspreis);
                // The state object is shared with the core, so the conversion happens in place.
                // Example: 0.80 €/m³ with factor 10 kWh per m³ is stored as 0.08 €/kWh, and 5
                // €/(kW·Monat) is stored as 60 €/kW.
                if (s.Arbeitspreis is double ap) s.Arbeitspreis = ap / faktorJetzt;
                if (monatJetzt && s.Leistungspreis is double lp) s.Leistungspreis = lp * 12;
                // These checks run before the core write. Afterwards the new stand would equal the
                // one in force, and a same-day stand would already be replaced, so both answers
                // would be lost.
                string ab = GueltigAb(s);
                bool stand = PreisstandEingegeben(idProjekt, aktuell, s);
                bool ersetzt = Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" IS ? AND \"valid_from\" = ?",
                    new DbParam("?", aktuell), new DbParam("?", katalog ? DBNull.Value : idProjekt), new DbParam("?", ab))) > 0;
                // Rules, emissions and price components each commit their own transaction before
                // the core writes the price stand.
                int regeln = RegelnSchreiben(aktuell, s.Regeln);
                int emissionen = EmissionenSchreiben(aktuell, s);
                bool bestandteile = PreisbestandteileSchreiben(idProjekt, aktuell, s);
                // The core fails only without a loaded carrier or state. The display values are
                // then restored so the form keeps showing its own units.
                if (!speichern())
                {
                    (s.Arbeitspreis, s.Leistungspreis) = (arbeit, leistung);
                    return false;
                }
                var teile = new List<string>();
                // The stored yyyy-MM-dd date is parsed back and shown as a short date in the
                // current culture.
                if (stand) teile.Add(string.Format(CultureInfo.CurrentCulture, "Preisstand ab {0:d} gespeichert{1}.",
                    DateTime.ParseExact(ab, "yyyy-MM-dd", CultureInfo.InvariantCulture), ersetzt ? " (ersetzt den Stand desselben Tages)" : ""));
                // The conversion note appears only when a stand was written and the display was
                // not already in the stored units.
                if (stand && (faktorJetzt != 1 || monatJetzt)) teile.Add("Die Preise sind in €/kWh und €/(kW·a) umgerechnet gespeichert.");
                if (emissionen > 0) teile.Add(string.Format(CultureInfo.CurrentCulture, "{0} Emissionswerte geschrieben.", emissionen));
                if (regeln > 0) teile.Add(string.Format(CultureInfo.CurrentCulture, "{0} Umrechnungsregeln geschrieben.", regeln));
                if (bestandteile) teile.Add("Preisbestandteile geschrieben.");
                hinweis = string.Join(" ", teile);
                // This is a fresh reload, because behalten is false after a save. It resets the
                // display to €/kWh and yearly demand prices and shows the values as stored.
                Laden(aktuell);
                return true;
            });
            gaben[nameof(EnergietraegerDialog.SpeichernHinweis)] = (Func<string>)(() => hinweis);

            // Preisbasis: der Arbeitspreis in € je Einheit einer aktiven Regel nach kWh.
            gaben[nameof(EnergietraegerDialog.PreisbasisGewechselt)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(new object(), id =>
            {
                EnergietraegerStand? s = Stand();
                if (s == null) return;
                var basis = Preisbasen(s);
                // An unknown id yields the tuple's default, whose factor is 0. The factor then
                // falls back to 1, and the unit name falls back to €/kWh below.
                double neu = basis.FirstOrDefault(b => b.Id == id).Faktor;
                if (neu <= 0) neu = 1;
                if (s.Arbeitspreis is double ap) s.Arbeitspreis = ap / faktorJetzt * neu;
                faktorJetzt = neu;
                s.PreisbasisId = id;
                s.EinheitArbeitspreis = basis.FirstOrDefault(b => b.Id == id).Name ?? "€/kWh";
            });
            // Only the demand price changes with the mode. The base price stays €/a.
            gaben[nameof(EnergietraegerDialog.LeistungsModusGewechselt)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(new object(), monat =>
            {
                EnergietraegerStand? s = Stand();
                // A repeated event for the mode already shown is ignored; otherwise the price
                // would be divided or multiplied by 12 twice.
                if (s == null || monat == monatJetzt) return;
                // Example: 60 €/kW per year shows as 5 €/(kW·Monat), and 5 shows as 60 again when
                // switching back.
                if (s.Leistungspreis is double lp) s.Leistungspreis = monat ? lp / 12 : lp * 12;
                monatJetzt = monat;
                s.EinheitLeistungspreis = monat ? "€/(kW·Monat)" : "€/kW";
            });

            // Umrechnungsregeln: eine neue Regel geht von der Basiseinheit nach kWh.
            gaben[nameof(EnergietraegerDialog.RegelNeu)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(), () =>
            {
                EnergietraegerStand? s = Stand();
                if (s == null) return;
                // A new list replaces the old one. The name counts the existing rules, so with two
                // rules the new one is "Regel 3". With no basis unit the rule goes from kWh to
                // kWh, and Preisbasen ignores such a rule.
                s.Regeln = s.Regeln.Append(new UmrechnungsregelZeile
                {
                    Name = "Regel " + (s.Regeln.Count + 1).ToString(CultureInfo.CurrentCulture),
                    Von = string.IsNullOrWhiteSpace(s.Basiseinheit) ? EINHEIT_KWH : s.Basiseinheit,
                    Nach = EINHEIT_KWH,
                }).ToList();
            });
            // Returns whether the toggle may happen. Switching on is always allowed, and so is any
            // toggle without a loaded state. Switching off is refused only when this rule is the
            // last active rule from the basis unit to kWh.
            gaben[nameof(EnergietraegerDialog.RegelAbschalten)] = (Func<UmrechnungsregelZeile, bool, bool>)((zeile, an) =>
                an || Stand() is not EnergietraegerStand s || !KetteBrichtOhne(s, zeile));

            // Copies the catalogue prices into the card in display units. A missing catalogue work
            // or demand price clears the card field, while a missing base price leaves the card's
            // base price as it is.
            gaben[nameof(EnergietraegerDialog.KatalogUebernehmen)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(), () =>
            {
                EnergietraegerStand? s = Stand();
                if (s == null || aktuell <= 0) return;
                DataTable k = DataRepository.GetDataTable(
                    "SELECT \"price_work\", \"price_base\", \"price_power\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", aktuell));
                if (k.Rows.Count == 0) return;
                // Example: 0.30 €/kWh in the catalogue shows as 3.00 €/m³ when the basis rule has
                // factor 10.
                s.Arbeitspreis = Zahl(k.Rows[0][0]) is double ap ? ap * faktorJetzt : null;
                if (Zahl(k.Rows[0][1]) is double gp) s.Grundpreis = gp;
                s.Leistungspreis = Zahl(k.Rows[0][2]) is double lp ? (monatJetzt ? lp / 12 : lp) : null;
            });

            // „In Arbeitspreis übernehmen“: die Summe der zählenden Bestandteile (ct/kWh) als Arbeitspreis in der Einheit der Anzeige.
            gaben[nameof(EnergietraegerDialog.InArbeitspreis)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(), () =>
            {
                EnergietraegerStand? s = Stand();
                // The sum is in ct/kWh, so it is divided by 100 and then scaled to the display
                // basis. Example: 28.5 ct/kWh becomes 0.285 €/kWh, or 2.85 with factor 10. Without
                // a sum the price stays unchanged.
                if (s != null && PreisbestandteilSumme(s) is double summe) s.Arbeitspreis = summe / 100.0 * faktorJetzt;
            });

            gaben[nameof(EnergietraegerDialog.LueckenWahl)] = (Func<string, Uebernahmewahl>)(groesse => LueckenWahl(groesse, aktuell));
            // The id is an emissionswert id for the CO₂ gap and a carrier id for the price gap,
            // matching the candidate ids that LueckenWahl builds for each case.
            gaben[nameof(EnergietraegerDialog.LueckeUebernehmen)] = (Func<string, int, bool>)((groesse, id) =>
            {
                EnergietraegerStand? s = Stand();
                if (s == null) return false;
                if (groesse == LUECKE_CO2)
                {
                    double? wert = Zahl(DataRepository.ExecuteScalar("SELECT \"wert\" FROM \"emissionswert\" WHERE \"id\" = ?", new DbParam("?", id)));
                    return wert.HasValue && s.EmissionSetzen(LUECKE_CO2, wert);
                }
                // The other carrier's catalogue work price is in €/kWh and is scaled into the
                // current display basis.
                double? preis = Zahl(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id)));
                if (!preis.HasValue) return false;
                s.Arbeitspreis = preis.Value * faktorJetzt;
                return true;
            });

            // Reset on each delete attempt and read through HistorieLoeschenGrund after a false
            // result.
            string loeschGrund = "";
            gaben[nameof(EnergietraegerDialog.HistorieLoeschen)] = (Func<PreishistorieZeile, bool>)(zeile =>
            {
                EnergietraegerStand? s = Stand();
                loeschGrund = "";
                if (s == null || zeile == null) return false;
                string heute = KostenEmissionRechner.Heute();
                // Historie is ordered newest first, so the first entry not later than today is the
                // stand in force. Comparison is ordinal on the date text, and stands dated after
                // today are skipped.
                bool geltend = s.Historie.FirstOrDefault(h => string.CompareOrdinal(h.GueltigAb, heute) <= 0)?.GueltigAb == zeile.GueltigAb;
                using DbVorgang v = DataRepository.Vorgang();
                // All rows of that day in this scope are deleted together; n counts them, and 0
                // means another action already removed them.
                int n = v.Ausfuehren(
                    "DELETE FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" IS ? AND \"valid_from\" = ?",
                    new DbParam("?", aktuell), new DbParam("?", katalog ? DBNull.Value : idProjekt), new DbParam("?", zeile.GueltigAb));
                if (n <= 0)
                {
                    loeschGrund = string.Format(CultureInfo.CurrentCulture, "Der Preisstand vom {0} steht nicht mehr in der Datenbank.", zeile.GueltigAb);
                    return false;
                }
                // Only the catalogue mirrors the price in force onto energy_carrier. With
                // sonstLeer, the carrier's prices are cleared when no older catalogue stand
                // remains.
                if (katalog && geltend) KatalogpreisVonHeute(v, aktuell, true);
                v.Commit();
                // The local history is trimmed instead of reloaded, so unsaved inputs on the card
                // survive the delete.
                s.Historie = s.Historie.Where(h => h.GueltigAb != zeile.GueltigAb).ToList();
                if (geltend)
                {
                    // War es der Stand, der heute gilt, zeigt die Karte den nun geltenden (in den Einheiten der Anzeige),
                    // sonst schriebe das Speichern den gelöschten Preis ab heute zurück.
                    EnergietraegerStand jetzt = Traegeransicht(idProjekt, aktuell).Stand!;
                    s.Arbeitspreis = jetzt.Arbeitspreis is double ap ? ap * faktorJetzt : null;
                    s.Grundpreis = jetzt.Grundpreis;
                    s.Leistungspreis = jetzt.Leistungspreis is double lp ? (monatJetzt ? lp / 12 : lp) : null;
                }
                return true;
            });
            gaben[nameof(EnergietraegerDialog.HistorieLoeschenGrund)] = (Func<string>)(() => loeschGrund);

            // Marks the next load as a refresh after a sub-dialog, which keeps the card's unsaved
            // inputs.
            gaben[nameof(EnergietraegerDialog.UnterdialogGeschlossen)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create(new object(), () => { behalten = true; });
            // A null result counts as unchanged, so the following load keeps the card's emission
            // rows.
            gaben[nameof(EnergietraegerDialog.EmissionskatalogAuswerten)] = (Action<EmissionskatalogErgebnis>)(e => emissionenNeu = e?.Geaendert ?? false);
            gaben[nameof(EnergietraegerDialog.KostenprofilGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => KostenprofilGaben(aktuell));
            gaben[nameof(EnergietraegerDialog.SpotpreisGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => SpotpreisGaben(aktuell, idProjekt));
            gaben[nameof(EnergietraegerDialog.SaisonGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => SaisonGaben(aktuell, idProjekt, Stand()?.TraegerName ?? ""));
            // An empty abbreviation opens catalogue administration without a carrier. Otherwise
            // the catalogue shows and writes the loaded carrier's values.
            gaben[nameof(EnergietraegerDialog.EmissionskatalogGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(kuerzel =>
                EmissionskatalogGaben(kuerzel, kuerzel.Length > 0 ? aktuell : 0, idProjekt, Stand()));

            if (katalog)
                gaben[nameof(EnergietraegerDialog.TraegerVariante)] = (Func<int>)(() => TraegerVarianteAnlegen(aktuell));
            else
            {
                // Die Zuordnung geschieht mit dem Entfernen, damit die Liste, die der Dialog danach lädt, den Stromträger schon zeigt.
                string zugeordnet = "";
                gaben[nameof(EnergietraegerDialog.AusProjekt)] = (Func<(bool Ok, string Grund)>)(() =>
                {
                    // Removal is tried first, and an electricity carrier is assigned only when the
                    // removal succeeded.
                    var ergebnis = TraegerAusProjekt(idProjekt, aktuell);
                    zugeordnet = ergebnis.Ok ? StromtraegerZuordnen(idProjekt) : "";
                    return ergebnis;
                });
                gaben[nameof(EnergietraegerDialog.StromZugeordnet)] = (Func<string>)(() => zugeordnet);
            }
        }

        /// <summary>Ergänzt den geladenen Stand um Regeln, Emissionen, Modus und Katalogübernahme.</summary>
        private static void EnergietraegerStandErgaenzen(int idProjekt, int id, EnergietraegerStand s)
        {
            // An empty basis unit counts as kWh, so the chain checks treat the carrier as already
            // priced per kWh.
            if (string.IsNullOrWhiteSpace(s.Basiseinheit)) s.Basiseinheit = EINHEIT_KWH;
            // A loaded state always starts with the yearly unit, which matches monatJetzt being
            // false after a fresh load.
            s.EinheitLeistungspreis = "€/kW";
            // Without the rules table, Regeln keeps whatever the core view set, and rules are
            // neither shown nor written.
            s.MitUmrechnung = DataRepository.TabelleVorhanden("energy_umrechnung");
            if (s.MitUmrechnung)
                s.Regeln = DataRepository.GetDataTable(
                        "SELECT \"name\", \"von\", \"nach\", \"faktor\", \"aktiv\" FROM \"energy_umrechnung\" WHERE \"carrier_id\" = ? ORDER BY \"id\"", new DbParam("?", id))
                    .Rows.Cast<DataRow>().Select(r => new UmrechnungsregelZeile
                    {
                        Name = Text(r[0]), Von = Text(r[1]), Nach = Text(r[2]), Faktor = Zahl(r[3]) ?? 1, Aktiv = Ganz(r[4]) != 0,
                    }).ToList();
            s.MitEmissionen = true;
            s.EmissionenVerfuegbar = DataRepository.TabelleVorhanden("emissionsart") && DataRepository.TabelleVorhanden("emissionswert");
            // Each emission kind appears once. Its value is the carrier's active value with the
            // lowest id, and a kind without such a value stays listed with an empty value through
            // the LEFT JOIN.
            if (s.EmissionenVerfuegbar)
                s.Emissionszeilen = DataRepository.GetDataTable(
                        "SELECT a.\"kuerzel\", a.\"name\", a.\"einheit\", w.\"wert\", w.\"quelle_text\" FROM \"emissionsart\" a "
                        + "LEFT JOIN \"emissionswert\" w ON w.\"id\" = (SELECT MIN(x.\"id\") FROM \"emissionswert\" x WHERE x.\"emissionsart_id\" = a.\"id\" "
                        + "AND x.\"carrier_id\" = ? AND x.\"ist_aktiv\" = 1) ORDER BY a.\"id\"", new DbParam("?", id))
                    .Rows.Cast<DataRow>().Select(r => new EmissionsFeldZeile
                    {
                        Kuerzel = Text(r[0]), Name = Text(r[1]), Einheit = Text(r[2]), Wert = Zahl(r[3]),
                        Herkunft = Zahl(r[3]).HasValue ? (Text(r[4]).Length > 0 ? Text(r[4]) : "eigener Wert") : "",
                    }).ToList();
            if (idProjekt > 0)
            {
                // In a project the CO₂e mode is the project's setting and is read-only here. It is
                // changed through the emission catalogue's ModusSetzen.
                s.ModusCo2e = EmissionsAusweis.IstAequivalent(Emissionsquelle.Modus(idProjekt));
                s.ModusNurLesend = true;
                s.ModusOrt = "Vorgabe des Projekts";
                s.MitKatalogUebernahme = true;
                DataTable k = DataRepository.GetDataTable(
                    "SELECT \"price_work\", \"price_base\", \"price_power\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id));
                // The hint shows the catalogue prices for comparison and shows a dash for each
                // price the catalogue lacks.
                if (k.Rows.Count > 0)
                    s.UebernahmeHinweis = string.Format(CultureInfo.CurrentCulture, "Katalog: Arbeitspreis {0} €/kWh, Grundpreis {1} €/a, Leistungspreis {2} €/kW",
                        Zahl(k.Rows[0][0])?.ToString("N4", CultureInfo.CurrentCulture) ?? "—",
                        Zahl(k.Rows[0][1])?.ToString("N2", CultureInfo.CurrentCulture) ?? "—",
                        Zahl(k.Rows[0][2])?.ToString("N2", CultureInfo.CurrentCulture) ?? "—");
            }
            else
                s.ModusOrt = "Anzeige im Katalog";
            if (s.MitLeistungspreis && DataRepository.TabelleVorhanden("energy_leistungspreisreihe"))
            {
                // The catalogue uses project key 0, the same key that SaisonGaben writes for
                // catalogue series.
                var jahre = DataRepository.GetDataTable("SELECT \"jahr\" FROM \"energy_leistungspreisreihe\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? ORDER BY \"jahr\"",
                    new DbParam("?", id), new DbParam("?", Math.Max(0, idProjekt))).Rows.Cast<DataRow>().Select(r => Ganz(r[0]).ToString(CultureInfo.InvariantCulture)).ToList();
                s.ReihenStatus = jahre.Count == 0 ? "" : "Saisonale Leistungspreise für " + string.Join(", ", jahre);
            }
        }

        /// <summary>Die Preisbasen: €/kWh und je aktiver Regel nach kWh „€ je Ausgangseinheit“ mit ihrem Faktor.</summary>
        internal static IReadOnlyList<(int Id, string Name, double Faktor)> Preisbasen(EnergietraegerStand s)
        {
            // €/kWh always comes first with id 0 and factor 1. Each active X→kWh rule with a
            // positive factor adds "€/X" with id index + 1, and only the first rule per unit
            // counts. Example: rules [m³→kWh 10, m³→kWh 9.8] give (0, €/kWh, 1) and (1, €/m³, 10).
            var liste = new List<(int, string, double)> { (0, "€/kWh", 1) };
            for (int i = 0; i < s.Regeln.Count; i++)
            {
                UmrechnungsregelZeile r = s.Regeln[i];
                if (r.Aktiv && r.Faktor > 0 && IstKwh(r.Nach) && !IstKwh(r.Von) && r.Von.Trim().Length > 0
                    && liste.All(b => b.Item2 != "€/" + r.Von.Trim()))
                    liste.Add((i + 1, "€/" + r.Von.Trim(), r.Faktor));
            }
            return liste;
        }

        /// <summary>
        /// Null-safe, trimmed and case-insensitive, so " KWH " counts as kWh.
        /// </summary>
        private static bool IstKwh(string einheit) => string.Equals((einheit ?? "").Trim(), EINHEIT_KWH, StringComparison.OrdinalIgnoreCase);

        /// <summary>Bricht die Kette von der Basiseinheit nach kWh, wenn diese Regel abgeschaltet wird?</summary>
        internal static bool KetteBrichtOhne(EnergietraegerStand s, UmrechnungsregelZeile zeile)
        {
            // A kWh basis needs no chain, and switching off a rule that is already inactive
            // changes nothing.
            if (IstKwh(s.Basiseinheit) || !zeile.Aktiv) return false;
            bool Traegt(UmrechnungsregelZeile r) => r.Aktiv && r.Faktor > 0 && IstKwh(r.Nach)
                && string.Equals(r.Von.Trim(), s.Basiseinheit.Trim(), StringComparison.OrdinalIgnoreCase);
            // Example: with two active m³→kWh rules either one may be switched off, but not the
            // remaining one afterwards.
            return Traegt(zeile) && s.Regeln.Count(Traegt) == 1;
        }

        /// <summary>Die abgeleiteten Angaben: Preisbasen mit Herleitung, Verstoß der Einheitenkette, Lücken, Emissionssumme.</summary>
        private static void EnergietraegerAbleiten(EnergietraegerStand s, double faktor)
        {
            var basen = Preisbasen(s);
            s.Preisbasen = basen.Select(b => (b.Id, b.Name)).ToList();
            // When the selected basis no longer exists, for example because its rule was
            // deactivated, the selection falls back to €/kWh.
            if (!s.PreisbasisId.HasValue || basen.All(b => b.Id != s.PreisbasisId)) s.PreisbasisId = 0;
            // Example: factor 10 and a shown price of 0.80 €/m³ give "1 m³ = 10 kWh: 0.8000 €/m³ =
            // 0.0800 €/kWh", formatted in the current culture.
            s.PreisbasisHerleitung = faktor != 1 && s.Arbeitspreis is double ap
                ? string.Format(CultureInfo.CurrentCulture, "1 {0} = {1:G} kWh: {2:N4} {3} = {4:N4} €/kWh",
                    s.EinheitArbeitspreis.Replace("€/", ""), faktor, ap, s.EinheitArbeitspreis, ap / faktor)
                : "";
            var verstoesse = new List<string>();
            // Two kinds of violation are collected: active rules that convert a unit into itself,
            // and a non-kWh basis unit without an active rule leading to kWh.
            foreach (UmrechnungsregelZeile r in s.Regeln.Where(r => r.Aktiv))
                if (string.Equals(r.Von.Trim(), r.Nach.Trim(), StringComparison.OrdinalIgnoreCase))
                    verstoesse.Add(string.Format(CultureInfo.CurrentCulture, "Die Regel „{0}“ rechnet {1} in sich selbst um.", r.Name, r.Von));
            if (!IstKwh(s.Basiseinheit) && !s.Regeln.Any(r => r.Aktiv && r.Faktor > 0 && IstKwh(r.Nach)
                    && string.Equals(r.Von.Trim(), s.Basiseinheit.Trim(), StringComparison.OrdinalIgnoreCase)))
                verstoesse.Add(string.Format(CultureInfo.CurrentCulture, "Keine aktive Regel führt von {0} nach kWh.", s.Basiseinheit));
            s.VerstossText = string.Join(" ", verstoesse);

            var luecken = new List<Wertluecke>();
            // In a project the placeholder is the catalogue price, so the price gap appears only
            // when neither the card nor the catalogue has a work price.
            if (!s.Arbeitspreis.HasValue && string.IsNullOrEmpty(s.PlatzhalterArbeitspreis))
                luecken.Add(new Wertluecke(LUECKE_ARBEITSPREIS, "Für diesen Träger ist kein Arbeitspreis gepflegt.", "Arbeitspreis von anderem Träger…", ""));
            // The CO₂ gap requires a CO₂ kind to exist and the card to have no CO₂ value. The text
            // names the default factor, converted from kg/kWh to g/kWh by × 1000.
            if (s.EmissionenVerfuegbar && s.Emissionszeilen.Any(z => string.Equals(z.Kuerzel, LUECKE_CO2, StringComparison.OrdinalIgnoreCase)) && !s.Emission(LUECKE_CO2).HasValue)
            {
                // Here the category is taken from the carrier name, which chooses between the
                // grid-electricity and the heat default.
                bool strom = EnergietraegerRueckfall.AusName(s.TraegerName) == KostenEmissionRechner.PREISMODELL_STROM;
                double vorgabe = (strom ? EmissionsVorgaben.CO2_NETZSTROM_KG_JE_KWH : EmissionsVorgaben.CO2_WAERME_KG_JE_KWH) * 1000.0;
                luecken.Add(new Wertluecke(LUECKE_CO2, "Für diesen Träger ist kein CO₂-Faktor gepflegt.", "CO₂-Faktor übernehmen…",
                    string.Format(CultureInfo.CurrentCulture, "Bis dahin rechnet das Programm mit der Vorgabe {0:N0} g/kWh.", vorgabe)));
            }
            s.Wertluecken = luecken;

            if (s.EmissionenVerfuegbar)
            {
                // Counts the kinds with a value out of all listed kinds, for example "3 von 5".
                int gepflegt = s.Emissionszeilen.Count(z => z.Wert.HasValue);
                string text = string.Format(CultureInfo.CurrentCulture, "{0} von {1} Emissionsarten gepflegt", gepflegt, s.Emissionszeilen.Count);
                if (s.ModusCo2e)
                {
                    // GWP factors are keyed by upper-cased abbreviation. For duplicate
                    // abbreviations the first row wins, and kinds without a GWP add nothing to the
                    // sum.
                    var gwp = DataRepository.GetDataTable("SELECT \"kuerzel\", \"gwp\" FROM \"emissionsart\"").Rows.Cast<DataRow>()
                        .GroupBy(r => Text(r[0]).ToUpperInvariant()).ToDictionary(g => g.Key, g => Zahl(g.First()[1]));
                    double summe = 0;
                    foreach (EmissionsFeldZeile z in s.Emissionszeilen.Where(z => z.Wert.HasValue))
                        if (gwp.TryGetValue(z.Kuerzel.ToUpperInvariant(), out double? f) && f is double faktorGwp)
                            summe += new EmissionsartModel { Einheit = z.Einheit }.NormiertGKwh(z.Wert!.Value) * faktorGwp;
                    text += string.Format(CultureInfo.CurrentCulture, "; CO₂-Äquivalent {0:N1} g/kWh (Wert × GWP)", summe);
                }
                s.EmissionsSumme = text;
            }
        }

        /// <summary>Die Übernahmewahl zu einer Lücke: CO₂-Werte anderer Träger und Vorlagen, sonst Arbeitspreise anderer Träger.</summary>
        private static Uebernahmewahl LueckenWahl(string groesse, int aktuell)
        {
            // CO₂ candidates are values of other carriers and templates (carrier NULL) that have a
            // value. Their ids are emissionswert ids, and a template's label reads "Vorlage".
            if (groesse == LUECKE_CO2)
            {
                var kandidaten = DataRepository.GetDataTable(
                        "SELECT w.\"id\", COALESCE(c.\"name\", 'Vorlage'), w.\"wert\", a.\"einheit\" FROM \"emissionswert\" w "
                        + "JOIN \"emissionsart\" a ON a.\"id\" = w.\"emissionsart_id\" LEFT JOIN \"energy_carrier\" c ON c.\"id\" = w.\"carrier_id\" "
                        + "WHERE UPPER(a.\"kuerzel\") = ? AND w.\"wert\" IS NOT NULL AND (w.\"carrier_id\" IS NULL OR w.\"carrier_id\" <> ?) ORDER BY w.\"id\"",
                        new DbParam("?", LUECKE_CO2), new DbParam("?", aktuell))
                    .Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), string.Format(CultureInfo.CurrentCulture, "{0}: {1:G} {2}", Text(r[1]), Zahl(r[2]), Text(r[3])))).ToList();
                return new Uebernahmewahl(groesse, "CO₂-Faktor übernehmen", "Wert von:", kandidaten, "Kein anderer Träger und keine Vorlage führt einen CO₂-Faktor.");
            }
            // Price candidates are other catalogue carriers with a work price, ordered by name.
            // Their ids are carrier ids.
            var preise = DataRepository.GetDataTable(
                    "SELECT \"id\", \"name\", \"price_work\" FROM \"energy_carrier\" WHERE \"price_work\" IS NOT NULL AND \"id\" <> ? ORDER BY \"name\"", new DbParam("?", aktuell))
                .Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), string.Format(CultureInfo.CurrentCulture, "{0}: {1:N4} €/kWh", Text(r[1]), Zahl(r[2])))).ToList();
            return new Uebernahmewahl(groesse, "Arbeitspreis übernehmen", "Arbeitspreis von:", preise, "Kein anderer Träger führt einen Arbeitspreis.");
        }

        /// <summary>Schreibt die Regeln des Trägers neu, wenn sie sich geändert haben; liefert ihre Zahl (0: unverändert).</summary>
        private static int RegelnSchreiben(int id, IReadOnlyList<UmrechnungsregelZeile> regeln)
        {
            // Without the table nothing is written, and 0 is returned as for unchanged rules.
            if (!DataRepository.TabelleVorhanden("energy_umrechnung")) return 0;
            // Each rule becomes a tuple string, and the joined strings are compared. The
            // comparison is sensitive to order, name, trimmed units, factor and active flag, so
            // merely reordering rules counts as a change.
            string Schluessel(IEnumerable<(string, string, string, double, bool)> z) => string.Join("|", z.Select(r => r.ToString()));
            var alt = DataRepository.GetDataTable("SELECT \"name\", \"von\", \"nach\", \"faktor\", \"aktiv\" FROM \"energy_umrechnung\" WHERE \"carrier_id\" = ? ORDER BY \"id\"",
                new DbParam("?", id)).Rows.Cast<DataRow>().Select(r => (Text(r[0]), Text(r[1]), Text(r[2]), Zahl(r[3]) ?? 1, Ganz(r[4]) != 0));
            // Rows read in id order come back in insert order, so rules that were saved and not
            // edited compare equal.
            if (Schluessel(alt) == Schluessel(regeln.Select(r => (r.Name ?? "", (r.Von ?? "").Trim(), (r.Nach ?? "").Trim(), r.Faktor, r.Aktiv)))) return 0;
            using DbVorgang v = DataRepository.Vorgang();
            // The carrier's rules are rewritten completely in list order within one transaction.
            // An emptied list deletes all rules and also returns 0.
            v.Ausfuehren("DELETE FROM \"energy_umrechnung\" WHERE \"carrier_id\" = ?", new DbParam("?", id));
            foreach (UmrechnungsregelZeile r in regeln)
                v.Ausfuehren("INSERT INTO \"energy_umrechnung\" (\"carrier_id\", \"name\", \"von\", \"nach\", \"faktor\", \"aktiv\") VALUES (?, ?, ?, ?, ?, ?)",
                    new DbParam("?", id), new DbParam("?", r.Name ?? ""), new DbParam("?", (r.Von ?? "").Trim()), new DbParam("?", (r.Nach ?? "").Trim()),
                    new DbParam("?", r.Faktor), new DbParam("?", r.Aktiv ? 1 : 0));
            v.Commit();
            return regeln.Count;
        }

        /// <summary>Schreibt die Emissionswerte der Karte als aktive Werte des Trägers; ein leerer Wert entfernt ihn. Liefert die Zahl der geschriebenen.</summary>
        private static int EmissionenSchreiben(int id, EnergietraegerStand s)
        {
            // Without the emission tables nothing is written and 0 is returned.
            if (!s.EmissionenVerfuegbar) return 0;
            int n = 0;
            using DbVorgang v = DataRepository.Vorgang();
            // Read-only rows are never written.
            foreach (EmissionsFeldZeile z in s.Emissionszeilen.Where(z => !z.NurLesend))
            {
                // The kind is looked up by its abbreviation, and rows whose kind cannot be found
                // are skipped.
                DataTable art = v.Lese("SELECT \"id\" FROM \"emissionsart\" WHERE \"kuerzel\" = ?", new DbParam("?", z.Kuerzel));
                if (art.Rows.Count == 0) continue;
                int idArt = Ganz(art.Rows[0][0]);
                // The value chosen is the same one the load shows: the carrier's active value with
                // the lowest id for this kind.
                DataTable alt = v.Lese("SELECT \"id\", \"wert\" FROM \"emissionswert\" WHERE \"emissionsart_id\" = ? AND \"carrier_id\" = ? AND \"ist_aktiv\" = 1 ORDER BY \"id\" LIMIT 1",
                    new DbParam("?", idArt), new DbParam("?", id));
                // Unchanged values, including a value that is empty on both sides, are skipped, so
                // n counts only real changes.
                if (alt.Rows.Count > 0 && Zahl(alt.Rows[0][1]) == z.Wert) continue;
                // A cleared value deletes the row, a changed value updates only the number, and a
                // new value is inserted as active without a source text.
                if (alt.Rows.Count > 0 && !z.Wert.HasValue)
                    v.Ausfuehren("DELETE FROM \"emissionswert\" WHERE \"id\" = ?", new DbParam("?", Ganz(alt.Rows[0][0])));
                else if (alt.Rows.Count > 0)
                    v.Ausfuehren("UPDATE \"emissionswert\" SET \"wert\" = ? WHERE \"id\" = ?", new DbParam("?", z.Wert!.Value), new DbParam("?", Ganz(alt.Rows[0][0])));
                else if (z.Wert.HasValue)
                    v.Ausfuehren("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\") VALUES (?, ?, ?, 1)",
                        new DbParam("?", idArt), new DbParam("?", id), new DbParam("?", z.Wert.Value));
                else continue;
                n++;
            }
            // All emission changes of one save commit together.
            v.Commit();
            return n;
        }

        /// <summary>Legt eine Variante des Katalogträgers an: Name mit „Variante n“, Preise, Einheit, Emissionswerte und Regeln kopiert.</summary>
        internal static int TraegerVarianteAnlegen(int id)
        {
            // Without a selected carrier, or with an empty name, no variant is created and the
            // dialog receives 0.
            if (id <= 0) return 0;
            string name = Text(DataRepository.ExecuteScalar("SELECT \"name\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id))).Trim();
            if (name.Length == 0) return 0;
            string neu;
            int i = 1;
            // Tries "Name – Variante 1", then 2 and so on, until a name is free. Each check is a
            // separate query that runs before the transaction.
            do neu = name + " – Variante " + (i++).ToString(CultureInfo.InvariantCulture);
            while (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_carrier\" WHERE \"name\" = ?", new DbParam("?", neu))) > 0);
            using DbVorgang v = DataRepository.Vorgang();
            // Copies pricing model, fuel group, unit and the three catalogue prices in a single
            // INSERT … SELECT.
            v.Ausfuehren("INSERT INTO \"energy_carrier\" (\"name\", \"pricing_model\", \"ID_Brennstoff\", \"einheit\", \"price_work\", \"price_base\", \"price_power\") "
                + "SELECT ?, \"pricing_model\", \"ID_Brennstoff\", \"einheit\", \"price_work\", \"price_base\", \"price_power\" FROM \"energy_carrier\" WHERE \"id\" = ?",
                new DbParam("?", neu), new DbParam("?", id));
            // The new id is read as the highest carrier id inside the same transaction.
            int idNeu = Ganz(v.Lese("SELECT MAX(\"id\") FROM \"energy_carrier\"").Rows[0][0]);
            // Copies every emission value of the source, active or not, including source text and
            // the CO₂e flag. The template flag is not part of the copied columns.
            v.Ausfuehren("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\", \"quelle_text\", \"ist_co2e\") "
                + "SELECT \"emissionsart_id\", ?, \"wert\", \"ist_aktiv\", \"quelle_text\", \"ist_co2e\" FROM \"emissionswert\" WHERE \"carrier_id\" = ?",
                new DbParam("?", idNeu), new DbParam("?", id));
            // Conversion rules are copied one to one, so the variant offers the same price bases.
            v.Ausfuehren("INSERT INTO \"energy_umrechnung\" (\"carrier_id\", \"name\", \"von\", \"nach\", \"faktor\", \"aktiv\") "
                + "SELECT ?, \"name\", \"von\", \"nach\", \"faktor\", \"aktiv\" FROM \"energy_umrechnung\" WHERE \"carrier_id\" = ?",
                new DbParam("?", idNeu), new DbParam("?", id));
            v.Commit();
            return idNeu;
        }

        /// <summary>
        /// Nimmt einen Träger aus dem Projekt (Einstellungen und eigene Preisstände); der Katalog
        /// bleibt. Führt ihn eine Anlage des Projekts, bleibt er, und der Grund nennt die Anlagen.
        /// </summary>
        internal static (bool Ok, string Grund) TraegerAusProjekt(int idProjekt, int id)
        {
            // Any plant of this project that uses the carrier as main, drive or cooling carrier
            // blocks removal. The reason lists those plants in id order.
            DataTable anlagen = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND (\"ID_Carrier\" = ? OR \"Antrieb_ID_Carrier\" = ? OR \"Kuehl_CarrierId\" = ?) ORDER BY \"ID\"",
                new DbParam("?", idProjekt), new DbParam("?", id), new DbParam("?", id), new DbParam("?", id));
            if (anlagen.Rows.Count > 0)
                return (false, string.Join(", ", anlagen.Rows.Cast<DataRow>().Select(r => Text(r[0]))));
            using DbVorgang v = DataRepository.Vorgang();
            // Removes the project setting and every project price stand of this carrier; catalogue
            // stands and emission values remain untouched.
            v.Ausfuehren("DELETE FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? AND \"ID_Energieträger\" = ?", new DbParam("?", idProjekt), new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"energy_price\" WHERE \"ID_Projekt\" = ? AND \"carrier_id\" = ?", new DbParam("?", idProjekt), new DbParam("?", id));
            v.Commit();
            return (true, "");
        }

        /// <summary>
        /// Führt das Projekt elektrische Anlagen (Wärmepumpe, Kältemaschine, Stromspeicher), aber keinen
        /// Stromträger mehr, wird ihm der Stromträger des Katalogs zugeordnet (Preismodell Strom, sonst
        /// der erste, den sein Name als Strom ausweist). Liefert dessen Namen, leer ohne Zuordnung.
        /// </summary>
        internal static string StromtraegerZuordnen(int idProjekt)
        {
            // Nothing is assigned in the catalogue or when the project already has an electricity
            // carrier.
            if (idProjekt <= 0 || KostenEmissionRechner.StromTraegerId(idProjekt) > 0) return "";
            // The project counts as electric when any of its plants has a heat pump, chiller or
            // storage reference.
            bool elektrisch = Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND (\"ID_WP\" IS NOT NULL OR \"ID_Kaeltemaschine\" IS NOT NULL OR \"ID_SP\" IS NOT NULL)",
                new DbParam("?", idProjekt))) > 0;
            if (!elektrisch) return "";
            // When the fallback yields a carrier, only its name is returned. Otherwise the first
            // catalogue carrier in id order with the electricity category is inserted into the
            // project settings.
            int id = KostenEmissionRechner.StromTraegerRueckfall(idProjekt, true);
            if (id <= 0)
            {
                id = DataRepository.GetDataTable("SELECT \"id\" FROM \"energy_carrier\" ORDER BY \"id\"").Rows.Cast<DataRow>()
                    .Select(r => Ganz(r[0])).FirstOrDefault(c => EnergietraegerRueckfall.Kategorie(c) == KostenEmissionRechner.PREISMODELL_STROM);
                if (id <= 0) return "";
                DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", id));
            }
            return Emissionsquelle.TraegerName(id);
        }

        // ------------------------------------------------------------ Unterdialoge

        private static string Zahlenliste(IEnumerable<double> werte) => string.Join(";", werte.Select(w => w.ToString("R", CultureInfo.InvariantCulture)));

        /// <summary>
        /// Empty entries are dropped, and entries that cannot be parsed become 0: "1.5;;x" yields
        /// [1.5, 0].
        /// </summary>
        private static List<double> Zahlenliste(string text) => (text ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out double w) ? w : 0).ToList();

        private static string KostenprofilStatus(int id)
        {
            // Only one profile row per carrier is read, and an empty name means the carrier has no
            // profile.
            string bez = Text(DataRepository.ExecuteScalar("SELECT \"bezeichner\" FROM \"energy_kostenprofil\" WHERE \"carrier_id\" = ?", new DbParam("?", id)));
            return bez.Length == 0 ? "kein Profil" : "Profil „" + bez + "“";
        }

        private static string SpotStatus(int id, int idProjekt)
        {
            // Collects years from all-project rows (key 0) and from this project's rows. Distinct
            // removes a year present in both; in the catalogue both conditions are the same.
            var jahre = DataRepository.GetDataTable("SELECT \"jahr\" FROM \"energy_spotpreis\" WHERE \"carrier_id\" = ? AND (\"ID_Projekt\" = 0 OR \"ID_Projekt\" = ?) ORDER BY \"jahr\"",
                new DbParam("?", id), new DbParam("?", Math.Max(0, idProjekt))).Rows.Cast<DataRow>().Select(r => Ganz(r[0]).ToString(CultureInfo.InvariantCulture)).Distinct().ToList();
            return jahre.Count == 0 ? "keine Reihe" : "Reihen " + string.Join(", ", jahre);
        }

        /// <summary>
        /// Die Stundenpreise eines Kostenprofils über ein Jahr (8760 Stunden, Montag zuerst): das
        /// Monatsniveau plus die Abweichung des Wochentags und der Stunde (ct/kWh).
        /// </summary>
        internal static double[] KostenprofilJahr(IReadOnlyList<double> monate, IReadOnlyList<double> woche, int jahr)
        {
            // Always 8760 hours, starting at 1 January 00:00 of the given year.
            var werte = new double[8760];
            var beginn = new DateTime(jahr, 1, 1);
            for (int h = 0; h < werte.Length; h++)
            {
                DateTime t = beginn.AddHours(h);
                // DayOfWeek starts with Sunday = 0, and the shift makes Monday 0 and Sunday 6:
                // Monday (1 + 6) % 7 = 0, Sunday (0 + 6) % 7 = 6.
                int tag = ((int)t.DayOfWeek + 6) % 7;
                // Index into the 168 weekly values: Tuesday 14:00 is 1 × 24 + 14 = 38.
                int i = tag * 24 + t.Hour;
                // Missing monthly or weekly values count as 0. Example: a January level of 25 plus
                // an offset of −2 gives 23 ct/kWh.
                werte[h] = (t.Month - 1 < monate.Count ? monate[t.Month - 1] : 0) + (i < woche.Count ? woche[i] : 0);
            }
            return werte;
        }

        private static IReadOnlyDictionary<string, object> KostenprofilGaben(int id)
        {
            DataTable dt = DataRepository.GetDataTable("SELECT \"bezeichner\", \"monatswerte\", \"wochenwerte\" FROM \"energy_kostenprofil\" WHERE \"carrier_id\" = ?", new DbParam("?", id));
            // Only the first profile row of the carrier is used.
            DataRow? r = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            return new Dictionary<string, object>
            {
                [nameof(KostenprofilDialog.Bezeichner)] = r == null ? Emissionsquelle.TraegerName(id) : Text(r[0]),
                [nameof(KostenprofilDialog.Monatswerte)] = r == null ? new List<double>() : Zahlenliste(Text(r[1])),
                [nameof(KostenprofilDialog.Wochenwerte)] = r == null ? new List<double>() : Zahlenliste(Text(r[2])),
                [nameof(KostenprofilDialog.Vorschau)] = (Func<IReadOnlyList<double>, IReadOnlyList<double>, Task<Zeichenmodell>>)((m, w) =>
                    Task.FromResult(ChartRenderer.JahresverlaufModell("", KostenprofilJahr(m, w, DateTime.Today.Year), "ct/kWh", Farbrolle.KOSTENPROFIL))),
                [nameof(KostenprofilDialog.Speichern)] = (Func<string, IReadOnlyList<double>, IReadOnlyList<double>, bool>)((bez, m, w) =>
                {
                    // Without a carrier nothing is saved. Otherwise the delete and insert in one
                    // transaction leave exactly one profile for the carrier.
                    if (id <= 0) return false;
                    using DbVorgang v = DataRepository.Vorgang();
                    v.Ausfuehren("DELETE FROM \"energy_kostenprofil\" WHERE \"carrier_id\" = ?", new DbParam("?", id));
                    v.Ausfuehren("INSERT INTO \"energy_kostenprofil\" (\"carrier_id\", \"bezeichner\", \"monatswerte\", \"wochenwerte\") VALUES (?, ?, ?, ?)",
                        new DbParam("?", id), new DbParam("?", (bez ?? "").Trim()), new DbParam("?", Zahlenliste(m)), new DbParam("?", Zahlenliste(w)));
                    v.Commit();
                    return true;
                }),
            };
        }

        private static IReadOnlyDictionary<string, object> SpotpreisGaben(int id, int idProjekt)
        {
            string pfad = "";
            // The last check result is shared with Speichern, which stores that checked series
            // rather than reading the file again.
            SpotpreisImportCtrl.Pruefung? pruefung = null;
            return new Dictionary<string, object>
            {
                [nameof(SpotpreisImportDialog.Waehlen)] = (Func<string, Task<string>>)(async filter => await Dienste.Datei.Oeffnen("Spotpreisreihe", filter) ?? ""),
                [nameof(SpotpreisImportDialog.Formatwege)] = GanglinienFormatwege.Kern(),
                [nameof(SpotpreisImportDialog.Pruefen)] = (Func<string, int, Task<SpotpreisPruefung>>)((p, jahr) =>
                {
                    pfad = p;
                    // The year stored later is the one this check reports from the file.
                    pruefung = new SpotpreisImportCtrl().Pruefe(p);
                    return Task.FromResult(new SpotpreisPruefung(pruefung.Erfolgreich, pruefung.Jahr, pruefung.Protokoll));
                }),
                // Gespeichert wird die zuletzt geprüfte Reihe; „allen Projekten“ schreibt sie ohne Projekt.
                [nameof(SpotpreisImportDialog.Speichern)] = (Func<string, bool, Action<int>, Task<SpotpreisSpeicherung>>)((bez, stamm, fortschritt) =>
                {
                    // Nothing is written without a carrier or without a successful check that
                    // produced a series; the result then reports 0 rows and 0 values.
                    if (id <= 0 || pruefung?.Erfolgreich != true || pruefung.Reihe == null) return Task.FromResult(new SpotpreisSpeicherung(0, 0));
                    double[] werte = pruefung.Reihe.StundenreiheCtKwh;
                    // With stamm the series is stored under key 0 for all projects. Otherwise it
                    // goes under the project id, which is also 0 in the catalogue.
                    int projekt = stamm ? 0 : Math.Max(0, idProjekt);
                    using DbVorgang v = DataRepository.Vorgang();
                    // A series for the same carrier, scope and year is replaced.
                    v.Ausfuehren("DELETE FROM \"energy_spotpreis\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? AND \"jahr\" = ?",
                        new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", pruefung.Jahr));
                    v.Ausfuehren("INSERT INTO \"energy_spotpreis\" (\"carrier_id\", \"ID_Projekt\", \"jahr\", \"bezeichner\", \"werte\") VALUES (?, ?, ?, ?, ?)",
                        new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", pruefung.Jahr), new DbParam("?", bez ?? ""), new DbParam("?", Zahlenliste(werte)));
                    // The new row's id is read as the highest id inside the same transaction.
                    int idReihe = Ganz(v.Lese("SELECT MAX(\"id\") FROM \"energy_spotpreis\"").Rows[0][0]);
                    v.Commit();
                    // Progress is reported once, after the commit, with the full value count.
                    fortschritt?.Invoke(werte.Length);
                    return Task.FromResult(new SpotpreisSpeicherung(idReihe, werte.Length));
                }),
            };
        }

        private static IReadOnlyDictionary<string, object> SaisonGaben(int id, int idProjekt, string traeger)
        {
            // The catalogue uses key 0, the same key that EnergietraegerStandErgaenzen reads for
            // the series status.
            int projekt = Math.Max(0, idProjekt);
            // Without a row for that year the list is empty, and values that cannot be parsed read
            // as 0.
            IReadOnlyList<double?> Laden(int jahr)
            {
                string text = Text(DataRepository.ExecuteScalar("SELECT \"werte\" FROM \"energy_leistungspreisreihe\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? AND \"jahr\" = ?",
                    new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", jahr)));
                return text.Length == 0 ? Array.Empty<double?>() : Zahlenliste(text).Select(w => (double?)w).ToList();
            }
            // The dialog opens on the current year and its stored rates.
            int jahrJetzt = DateTime.Today.Year;
            return new Dictionary<string, object>
            {
                [nameof(LeistungspreisReiheDialog.Kontext)] = traeger,
                [nameof(LeistungspreisReiheDialog.Jahr)] = jahrJetzt,
                [nameof(LeistungspreisReiheDialog.Monatssaetze)] = Laden(jahrJetzt),
                [nameof(LeistungspreisReiheDialog.Laden)] = (Func<int, IReadOnlyList<double?>>)Laden,
                [nameof(LeistungspreisReiheDialog.Speichern)] = (Func<int, IReadOnlyList<double>, bool>)((jahr, saetze) =>
                {
                    // Exactly twelve monthly rates are required; any other count is refused
                    // without writing.
                    if (id <= 0 || saetze == null || saetze.Count != 12) return false;
                    using DbVorgang v = DataRepository.Vorgang();
                    // A series for the same carrier, scope and year is replaced in one
                    // transaction.
                    v.Ausfuehren("DELETE FROM \"energy_leistungspreisreihe\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? AND \"jahr\" = ?",
                        new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", jahr));
                    v.Ausfuehren("INSERT INTO \"energy_leistungspreisreihe\" (\"carrier_id\", \"ID_Projekt\", \"jahr\", \"werte\") VALUES (?, ?, ?, ?)",
                        new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", jahr), new DbParam("?", Zahlenliste(saetze)));
                    v.Commit();
                    return true;
                }),
                [nameof(LeistungspreisReiheDialog.Loeschen)] = (Func<int, bool>)(jahr => DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"energy_leistungspreisreihe\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? AND \"jahr\" = ?",
                    new DbParam("?", id), new DbParam("?", projekt), new DbParam("?", jahr)) > 0),
            };
        }
    }
}
