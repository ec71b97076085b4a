using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Teile der Ergebnisseite der Simulation (Farben, Wärmepumpendialog, Konfiguration, die Fläche
    /// der PV-Module) und der BHKW-Weg der Wirtschaftlichkeitsseite.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Dienste der Ergebnisseite, die nicht laden oder rechnen: die Diagrammfarbe einer Rolle
        /// setzen und zurücksetzen (<see cref="DiagrammfarbeSchreiben"/>), der Wärmepumpendialog über
        /// die Wärmepumpen des Projekts (wie die Assistentenseite, hier mit OK und Abbrechen: OK
        /// schreibt die Zeilen) und der Sprung in die Konfiguration der Simulation. Ein Lauf, der
        /// abbricht oder kein Ergebnis schreibt, gibt seine Meldung als Grund des Zustands, bis ein
        /// Lauf gelingt.
        /// </summary>
        private static void ErgebnisDiensteEinsetzen(SimulationErgebnisDienste gaben, int idProjekt)
        {
            string grund = "";
            var laufen = gaben.Laufen;
            gaben.Laufen = async fortschritt =>
            {
                Rueckmeldung r = await laufen(fortschritt);
                grund = r.Erfolg ? "" : r.Text ?? "";
                return r;
            };
            var laden = gaben.Laden;
            gaben.Laden = id =>
            {
                SimulationErgebnisDaten d = laden(id);
                if (d.Zustand != ErgebnisZustand.Gueltig) d.Zustandsgrund = grund;
                return d;
            };
            gaben.FarbeSetzen = (rolle, farbe) => DiagrammfarbeSchreiben(rolle, farbe);
            gaben.FarbeZuruecksetzen = rolle => DiagrammfarbeSchreiben(rolle, null);
            List<WaermepumpeAnlageDaten> zeilen = null;
            gaben.WaermepumpenGaben = () =>
            {
                zeilen = null;
                var wp = WaermepumpenKonfigGaben(WaermepumpenSeiteGaben(idProjekt), idProjekt, ref zeilen);
                if (wp == null) return null;
                return new Dictionary<string, object>(wp) { [nameof(WaermepumpenDialog.Wizard)] = false };
            };
            gaben.WaermepumpenFertig = uebernommen =>
            {
                if (uebernommen && zeilen != null) WaermepumpenSchreiben(idProjekt, zeilen);
                zeilen = null;
            };
            gaben.KonfigurationOeffnen = () => Dienste.Navigation.OeffneMaske("SIMULATION_KONFIGURATION");
        }

        /// <summary>
        /// Schreibt die Farbe einer Rolle in die Diagrammfarben der Einstellungen
        /// (<see cref="EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN"/>, „NAME=#RRGGBB;…“) und wendet sie an;
        /// ohne Farbe (oder mit der Vorgabe der Rolle) fällt der Eintrag weg, die Rolle folgt der Vorgabe.
        /// </summary>
        internal static Task DiagrammfarbeSchreiben(Farbrolle rolle, Farbe? farbe)
        {
            if (rolle == null) return Task.CompletedTask;
            var eintraege = Diagrammfarben.Werte(Dienste.Einstellungen.Lies(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, null))
                .Where(w => !string.Equals(w.Key, rolle.Name, StringComparison.OrdinalIgnoreCase))
                .Select(w => w.Key + "=" + w.Value).ToList();
            if (farbe is Farbe f && Diagrammfarben.Hex(f) != Diagrammfarben.Hex(rolle.Vorgabe)) eintraege.Add(rolle.Name + "=" + Diagrammfarben.Hex(f));
            if (eintraege.Count == 0) Dienste.Einstellungen.Loesche(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN);
            else Dienste.Einstellungen.Schreib(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, string.Join(";", eintraege));
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Die Gaben der BHKW-Wirtschaftlichkeit als Unterdialog der Wirtschaftlichkeitsseite: die
        /// BHKW-Vergleichsgruppe des Projekts (<see cref="BhkwDaten"/>), wie sie auch das Menü
        /// öffnet; <c>null</c>, wenn das Projekt kein BHKW hat.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BhkwUnterdialog(int idProjekt)
        {
            BhkwDialogDaten d = new ProjektDatenquelle().BhkwDaten(idProjekt);
            if (d == null) return null;
            var gaben = new Dictionary<string, object>
            {
                [nameof(BhkwWirtschaftlichkeitDialog.IdStamm)] = d.IdStamm,
                [nameof(BhkwWirtschaftlichkeitDialog.StammName)] = d.StammName,
                [nameof(BhkwWirtschaftlichkeitDialog.Anlagen)] = d.Anlagen,
                [nameof(BhkwWirtschaftlichkeitDialog.Parameter)] = d.Parameter,
                [nameof(BhkwWirtschaftlichkeitDialog.HatHeizkessel)] = d.HatHeizkessel,
                [nameof(BhkwWirtschaftlichkeitDialog.Doppelpflege)] = d.Doppelpflege,
                [nameof(BhkwWirtschaftlichkeitDialog.Katalog)] = d.Katalog,
                [nameof(BhkwWirtschaftlichkeitDialog.ErgebnisseLaden)] = d.ErgebnisseLaden,
                [nameof(BhkwWirtschaftlichkeitDialog.SpeichereAnlage)] = d.SpeichereAnlage,
                [nameof(BhkwWirtschaftlichkeitDialog.SpeichereVorgaben)] = d.SpeichereVorgaben,
            };
            if (d.Stromsteueranteil != null) gaben[nameof(BhkwWirtschaftlichkeitDialog.Stromsteueranteil)] = d.Stromsteueranteil;
            return gaben;
        }

        /// <summary>
        /// Die Fläche einer PV-Zeile: Modulfläche (<c>Tab_PV.Flaeche</c>) mal Anzahl. Ohne
        /// Modulfläche ist sie geschätzt aus der Leistung und dem Wirkungsgrad des Moduls
        /// (Leistung / (η · 1000 W/m²)); ohne beides bleibt sie 0.
        /// </summary>
        internal static SimulationErgebnisCtrl.PvModulZeile PvFlaecheSetzen(SimulationErgebnisCtrl.PvModulZeile zeile, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT p.\"Flaeche\", p.\"Leistung\", p.\"Wirkungsgrad\" FROM \"Tab_Energieanlagen\" a "
                + "INNER JOIN \"Tab_PV\" p ON p.\"ID\" = a.\"ID_PV\" WHERE a.\"ID\" = ?", new DbParam("@a", idAnlage));
            if (t.Rows.Count == 0) return zeile;
            double flaeche = StilleDb.Kommazahl(t.Rows[0][0]), leistung = StilleDb.Kommazahl(t.Rows[0][1]);
            double eta = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(t.Rows[0][2]));
            int anzahl = Math.Max(0, zeile.Anzahl);
            if (flaeche > 0)
                zeile.FlaecheM2 = flaeche * anzahl;
            else if (leistung > 0 && eta > 0)
                (zeile.FlaecheM2, zeile.FlaecheGeschaetzt) = (leistung / (eta * 1000.0) * anzahl, true);
            return zeile;
        }
    }
}
