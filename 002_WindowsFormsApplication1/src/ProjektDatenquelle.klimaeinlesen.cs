using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Einlesen und Löschen von Klimaregionen der Maske KLIMADATEN. Eingelesen wird eine Datei
    /// in einem der Formate, die der Kern liest: der Klimaexport des Programms
    /// (<see cref="KlimaExportLeser"/>) oder eine EPW-Datei (<see cref="EpwLeser"/>). Die Region
    /// entsteht in einem Vorgang: ihre Zeile in <c>Tab_Klimaregion_STAMM</c>, die 8760 Stunden in
    /// <c>Tab_Solar_STAMM</c> (<see cref="AccessRepository.SaveTmyData"/>, mit Sonnenwinkel und
    /// Fassadenwerten aus <see cref="Sonnenstand"/>) und, wo die Tabelle steht,
    /// die Rohwerte und die Herkunft (<see cref="KlimaRohwerteSchema"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Stundentabelle der Katalogregionen.</summary>
        private const string KLIMA_STUNDEN = "Tab_Solar_STAMM";

        /// <summary>
        /// Liest den Datensatz des Auftrags und legt ihn als Region unter der Bezeichnung (sonst dem
        /// Ortsnamen) an. Ein vergebener Name, eine unlesbare Datei oder ein Schreibfehler schreiben
        /// nichts und nennen den Grund; ein Abbruch (<paramref name="abbruch"/>) vor dem Abschluss des
        /// Vorgangs ebenso (<c>KLIMA_MSG_ABGEBROCHEN</c>).
        /// </summary>
        internal static async Task<KlimaImportErgebnis> KlimaImportieren(KlimaImportAuftrag auftrag, IProgress<ImportFortschritt> fortschritt,
            CancellationToken abbruch = default)
        {
            var erg = new KlimaImportErgebnis();
            if (auftrag == null) return erg;
            string name = (auftrag.Bezeichnung ?? "").Trim();
            if (name.Length == 0) name = (auftrag.Ortsname ?? "").Trim();
            erg.Bezeichner = name;
            if (name.Length > 0 && KlimaregionStammCtrl.IdVonName(name) > 0)
            {
                erg.Meldung = string.Format(R.KLIMA_MSG_SCHON_VORHANDEN, name);
                return erg;
            }
            var anteil = new Progress<double>(a => fortschritt?.Report(new ImportFortschritt("KLIMA_LBL_IMPORT_KOPF", a * 0.5)));
            KlimaImportAblauf.Lesesatz satz;
            try
            {
                satz = await Task.Run(() => KlimaImportAblauf.DatensatzLesen(auftrag, auftrag.Longitude, auftrag.Latitude,
                    new PvgisNichtErreichbar(), null!, anteil, abbruch));
            }
            catch (OperationCanceledException)
            {
                erg.Meldung = R.KLIMA_MSG_ABGEBROCHEN;
                return erg;
            }
            if (satz.Ausgang == KlimaImportAusgang.Abgebrochen)
            {
                erg.Meldung = satz.Meldung;
                return erg;
            }
            if (!satz.Gefunden)
            {
                erg.Meldung = satz.Grund;
                return erg;
            }
            if (name.Length == 0)
            {
                erg.Meldung = R.KLIMA_TRY_STANDORT_FEHLT;
                return erg;
            }
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                int id = v.EinfuegenUndId("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"Name\", \"Latitude\", \"Longitude\", \"Quelle\", \"Szenario\", \"Bezugsjahr\", \"ReadOnly\") "
                    + "VALUES (?, ?, ?, ?, ?, ?, 0)",
                    new DbParam("?", name), new DbParam("?", auftrag.Latitude), new DbParam("?", auftrag.Longitude),
                    new DbParam("?", KlimaImportAblauf.Quellenschluessel(auftrag.Quelle)),
                    new DbParam("?", satz.Szenario.Length > 0 ? satz.Szenario : DBNull.Value),
                    new DbParam("?", satz.Bezugsjahr.HasValue ? satz.Bezugsjahr.Value : DBNull.Value));
                abbruch.ThrowIfCancellationRequested();
                Sonnenstand.Ergaenzen(satz.Stunden, auftrag.Latitude, auftrag.Longitude);
                new AccessRepository().SaveTmyData(satz.Stunden, name, KLIMA_STUNDEN, id, v);
                KlimaImportdatumSetzen(v, id);
                fortschritt?.Report(new ImportFortschritt("KLIMA_LBL_IMPORT_KOPF", 0.8));
                if (KlimaRohwerteSchema.SchemaVollstaendig())
                {
                    erg.Rohstunden = KlimaRohwerteSchema.RohwerteSchreiben(v, id, KlimaImportAblauf.RohreiheBilden(auftrag.Quelle, satz));
                    KlimaRohwerteSchema.HerkunftSchreiben(v, id, new KlimaRegionsherkunft
                    {
                        StandortHoeheM = auftrag.StandortHoeheM,
                        BezugspunktArt = KlimaRohwerteSchema.Artschluessel(KlimaBezugspunktArt.Dateistandort),
                        BezugspunktName = Path.GetFileName(auftrag.Quelle == KlimaQuelle.EpwDatei ? auftrag.EpwPfad : auftrag.ExportPfad),
                        BezugspunktLatitude = auftrag.Latitude,
                        BezugspunktLongitude = auftrag.Longitude,
                    });
                }
                abbruch.ThrowIfCancellationRequested();
                v.Commit();
                erg.Id = id;
                erg.Stundenwerte = satz.Stunden.Count;
                erg.Ausgang = KlimaImportAusgang.Erfolg;
                fortschritt?.Report(new ImportFortschritt("KLIMA_LBL_IMPORT_KOPF", 1.0));
            }
            catch (OperationCanceledException)
            {
                erg.Meldung = R.KLIMA_MSG_ABGEBROCHEN;
            }
            catch (Exception e) when (e is not OutOfMemoryException)
            {
                erg.Meldung = R.KLIMA_MSG_IMPORT_FEHLER + " " + e.Message;
            }
            return erg;
        }

        /// <summary>
        /// Die Vorschau eines Auftrags („Suchen“): liest den Datensatz wie das Einlesen
        /// (<see cref="KlimaImportAblauf.DatensatzLesen"/>), ohne etwas zu schreiben, und nennt seine
        /// Kennzahlen (<see cref="KlimaKennzahlen.Rechnen"/>), den Bestand der Parameter
        /// (<see cref="KlimaParameterbestand.Fuer"/>) und bei einer Datei diese als Bezugspunkt. Eine
        /// unlesbare Quelle gibt den Ausgang Abgebrochen mit der Meldung, eine ohne Datensatz den Grund.
        /// </summary>
        internal static async Task<KlimaVorschauErgebnis> KlimaRegionErmitteln(KlimaImportAuftrag auftrag)
        {
            KlimaImportAblauf.Lesesatz satz = await Task.Run(() => KlimaImportAblauf.DatensatzLesen(auftrag, auftrag.Longitude, auftrag.Latitude,
                new PvgisNichtErreichbar(), null!, null!, CancellationToken.None));
            var erg = new KlimaVorschauErgebnis
            {
                Ausgang = satz.Ausgang, Meldung = satz.Meldung, Quelle = auftrag.Quelle, Szenario = auftrag.Szenario, Bezugsjahr = satz.Bezugsjahr,
                AusfuehrungGefunden = satz.Gefunden, Grund = satz.Grund, Schluessel = KlimaImportAblauf.Vorschauschluessel(auftrag), Satz = satz,
            };
            if (!satz.Gefunden) return erg;
            erg.Kennzahlen = KlimaKennzahlen.Rechnen(satz.Stunden, null, satz.Rohwerte);
            erg.RohwerteGespeichert = KlimaRohwerteSchema.SchemaVollstaendig();
            erg.Parameterbestand = KlimaParameterbestand.Fuer(auftrag.Quelle, satz.Stunden, erg.RohwerteGespeichert);
            if (auftrag.Art == KlimaImportArt.AusDatei)
                erg.Bezugspunkt = new KlimaBezugspunkt
                {
                    Art = KlimaBezugspunktArt.Dateistandort,
                    Name = Path.GetFileName(auftrag.Quelle switch { KlimaQuelle.EpwDatei => auftrag.EpwPfad, KlimaQuelle.TryDatei => auftrag.TryPfad, _ => auftrag.ExportPfad }) ?? "",
                };
            return erg;
        }

        /// <summary>
        /// Löscht die Region mit dem Namen samt ihren Stunden und Rohwerten in einem Vorgang; eine
        /// gesperrte (ausgelieferte) oder fehlende Region bleibt, dann <c>false</c>.
        /// </summary>
        internal static bool KlimaregionLoeschen(string name)
        {
            int id = KlimaregionStammCtrl.IdVonName(name);
            if (id <= 0) return false;
            using DbVorgang v = DataRepository.Vorgang();
            object sperre = v.Skalar("SELECT \"ReadOnly\" FROM \"Tab_Klimaregion_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", id));
            if (sperre != null && sperre != DBNull.Value && Convert.ToInt64(sperre) != 0) return false;
            v.Ausfuehren("DELETE FROM \"Tab_Solar_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", id));
            if (KlimaRohwerteSchema.RohtabelleVorhanden())
                v.Ausfuehren("DELETE FROM \"Tab_Klimastunde_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", id));
            bool weg = v.Ausfuehren("DELETE FROM \"Tab_Klimaregion_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", id)) > 0;
            v.Commit();
            return weg;
        }
    }
}
