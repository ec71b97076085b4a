using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /////////////////////////////////////////////////
    /// <summary>
    /// Der Fehlergrund, mit dem der Wirtschaftlichkeitsschreibtisch einen technischen Fehler RAUSSCHREIBT:
    /// der GRUND steht neben <see cref="MyResource.Resource.WIRT_STATUS_LADEFEHLER"/> /
    /// <see cref="MyResource.Resource.WIRT_STATUS_SPEICHERFEHLER"/> in der statusline -- er wird nicht erfunden,
    /// er ist der .NET-Fehler, bei Gelegenheit gekuerzt. Er ist eine reine ANZEIGE.
    /// </summary>
    public static class Fehlergrund
    {
        /// <summary>Ab der 201. Stelle wird die AUSSAGE gekuerzt.</summary>
        public const int HOECHSTLAENGE = 200;


        /// <summary>
        /// Die einzeilige Fassung, die in der Statuszeile steht: der TYP des Fehlers, dahinter seine
        /// Meldung. Bei einer Kette (TargetInvocationException um ArgumentOutOfRangeException) werden
        /// die AUSSENHUELSEN entfernt -- der Typ und die Meldung der INNEREN Ausnahme sagen WO und WAS,
        /// der Rest ist der Sprung durch die Reflection.
        /// </summary>
        public static string Text(Exception ex)
        {
            // A null exception gives an empty text, which Anzeigezeilen then drops.
            if (ex == null) return "";
            Exception wurzel = ex;
            // Only these two wrappers are unwrapped, and only while an inner exception exists. For
            // an AggregateException this follows its first inner exception.
            while ((wurzel is System.Reflection.TargetInvocationException || wurzel is AggregateException)
                && wurzel.InnerException != null)
                wurzel = wurzel.InnerException;
            // Line breaks become spaces so the reason stays on one status line.
            string meldung = (wurzel.Message ?? "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Trim();
            string text = wurzel.GetType().Name + (meldung.Length > 0 ? ": " + meldung : "");
            // Example: a 250-character text becomes its first 199 characters plus "…", 200 in all,
            // so the result never exceeds HOECHSTLAENGE.
            return text.Length <= HOECHSTLAENGE ? text : text.Substring(0, HOECHSTLAENGE - 1) + "…";
        }


        /// <summary>
        /// Die statuszeile des Schreibtisches: zuerst die Ladefehler, danach der Speicherfehler, jeweils
        /// mit seinem Grund -- bei jedem Aufruf neu aufgebaut; ein Grund, der schon einmal vorkam, wird
        /// nicht wiederholt, leere Gruende entfallen.
        /// </summary>
        public static List<string> Anzeigezeilen(IEnumerable<string> ladefehler, string speicherfehler)
        {
            var zeilen = new List<string>();
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            void Neu(string vorlage, string grund)
            {
                // The trimmed reason is compared ordinally. Load errors run first, so a reason
                // that is both a load and a save error appears only once, as a load error.
                if (string.IsNullOrWhiteSpace(grund) || !gesehen.Add(grund.Trim())) return;
                zeilen.Add(string.Format(vorlage, grund.Trim()));
            }
            if (ladefehler != null)
                foreach (string schrift in ladefehler)
                    Neu(MyResource.Resource.WIRT_STATUS_LADEFEHLER, schrift);
            Neu(MyResource.Resource.WIRT_STATUS_SPEICHERFEHLER, speicherfehler);
            return zeilen;
        }
    }
}
