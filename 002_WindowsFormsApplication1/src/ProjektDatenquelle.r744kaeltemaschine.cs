using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gaben, die Ansichten bisher ohne Lieferung öffneten: der Sorptionsantrieb als Ziel im
    /// Wärmesenkenblatt eines Erzeugers (<see cref="KaeltemaschineSorptionCtrl"/>) und die
    /// Positionsart (Nutzungsdauer) einer Position der Kostenvorlagen und der R744-Abschnitt des
    /// Kältemaschinenkatalogs (<see cref="KaeltemaschineR744Dialogrechnung"/>).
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
        /// Die Positionsarten einer Vorlagen- oder Projektposition (<paramref name="tabelle"/>): die Nutzungsdauern
        /// (<c>Tab_Nutzungsdauer</c>, ihre Bezeichnung ist die Positionsart) und die der Position zugeordnete
        /// (<c>NutzungsdauerID</c>, siehe <see cref="NutzungsdauerSchema"/>).
        /// Ohne die Spalte bleibt die Auswahl weg.
        /// </summary>
        private static void PositionsartenErgaenzen(IDictionary<string, object?> gaben, string tabelle, int idPosition)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Nutzungsdauer") || !DataRepository.SpalteVorhanden(tabelle, "NutzungsdauerID")) return;
            gaben[nameof(VorlagenPositionDialog.Positionsarten)] = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Bezeichnung\" FROM \"Tab_Nutzungsdauer\" ORDER BY \"Bezeichnung\", \"ID\"").Rows.Cast<DataRow>()
                .Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            int art = Ganz(DataRepository.ExecuteScalar("SELECT \"NutzungsdauerID\" FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", idPosition)));
            gaben[nameof(VorlagenPositionDialog.PositionsartId)] = art > 0 ? art : (int?)null;
        }

        /// <summary>Schreibt die gewählte Positionsart einer Vorlagen- oder Projektposition; ohne Wahl wird sie leer.</summary>
        private static void PositionsartSchreiben(string tabelle, int idPosition, int? positionsart)
        {
            if (!DataRepository.SpalteVorhanden(tabelle, "NutzungsdauerID")) return;
            DataRepository.ExecuteNonQuery("UPDATE \"" + tabelle + "\" SET \"NutzungsdauerID\" = ? WHERE \"ID\" = ?",
                new DbParam("?", positionsart is int a && a > 0 ? a : DBNull.Value), new DbParam("?", idPosition));
        }
        /// <summary>Die R744-Werte eines Kernsatzes für die Maske; <c>null</c> ohne Satz.</summary>
        internal static KaeltemaschineR744Daten? R744Daten(KaeltemaschineR744Model? s) => s == null ? null : new KaeltemaschineR744Daten
        {
            Kreisprozess = s.KreisprozessAktiv,
            Approach = s.Gaskuehler_Approach_K,
            Graedigkeit = s.Verfluessiger_Graedigkeit_K,
            VerfluessigungMin = s.Verfluessigung_Min_C,
            Unterkuehlung = s.Unterkuehlung_K,
            Umschalt = s.Umschalt_C,
            VerdampferGraedigkeit = s.Verdampfer_Graedigkeit_K,
            Ueberhitzung = s.Ueberhitzung_K,
            HochdruckMax = s.Hochdruck_Max_bar,
            EtaIsA = s.EtaIs_a,
            EtaIsB = s.EtaIs_b,
            Variantenfaktor = s.Variantenfaktor,
            SystemvarianteIndex = R744Platz(KaeltemaschineR744Schema.SYSTEMVARIANTEN, s.Systemvariante),
            EjektorWirkungsgrad = s.EjektorWirkungsgrad,
            MitteldruckBar = s.MitteldruckBar,
            MitteldruckMaxBar = s.MitteldruckMaxBar,
            EjektorNurTranskritisch = s.EjektorNurTranskritisch,
            LambdaVA = s.LambdaV_a,
            LambdaVB = s.LambdaV_b,
            Guete = s.Kennlinie_Guete,
            HerkunftIndex = R744Platz(KaeltemaschineR744Schema.HERKUENFTE, s.Anpassung_Herkunft),
        };

        /// <summary>
        /// Die R744-Werte der Maske als Kernsatz; Kennungen und Bindung bleiben die des gelesenen
        /// Satzes <paramref name="basis"/>. Der Kreisprozess steht als Weg „R744“.
        /// </summary>
        internal static KaeltemaschineR744Model R744Modell(KaeltemaschineR744Daten d, KaeltemaschineR744Model? basis)
        {
            KaeltemaschineR744Model s = basis ?? new KaeltemaschineR744Model();
            s.Kreisprozess_Weg = d.Kreisprozess ? KaeltemaschineR744Schema.WEGE[0] : null;
            s.Gaskuehler_Approach_K = d.Approach;
            s.Verfluessiger_Graedigkeit_K = d.Graedigkeit;
            s.Verfluessigung_Min_C = d.VerfluessigungMin;
            s.Unterkuehlung_K = d.Unterkuehlung;
            s.Umschalt_C = d.Umschalt;
            s.Verdampfer_Graedigkeit_K = d.VerdampferGraedigkeit;
            s.Ueberhitzung_K = d.Ueberhitzung;
            s.Hochdruck_Max_bar = d.HochdruckMax;
            s.EtaIs_a = d.EtaIsA;
            s.EtaIs_b = d.EtaIsB;
            s.Variantenfaktor = d.Variantenfaktor;
            s.Systemvariante = R744Code(KaeltemaschineR744Schema.SYSTEMVARIANTEN, d.SystemvarianteIndex);
            s.EjektorWirkungsgrad = d.EjektorWirkungsgrad;
            s.MitteldruckBar = d.MitteldruckBar;
            s.MitteldruckMaxBar = d.MitteldruckMaxBar;
            s.EjektorNurTranskritisch = d.EjektorNurTranskritisch;
            s.LambdaV_a = d.LambdaVA;
            s.LambdaV_b = d.LambdaVB;
            s.Kennlinie_Guete = d.Guete;
            s.Anpassung_Herkunft = R744Code(KaeltemaschineR744Schema.HERKUENFTE, d.HerkunftIndex);
            return s;
        }

        /// <summary>
        /// Die Gaben des R744-Abschnitts im Kältemaschinenkatalog: Prüfhinweis
        /// (<see cref="KaeltemaschineR744Ctrl.Pruefen"/>), Vorschau, Anpassung an die Kennlinie und
        /// Typkennfeld zur Nennkälteleistung (<see cref="KaeltemaschineR744Dialogrechnung"/>), je auf
        /// dem Satz der Maske als Kernmodell (<paramref name="modell"/>).
        /// </summary>
        private static R744Gaben R744KatalogGaben(Func<KaeltemaschineDaten, KaeltemaschineModel> modell) => new R744Gaben(R744Vorgaben.Standard)
        {
            Hinweis = d => KaeltemaschineR744Ctrl.Pruefen(modell(d)) ?? "",
            Vorschau = d => KaeltemaschineR744Dialogrechnung.Vorschau(modell(d)) is { } v
                ? new R744VorschauDaten(v.Zeilen.Select(z => new R744VorschauZeile(z.LufteintrittC, z.Transkritisch, z.HochdruckBar, z.Eer, z.KaelteKw, z.EerVariante)).ToList(),
                    v.KaltwasserC, v.Meldung) { MitVariante = v.MitVariante, MeldungVariante = v.MeldungVariante }
                : null!,
            Anpassen = d => KaeltemaschineR744Dialogrechnung.Anpassen(modell(d)) is { } a
                ? new R744AnpassungDaten(a.Ok ? R744Daten(a.R744)! : null!, a.Meldung)
                : null!,
            Typkennfeld = nennKw => KaeltemaschineR744Dialogrechnung.Typkennfeld(nennKw) is { } t
                ? new R744TypkennfeldDaten(t.Typ, R744Daten(t.Maschine)!) : null!,
            IstR744 = KaeltemaschineR744Ctrl.IstR744,
        };

        private static int? R744Platz(IReadOnlyList<string> codes, string? code)
        {
            for (int i = 0; i < codes.Count; i++)
                if (string.Equals(codes[i], (code ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return i;
            return null;
        }

        private static string? R744Code(IReadOnlyList<string> codes, int? platz) =>
            platz is int p && p >= 0 && p < codes.Count ? codes[p] : null;
    }
}
