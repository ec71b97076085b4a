using System;
using System.Data;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kälte-Wärme-Kopplung der Wärmepumpe im Konfigurationsdialog der Simulationsseite: ihre
    /// Gaben und ihr Lade- und Speicherweg über <see cref="WaermepumpeKopplungCtrl"/>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Konfiguration der Anlage mit ihren Kopplungseingaben (Spalten der Anlage und Ziele aus
        /// <c>Z_AnlageSenke</c>) und dem Mehrleiterhaken ihres Geräts; ohne das Schema der Kopplung bleibt <see cref="WaermepumpeAnlageDaten.KopplungGeladen"/>
        /// aus und die Maske zeigt keine Kopplung.
        /// </summary>
        private static WaermepumpeAnlageDaten? WaermepumpeKonfigurationMitKopplung(int idProjekt, int idAnlage)
        {
            WaermepumpeAnlageDaten? d = WaermepumpeKonfigurationLesen(idProjekt, idAnlage);
            if (d == null || WaermepumpeKopplungCtrl.EingabenLesen(idAnlage) is not { } e) return d;
            d.KopplungGeladen = true;
            d.Mehrleiter = WaermepumpeMehrleiterWerte.Lesen(d.IdWp);
            d.KopplungAktiv = e.Aktiv;
            d.KopplungFuehrung = e.Fuehrung;
            d.KopplungKondVorlaufMax = e.KondVorlaufMax;
            d.KopplungGraedigkeitK = e.GraedigkeitK;
            d.KopplungQuelleUeberschuss = e.QuelleUeberschuss;
            d.KopplungWaermeUeberschuss = e.WaermeUeberschuss;
            d.KopplungWaermeziel = e.Waermeziel;
            d.KopplungWaermeBedarfsart = e.Bedarfsart;
            d.KopplungKaelteziel = e.Kaelteziel;
            return d;
        }

        /// <summary>
        /// Schreibt die Konfiguration und, wenn sie geladen war, die Kopplung der Anlage. Die Kopplung
        /// wird vorher geprüft, damit eine abgelehnte Kopplung nichts schreibt.
        /// </summary>
        private static AnlagenkonfigErgebnis WaermepumpeKonfigurationMitKopplungSchreiben(int idProjekt, int idAnlage, WaermepumpeAnlageDaten d)
        {
            KopplungEingaben? e = d is { KopplungGeladen: true } ? KopplungEingabenAus(d) : null;
            if (e != null && WaermepumpeKopplungCtrl.EingabenPruefen(d!.IdWp, WqTyp(idAnlage), e, d.Mehrleiter) is { } fehler)
                return new AnlagenkonfigErgebnis(false, fehler);
            AnlagenkonfigErgebnis ergebnis = WaermepumpeKonfigurationSchreiben(idProjekt, idAnlage, d!);
            if (!ergebnis.Ok || e == null) return ergebnis;
            string? meldung = WaermepumpeKopplungCtrl.EingabenSchreiben(idAnlage, e);
            return meldung == null ? ergebnis : new AnlagenkonfigErgebnis(false, meldung);
        }

        /// <summary>
        /// Die Gaben der Kopplungsgruppe einer Wärmepumpen-Anlage: die Stufe der Anlagenkopplung des
        /// Projekts, die Vorgabe der Grädigkeit (3 K wie <see cref="WaermepumpeKopplung"/>), Sperrgrund,
        /// Quellen und Prüfung nach Gerät und Quellentyp der Anlage.
        /// </summary>
        private static KopplungGaben WaermepumpeKopplungGabenLesen(int idProjekt, int idAnlage)
        {
            string wq = WqTyp(idAnlage);
            string stufe = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt) ?? "";
            return new KopplungGaben
            {
                Stufe = stufe == "AUS" ? "" : stufe,
                GraedigkeitVorgabeK = 3.0,
                Sperrgrund = idWp => WaermepumpeKopplungCtrl.Sperrgrund(idWp, wq),
                QuelleUeberschussMoeglich = idWp => WaermepumpeKopplungCtrl.QuelleUeberschussMoeglich(idWp, wq),
                QuelleErdreich = idWp => WaermepumpeKopplungCtrl.QuelleErdreichMoeglich(idWp, wq),
                LuftWasser = WaermepumpeKopplungCtrl.LuftWasserGeraet,
                Pruefen = (daten, idWp) => WaermepumpeKopplungCtrl.EingabenPruefen(idWp, wq, KopplungEingabenAus(daten),
                    (daten as WaermepumpeAnlageDaten)?.Mehrleiter),
            };
        }

        /// <summary>Die Kopplungseingaben der Maske in der Form des Kerns.</summary>
        private static KopplungEingaben KopplungEingabenAus(IKopplungEingaben d) => new()
        {
            Aktiv = d.KopplungAktiv,
            Fuehrung = d.KopplungFuehrung,
            KondVorlaufMax = d.KopplungKondVorlaufMax,
            GraedigkeitK = d.KopplungGraedigkeitK,
            QuelleUeberschuss = (d as WaermepumpeAnlageDaten)?.KopplungQuelleUeberschuss,
            WaermeUeberschuss = (d as WaermepumpeAnlageDaten)?.KopplungWaermeUeberschuss,
            Waermeziel = d.KopplungWaermeziel,
            Bedarfsart = d.KopplungWaermeBedarfsart,
            Kaelteziel = d.KopplungKaelteziel,
        };

        /// <summary>Der Quellentyp (<c>WQ_Typ</c>) einer Anlage; leer ohne Zeile.</summary>
        private static string WqTyp(int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"WQ_Typ\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", idAnlage));
            return t.Rows.Count > 0 ? Text(t.Rows[0][0]) : "";
        }
    }
}
