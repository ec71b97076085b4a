using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Simulationskonfiguration, Teil Betrieb: der Betriebsmodus einer Wärmepumpe
    /// (<c>Tab_Energieanlagen.Betriebsmodus</c>, einer der Steuerwerte des
    /// <see cref="BetriebsmodusDialog"/>) und die Priorität eines Erzeugers als sein Platz in der
    /// Kaskade (<see cref="EPOS.UI.Seiten.Simulation.ErzeugerZeile.Prioritaet"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des <see cref="BetriebsmodusDialog"/> für eine Wärmepumpe des Projekts: ihr
        /// Bezeichner, ihr gespeicherter Modus und die Steuerwerte mit ihren Texten (die liest auch
        /// der Assistent); <c>null</c> ohne solche Anlage.
        /// </summary>
        private static IReadOnlyDictionary<string, object>? BetriebsmodusGaben(int idProjekt, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\", \"Betriebsmodus\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt), new DbParam("?", KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE));
            if (t.Rows.Count == 0) return null;
            var vorgabe = new BetriebsmodusDialog();
            return new Dictionary<string, object>
            {
                [nameof(BetriebsmodusDialog.Bezeichner)] = Text(t.Rows[0][0]),
                [nameof(BetriebsmodusDialog.AktuellerModus)] = Text(t.Rows[0][1]),
                [nameof(BetriebsmodusDialog.SteuerwertLaufzeit)] = vorgabe.SteuerwertLaufzeit,
                [nameof(BetriebsmodusDialog.SteuerwertLeistung)] = vorgabe.SteuerwertLeistung,
                [nameof(BetriebsmodusDialog.SteuerwertPv)] = vorgabe.SteuerwertPv,
                [nameof(BetriebsmodusDialog.RbLaufzeit)] = vorgabe.RbLaufzeit,
                [nameof(BetriebsmodusDialog.RbLeistung)] = vorgabe.RbLeistung,
                [nameof(BetriebsmodusDialog.RbPv)] = vorgabe.RbPv,
            };
        }

        /// <summary>Schreibt den Betriebsmodus einer Wärmepumpe des Projekts; nur einen der drei Steuerwerte.</summary>
        private static void BetriebsmodusSchreiben(int idProjekt, int idAnlage, string modus)
        {
            var vorgabe = new BetriebsmodusDialog();
            if (modus != vorgabe.SteuerwertLaufzeit && modus != vorgabe.SteuerwertLeistung && modus != vorgabe.SteuerwertPv) return;
            DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Energieanlagen\" SET \"Betriebsmodus\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", modus), new DbParam("?", idAnlage), new DbParam("?", idProjekt), new DbParam("?", KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE));
        }

        /// <summary>
        /// Die Chips der Kachel einer Wärmepumpe des Projekts, die ihre Editoren öffnen: ihr
        /// gespeicherter Betriebsmodus (ein unbekannter oder leerer gilt wie auf der Seite als
        /// Laufzeit) und, wenn sie in der Kaskade steht, ihre Priorität. Andere Kacheln haben keine.
        /// </summary>
        private static IReadOnlyList<ChipDaten> Betriebschips(int idAnlage, int typ, int prioritaet)
        {
            var chips = new List<ChipDaten>();
            if (idAnlage <= 0 || typ != KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE) return chips;
            string modus = Text(DataRepository.ExecuteScalar("SELECT \"Betriebsmodus\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?",
                new DbParam("?", idAnlage)));
            var vorgabe = new BetriebsmodusDialog();
            string text = modus == vorgabe.SteuerwertLeistung ? Resource.SIM_MODUS_LEISTUNG
                : modus == vorgabe.SteuerwertPv ? Resource.SIM_MODUS_PV : Resource.SIM_MODUS_LAUFZEIT;
            chips.Add(new ChipDaten(text, Ziel: ChipZiel.Modus));
            if (prioritaet > 0)
                chips.Add(new ChipDaten(string.Format(CultureInfo.CurrentCulture, Resource.SIM_KARTE_WPPRIO, prioritaet), Ziel: ChipZiel.Prioritaet));
            return chips;
        }

        /// <summary>
        /// Setzt die Art der Anlage auf den Platz <paramref name="prioritaet"/> der Kaskade (über die
        /// Zahl der Plätze hinaus: an den letzten; ohne Platz wird sie aufgenommen, wenn einer frei
        /// ist) und schreibt die Kaskade.
        /// </summary>
        private static void PrioritaetSchreiben(int idProjekt, Kaskadenstand kaskade, int idAnlage, int prioritaet)
        {
            object? typ = DataRepository.ExecuteScalar("SELECT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            if (prioritaet <= 0 || !KASKADENART.TryGetValue(Ganz(typ), out string? art)) return;
            kaskade.Aufnehmen(art);
            int platz = kaskade.Arten.ToList().IndexOf(art);
            if (platz < 0) return;
            int ziel = Math.Min(prioritaet, kaskade.Arten.Count) - 1;
            for (; platz > ziel; platz--) kaskade.Verschieben(art, -1);
            for (; platz < ziel; platz++) kaskade.Verschieben(art, 1);
            KaskadeSpeichern(idProjekt, kaskade.Arten);
        }
    }
}
