using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace WindowsFormsApplication1
{
    internal partial class ErgebnisCtrl
    {
        /// <summary>
        /// Das zuletzt gespeicherte Ergebnis des Projekts mit den Ergebnistabellen, die über
        /// <c>ID_Ergebnis</c> auf es zeigen; null, wenn das Projekt kein Ergebnis hat. Eine Spalte füllt das
        /// gleichnamige Feld des Modells (Groß-/Kleinschreibung zählt nicht); fehlt eine Tabelle oder Spalte,
        /// bleibt der Teil leer bzw. das Feld auf seinem Vorgabewert.
        /// </summary>
        public ErgebnisModel Load(int idProjekt)
        {
            int id = LetzteErgebnisId(idProjekt);
            if (id <= 0) return null;
            var e = new ErgebnisModel { ID = id, ID_Projekt = idProjekt };
            DataTable kopf = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?", new DbParam("@id", id));
            if (kopf.Rows.Count > 0)
            {
                DataRow r = kopf.Rows[0];
                if (kopf.Columns.Contains("Bezeichner") && r["Bezeichner"] != DBNull.Value)
                    e.Bezeichner = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture);
                if (kopf.Columns.Contains("Zeitstempel") && r["Zeitstempel"] != DBNull.Value)
                    e.Zeitstempel = Zeitpunkt(r["Zeitstempel"]);
            }

            e.Energiebedarf = Zeilen<ErgebnisEnergiebedarfModel>("Tab_ErgebnisEnergiebedarf", id).FirstOrDefault()
                              ?? new ErgebnisEnergiebedarfModel();
            // Der Wärmebedarf je Kanal steht in den Spalten der Kanäle, das Modell führt ihn als Waermebedarf_Kanal.
            if (DataRepository.GetDataTable("SELECT \"Waermebedarf_Heizung\", \"Waermebedarf_Brauchwasser\", \"Waermebedarf_Prozess\" "
                    + "FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@id", id)).Rows.Cast<DataRow>().FirstOrDefault() is DataRow kanal)
                for (int k = 0; k < 3; k++) e.Energiebedarf.Waermebedarf_Kanal[k] = Mwh(kanal[k]) ?? 0;
            // Die Prozesskälte steht unter dem Spaltennamen des Schritts 247, das Modell führt sie als KaeltebedarfProzessMwh.
            if (KaelteWaermeKopplungErgebnisSchema.ProzesskaelteVorhanden()
                && DataRepository.ExecuteScalar("SELECT \"Kaeltebedarf_Prozess_MWh\" FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("@id", id)) is object prozess && prozess != DBNull.Value)
                e.Energiebedarf.KaeltebedarfProzessMwh = Convert.ToDouble(prozess, CultureInfo.InvariantCulture);
            e.Gebaeude = Zeilen<ErgebnisGebaeudeModel>("Tab_ErgebnisGebaeude", id);
            // Der Kältebedarf nach Herkunft steht unter den Spaltennamen des Schritts 257, das Modell führt ihn als KaeltebedarfGebaeudeMwh/KaeltebedarfLastgangMwh.
            if (ErgebnisHerkunftPufferwegSchema.EnergieVorhanden()
                && DataRepository.GetDataTable("SELECT \"Kaeltebedarf_Gebaeude_MWh\", \"Kaeltebedarf_Lastgang_MWh\" FROM \"Tab_ErgebnisEnergiebedarf\" "
                    + "WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@id", id)).Rows.Cast<DataRow>().FirstOrDefault() is DataRow kaelte)
                (e.Energiebedarf.KaeltebedarfGebaeudeMwh, e.Energiebedarf.KaeltebedarfLastgangMwh) = (Mwh(kaelte[0]), Mwh(kaelte[1]));

            e.BHKW = Zeilen<ErgebnisBHKWModel>("Tab_ErgebnisBHKW", id).FirstOrDefault();
            if (e.BHKW != null) e.BHKW.Module = Zeilen<ErgebnisBHKWModulModel>("Tab_ErgebnisBHKWModul", id);
            // Die Einspeisung steht unter dem Spaltennamen des Schritts 239, das Modell führt sie als StromeinspeisungMwh.
            if (e.BHKW != null && DataRepository.SpalteVorhanden("Tab_ErgebnisBHKW", ErgebnisreihenSchema.SPALTE_BHKW_STROMEINSPEISUNG)
                && DataRepository.ExecuteScalar("SELECT \"Stromeinspeisung\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("@id", id)) is object einspeisung && einspeisung != DBNull.Value)
                e.BHKW.StromeinspeisungMwh = Convert.ToDouble(einspeisung, CultureInfo.InvariantCulture);

            // Ohne eigene Kopfzeile (der Lauf schreibt nur Module) steht eine Anlagenart für ihre
            // Module; die Summen des Kopfes kommen dann aus ihnen und den Stundenreihen (KopfAusModulen).
            List<SimulationControl.Ergebnisreihe> reihen = SimulationControl.ReihenLesen(id);
            var kessel = Zeilen<ErgebnisHeizkesselModulModel>("Tab_ErgebnisHeizkesselModul", id);
            e.Heizkessel = Zeilen<ErgebnisHeizkesselModel>("Tab_ErgebnisHeizkessel", id).FirstOrDefault()
                           ?? (kessel.Count > 0 ? KopfAusModulen(kessel, reihen) : null);
            if (e.Heizkessel != null) e.Heizkessel.Module = kessel;

            var wp = Zeilen<ErgebnisWaermepumpeModulModel>("Tab_ErgebnisWaermepumpeModul", id);
            e.Waermepumpe = Zeilen<ErgebnisWaermepumpeModel>("Tab_ErgebnisWaermepumpe", id).FirstOrDefault()
                            ?? (wp.Count > 0 ? KopfAusModulen(wp, e.Energiebedarf, reihen) : null);
            if (e.Waermepumpe != null) e.Waermepumpe.Module = wp;

            e.Solarthermie = Zeilen<ErgebnisSolarthermieModel>("Tab_ErgebnisSolarthermie", id).FirstOrDefault();
            // Der Pufferweg steht unter den Spaltennamen des Schritts 257, das Modell führt ihn als DirektMwh/PufferladungMwh/AusPufferMwh.
            if (e.Solarthermie != null && ErgebnisHerkunftPufferwegSchema.SolarVorhanden()
                && DataRepository.GetDataTable("SELECT \"Solar_Direkt_MWh\", \"Solar_Pufferladung_MWh\", \"Solar_AusPuffer_MWh\" FROM \"Tab_ErgebnisSolarthermie\" "
                    + "WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@id", id)).Rows[0] is DataRow weg)
                (e.Solarthermie.DirektMwh, e.Solarthermie.PufferladungMwh, e.Solarthermie.AusPufferMwh) = (Mwh(weg[0]), Mwh(weg[1]), Mwh(weg[2]));
            static double? Mwh(object w) => w == DBNull.Value ? null : Convert.ToDouble(w, CultureInfo.InvariantCulture);
            e.Photovoltaik = Zeilen<ErgebnisPhotovoltaikModel>("Tab_ErgebnisPhotovoltaik", id).FirstOrDefault();
            if (e.Photovoltaik != null) PhotovoltaikSumme(e.Photovoltaik, id, e.Energiebedarf);
            e.Kaeltemaschinen = Zeilen<ErgebnisKaeltemaschineModel>("Tab_ErgebnisKaeltemaschine", id);
            // Der Antriebsträger der Sorption steht unter dem Spaltennamen des Schritts 262, ihre Quellen in Tab_ErgebnisSorptionAntrieb.
            if (e.Kaeltemaschinen.Count > 0)
                foreach (var (z, r) in e.Kaeltemaschinen.Zip(DataRepository.GetDataTable("SELECT * FROM \"Tab_ErgebnisKaeltemaschine\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"",
                             new DbParam("@id", id)).Rows.Cast<DataRow>()))
                    SorptionsantriebSchema.KaeltemaschineSorptionLesen(r, z);
            e.KaelteDezentral = Zeilen<ErgebnisKaelteDezentralModel>(KaeltebedarfSplitAbrechnungSchema.TAB_ERGEBNIS, id);
            // Der Träger des Kältestroms steht unter dem Spaltennamen des Schritts 223, das Modell führt ihn als Kuehl_CarrierId.
            if (e.KaelteDezentral.Count > 0 && DataRepository.SpalteVorhanden(KaeltebedarfSplitAbrechnungSchema.TAB_ERGEBNIS, KaeltebedarfSplitAbrechnungSchema.SPALTE_KUEHL_ID_CARRIER))
                foreach (var (z, r) in e.KaelteDezentral.Zip(DataRepository.GetDataTable("SELECT \"" + KaeltebedarfSplitAbrechnungSchema.SPALTE_KUEHL_ID_CARRIER + "\" FROM \""
                             + KaeltebedarfSplitAbrechnungSchema.TAB_ERGEBNIS + "\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@id", id)).Rows.Cast<DataRow>()))
                    z.Kuehl_CarrierId = r[0] == DBNull.Value ? null : Convert.ToInt32(r[0], CultureInfo.InvariantCulture);
            e.Kaeltelieferung = Zeilen<ErgebnisKaeltelieferungModel>(KaeltelieferungSchema.TAB_ERGEBNIS, id);
            e.Pufferspeicher = Zeilen<ErgebnisPufferspeicherModel>("Tab_ErgebnisPufferspeicher", id);
            // Die Entladung je Kanal steht in den Spalten des Schritts 423, das Modell führt sie als Entladung_Kanal.
            if (e.Pufferspeicher.Count > 0 && PufferEntladungKanalSchema.Vollstaendig())
                foreach (var (z, r) in e.Pufferspeicher.Zip(DataRepository.GetDataTable("SELECT \"Entladung_Heizung\", \"Entladung_Brauchwasser\", \"Entladung_Prozess\", \"Entladung_Kuehlung\" "
                             + "FROM \"Tab_ErgebnisPufferspeicher\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@id", id)).Rows.Cast<DataRow>()))
                    for (int k = 0; k < 4; k++) z.Entladung_Kanal[k] = Mwh(r[k]) ?? 0;
            e.Stromspeicher = Zeilen<ErgebnisStromspeicherModel>("Tab_ErgebnisStromspeicher", id);
            // Der Bereitschaftsverbrauch steht in MWh unter dem Spaltennamen des Schritts 239, das Modell führt ihn als EigenverbrauchSystemKwh.
            if (e.Stromspeicher.Count > 0 && DataRepository.SpalteVorhanden("Tab_ErgebnisStromspeicher", ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH))
                foreach (var (z, r) in e.Stromspeicher.Zip(DataRepository.GetDataTable("SELECT \"" + ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH + "\" FROM \"Tab_ErgebnisStromspeicher\" "
                             + "WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@id", id)).Rows.Cast<DataRow>()))
                    z.EigenverbrauchSystemKwh = Mwh(r[0]) * 1000.0;
            BhkwBrennstoffSetzen(e.BHKW, id);
            KanaldeckungSetzen(e, reihen);
            return e;
        }

        /// <summary>
        /// Der Kopf der Heizkessel aus ihren Modulen: die Wärme aller Kessel, ihre Nutzwärme (<see cref="Nutzwaerme"/>)
        /// und der Strom der Elektrokessel (Brennstoff Strom, ihr Verbrauch).
        /// </summary>
        private static ErgebnisHeizkesselModel KopfAusModulen(List<ErgebnisHeizkesselModulModel> module, List<SimulationControl.Ergebnisreihe> reihen) => new ErgebnisHeizkesselModel
        {
            Waermeproduktion = module.Sum(m => m.Waermeproduktion),
            Nutzwaerme = Nutzwaerme(reihen, "HEIZKESSEL", module.Sum(m => m.Waermeproduktion)),
            Stromverbrauch = module.Where(m => SimulationSPK.IstStromkesselBrennstoff(StilleDb.Zahl(m.Brennstoff))).Sum(m => m.Verbrauch),
        };

        /// <summary>
        /// Der Kopf der Wärmepumpen aus ihren Modulen: Wärme, Strom und Heizstab (sein Strom ist
        /// seine Wärme) aller Module, ihre Nutzwärme (<see cref="Nutzwaerme"/>), der Wärmebedarf des Ergebnisses mit dem Anteil, den
        /// Wärmepumpen und Heizstäbe mit ihrer Nutzwärme decken [%], und die Vollbenutzungsstunden (Wärme durch die
        /// Summe der Leistungen).
        /// </summary>
        private static ErgebnisWaermepumpeModel KopfAusModulen(List<ErgebnisWaermepumpeModulModel> module, ErgebnisEnergiebedarfModel bedarf, List<SimulationControl.Ergebnisreihe> reihen)
        {
            double waerme = module.Sum(m => m.Waermeproduktion), stab = module.Sum(m => m.Heizstab), leistung = module.Sum(m => m.Leistung);
            double nutzwaerme = Nutzwaerme(reihen, "WAERMEPUMPE", waerme);
            return new ErgebnisWaermepumpeModel
            {
                Waermebedarf = bedarf.Waermebedarf_Gesamt,
                Waermeproduktion_WP = waerme,
                Nutzwaerme_WP = nutzwaerme,
                Stromverbrauch_WP = module.Sum(m => m.Stromverbrauch),
                Stromverbrauch_Heizstab = stab,
                Waermebedarfsdeckung = SimulationRunner.DeckungProzent(nutzwaerme + stab, bedarf.Waermebedarf_Gesamt),
                Vollbenutzungsstunden = leistung > 0 ? waerme * 1000.0 / leistung : 0,
            };
        }

        /// <summary>
        /// Die Nutzwärme der Erzeuger einer Art (<paramref name="schluessel"/>) wie auf ihrem Reiter [MWh]: ihre Wärme
        /// <paramref name="waerme"/> ohne ihre Ladung der Puffer (<see cref="ProjektDatenquelle.PufferladungMwh"/>), mit ihrem
        /// Teil an deren Entladung (<see cref="ProjektDatenquelle.AusPufferMwh"/>).
        /// </summary>
        private static double Nutzwaerme(List<SimulationControl.Ergebnisreihe> reihen, string schluessel, double waerme) =>
            waerme - ProjektDatenquelle.PufferladungMwh(reihen, schluessel, waerme) + ProjektDatenquelle.AusPufferMwh(reihen, schluessel);

        /// <summary>
        /// Die Photovoltaik steht je Anlage in einer Zeile; das Modell führt die Summe: den Ertrag,
        /// als Überschuss die Einspeisung und als Deckung den direkt genutzten Strom (Ertrag ohne
        /// Einspeisung, Speicherladung und Abregelung) im Verhältnis zum Strombedarf des Ergebnisses.
        /// </summary>
        private static void PhotovoltaikSumme(ErgebnisPhotovoltaikModel pv, int idErgebnis, ErgebnisEnergiebedarfModel bedarf)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@id", idErgebnis));
            double Summe(string spalte) => t.Columns.Contains(spalte)
                ? t.Rows.Cast<DataRow>().Sum(r => r[spalte] == DBNull.Value ? 0 : Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture)) : 0;
            if (!t.Columns.Contains("Einspeisung")) return;
            pv.Stromproduktion = Summe("Stromproduktion");
            pv.Ueberschuss = Summe("Einspeisung");
            pv.Strombedarf = bedarf.Strombedarf_Bilanz;
            if (t.Columns.Contains(ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG)
                && t.Rows.Cast<DataRow>().Any(r => r[ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG] != DBNull.Value)) pv.AbregelungMwh = Summe(ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG);
            double direkt = Math.Max(0, pv.Stromproduktion - pv.Ueberschuss - Summe("Speicherladung_PV_MWh") - (pv.AbregelungMwh ?? 0));
            pv.Strombedarfsdeckung = SimulationRunner.DeckungProzent(direkt, pv.Strombedarf);
        }

        /// <summary>
        /// Die Zeilen der Tabelle zum Ergebnis <paramref name="idErgebnis"/> (nach ID) als Modelle; leer, wenn die
        /// Tabelle oder ihre Spalte <c>ID_Ergebnis</c> fehlt.
        /// </summary>
        internal static List<T> Zeilen<T>(string tabelle, int idErgebnis) where T : new()
        {
            var liste = new List<T>();
            if (!DataRepository.TabelleVorhanden(tabelle) || !DataRepository.SpalteVorhanden(tabelle, "ID_Ergebnis"))
                return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"" + tabelle + "\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@id", idErgebnis));
            var felder = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => !f.IsInitOnly && t.Columns.Contains(f.Name)).ToList();
            foreach (DataRow r in t.Rows)
            {
                var m = new T();
                foreach (FieldInfo f in felder)
                {
                    object wert = r[f.Name];
                    if (wert == DBNull.Value) continue;
                    if (Umwandeln(wert, f.FieldType, out object ziel)) f.SetValue(m, ziel);
                }
                liste.Add(m);
            }
            return liste;
        }

        /// <summary>Wandelt einen Datenbankwert in den Feldtyp (auch nullbar); false, wenn das nicht geht.</summary>
        private static bool Umwandeln(object wert, Type typ, out object ziel)
        {
            ziel = null;
            Type basis = Nullable.GetUnderlyingType(typ) ?? typ;
            try
            {
                if (basis == typeof(DateTime)) { ziel = Zeitpunkt(wert); return ziel != null; }
                if (basis.IsEnum) return false;
                if (basis != typeof(string) && !basis.IsPrimitive && basis != typeof(decimal)) return false;
                ziel = Convert.ChangeType(wert, basis, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }

        /// <summary>Ein gespeicherter Zeitpunkt (Text in invarianter Form oder schon als Datum); null, wenn unlesbar.</summary>
        private static DateTime? Zeitpunkt(object wert)
        {
            if (wert is DateTime d) return d;
            return DateTime.TryParse(Convert.ToString(wert, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture,
                DateTimeStyles.RoundtripKind, out DateTime z) ? z : (DateTime?)null;
        }
    }
}
