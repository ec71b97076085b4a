/*
 * For each named template position, finds the cost factor's StammID and skips the position if the
 * project already has one with that factor, category, component and plant. Otherwise it creates
 * the position with KostenProjektPositionenCtrl.Neu, writes the amount and extra data through
 * SetzeBetragMitZusatz, and links the new row to the template through VorlageID. A failed creation
 * sets Fehler but does not stop the loop.
 */
using System;

namespace WindowsFormsApplication1
{
    internal static partial class KostenVorlagenUebernahmeCtrl
    {
        /// <summary>
        /// Übernimmt die Positionen einer Vorlage als Kostenpositionen der Anlage. Eine Position,
        /// deren Kostenfaktor die Anlage in dieser Kategorie schon trägt, wird nicht noch einmal
        /// angelegt. Absolute Bemessungen bringen ihren Wert als Betrag, alle anderen als
        /// Einheitpreis.
        /// </summary>
        public static UebernahmeErgebnis AusVorlage(int idProjekt, KostenVorlageKopf vorlage, int idAnlage)
        {
            var ergebnis = new UebernahmeErgebnis();
            if (idProjekt <= 0 || vorlage == null || vorlage.Id <= 0)
            {
                ergebnis.Fehler = true;
                return ergebnis;
            }
            // Any category other than 1, including 0, is written as BETRIEBSGEBUNDEN.
            string kostenart = vorlage.KategorieId == 1 ? "KAPITALGEBUNDEN" : "BETRIEBSGEBUNDEN";
            foreach (KostenVorlagenPosition p in KostenVorlagenCtrl.Positionen(vorlage.Id))
            {
                if (p == null || string.IsNullOrWhiteSpace(p.Bezeichnung)) continue;
                // A name without a cost factor yields 0, which skips the duplicate check; Neu then
                // creates the factor.
                int stamm = StammIdSicher(p.Bezeichnung);
                if (stamm > 0 && KostenPositionCtrl.FindePosition(idProjekt, vorlage.KategorieId, vorlage.KomponentenId, stamm, idAnlage) > 0)
                    continue;
                int id = KostenProjektPositionenCtrl.Neu(idProjekt, vorlage.KomponentenId, vorlage.KategorieId,
                    p.Bezeichnung, kostenart, p.Bemessung, idAnlage);
                if (id <= 0)
                {
                    ergebnis.Fehler = true;
                    continue;
                }
                bool absolut = Katalogkostenabgleich.Absolut(p.Bemessung);
                // Satz takes precedence over BetragNetto. An absolute position with Satz null and
                // BetragNetto 500 gets amount 500. A non-absolute position with Satz 0.12 gets
                // amount 0 and Einheitpreis 0.12.
                double? wert = p.Satz ?? (absolut ? p.BetragNetto : null);
                KostenPositionCtrl.SetzeBetragMitZusatz(id, absolut ? wert ?? 0 : 0,
                    new KostenPositionCtrl.Zusatz { Kostenart = kostenart, Bemessung = p.Bemessung,
                        Einheitpreis = absolut ? null : wert, IstErloes = p.IstErloes });
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"VorlageID\" = ? WHERE \"ID\" = ?",
                    new DbParam("@v", vorlage.Id), new DbParam("@id", id));
                // The count rises as soon as Neu returned an id.
                ergebnis.Angelegt++;
            }
            return ergebnis;
        }
    }
}
