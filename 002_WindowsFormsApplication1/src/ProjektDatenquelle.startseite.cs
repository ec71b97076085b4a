using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Start;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Startseite zu Varianten und Klima: eine Variante umbenennen (Bezeichner in
    /// <c>Tab_Projektvariante</c>, Projektname „Stammprojekt - Bezeichner“), die Herkunft der
    /// Klimadaten einer Region und die Hinweise, die die Startseite bei einem Projektwechsel
    /// zeigt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ob das Projekt eine Variante (an ein Stammprojekt gebunden) ist.</summary>
        internal static bool IstVariante(int idProjekt) => idProjekt > 0 && Variantenbindungen().ContainsKey(idProjekt);

        /// <summary>
        /// Benennt eine Variante um: neuer Bezeichner, Projektname „Stammprojekt - Bezeichner“. Kein
        /// Bezeichner, kein Stammprojekt (keine Variante) oder ein Name, den ein anderes Projekt
        /// schon trägt, ändern nichts und nennen den Grund.
        /// </summary>
        internal static VariantenAktionErgebnis VarianteUmbenennen(int idVariante, string bezeichner)
        {
            string neu = (bezeichner ?? "").Trim();
            if (!Variantenbindungen().TryGetValue(idVariante, out var b)) return new VariantenAktionErgebnis(false, Resource.BK_MSG_NUR_VARIANTE);
            if (neu.Length == 0) return new VariantenAktionErgebnis(false, Resource.BK_MSG_BITTE_WAEHLEN);
            string name = Variantenname(b.StammName, neu);
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? AND \"ID\" <> ?",
                    new DbParam("?", name), new DbParam("?", idVariante))) > 0)
                return new VariantenAktionErgebnis(false, Resource.PSP_MELDUNG_NAME_EXISTIERT + ": " + name);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                v.Ausfuehren("UPDATE \"Tab_Projektvariante\" SET \"Bezeichner\" = ? WHERE \"ID_Projekt\" = ?", new DbParam("?", neu), new DbParam("?", idVariante));
                v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Projektname\" = ? WHERE \"ID\" = ?", new DbParam("?", name), new DbParam("?", idVariante));
                v.Commit();
            }
            return new VariantenAktionErgebnis(true, Resource.VAR_MSG_UMBENANNT + ": " + name);
        }

        /// <summary>
        /// Die Herkunft der Klimadaten eines Katalogsatzes (<c>Tab_Klimaregion_STAMM</c>): Quelle,
        /// Name und Standort (der Bezugspunkt der Daten wie in KLIMADATEN, ohne ihn Breite und
        /// Länge); ein Importdatum führt der Katalog nicht. <c>null</c>, wenn es den Satz nicht gibt.
        /// </summary>
        internal static KlimaHerkunftGaben KlimaHerkunftStamm(int idStamm)
        {
            if (idStamm <= 0 || !DataRepository.TabelleVorhanden("Tab_Klimaregion_STAMM")) return null!;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Klimaregion_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", idStamm));
            if (dt.Rows.Count == 0) return null!;
            DataRow r = dt.Rows[0];
            var k = CultureInfo.CurrentCulture;
            string bezug = dt.Columns.Contains(KlimaRohwerteSchema.SPALTE_BEZUG_NAME) ? Text(r[KlimaRohwerteSchema.SPALTE_BEZUG_NAME]) : "";
            string standort = bezug.Length > 0 ? bezug
                : Zahl(r["Latitude"]) is double breite && Zahl(r["Longitude"]) is double laenge
                ? breite.ToString("0.00", k) + "° " + (breite >= 0 ? "N" : "S") + ", " + Math.Abs(laenge).ToString("0.00", k) + "° " + (laenge >= 0 ? "O" : "W")
                : "";
            return new KlimaHerkunftGaben(Text(r["Quelle"]), Text(r["Name"]), standort, null);
        }

        /// <summary>Die Herkunft der Klimadaten des Projekts: die seines Katalogsatzes, sonst die Zeile des Projekts selbst; <c>null</c> ohne Region.</summary>
        internal static KlimaHerkunftGaben KlimaHerkunftProjekt(int idProjekt)
        {
            int region = KlimaregionDesProjekts(idProjekt);
            if (region <= 0) return null!;
            DataTable dt = DataRepository.GetDataTable("SELECT \"ID_Stamm\", \"Bezeichner\", \"Quelle\" FROM \"Tab_Klimaregion\" WHERE \"ID\" = ?", new DbParam("?", region));
            if (dt.Rows.Count == 0) return null!;
            return KlimaHerkunftStamm(Ganz(dt.Rows[0][0])) ?? new KlimaHerkunftGaben(Text(dt.Rows[0][2]), Text(dt.Rows[0][1]), "", null);
        }

        /// <summary>Die Hinweise der Startseite; sie gelten über jeden Aufbau ihrer Gaben hinweg.</summary>
        private readonly Starthinweise _starthinweise = new Starthinweise();

        /// <summary>Das offene Projekt des Programms; ohne Projektkontext das der Startseite.</summary>
        private static int StartOffenesProjekt(int offen) => Dienste.Projekt is { Vorhanden: true } p ? p.Id : offen;

        /// <summary>
        /// Die Hinweise der Startseite zu einem Zustandswechsel: der kurze nennt einmal das neu
        /// geöffnete Projekt, der Fehlerhinweis einmal je Projekt, dass ihm die Klimaregion fehlt.
        /// </summary>
        private sealed class Starthinweise
        {
            private int _gemeldet, _ohneKlima;

            public string Kurz(int offen)
            {
                if (offen <= 0 || offen == _gemeldet) return "";
                _gemeldet = offen;
                return Projektbenennung(offen);
            }

            public string Fehler(int offen)
            {
                if (offen <= 0 || offen == _ohneKlima || KlimaregionDesProjekts(offen) > 0) return "";
                _ohneKlima = offen;
                return Resource.START_KLIMA_HINWEIS;
            }
        }
    }
}
