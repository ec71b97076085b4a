/*
 * Supplies the AI execution code with its user-facing messages as static read-only properties,
 * each mapped one-to-one to the resource entry of matching name.
 */
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sprachtexte der KI-Ausführung aus den Ressourcen.
    /// </summary>
    internal static class KiAusfuehrerTexte
    {
        /// <summary>
        /// Nothing is cached here: each getter reads the resource property anew on every access, so
        /// callers always get whatever that resource class returns at that moment.
        /// </summary>
        internal static string LaeuftBereits { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_LAEUFT_BEREITS; } }
        internal static string ModalerDialog { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_MODALER_DIALOG; } }
        internal static string Abgebrochen { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_ABGEBROCHEN; } }
        internal static string Ausnahme { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_AUSNAHME; } }
        internal static string KeinErgebnis { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_KEIN_ERGEBNIS; } }
        internal static string KeinSchreibrecht { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_KEIN_SCHREIBRECHT; } }
        internal static string OhneBestaetigungspflicht { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_OHNE_BESTAETIGUNGSPFLICHT; } }
        internal static string VorschauFehlt { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_VORSCHAU_FEHLT; } }
        /// <summary>
        /// Being internal, these texts are reachable only from within this assembly.
        /// </summary>
        internal static string VorschauLeer { get { return WindowsFormsApplication1.MyResource.Resource.KI_AUS_VORSCHAU_LEER; } }
    }
}
