using System;
using System.Globalization;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Texte des Protokolls beim Einlesen einer Ganglinie: die Meldung aus ihrem Textschlüssel
    /// mit den eingesetzten Werten, die Stufe als Wort und als Darstellungsklasse.
    /// </summary>
    public static class GanglinienProtokollText
    {
        /// <summary>Der Präfix der Protokolltexte in den Ressourcen.</summary>
        public const string PRAEFIX = "IMPORT_PROT_";

        /// <summary>
        /// Der Meldungstext: die Ressource unter dem Schlüssel selbst oder unter
        /// <see cref="PRAEFIX"/> + Schlüssel, mit den Werten formatiert. Ohne Text der Schlüssel
        /// mit den Werten.
        /// </summary>
        public static string Text(PruefMeldung m)
        {
            if (m == null) return "";
            string vorlage = Ressource(m.Schluessel) ?? Ressource(PRAEFIX + m.Schluessel);
            object[] werte = Array.ConvertAll(m.Werte ?? Array.Empty<string>(), w => (object)(w ?? ""));
            if (vorlage == null)
                return werte.Length == 0 ? m.Schluessel : m.Schluessel + ": " + string.Join(", ", werte);
            try
            {
                return werte.Length == 0 ? vorlage : string.Format(CultureInfo.CurrentCulture, vorlage, werte);
            }
            catch (FormatException)
            {
                return vorlage;
            }
        }

        /// <summary>Die Stufe als Wort: Information, Warnung oder Fehler.</summary>
        public static string StufeText(PruefStufe stufe) => Gruppe(stufe) switch
        {
            2 => Resource.IMPORT_STUFE_FEHLER,
            1 => Resource.IMPORT_STUFE_WARNUNG,
            _ => Resource.IMPORT_STUFE_INFO,
        };

        /// <summary>Die Darstellungsklasse einer Protokollzeile nach ihrer Stufe.</summary>
        public static string StufeKlasse(PruefStufe stufe) => Gruppe(stufe) switch
        {
            2 => "epos-protokoll-stufe--fehler",
            1 => "epos-protokoll-stufe--warnung",
            _ => "epos-protokoll-stufe--info",
        };

        // 0: Information (Info, Hinweis, Empfehlung), 1: Warnung (Warnung, Einschränkung),
        // 2: Fehler (Fehler, Unlesbar).
        private static int Gruppe(PruefStufe stufe) => stufe switch
        {
            PruefStufe.Fehler or PruefStufe.Unlesbar => 2,
            PruefStufe.Warnung or PruefStufe.Einschraenkung => 1,
            _ => 0,
        };

        private static string Ressource(string schluessel)
        {
            if (string.IsNullOrEmpty(schluessel)) return null;
            try
            {
                string text = Resource.ResourceManager.GetString(schluessel, Resource.Culture);
                return string.IsNullOrEmpty(text) ? null : text;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
