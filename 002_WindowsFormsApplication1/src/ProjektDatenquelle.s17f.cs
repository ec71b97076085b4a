using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gaben, die Ansichten bisher ohne Lieferung öffneten: der Sorptionsantrieb als Ziel im
    /// Wärmesenkenblatt eines Erzeugers (<see cref="KaeltemaschineSorptionCtrl"/>).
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
    }
}
