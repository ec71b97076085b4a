using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältemaschinenanlagen eines Projekts: Zeilen der Energieanlagen mit der Anlagenart
    /// Kältemaschine (<c>ID_Type</c> 13), die auf ihre Projekt-Kältemaschine zeigen.
    /// </summary>
    public static partial class KaeltemaschineAnlageCtrl
    {
        public const string TABLE = "Tab_Energieanlagen";

        /// <summary>Die Anlagenart der Kältemaschine in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        public const int ANLAGENART = 13;

        /// <summary>Die zulässigen Wärmeziele einer Kopplung.</summary>
        public static readonly IReadOnlyList<string> WAERMEZIELE = new[] { "Heizkreis", "Prozesswaerme" };

        /// <summary>Die zulässigen Kälteziele einer Kopplung.</summary>
        public static readonly IReadOnlyList<string> KAELTEZIELE = new[] { "Raumkuehlung", "Prozesskaelte" };

        /// <summary>
        /// Alle Kältemaschinenanlagen des Projekts in der Reihenfolge ihrer ID. Ein Lesefehler
        /// wird weitergegeben.
        /// </summary>
        public static List<KaeltemaschineAnlageModel> Liste(int idProjekt)
        {
            var liste = new List<KaeltemaschineAnlageModel>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ? ORDER BY \"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART));
            foreach (DataRow r in t.Rows) liste.Add(Modell(r));
            return liste;
        }

        /// <summary>Wie <see cref="Liste"/>; ein Lesefehler ergibt eine leere Liste.</summary>
        public static List<KaeltemaschineAnlageModel> ListeStill(int idProjekt)
        {
            try { return Liste(idProjekt); }
            catch (Exception) { return new List<KaeltemaschineAnlageModel>(); }
        }

        /// <summary>Eine Kältemaschinenanlage; <c>null</c>, wenn es sie nicht gibt.</summary>
        public static KaeltemaschineAnlageModel Laden(int anlagenId)
        {
            if (anlagenId <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Type\" = ?",
                new DbParam("@id", anlagenId), new DbParam("@t", ANLAGENART));
            return t == null || t.Rows.Count == 0 ? null : Modell(t.Rows[0]);
        }

        /// <summary>
        /// Prüft die Kopplungsziele einer Anlage: ohne Wärmeziel und ohne Kälteziel gibt es
        /// keine Kopplung; sonst braucht es beide, jedes aus seiner Liste. <c>null</c> = in
        /// Ordnung, sonst die Meldung.
        /// </summary>
        public static string KopplungszielePruefen(string waermeziel, string bedarfsart, string kaelteziel)
        {
            string w = (waermeziel ?? "").Trim(), k = (kaelteziel ?? "").Trim();
            if (w.Length == 0 && k.Length == 0) return null;
            if (w.Length == 0 || k.Length == 0) return Resource.KWN_MSG_ZIELE_UNVOLLSTAENDIG;
            // Targets are compared exactly, as the CHECK lists of the sink table do.
            if (!WAERMEZIELE.Contains(w, StringComparer.Ordinal)) return Resource.KWN_MSG_WAERMEZIEL_UNGUELTIG;
            if (!KAELTEZIELE.Contains(k, StringComparer.Ordinal)) return Resource.KWN_MSG_KAELTEZIEL_UNGUELTIG;
            return null;
        }

        private static KaeltemaschineAnlageModel Modell(DataRow r)
        {
            var m = new KaeltemaschineAnlageModel
            {
                AnlagenId = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                IdProjekt = StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt")),
                Bezeichner = StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "",
                // A missing or non-positive count counts as one machine.
                Anzahl = Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"), 1)),
                IdKaeltemaschine = Id(r, "ID_Kaeltemaschine"),
                KuehlIdCarrier = Id(r, "Kuehl_CarrierId"),
                KuehlEigenerZaehler = StilleDb.Feld(r, "Kuehl_EigenerZaehler") is { } ez ? StilleDb.Zahl(ez) != 0 : null,
                KuehlVorlauf = Zahl(r, "Kuehl_Vorlauf"),
                KuehlHilfsstromanteil = Zahl(r, "Kuehl_Hilfsstromanteil"),
                IdRueckkuehlwerk = Id(r, "ID_Rueckkuehlwerk"),
                Rueckkuehlart = StilleDb.Text(StilleDb.Feld(r, "Rueckkuehlart")),
                KopplungAktiv = StilleDb.Zahl(StilleDb.Feld(r, "Kopplung_Aktiv")) == 1,
                KopplungFuehrung = StilleDb.Text(StilleDb.Feld(r, "Kopplung_Fuehrung")),
                KopplungKondVorlaufMax = Zahl(r, "Kopplung_Kond_Vorlauf_Max"),
                KopplungGraedigkeitK = Zahl(r, "Kopplung_Graedigkeit_K"),
                KopplungWaermeUeberschuss = StilleDb.Text(StilleDb.Feld(r, "Kopplung_Waerme_Ueberschuss")),
                KopplungGrenzleistungszahl = Zahl(r, "Kopplung_Grenzleistungszahl"),
                KopplungHochdruckMaxBar = Zahl(r, "Kopplung_Hochdruck_Max_bar"),
                KopplungWrgLeistungMaxKw = Zahl(r, "Kopplung_Wrg_Leistung_Max_kW"),
                // The heat-recovery fields are carried once the columns of step 312 stand.
                WrgFelderFuehren = r.Table.Columns.Contains("Kopplung_Grenzleistungszahl")
                    && r.Table.Columns.Contains("Kopplung_Hochdruck_Max_bar")
                    && r.Table.Columns.Contains("Kopplung_Wrg_Leistung_Max_kW"),
            };
            R744Lesen(m);
            return m;
        }

        /// <summary>
        /// Der R744-Satz der Projekt-Kältemaschine: mit gesetztem Kreisprozessweg ist der
        /// R744-Kreisprozess gewählt, sein Hochdruckdeckel gilt für die Anlage.
        /// </summary>
        private static void R744Lesen(KaeltemaschineAnlageModel m)
        {
            if (m.IdKaeltemaschine is not int id || !DataRepository.TabelleVorhanden("Tab_Kaeltemaschine_R744")) return;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Kaeltemaschine_R744\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("@km", id));
            if (t == null || t.Rows.Count == 0) return;
            m.KreisprozessR744 = !string.IsNullOrWhiteSpace(StilleDb.Text(StilleDb.Feld(t.Rows[0], "Kreisprozess_Weg")));
            m.R744HochdruckMaxBar = Zahl(t.Rows[0], "Hochdruck_Max_bar");
        }

        private static int? Id(DataRow r, string spalte) =>
            StilleDb.Feld(r, spalte) is { } w && StilleDb.Zahl(w) > 0 ? StilleDb.Zahl(w) : null;

        private static double? Zahl(DataRow r, string spalte) =>
            StilleDb.Feld(r, spalte) is { } w ? Convert.ToDouble(w, CultureInfo.InvariantCulture) : null;
    }
}
