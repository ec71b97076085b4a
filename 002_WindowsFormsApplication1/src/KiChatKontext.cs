using System;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Aufruf, mit dem der Hilfe-Assistent zuletzt geöffnet wurde, und die Angaben, die der
    /// Hilfekatalog (<see cref="HilfeWissen"/>) zu einem Hilfeschlüssel führt: Bereich und Startfrage.
    /// </summary>
    public static class KiChatKontext
    {
        /// <summary>Der Bereich, wenn der Katalog keinen nennt (wie in <see cref="KiAufrufkontext"/>).</summary>
        private const string UNBEKANNTER_BEREICH = "Unbekannter Bereich";

        private static volatile KiAufrufkontext _aufruf;

        /// <summary>Der laufende Aufruf des Assistenten; <c>null</c> ohne Aufruf.</summary>
        public static KiAufrufkontext Aufruf => _aufruf;

        /// <summary>Meldet, dass der Aufruf gesetzt oder zurückgenommen wurde.</summary>
        public static event Action AufrufGeaendert;

        /// <summary>Setzt den laufenden Aufruf (<c>null</c> nimmt ihn zurück) und meldet den Wechsel.</summary>
        public static void AufrufMelden(KiAufrufkontext aufruf)
        {
            _aufruf = aufruf;
            AufrufGeaendert?.Invoke();
        }

        /// <summary>
        /// Steht der Assistent gerade für diesen Hilfeschlüssel offen, also kam der laufende Aufruf
        /// aus der Maske mit diesem Schlüssel? Ohne Schlüssel nie.
        /// </summary>
        public static bool AssistentStehtFuer(string hilfeschluessel)
        {
            var aufruf = _aufruf;
            return aufruf != null && !string.IsNullOrWhiteSpace(hilfeschluessel)
                && string.Equals((aufruf.Hilfeschluessel ?? "").Trim(), hilfeschluessel.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Der Bereich, unter dem der Katalog den Hilfeschlüssel führt; sonst der unbekannte Bereich.</summary>
        public static string BereichFuerHilfeschluessel(string hilfeschluessel)
        {
            var abschnitt = HilfeWissen.AbschnittFuerKennung(hilfeschluessel);
            return abschnitt == null || string.IsNullOrWhiteSpace(abschnitt.Bereich)
                ? UNBEKANNTER_BEREICH : abschnitt.Bereich.Trim();
        }

        /// <summary>
        /// Die Startfrage zum Hilfeschlüssel: die Bitte, den Abschnitt des Katalogs zu erklären;
        /// leer, wenn der Katalog den Schlüssel nicht kennt.
        /// </summary>
        public static string StartfrageFuerHilfeschluessel(string hilfeschluessel)
        {
            var abschnitt = HilfeWissen.AbschnittFuerKennung(hilfeschluessel);
            return abschnitt == null || string.IsNullOrWhiteSpace(abschnitt.Titel)
                ? ""
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KI_CHAT_STARTZEILE_FRAGE_ERKLAEREN, abschnitt.Titel.Trim());
        }

        /// <summary>
        /// Der Bereich, wie der Katalog ihn schreibt, wenn einer seiner Abschnitte ihn führt; jeder
        /// andere Text wird nicht weitergereicht und ergibt den unbekannten Bereich.
        /// </summary>
        public static string Freigegeben(string bereich)
        {
            if (string.IsNullOrWhiteSpace(bereich)) return UNBEKANNTER_BEREICH;
            string gesucht = bereich.Trim();
            var abschnitt = HilfeWissen.Abschnitte.FirstOrDefault(a =>
                string.Equals((a.Bereich ?? "").Trim(), gesucht, StringComparison.OrdinalIgnoreCase));
            return abschnitt == null ? UNBEKANNTER_BEREICH : abschnitt.Bereich.Trim();
        }
    }
}
