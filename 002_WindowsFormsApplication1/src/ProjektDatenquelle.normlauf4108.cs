/*
 * Builds the callbacks of the DIN 4108-2 proof dialog as closures over one project id and one
 * shared variable, `letzter`, which holds the last successful calculation. The dialog lists the
 * zones, loads a zone's state, and checks and calculates inputs built from that state. It then
 * saves them, and saving stores the calculated result only when it belongs to the saved zone.
 * Exporting the proof sheet or the hourly series needs a successful calculation made through these
 * same callbacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Nachweis nach DIN 4108-2 aus dem Gebäudeergebnis des Laufs nach VDI 6007: die Gaben des
    /// <see cref="Normlauf4108Dialog"/> über <see cref="Normlauf4108Ctrl"/> (Zonen des Projekts, Eingaben
    /// lesen und speichern, prüfen, rechnen) mit dem Nachweisblatt (<see cref="Normlauf4108Nachweisblatt.Erzeugen"/>)
    /// und den Stundenreihen (<see cref="Normlauf4108Ctrl.StundenreihenCsv"/>) des zuletzt gerechneten Laufs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben des Nachweisdialogs; <c>null</c> ohne die Tabellen des Normlaufs.</summary>
        private static IReadOnlyDictionary<string, object>? Nachweis4108Gaben(int idProjekt, int? vorwahl)
        {
            // Without the tables of the standard run, the caller gets null and the dialog gets no
            // callbacks at all.
            if (!Normlauf4108Ctrl.SchemaVorhanden()) return null;
            // Shared by Rechnen, Speichern, BlattErzeugen and CsvSpeichern; it starts empty each
            // time the callbacks are built, and Rechnen sets it from inside Task.Run.
            Normlauf4108Ergebnis? letzter = null;
            var weg = new Normlauf4108Weg
            {
                Zonen = () => Normlauf4108Ctrl.ZonenDesProjekts(idProjekt)
                    .Select(z => new Normlauf4108Zonenzeile(z.IdZone, z.Bezeichnung ?? "", z.IdGebaeude, z.Gebaeudename,
                        Normlauf4108Ctrl.ErgebnisLesen(idProjekt, z.IdZone)?.Zeitstempel ?? ""))
                    .ToList(),
                Vorwahl = vorwahl,
                StandLesen = idZone => Normlaufstand(idProjekt, idZone),
                Vorschlag = region => Normlauf4108Ctrl.NormklimaVorschlag(idProjekt, region),
                Pruefen = s => Normlauf4108Ctrl.Pruefen(Normlaufeingabe(idProjekt, s), Normlaufvorgabe(s)).Select(Normlaufmeldung).ToList(),
                Rechnen = s => Task.Run(() =>
                {
                    // The inputs are rebuilt from the dialog state on every call, so a calculation
                    // always uses what the dialog currently shows, not what was last saved.
                    Normlauf4108Ergebnis e = Normlauf4108Ctrl.Rechnen(Normlaufeingabe(idProjekt, s), Normlaufvorgabe(s));
                    // A failed run clears the previous result, so saving a result and both exports
                    // stay blocked until the next successful run.
                    letzter = e.Erfolgreich ? e : null;
                    Normlauf4108Zeile? z = e.Zeile;
                    // Without a result row, the numeric fields pass on as null and the passed flag
                    // falls back to false.
                    return new Normlauf4108Anzeige(e.Erfolgreich, e.Abbruch, e.Befunde.Select(Normlaufmeldung).ToList(),
                        z?.UebertemperaturKh, z?.GrenzwertKh, z?.Stunden0H, z?.Stunden2H, z?.Stunden4H, z?.Bestanden ?? false,
                        z?.LuftwechselGrundH, z?.BezugswertC);
                }),
                Speichern = s =>
                {
                    // Der zuletzt gerechnete Lauf der Zone wird mit ihren Eingaben ihr letzter Nachweis.
                    string? fehler = NormlaufSpeichern(idProjekt, s);
                    // The result row is written only if the inputs saved without error and the
                    // last run belongs to the zone being saved; calculating zone 3 and then saving
                    // zone 5 stores zone 5's inputs but no result.
                    if (fehler == null && letzter?.Zeile is { } zeile && zeile.IdZone == s.IdZone) Normlauf4108Ctrl.ErgebnisSchreiben(zeile);
                    return fehler;
                },
                BlattErzeugen = async () =>
                {
                    // With no successful run, no save dialog opens; the dialog gets a failure with
                    // the hint text.
                    if (letzter == null) return (false, R.NLD_TIP_OHNE_ERGEBNIS);
                    string pfad = await Dienste.Datei.Speichern(R.NLD_BTN_BLATT, "Word (*.docx)|*.docx",
                        string.Format(CultureInfo.CurrentCulture, R.NLD_BLATT_DATEINAME, letzter.Zonenname));
                    // A cancelled file choice counts as success with an empty message, so nothing
                    // is reported.
                    if (string.IsNullOrEmpty(pfad)) return (true, "");
                    // Only file and argument errors become a message; any other exception from
                    // building the sheet propagates to the dialog.
                    try { Normlauf4108Nachweisblatt.Erzeugen(letzter, Projektbenennung(idProjekt), pfad); }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
                    {
                        return (false, string.Format(CultureInfo.CurrentCulture, R.NLD_FEHLER_DATEI, ex.Message));
                    }
                    return (true, string.Format(CultureInfo.CurrentCulture, R.NLD_BLATT_GESCHRIEBEN, pfad));
                },
                Klimaregionen = Normlauf4108Ctrl.KlimaregionenDesProjekts(idProjekt).Select(k => new Normlauf4108Klimawahl(k.Id, k.Bezeichner, k.TryZone)).ToList(),
                CsvSpeichern = async () =>
                {
                    if (letzter == null) return (false, R.NLD_TIP_OHNE_ERGEBNIS);
                    string pfad = await Dienste.Datei.Speichern(R.NLD_BTN_CSV, "CSV (*.csv)|*.csv",
                        string.Format(CultureInfo.CurrentCulture, R.NLD_CSV_DATEINAME, letzter.Zonenname));
                    if (string.IsNullOrEmpty(pfad)) return (true, "");
                    // UTF8Encoding(true) writes a byte order mark ahead of the CSV text.
                    try { File.WriteAllText(pfad, Normlauf4108Ctrl.StundenreihenCsv(letzter, CultureInfo.CurrentCulture), new UTF8Encoding(true)); }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                    {
                        return (false, string.Format(CultureInfo.CurrentCulture, R.NLD_FEHLER_DATEI, ex.Message));
                    }
                    return (true, string.Format(CultureInfo.CurrentCulture, R.NLD_CSV_GESCHRIEBEN, pfad));
                },
            };
            return new Dictionary<string, object> { [nameof(Normlauf4108Dialog.Weg)] = weg };
        }

        /// <summary>
        /// Der Stand einer Zone: ihre gespeicherten Eingaben, die Verwendung (ohne eigene die des Gebäudes),
        /// die Sommerklimaregion des Projekts, die Nachtlüftung der Zone und der Vorschlag des Normklimas.
        /// </summary>
        private static Normlauf4108Stand Normlaufstand(int idProjekt, int idZone)
        {
            // Null when the zone has no stored inputs; the fields below then take their defaults
            // from the building or stay empty.
            Normlauf4108Eingabe? e = Normlauf4108Ctrl.Lesen(idProjekt, idZone);
            int idKlima = Normlauf4108Ctrl.KlimaregionDesProjekts(idProjekt);
            // An id of 0 or less means the project has no summer climate region, and the region
            // stays empty.
            string region = idKlima > 0 ? SommerklimaregionCtrl.Projekt(idKlima).Region ?? "" : "";
            string gebaeude = Normlauf4108Ctrl.VerwendungDesGebaeudes(idProjekt, idZone) ?? "";
            // A zone not found among the project's zones gives building id 0 for reading its night
            // ventilation.
            int idGebaeude = Normlauf4108Ctrl.ZonenDesProjekts(idProjekt).FirstOrDefault(z => z.IdZone == idZone)?.IdGebaeude ?? 0;
            return new Normlauf4108Stand(idZone, e?.Verwendung ?? gebaeude, gebaeude, region, region,
                Normlauf4108Ctrl.NachtlueftungLesen(idGebaeude, idZone) ?? "", e?.LueftungsanlageH, e?.IdKlimaregionNorm,
                Normlauf4108Ctrl.NormklimaVorschlag(idProjekt, region), e?.Bemerkung ?? "");
        }

        /// <summary>
        /// Empty use and remark strings become null, so a blank field is stored as no value.
        /// </summary>
        private static Normlauf4108Eingabe Normlaufeingabe(int idProjekt, Normlauf4108Stand s) =>
            new(idProjekt, s.IdZone, s.IdNormklima, string.IsNullOrEmpty(s.Verwendung) ? null : s.Verwendung, s.AnlageH,
                string.IsNullOrEmpty(s.Bemerkung) ? null : s.Bemerkung);

        /// <summary>Die Vorgaben aus dem Stand: seine Nachtlüftung (leer: keine) und seine Region.</summary>
        private static Normlauf4108Vorgabe Normlaufvorgabe(Normlauf4108Stand s) =>
            new(s.Nachtlueftung ?? "", string.IsNullOrEmpty(s.Region) ? null : s.Region);

        /// <summary>
        /// The finding's code serves both as the message code and as its key.
        /// </summary>
        private static Normlauf4108Meldung Normlaufmeldung(Modellbefund b) => new(b.Code, b.Text, b.Code);

        /// <summary>
        /// Speichert die Eingaben der Zone, ihre Nachtlüftung und eine geänderte Sommerklimaregion des Projekts;
        /// <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        private static string? NormlaufSpeichern(int idProjekt, Normlauf4108Stand s)
        {
            // The OR short-circuits: if the inputs fail to save, the night ventilation is not
            // attempted, and either failure returns the general message without touching the
            // region.
            if (!Normlauf4108Ctrl.Speichern(Normlaufeingabe(idProjekt, s)) || !Normlauf4108Ctrl.NachtlueftungSpeichern(s.IdZone, s.Nachtlueftung))
                return R.NLD_FEHLER;
            // The project's region is only changed to a non-empty value, so clearing it in the
            // dialog leaves the stored region as it was.
            if (s.RegionAbweichend && !string.IsNullOrEmpty(s.Region))
                Normlauf4108Ctrl.RegionSetzen(idProjekt, s.Region);
            return null;
        }
    }
}
