using System;
using System.IO;
using System.Threading.Tasks;
using SpeicherEngine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Einlesen einer Ganglinie (Strom- oder Wärmebedarfsganglinie) aus einer CSV-, Text- oder
    /// Excel-Datei in den Stamm: die Datei liest <see cref="GanglinienDatei"/> (Erkennen, dann die
    /// Vorschau mit den Optionen, die der Anwender im Importlauf bestätigt), die Probe liefert
    /// Stundenwerte in kW, angelegt wird über das <see cref="GanglinienZiel"/> unter dem Dateinamen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Zeitinterval der eingelesenen Reihe in Minuten: die Probe liefert Stundenwerte.</summary>
        private const int GANGLINIE_ZEITINTERVAL = 60;

        /// <summary>
        /// Liest die Datei ein und legt die Ganglinie an (mit <paramref name="anlegen"/> <c>false</c> nur
        /// lesen: die Reihe steht dann im Ergebnis). Ohne bestätigte Optionen der Abbruch; eine
        /// unlesbare Datei, eine abgelehnte Probe oder ein vergebener Name schreiben nichts und
        /// nennen den Grund.
        /// </summary>
        internal static async Task<GanglinienImportErgebnis> GanglinieEinlesen(GanglinienZiel ziel, string pfad, GanglinienRaster raster, GanglinienImportRueckrufe rueckrufe, bool anlegen = true)
        {
            var erg = new GanglinienImportErgebnis { Bezeichner = Path.GetFileNameWithoutExtension(pfad ?? "") };
            GanglinienImportFormat format = GanglinienImportFormat.Ganglinie;
            GanglinienVorschau erkannt = await Task.Run(() => GanglinienDatei.Erkenne(pfad!, format));
            if (!erkannt.Lesbar) return Gescheitert(erg, erkannt.Meldungen.Count > 0 ? GanglinienProtokollText.Text(erkannt.Meldungen[0]) : R.IMPORT_MSG_VORSCHAU_UNLESBAR);
            GanglinienImportOptionen optionen = erkannt.Vorschlag;
            if (raster != GanglinienRaster.Default) optionen.Raster = raster;
            if (rueckrufe?.Optionen != null) optionen = await rueckrufe.Optionen(pfad!, erkannt);
            if (optionen == null) return erg;
            GanglinienVorschau vorschau = await Task.Run(() => GanglinienDatei.Vorschau(pfad!, optionen, format));
            GanglinienProbe probe = vorschau.Probe;
            if (probe == null || !probe.Erfolgreich) return Gescheitert(erg, probe?.Grund is { Length: > 0 } g ? g : R.IMPORT_MSG_VORSCHAU_UNLESBAR);
            if (new StromganglinieStammCtrl().GetStammId(erg.Bezeichner) > 0 && ziel == GanglinienZiel.Strom
                || new WaermebedarfStammCtrl().GetStammId(erg.Bezeichner) > 0 && ziel == GanglinienZiel.Waermebedarf)
                return Gescheitert(erg, string.Format(R.IMPORT_MSG_BEREITS_VORHANDEN, erg.Bezeichner));
            if (anlegen && !ziel.Anlegen(erg.Bezeichner, GANGLINIE_ZEITINTERVAL, probe.Werte)) return Gescheitert(erg, R.IMPORT_MSG_FEHLER_SPEICHERN);
            erg.Ausgang = ImportAusgang.Erfolg;
            erg.Zeitinterval = GANGLINIE_ZEITINTERVAL;
            erg.Werte = probe.Werte;
            erg.Optionen = optionen;
            return erg;
        }

        private static GanglinienImportErgebnis Gescheitert(GanglinienImportErgebnis erg, string meldung)
        {
            erg.Ausgang = ImportAusgang.Fehlgeschlagen;
            erg.MeldungStufe = PruefStufe.Fehler;
            erg.Meldung = meldung ?? "";
            return erg;
        }
    }
}
