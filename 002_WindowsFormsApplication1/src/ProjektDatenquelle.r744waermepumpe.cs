using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der R744-Abschnitt des Wärmepumpenkatalogs (<see cref="WaermepumpeStammDialog.R744Gaben"/>):
    /// Prüfhinweis, Vorschau, Anpassung an die Datenblattpunkte und Verdampfervorgabe aus
    /// <see cref="WaermepumpeR744Dialogrechnung"/>, die Typkennfelder aus
    /// <see cref="WaermepumpeR744KatalogTypkennfelder"/>; dazu die R744-Werte eines Satzes
    /// (<c>Tab_WP_R744_STAMM</c> bzw. <c>Tab_WP_R744</c>, <see cref="WaermepumpeR744Ctrl"/>) hin und zurück.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die R744-Werte eines Kernsatzes für die Maske; <c>null</c> ohne Satz.</summary>
        internal static WaermepumpeR744Daten? WaermepumpeR744Werte(WaermepumpeR744Model? s) => s == null ? null : new WaermepumpeR744Daten
        {
            Kreisprozess = s.KreisprozessAktiv,
            Approach = s.Gaskuehler_Approach_K,
            Pinch = s.Pinch_K,
            VerdampferGraedigkeit = s.Verdampfer_Graedigkeit_K,
            Ueberhitzung = s.Ueberhitzung_K,
            Unterkuehlung = s.Unterkuehlung_K,
            HochdruckMax = s.Hochdruck_Max_bar,
            EtaIsA = s.EtaIs_a,
            EtaIsB = s.EtaIs_b,
            DruckverhaeltnisMax = s.Druckverhaeltnis_Max,
            NennQuelle = s.Nenn_Quelle_C,
            NennVorlauf = s.Nenn_Vorlauf_C,
            NennRuecklauf = s.Nenn_Ruecklauf_C,
            GuetegradMax = s.Guetegrad_Max,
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

        /// <summary>Die R744-Werte der Maske als Kernsatz; der Kreisprozess steht als Weg „R744“. <c>null</c> ohne Werte.</summary>
        internal static WaermepumpeR744Model? WaermepumpeR744Modell(WaermepumpeR744Daten? d) => d == null ? null : new WaermepumpeR744Model
        {
            Kreisprozess_Weg = d.Kreisprozess ? KaeltemaschineR744Schema.WEGE[0] : null,
            Gaskuehler_Approach_K = d.Approach,
            Pinch_K = d.Pinch,
            Verdampfer_Graedigkeit_K = d.VerdampferGraedigkeit,
            Ueberhitzung_K = d.Ueberhitzung,
            Unterkuehlung_K = d.Unterkuehlung,
            Hochdruck_Max_bar = d.HochdruckMax,
            EtaIs_a = d.EtaIsA,
            EtaIs_b = d.EtaIsB,
            Druckverhaeltnis_Max = d.DruckverhaeltnisMax,
            Nenn_Quelle_C = d.NennQuelle,
            Nenn_Vorlauf_C = d.NennVorlauf,
            Nenn_Ruecklauf_C = d.NennRuecklauf,
            Guetegrad_Max = d.GuetegradMax,
            Variantenfaktor = d.Variantenfaktor,
            Systemvariante = R744Code(KaeltemaschineR744Schema.SYSTEMVARIANTEN, d.SystemvarianteIndex),
            EjektorWirkungsgrad = d.EjektorWirkungsgrad,
            MitteldruckBar = d.MitteldruckBar,
            MitteldruckMaxBar = d.MitteldruckMaxBar,
            EjektorNurTranskritisch = d.EjektorNurTranskritisch,
            LambdaV_a = d.LambdaVA,
            LambdaV_b = d.LambdaVB,
            Kennlinie_Guete = d.Guete,
            Anpassung_Herkunft = R744Code(KaeltemaschineR744Schema.HERKUENFTE, d.HerkunftIndex),
        };

        /// <summary>
        /// Der Grund, aus dem die R744-Werte des Satzes nicht gespeichert werden
        /// (<see cref="WaermepumpeR744Ctrl.Pruefen"/>); <c>null</c> ohne Werte oder ohne R744-Tabellen.
        /// </summary>
        private static string? WaermepumpeR744Fehler(WaermepumpeStammDaten satz) =>
            WaermepumpeR744Ctrl.SchemaVorhanden() ? WaermepumpeR744Ctrl.Pruefen(WaermepumpeR744Modell(satz.R744)) : null;

        /// <summary>
        /// Schreibt die R744-Werte des Katalogsatzes im offenen Vorgang <paramref name="v"/> neu an
        /// (<see cref="WaermepumpeR744Ctrl.Schreiben"/>); entfernte Werte werden gelöscht, ohne Werte und
        /// ohne Entfernen bleibt die Zeile.
        /// </summary>
        private static void WaermepumpeR744Schreiben(DbVorgang v, WaermepumpeStammDaten satz)
        {
            if ((satz.R744 != null || satz.R744Entfernen) && WaermepumpeR744Ctrl.SchemaVorhanden())
                WaermepumpeR744Ctrl.Schreiben(v, true, satz.Id, WaermepumpeR744Modell(satz.R744), null);
        }

        /// <summary>
        /// Die Gaben des R744-Abschnitts im Wärmepumpenkatalog, je auf den R744-Werten, der
        /// Nennleistung und dem Typ der Maske; die Anpassung nimmt die gespeicherten
        /// Datenblattpunkte des Satzes (<c>Tab_Kenndaten_STAMM</c>). <c>null</c> ohne R744-Tabellen.
        /// </summary>
        private static WaermepumpeR744Gaben? WaermepumpeR744KatalogGaben() => !WaermepumpeR744Ctrl.SchemaVorhanden() ? null : new WaermepumpeR744Gaben(WaermepumpeR744Vorgaben.Standard)
        {
            Hinweis = d => WaermepumpeR744Dialogrechnung.Pruefen(WaermepumpeR744Modell(d.R744), d.Nennleistung, d.Typ) ?? "",
            Vorschau = d => WaermepumpeR744Dialogrechnung.Vorschau(WaermepumpeR744Modell(d.R744), d.Nennleistung, d.Typ) is { } v
                ? new WaermepumpeR744VorschauDaten(v.Senken,
                    v.Zeilen.Select(z => new EPOS.UI.Dialoge.Waermepumpe.WaermepumpeR744Vorschauzeile(z.QuelleC, z.Zellen.Select(c =>
                        new EPOS.UI.Dialoge.Waermepumpe.WaermepumpeR744Vorschauzelle(c.Cop, c.HeizleistungKw, c.NichtErreichbar, c.Rand, c.CopVariante)).ToList())).ToList(),
                    v.Meldung) { MitVariante = v.MitVariante, MeldungVariante = v.MeldungVariante }
                : null,
            Anpassen = d =>
            {
                var punkte = WaermepumpeR744Ctrl.Datenblattpunkte(d.Id, true);
                var a = WaermepumpeR744Dialogrechnung.Anpassen(WaermepumpeR744Modell(d.R744), punkte, d.Nennleistung, d.Typ);
                string nennpunkt = a.Nennpunkt is { } n
                    ? string.Format(CultureInfo.CurrentCulture, Resource.R744WP_UI_NENNPUNKT, n.QuelleC, n.VorlaufC, n.RuecklaufC, n.HeizleistungKw, n.Cop)
                    : "";
                return new WaermepumpeR744AnpassungDaten(WaermepumpeR744Werte(a.R744)!, a.Meldung, a.Hinweise, nennpunkt, punkte.Count);
            },
            TypkennfeldFehlend = () => WaermepumpeR744KatalogTypkennfelder.Fehlend(),
            TypkennfeldLaden = () => WaermepumpeR744KatalogTypkennfelder.Einspielen() is var e && e.Ok
                ? (true, string.Format(CultureInfo.CurrentCulture, Resource.R744WP_UI_TYPKENNFELD_GELADEN, e.Neu, e.Uebersprungen))
                : (false, e.Fehler ?? ""),
            VerdampferVorgabe = WaermepumpeR744Dialogrechnung.VerdampferVorgabe,
            IstR744 = KaeltemaschineR744Ctrl.IstR744,
            KreisprozessWirksam = WaermepumpeR744Ctrl.KreisprozessWirksam,
        };
    }
}
