using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class KaeltemaschineAnlageCtrl
    {
        /// <summary>
        /// Die Kopplungsziele einer Anlage: ihre Senkenzeilen mit Kopplungsseite, nach Wärme- und
        /// Kälteseite getrennt.
        /// </summary>
        public static Kopplungsziele KopplungszieleLesen(int anlagenId)
        {
            var ziele = new Kopplungsziele();
            if (anlagenId <= 0) return ziele;
            foreach (Z_AnlageSenkeModel z in new Z_AnlageSenkeCtrl().LesenKopplungJeAnlage(anlagenId) ?? Enumerable.Empty<Z_AnlageSenkeModel>())
                ziele.Hinzufuegen(z);
            return ziele;
        }

        /// <summary>
        /// Schreibt die Kopplungszeilen einer Anlage aus einem Sicherungsstand zurück; ohne Zeilen
        /// hat die Anlage danach keine. <c>null</c> bei Erfolg, sonst die Meldung.
        /// </summary>
        public static string KopplungszeilenWiederherstellen(int anlagenId, IReadOnlyList<Z_AnlageSenkeModel> zeilen)
        {
            var liste = (zeilen ?? new List<Z_AnlageSenkeModel>()).Where(z => z != null).ToList();
            return new Z_AnlageSenkeCtrl().SchreibenKopplungJeAnlage(anlagenId, liste, false)
                ? null : Resource.KWN_MSG_ZIELE_NICHT_GESPEICHERT;
        }
    }
}
