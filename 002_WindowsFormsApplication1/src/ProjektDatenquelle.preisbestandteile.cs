using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Preisbestandteile der Karte des Energieträgerdialogs (Schritt <see cref="PreisbestandteilSchema.SCHRITT"/>):
    /// ein Brennstoff führt Energiesteuer, CO₂-Bestandteil, Netz- und Messentgelt und Vertrieb
    /// (<see cref="BrennstoffBestandteilModel"/>), ein Stromträger die Zerlegung seines Preises
    /// (<see cref="StrompreisZerlegungModel"/>), je in ct/kWh mit dem Schalter, ob der Bestandteil zählt. Das
    /// Projekt liest seine eigene Zeile, ohne sie die des Katalogs, ohne beide die Vorgaben des Modells (alles
    /// aus); gespeichert wird mit der Karte. „In Arbeitspreis übernehmen“ setzt den Arbeitspreis auf die Summe
    /// der zählenden Bestandteile, die Karte zeigt Summe und Rest zum Arbeitspreis.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Kategorien (<see cref="EnergietraegerRueckfall"/>), deren Träger Brennstoffe sind.</summary>
        private static readonly string[] BRENNSTOFF_KATEGORIEN = { "ANIMAL_FAT", "LIQUID_FUEL", "GASEOUS_FUEL", "SOLID_FUEL" };

        /// <summary>Liest die Bestandteile des Trägers in den Stand; ein Träger, der weder Strom noch Brennstoff ist, führt keine.</summary>
        internal static void PreisbestandteileLesen(int idProjekt, int id, EnergietraegerStand s)
        {
            if (!PreisbestandteilSchema.Vollstaendig()) return;
            string kategorie = EnergietraegerRueckfall.Kategorie(id);
            if (kategorie == KostenEmissionRechner.PREISMODELL_STROM)
            {
                StrompreisZerlegungModel m = BestandteilLesen<StrompreisZerlegungModel>(PreisbestandteilSchema.TAB_STROM, idProjekt, id) ?? new StrompreisZerlegungModel();
                s.Zerlegung = new StrompreisDetailsStand
                {
                    Beschaffung = m.Beschaffung, BeschaffungAktiv = m.Beschaffung_Aktiv, Vertrieb = m.Vertrieb, VertriebAktiv = m.Vertrieb_Aktiv,
                    Netzentgelt = m.Netzentgelt, NetzentgeltAktiv = m.Netzentgelt_Aktiv, Konzession = m.Konzession, KonzessionAktiv = m.Konzession_Aktiv,
                    Stromsteuer = m.Stromsteuer, StromsteuerAktiv = m.Stromsteuer_Aktiv, UmlagenEinzeln = m.Umlagen_Einzeln,
                    Umlagen = m.Umlagen, UmlagenAktiv = m.Umlagen_Aktiv, UmlageKwkg = m.Umlage_KWKG, UmlageKwkgAktiv = m.Umlage_KWKG_Aktiv,
                    UmlageOffshore = m.Umlage_Offshore, UmlageOffshoreAktiv = m.Umlage_Offshore_Aktiv,
                    UmlageStromNev19 = m.Umlage_StromNEV19, UmlageStromNev19Aktiv = m.Umlage_StromNEV19_Aktiv,
                };
            }
            else if (BRENNSTOFF_KATEGORIEN.Contains(kategorie))
            {
                BrennstoffBestandteilModel m = BestandteilLesen<BrennstoffBestandteilModel>(PreisbestandteilSchema.TAB_BRENNSTOFF, idProjekt, id) ?? new BrennstoffBestandteilModel();
                s.Bestandteile = new BrennstoffBestandteileStand
                {
                    Energiesteuer = m.Energiesteuer, EnergiesteuerAktiv = m.Energiesteuer_Aktiv, CO2 = m.CO2, CO2Aktiv = m.CO2_Aktiv,
                    Netzentgelt = m.Netzentgelt, NetzentgeltAktiv = m.Netzentgelt_Aktiv, Vertrieb = m.Vertrieb, VertriebAktiv = m.Vertrieb_Aktiv,
                };
            }
        }

        /// <summary>Schreibt die Bestandteile der Karte als Zeile des Projekts (im Katalog ohne Projekt); liefert, ob sie sich geändert haben.</summary>
        internal static bool PreisbestandteileSchreiben(int idProjekt, int id, EnergietraegerStand s)
        {
            if (id <= 0 || !PreisbestandteilSchema.Vollstaendig() || (s.Zerlegung == null && s.Bestandteile == null)) return false;
            var vorher = new EnergietraegerStand();
            PreisbestandteileLesen(idProjekt, id, vorher);
            if (s.Zerlegung is StrompreisDetailsStand z)
            {
                if (vorher.Zerlegung != null && System.Text.Json.JsonSerializer.Serialize(vorher.Zerlegung) == System.Text.Json.JsonSerializer.Serialize(z)) return false;
                BestandteilSchreiben(PreisbestandteilSchema.TAB_STROM, idProjekt, id, new StrompreisZerlegungModel
                {
                    Beschaffung = z.Beschaffung, Beschaffung_Aktiv = z.BeschaffungAktiv, Vertrieb = z.Vertrieb, Vertrieb_Aktiv = z.VertriebAktiv,
                    Netzentgelt = z.Netzentgelt, Netzentgelt_Aktiv = z.NetzentgeltAktiv, Konzession = z.Konzession, Konzession_Aktiv = z.KonzessionAktiv,
                    Stromsteuer = z.Stromsteuer, Stromsteuer_Aktiv = z.StromsteuerAktiv, Umlagen_Einzeln = z.UmlagenEinzeln,
                    Umlagen = z.Umlagen, Umlagen_Aktiv = z.UmlagenAktiv, Umlage_KWKG = z.UmlageKwkg, Umlage_KWKG_Aktiv = z.UmlageKwkgAktiv,
                    Umlage_Offshore = z.UmlageOffshore, Umlage_Offshore_Aktiv = z.UmlageOffshoreAktiv,
                    Umlage_StromNEV19 = z.UmlageStromNev19, Umlage_StromNEV19_Aktiv = z.UmlageStromNev19Aktiv,
                });
                return true;
            }
            BrennstoffBestandteileStand b = s.Bestandteile!;
            if (vorher.Bestandteile != null && System.Text.Json.JsonSerializer.Serialize(vorher.Bestandteile) == System.Text.Json.JsonSerializer.Serialize(b)) return false;
            BestandteilSchreiben(PreisbestandteilSchema.TAB_BRENNSTOFF, idProjekt, id, new BrennstoffBestandteilModel
            {
                Energiesteuer = b.Energiesteuer, Energiesteuer_Aktiv = b.EnergiesteuerAktiv, CO2 = b.CO2, CO2_Aktiv = b.CO2Aktiv,
                Netzentgelt = b.Netzentgelt, Netzentgelt_Aktiv = b.NetzentgeltAktiv, Vertrieb = b.Vertrieb, Vertrieb_Aktiv = b.VertriebAktiv,
            });
            return true;
        }

        /// <summary>
        /// Die Summe der zählenden Bestandteile in ct/kWh; ohne <paramref name="ohne"/> (Vertrieb beim Brennstoff,
        /// Beschaffung beim Strom) die Summe, zu der dieser Bestandteil der Rest zum Arbeitspreis ist. Die Umlagen
        /// zählen als Summe oder, aufgeschlüsselt, einzeln. <c>null</c> ohne Bestandteile.
        /// </summary>
        internal static double? PreisbestandteilSumme(EnergietraegerStand s, bool ohne = false)
        {
            static double T(bool aktiv, double? wert) => aktiv && wert is double w ? w : 0.0;
            if (s.Zerlegung is StrompreisDetailsStand z)
                return (ohne ? 0.0 : T(z.BeschaffungAktiv, z.Beschaffung)) + T(z.VertriebAktiv, z.Vertrieb) + T(z.NetzentgeltAktiv, z.Netzentgelt)
                    + T(z.KonzessionAktiv, z.Konzession) + T(z.StromsteuerAktiv, z.Stromsteuer)
                    + (z.UmlagenEinzeln
                        ? T(z.UmlageKwkgAktiv, z.UmlageKwkg) + T(z.UmlageOffshoreAktiv, z.UmlageOffshore) + T(z.UmlageStromNev19Aktiv, z.UmlageStromNev19)
                        : T(z.UmlagenAktiv, z.Umlagen));
            if (s.Bestandteile is BrennstoffBestandteileStand b)
                return T(b.EnergiesteuerAktiv, b.Energiesteuer) + T(b.CO2Aktiv, b.CO2) + T(b.NetzentgeltAktiv, b.Netzentgelt) + (ohne ? 0.0 : T(b.VertriebAktiv, b.Vertrieb));
            return null;
        }

        /// <summary>
        /// Die Ansicht mit dem Preisblock der Karte: der Arbeitspreis in ct/kWh (der eigene, sonst der des Katalogs),
        /// Summe der Bestandteile und Rest zum Arbeitspreis, der Vorschlag für Vertrieb bzw. Beschaffung als Rest und
        /// die Schnellwahl des CO₂-Bestandteils (CO₂-Preis der Vorgaben des Projekts mal CO₂-Faktor des Trägers, ohne ihn der seines
        /// Brennstoffs) und, bei Erdgas
        /// und Heizöl, der Energiesteuer: Regelsatz, § 53a und § 54 des Trägers aus dem Gesetzeskatalog im laufenden Jahr
        /// (die Schlüssel der BHKW-Steuern, <see cref="SteuerRechner.Schluessel"/>; €/MWh durch 10 in ct/kWh), bei Strom
        /// der Stromsteuer: Regelsatz und ermäßigter Satz (<c>STROMSTEUER_REGEL</c>, <c>_REDUZIERT</c> in ct/kWh, wie
        /// <see cref="SteuerRechner"/> sie liest).
        /// </summary>
        private static EnergietraegerAnsicht MitPreisblock(EnergietraegerAnsicht a, int idProjekt, int id, double faktor)
        {
            EnergietraegerStand? s = a.Stand;
            if (s == null || PreisbestandteilSumme(s) is not double summe) return a;
            var kultur = CultureInfo.CurrentCulture;
            double? eigen = s.Arbeitspreis is double ap ? ap / (faktor > 0 ? faktor : 1) : null;
            double? arbeit = eigen ?? Zahl(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id)));
            double? ct = arbeit * 100.0;
            double rest = (ct ?? 0.0) - summe;
            var anzeige = new PreisblockAnzeige(
                summe.ToString("0.####", kultur) + " ct/kWh",
                ct.HasValue ? "Rest zum Arbeitspreis: " + rest.ToString("0.####", kultur) + " ct/kWh" : "",
                ct.HasValue && rest < -1e-9, "", ct.HasValue && Math.Abs(rest) > 1e-9);
            double? vorschlag = ct is double c && PreisbestandteilSumme(s, true) is double ohne && ohne > 0 ? c - ohne : null;
            Schnellwahlsatz? co2 = null;
            // Ohne eigenen CO₂-Faktor gilt der des Brennstoffs, auf den der Träger verweist (ID_Brennstoff), dann die Vorgabe.
            double? brennstoffCo2 = BrennstoffCo2GKwh(id);
            if (idProjekt > 0 && s.Bestandteile != null && WirtParameter(idProjekt).CO2Preis is double preis && preis > 0
                && (s.Emission("CO2") ?? brennstoffCo2 ?? EmissionsVorgaben.CO2_WAERME_KG_JE_KWH * 1000.0) is double g)
                co2 = new Schnellwahlsatz("BEHG", preis * g / 10000.0,
                    string.Format(kultur, "{0:N0} €/t × {1:N0} g/kWh", preis, g), true, (preis * g / 10000.0).ToString("0.####", kultur) + " ct/kWh");
            var steuer = new SteuerAnlage();
            string kategorie = s.Bestandteile != null ? EnergietraegerRueckfall.Kategorie(id) : "";
            GesetzKatalog? gesetze = kategorie is "GASEOUS_FUEL" or "LIQUID_FUEL" || s.Zerlegung != null ? new GesetzKatalog() : null;
            if (kategorie is "GASEOUS_FUEL" or "LIQUID_FUEL") SteuerRechner.Schluessel(steuer, kategorie == "LIQUID_FUEL");
            Schnellwahlsatz? Steuersatz(string schluessel, string text, bool empfohlen) =>
                gesetze?.Fuer(schluessel, DateTime.Now.Year) is { Wert: double eur } p
                    ? new Schnellwahlsatz(text, eur / 10.0, SteuerRechner.Herkunft(new[] { p }, kultur), empfohlen, (eur / 10.0).ToString("0.####", kultur) + " ct/kWh")
                    : null;
            // Die Stromsteuer steht im Katalog schon in ct/kWh; die Karte zeigt den Satz in der Beschriftung ihres Knopfs.
            Schnellwahlsatz? Stromsteuer(string schluessel, string text, bool empfohlen) =>
                s.Zerlegung != null && gesetze?.Fuer(schluessel, DateTime.Now.Year) is { Wert: double satz } p
                    ? new Schnellwahlsatz(text + " " + satz.ToString("0.####", kultur) + " ct/kWh", satz, SteuerRechner.Herkunft(new[] { p }, kultur), empfohlen,
                        satz.ToString("0.####", kultur) + " ct/kWh")
                    : null;
            return new EnergietraegerAnsicht
            {
                Stand = s, StammName = a.StammName, StammGruppe = a.StammGruppe, MitStromkarten = a.MitStromkarten, MitKostenprofil = a.MitKostenprofil,
                KarteProfilStatus = a.KarteProfilStatus, KarteSpotStatus = a.KarteSpotStatus,
                ArbeitspreisCtKwh = ct ?? 0.0,
                ZerlegungAnzeige = s.Zerlegung != null ? anzeige : a.ZerlegungAnzeige,
                BeschaffungVorschlag = s.Zerlegung != null ? vorschlag : null,
                SatzRegelfall = Stromsteuer("STROMSTEUER_REGEL", "Regelsatz", true),
                SatzReduziert = Stromsteuer("STROMSTEUER_REDUZIERT", "§ 9b StromStG", false),
                BestandteilAnzeige = s.Bestandteile != null ? anzeige : a.BestandteilAnzeige,
                VertriebVorschlag = s.Bestandteile != null ? vorschlag : null,
                SatzRegel = Steuersatz(steuer.SchluesselSatzVoll, "Regelsatz", true),
                Satz53a = Steuersatz(steuer.SchluesselSatz53a, "§ 53a EnergieStG", false),
                Satz54 = Steuersatz(steuer.SchluesselSatz54, "§ 54 EnergieStG", false),
                SatzCo2 = co2,
            };
        }

        /// <summary>Der CO₂-Faktor des Brennstoffs, auf den der Träger verweist (ID_Brennstoff), in g/kWh (Heizwert); <c>null</c> ohne ihn.</summary>
        internal static double? BrennstoffCo2GKwh(int id) =>
            Zahl(DataRepository.ExecuteScalar("SELECT b.\"CO2\" FROM \"energy_carrier\" c JOIN \"Tab_Brennstoff_Stamm\" b ON b.\"ID\" = c.\"ID_Brennstoff\" "
                + "WHERE c.\"id\" = ? AND b.\"CO2\" > 0", new DbParam("?", id)));

        /// <summary>
        /// Die CO₂-Abgabe auf den Brennstoff eines Trägers in € je MWh: CO₂-Preis (€/t) mal CO₂-Faktor wie bei der Schnellwahl der Karte
        /// (der eigene des Trägers, ohne ihn der seines Brennstoffs, g/kWh); 0 ohne Faktor und wenn der Arbeitspreis den CO₂-Bestandteil
        /// schon führt (eingeschaltet, <see cref="BrennstoffBestandteilModel"/>).
        /// </summary>
        internal static double Co2AbgabeJeMWh(int idProjekt, int id, double preis)
        {
            if (!(preis > 0) || id <= 0) return 0.0;
            if (PreisbestandteilSchema.Vollstaendig()
                && BestandteilLesen<BrennstoffBestandteilModel>(PreisbestandteilSchema.TAB_BRENNSTOFF, idProjekt, id) is { CO2_Aktiv: true }) return 0.0;
            double? g = Emissionsquelle.Faktoren(id, 0, EmissionsAusweis.CO2, 0) is { Co2Gepflegt: true } f ? f.Co2GKwh : BrennstoffCo2GKwh(id);
            return preis * (g ?? 0.0) / 1000.0;
        }

        /// <summary>Die Zeile des Projekts zum Träger, ohne sie die des Katalogs (Projekt 0); <c>null</c> ohne beide.</summary>
        private static T? BestandteilLesen<T>(string tabelle, int idProjekt, int id) where T : class, new()
        {
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID_Energietraeger\" = ? AND \"ID_Projekt\" IN (?, 0) "
                + "ORDER BY \"ID_Projekt\" DESC, \"ID\" DESC LIMIT 1", new DbParam("?", id), new DbParam("?", Math.Max(0, idProjekt)));
            if (dt.Rows.Count == 0) return null;
            var m = new T();
            foreach (DataColumn c in dt.Columns)
            {
                object w = dt.Rows[0][c];
                if (w is DBNull || typeof(T).GetField(c.ColumnName) is not FieldInfo f || f.IsLiteral) continue;
                Type typ = Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType;
                f.SetValue(m, typ == typeof(bool) ? Ganz(w) != 0 : typ == typeof(int) ? (object)Ganz(w) : Convert.ToDouble(w, CultureInfo.InvariantCulture));
            }
            typeof(T).GetField("AusDatenbank")?.SetValue(m, true);
            return m;
        }

        /// <summary>Ersetzt die Zeile des Projekts (im Katalog Projekt 0) zum Träger durch das Modell, Spalte für Feld.</summary>
        private static void BestandteilSchreiben<T>(string tabelle, int idProjekt, int id, T m)
        {
            var felder = typeof(T).GetFields().Where(f => !f.IsLiteral && f.Name != "ID_Projekt" && f.Name != "ID_Energietraeger" && f.Name != "AusDatenbank").ToList();
            object Wert(FieldInfo f) => f.GetValue(m) switch { null => DBNull.Value, bool b => b ? 1 : 0, object w => w };
            int projekt = Math.Max(0, idProjekt);
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID_Projekt\" = ? AND \"ID_Energietraeger\" = ?", new DbParam("?", projekt), new DbParam("?", id));
            v.Ausfuehren("INSERT INTO \"" + tabelle + "\" (\"ID_Projekt\", \"ID_Energietraeger\", " + string.Join(", ", felder.Select(f => "\"" + f.Name + "\""))
                + ") VALUES (?, ?" + string.Concat(felder.Select(_ => ", ?")) + ")",
                new[] { new DbParam("?", projekt), new DbParam("?", id) }.Concat(felder.Select(f => new DbParam("?", Wert(f)))).ToArray());
            v.Commit();
        }
    }
}
