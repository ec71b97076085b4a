using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Verwaltung der Trinkwarmwasser-Nutzungsarten (<c>Form_Brauchwasser_Nutzungsarten</c>):
    /// die Liste und der einzelne Satz aus <c>Tab_TwwNutzungsart_STAMM</c>, die Katalogversion über
    /// <see cref="ZapfprofilCtrl"/>. Der Kern hat keinen Weg, eine Nutzungsart zu schreiben, zu löschen
    /// oder zu importieren; die Schlüssel dafür (Editor, Speichern, Löschen, Import) bleiben aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string TAB_TWW_NUTZUNGSART = "Tab_TwwNutzungsart_STAMM";

        /// <summary>Liste und Satz der Nutzungsarten; <c>null</c> ohne Datenbank.</summary>
        public IReadOnlyDictionary<string, object?>? NutzungsartKatalogGaben()
        {
            if (!DataRepository.DatenbankVorhanden()) return null;
            return new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)Nutzungsartzeilen,
                ["Detail"] = (Func<int, TwwNutzungsartDetailDaten?>)Nutzungsartsatz,
            };
        }

        /// <summary>Die Nutzungsarten nach Bezeichner; ausgelieferte Sätze sind geschützt.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Nutzungsartzeilen()
        {
            var zeilen = new List<Katalogfilterzeile>();
            if (!DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART)) return zeilen;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID\", \"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\" FROM \""
                         + TAB_TWW_NUTZUNGSART + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                string name = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture) ?? "";
                zeilen.Add(new Katalogfilterzeile(Ganz(r["ID"]), name) { Geschuetzt = Ganz(r["ReadOnly"]) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitText("HERKUNFT", Convert.ToString(r["Herkunftsart"], CultureInfo.InvariantCulture) ?? "")
                    .MitZahl("ZAPFTEMPERATUR", ZapfprofilCtrl.ZahlOderNull(r, "Bezug_Zapftemperatur"), 1));
            }
            return zeilen;
        }

        /// <summary>
        /// Der Stammsatz einer Nutzungsart mit der aktuellen Katalogversion; <c>null</c>, wenn es ihn
        /// nicht gibt. Ändern und Löschen sind gesperrt: ausgelieferte Sätze immer, die übrigen, weil
        /// der Kern keinen Schreibweg hat. Ein Bild des Tages- oder Jahresgangs gibt der Satz nicht her.
        /// </summary>
        private static TwwNutzungsartDetailDaten? Nutzungsartsatz(int id)
        {
            if (id <= 0 || !DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART)) return null;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                DataTable dt = v.Lese("SELECT \"ID\", \"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\" FROM \""
                                      + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", id));
                if (dt.Rows.Count == 0) return null;
                DataRow r = dt.Rows[0];
                bool auslieferung = Ganz(r["ReadOnly"]) != 0;
                double? zapftemperatur = ZapfprofilCtrl.ZahlOderNull(r, "Bezug_Zapftemperatur");
                string herkunft = Convert.ToString(r["Herkunftsart"], CultureInfo.InvariantCulture) ?? "";
                string sperre = auslieferung ? Resource.ZPGK_GRUND_AUSLIEFERUNG : Resource.ZPGK_GRUND_OHNE_WEG;
                return new TwwNutzungsartDetailDaten
                {
                    Id = id,
                    Name = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture) ?? "",
                    Katalogversion = ZapfprofilCtrl.AktuelleKatalogversion(v) ?? "",
                    Auslieferung = auslieferung,
                    Kennwerte = zapftemperatur is double t
                        ? new[] { new Stammblattwert(Resource.ZPGK_LBL_ZAPFTEMPERATUR, t.ToString("0.0", CultureInfo.CurrentCulture), Resource.ZPGK_EINHEIT_GRAD) }
                        : Stammblattwert.Keine,
                    Herkunft = herkunft.Length > 0 ? new[] { new Stammblattwert(Resource.ZPGK_LBL_STATUS, herkunft) } : Stammblattwert.Keine,
                    VorschauGrund = Resource.ZPGK_KEIN_BILD,
                    AendernGrund = sperre,
                    LoeschGrund = sperre,
                };
            }
        }
    }
}
