using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Projektmasken „Als Variante speichern“, „Speichern unter“ und „Projekte
    /// exportieren und importieren“: die Projektliste aus <c>Tab_Projekt</c> und die Lese- und
    /// Prüfwege, die der Kern dafür hat. Der Kern kennt weder das Kopieren eines Projekts noch
    /// Varianten (<c>Tab_Projekt</c> trägt keinen Stamm) noch Projektpakete: diese Wege fehlen im
    /// Wörterbuch, die Maske lässt die Handlung dann aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// „Als Variante speichern“ zum Projekt <paramref name="idProjekt"/>: sein Name als Stamm und
        /// die Projekte als Quellen; <c>null</c>, wenn das Projekt nicht besteht.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? ProjektVarianteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            var stamm = new ProjektCtrl();
            stamm.ReadSingle(idProjekt);
            if (stamm.rows == 0) return null;
            return new Dictionary<string, object?>
            {
                ["StammName"] = stamm.m_szProjektname,
                ["Zeilen"] = Projektkoepfe(),
            };
        }

        /// <summary>
        /// „Speichern unter“: die Projekte, die Kopffelder eines Quellprojekts und die Prüfung von
        /// Quelle und neuem Namen (<see cref="ProjektCtrl"/>).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? ProjektKopieGaben()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            return new Dictionary<string, object?>
            {
                ["Zeilen"] = Projektkoepfe(),
                ["Quellfelder"] = (Func<string, ProjektKopfDaten?>)Kopffelder,
                ["Pruefen"] = (Func<string, string, DuplizierBefund>)KopiePruefen,
            };
        }

        /// <summary>
        /// „Projekte exportieren und importieren“: die Projekte und die Sicherung der Datenbank vor
        /// dem Import (<see cref="Datenbanksicherung"/>).
        /// </summary>
        public ProjektTransferDaten? TransferDaten()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            return new ProjektTransferDaten
            {
                Projekte = Projektkoepfe(),
                SicherungAnlegen = () => Datenbanksicherung.KopieNebenDatenbank(DataRepository.GetDBPath(), TRANSFER_ZWECK),
            };
        }

        /// <summary>Der Zweck im Dateinamen der Sicherung vor einem Import.</summary>
        internal const string TRANSFER_ZWECK = "Projektimport";

        /// <summary>
        /// Prüft Quelle und Ziel einer Projektkopie: der neue Name darf nicht leer und nicht
        /// vergeben sein, die Quelle muss bestehen (Namen genau verglichen, Ränder abgeschnitten).
        /// </summary>
        internal static DuplizierBefund KopiePruefen(string quelle, string ziel)
        {
            string neu = (ziel ?? "").Trim();
            if (neu.Length == 0) return DuplizierBefund.NamenLeer;
            var p = new ProjektCtrl();
            p.ReadSingle((quelle ?? "").Trim());
            if (p.rows == 0) return DuplizierBefund.QuelleFehlt;
            p.ReadSingle(neu);
            return p.rows > 0 ? DuplizierBefund.ZielExistiert : DuplizierBefund.Ok;
        }

        /// <summary>
        /// Die Kopffelder des Projekts mit dem Namen: Beschreibung, Bearbeiter, Klimaregion und die
        /// Daten; <c>null</c>, wenn es nicht besteht. <c>Tab_Projekt</c> führt keinen Kunden.
        /// </summary>
        internal static ProjektKopfDaten? Kopffelder(string projektname)
        {
            if (string.IsNullOrEmpty(projektname)) return null;
            return Kopf(DataRepository.GetDataTable(
                "SELECT \"Projektname\", \"ID_Klimaregion\", \"Beschreibung\", \"Bearbeiter\", \"Erstellt\", \"Geaendert\" "
                + "FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", projektname)));
        }

        /// <summary>
        /// Der Projektkopf aus der ersten Zeile (Name, Klimaregion, Beschreibung, Bearbeiter, Erstellt,
        /// Geändert); ohne Zeile <c>null</c>.
        /// </summary>
        private static ProjektKopfDaten? Kopf(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            var kopf = new ProjektKopfDaten
            {
                Name = Text(r[0]),
                NameAenderbar = false,
                IdKlimaregion = Ganz(r[1]),
                Beschreibung = Text(r[2]),
                Bearbeiter = Text(r[3]),
            };
            if (Datum(r[4]) is DateTime erstellt) kopf.Erstelldatum = erstellt;
            if (Datum(r[5]) is DateTime geaendert) kopf.Aenderungsdatum = geaendert;
            return kopf;
        }

        /// <summary>
        /// Die Projekte als Kopfzeilen nach Namen, mit Beschreibung, letzter Änderung, Klimazone und
        /// Ausstattung. Kunde und Stamm führt <c>Tab_Projekt</c> nicht: sie bleiben leer, jedes
        /// Projekt gilt als Stamm.
        /// </summary>
        internal static IReadOnlyList<ProjektKopfZeile> Projektkoepfe()
        {
            var zeilen = new List<ProjektKopfZeile>();
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Projektname\", \"Beschreibung\", \"Geaendert\" FROM \"Tab_Projekt\" ORDER BY \"Projektname\", \"ID\"");
            foreach (DataRow r in dt.Rows)
            {
                int id = Ganz(r[0]);
                zeilen.Add(new ProjektKopfZeile(id, Text(r[1]), "", Text(r[2]), Datum(r[3]),
                    StartseiteCtrl.ProjektKlimazone(id), Ausstattung(id), 0, "", ""));
            }
            return zeilen;
        }

        /// <summary>Ein Zeitpunkt, wie <see cref="MerkmalUebernahmeCtrl"/> ihn schreibt; leer oder unlesbar: <c>null</c>.</summary>
        private static DateTime? Datum(object w)
        {
            if (w is DateTime d) return d;
            return DateTime.TryParse(Text(w), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t) ? t : null;
        }
    }
}
