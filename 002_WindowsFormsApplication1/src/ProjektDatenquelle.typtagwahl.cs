using System;
using System.Collections.Generic;
using System.Data;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wahl „Typtage“ der Jahresreihe des Zapfprofils in den Zonen (<c>Tab_TwwZone</c>, Schritt 400):
    /// das Zapfprofil schreibt sie in jede Zone und liest sie beim Öffnen aus der ersten wieder.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Setzt Weg, Klimazone und Gebäudeart der Typtage aus der ersten Zone des Projekts.</summary>
        private static void ZapfprofilTyptageLesen(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            if (!TwwZoneTyptageSchema.Vollstaendig()) return;
            DataTable t = DataRepository.GetDataTable("SELECT \"TyptageAktiv\", \"TyptageKlimazone\", \"TyptageGebaeudeart\" FROM \""
                + DataRepository.TAB_TWW_ZONE + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            eingabe.TyptageAktiv = r[0] is not DBNull && Ganz(r[0]) == 1;
            eingabe.TyptageKlimazone = r[1] is DBNull ? null : Ganz(r[1]);
            eingabe.TyptageGebaeudeart = r[2] is DBNull ? null : Text(r[2]);
        }

        /// <summary>Schreibt Weg, Klimazone und Gebäudeart der Typtage in die Zone.</summary>
        private static void ZapfprofilTyptageSchreiben(DbVorgang v, int idZone, ZapfprofilEingabeDaten eingabe)
        {
            if (idZone <= 0 || !TwwZoneTyptageSchema.Vollstaendig()) return;
            v.Ausfuehren("UPDATE \"" + DataRepository.TAB_TWW_ZONE + "\" SET \"TyptageAktiv\" = ?, \"TyptageKlimazone\" = ?, \"TyptageGebaeudeart\" = ? WHERE \"ID\" = ?",
                new DbParam("?", eingabe.TyptageAktiv ? 1 : 0),
                new DbParam("?", eingabe.TyptageKlimazone is int z ? z : DBNull.Value),
                new DbParam("?", string.IsNullOrEmpty(eingabe.TyptageGebaeudeart) ? DBNull.Value : eingabe.TyptageGebaeudeart),
                new DbParam("?", idZone));
        }

        /// <summary>
        /// Die Stundenreihe einer Zone der Vorschau: die des Normjahresgangs, mit gewähltem Weg „Typtage“
        /// nach den Typtagen verteilt (<see cref="TwwZonenbedarf.Typtagreihe"/>), deren Meldungen in
        /// <paramref name="meldungen"/> stehen.
        /// </summary>
        private static double[]? ZapfprofilZonenreihe(ZapfprofilEingabeDaten eingabe, ZapfprofilZoneDaten z, TwwZonenbedarf.Typtagklima? klima, List<ZapfSatz> meldungen, int wochentag0)
        {
            double[]? reihe = z.Bezugsmenge is double m ? TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, m, (int)z.Niveau, wochentag0) : null;
            return reihe == null || !eingabe.TyptageAktiv ? reihe
                : TwwZonenbedarf.Typtagreihe(reihe, eingabe.TyptageKlimazone, eingabe.TyptageGebaeudeart, klima, meldungen, wochentag0);
        }
    }
}
