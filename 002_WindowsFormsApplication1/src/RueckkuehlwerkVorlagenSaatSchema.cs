using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 435: die drei neutralen Vorlagen des Rückkühlwerkskatalogs
    /// (<see cref="RueckkuehlwerkVorlagen"/>: Nasskühlturm, Trockenkühler, Hybridkühler), schreibgeschützt
    /// mit Katalogschlüssel (<see cref="RueckkuehlwerkVorlagen.Einspielen"/>). Nur ein leerer Katalog wird gefüllt.
    /// </summary>
    public static class RueckkuehlwerkVorlagenSaatSchema
    {
        public const int SCHRITT = 435;

        /// <summary>Ob die Tabelle fehlt oder schon Sätze hat.</summary>
        public static bool Vollstaendig() =>
            !DataRepository.TabelleVorhanden(RueckkuehlwerkSchema.TAB_STAMM)
            || Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + RueckkuehlwerkSchema.TAB_STAMM + "\""), CultureInfo.InvariantCulture) > 0;

        /// <summary>Spielt die Vorlagen in den leeren Katalog ein.</summary>
        public static void Ausfuehren(IList<string> bericht)
        {
            if (Vollstaendig()) return;
            RueckkuehlwerkVorlagen.Einspielergebnis e = RueckkuehlwerkVorlagen.Einspielen();
            if (!e.Ok) throw new InvalidOperationException(e.Fehler);
            bericht?.Add(e.Neu.ToString(CultureInfo.InvariantCulture) + " Rückkühlwerksvorlagen angelegt");
        }
    }
}
