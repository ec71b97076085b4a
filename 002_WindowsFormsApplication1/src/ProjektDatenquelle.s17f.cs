using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gaben, die Ansichten bisher ohne Lieferung öffneten: der Sorptionsantrieb als Ziel im
    /// Wärmesenkenblatt eines Erzeugers (<see cref="KaeltemaschineSorptionCtrl"/>) und die
    /// Positionsart (Nutzungsdauer) einer Position der Kostenvorlagen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Ziel einer Senke, die den Antrieb einer Sorptionsanlage liefert (<c>Z_AnlageSenke.Ziel</c>).</summary>
        private const string SENKENZIEL_SORPTION = "Sorptionsantrieb";

        /// <summary>
        /// Die Sorptionsanlagen des Projekts als Ziele einer Wärmesenke, je mit der Marke „Mitnahme“,
        /// wenn ihr Antrieb wärmegeführt ist (<see cref="KaeltemaschineSorptionCtrl.SorptionsanlagenDesProjekts"/>).
        /// </summary>
        private static IReadOnlyList<SenkenZielanlage> SenkenZielanlagen(int idProjekt) =>
            KaeltemaschineSorptionCtrl.SorptionsanlagenDesProjekts(idProjekt)
                .Select(z => new SenkenZielanlage(z.AnlagenId, z.Name, z.Mitnahme)).ToList();

        /// <summary>
        /// Die Ziele des Senkenblatts mit ihrem Text: die festen Ziele, dazu der Sorptionsantrieb, wenn
        /// das Projekt eine Sorptionsanlage hat und die Anlage (Typ <paramref name="quellTyp"/>) sie
        /// antreiben darf (<see cref="KaeltemaschineSorptionCtrl.QuelltypPruefen"/>).
        /// </summary>
        private static IReadOnlyList<(string Ziel, string Text)> SenkenZielliste(int idProjekt, int quellTyp)
        {
            var liste = SENKENZIELE.Select(z => (z.Ziel, z.Text)).ToList();
            if (KaeltemaschineSorptionCtrl.QuelltypPruefen(quellTyp) == null && SenkenZielanlagen(idProjekt).Count > 0)
                liste.Add((SENKENZIEL_SORPTION, Resource.SIM_ZIEL_SORPTIONSANTRIEB));
            return liste;
        }

        /// <summary>
        /// Der Befund der Antriebszeilen vor dem Schreiben (<see cref="KaeltemaschineSorptionCtrl.SenkenzeilenPruefen"/>):
        /// Ziel ist eine Sorptionsanlage des Projekts, jede nur einmal, kein Kessel am wärmegeführten Antrieb;
        /// <c>null</c>, wenn nichts dagegen spricht.
        /// </summary>
        private static string? SenkenSorptionBefund(int idProjekt, int idAnlage, int quellTyp, IReadOnlyList<SenkenzeileDaten> zeilen) =>
            KaeltemaschineSorptionCtrl.SenkenzeilenPruefen(idProjekt, idAnlage, quellTyp, SenkenModelle(zeilen));

        /// <summary>Der Hinweis, wenn ein Kessel einen Sorptionsantrieb liefert (<see cref="KaeltemaschineSorptionCtrl.KesselHinweisSenken"/>).</summary>
        private static IReadOnlyList<string> SenkenSorptionHinweise(int quellTyp, string quellName, IReadOnlyList<SenkenzeileDaten> zeilen) =>
            KaeltemaschineSorptionCtrl.KesselHinweisSenken(quellTyp, quellName, SenkenModelle(zeilen)) is { Length: > 0 } hinweis
                ? new[] { hinweis } : Array.Empty<string>();

        /// <summary>Die Zeilen des Blatts als Zeilen von <c>Z_AnlageSenke</c> (Ziel und Zielanlage).</summary>
        private static List<Z_AnlageSenkeModel> SenkenModelle(IReadOnlyList<SenkenzeileDaten> zeilen) =>
            zeilen.Select(z => new Z_AnlageSenkeModel { Ziel = (z.Ziel ?? "").Trim(), ID_Zielanlage = z.IdZielanlage > 0 ? z.IdZielanlage : null }).ToList();

        /// <summary>
        /// Die Positionsarten einer Vorlagenposition: die Nutzungsdauern (<c>Tab_Nutzungsdauer</c>,
        /// ihre Bezeichnung ist die Positionsart) und die der Position zugeordnete
        /// (<c>Tab_KostenVorlagePosition.NutzungsdauerID</c>, siehe <see cref="NutzungsdauerSchema"/>).
        /// Ohne die Spalte bleibt die Auswahl weg.
        /// </summary>
        private static void PositionsartenErgaenzen(IDictionary<string, object?> gaben, int idPosition)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Nutzungsdauer") || !DataRepository.SpalteVorhanden("Tab_KostenVorlagePosition", "NutzungsdauerID")) return;
            gaben[nameof(VorlagenPositionDialog.Positionsarten)] = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Bezeichnung\" FROM \"Tab_Nutzungsdauer\" ORDER BY \"Bezeichnung\", \"ID\"").Rows.Cast<DataRow>()
                .Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            int art = Ganz(DataRepository.ExecuteScalar("SELECT \"NutzungsdauerID\" FROM \"Tab_KostenVorlagePosition\" WHERE \"ID\" = ?", new DbParam("?", idPosition)));
            gaben[nameof(VorlagenPositionDialog.PositionsartId)] = art > 0 ? art : (int?)null;
        }

        /// <summary>Schreibt die gewählte Positionsart einer Vorlagenposition; ohne Wahl wird sie leer.</summary>
        private static void PositionsartSchreiben(int idPosition, int? positionsart)
        {
            if (!DataRepository.SpalteVorhanden("Tab_KostenVorlagePosition", "NutzungsdauerID")) return;
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_KostenVorlagePosition\" SET \"NutzungsdauerID\" = ? WHERE \"ID\" = ?",
                new DbParam("?", positionsart is int a && a > 0 ? a : DBNull.Value), new DbParam("?", idPosition));
        }
    }
}
