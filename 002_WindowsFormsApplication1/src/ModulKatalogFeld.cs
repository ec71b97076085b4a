/*
 * Describes the catalog's module fields and parameter rows as immutable values. ModulKatalogFeld
 * cleans up its inputs in the constructor, so callers can read Einheit, Vorgabe, Optionen and
 * Hinweis without null checks. ParameterEintrag answers whether its usage array contains a given
 * stage, and whether the column is used in simulation or economic evaluation.
 */
namespace WindowsFormsApplication1
{
    public sealed class ModulKatalogFeld
    {
        /// <summary>
        /// Null text arguments become empty strings and a null option list becomes an empty array.
        /// Schluessel and Bezeichnung are stored as passed and may therefore be null.
        /// </summary>
        public ModulKatalogFeld(string schluessel, string bezeichnung, string einheit = "",
            BrowserFeldArt art = BrowserFeldArt.Zahl, bool leerErlaubt = true, int gruppe = 0,
            bool gesperrt = false, string vorgabe = "0",
            System.Collections.Generic.IReadOnlyList<(string Wert, string Anzeige)> optionen = null,
            string hinweis = "")
        {
            Schluessel = schluessel;
            Bezeichnung = bezeichnung;
            Einheit = einheit ?? "";
            Art = art;
            LeerErlaubt = leerErlaubt;
            Gruppe = gruppe;
            Gesperrt = gesperrt;
            Vorgabe = vorgabe ?? "";
            Optionen = optionen ?? System.Array.Empty<(string, string)>();
            Hinweis = hinweis ?? "";
        }

        public string Schluessel { get; }
        public string Bezeichnung { get; }
        public string Einheit { get; }
        public BrowserFeldArt Art { get; }
        public bool LeerErlaubt { get; }
        public int Gruppe { get; }
        public bool Gesperrt { get; }
        /// <summary>
        /// Defaults to "0"; only an explicit null argument makes it empty.
        /// </summary>
        public string Vorgabe { get; }

        /// <summary>Die Bezeichnung ohne abschließende Leerzeichen und Doppelpunkte.</summary>
        public string Feldname
        {
            // For example, "Länge: " becomes "Länge", and a null Bezeichnung gives an empty
            // string.
            get { return (Bezeichnung ?? "").TrimEnd(' ', ':'); }
        }
        public System.Collections.Generic.IReadOnlyList<(string Wert, string Anzeige)> Optionen { get; }
        public string Hinweis { get; }
    }

    /// <summary>Je eine Zeile des Modul-Katalogs:
    /// Spalte, feste Anzeige, Einheit, Verwendung und Fundstelle.</summary>
    public sealed record ParameterEintrag(string Spalte, string Anzeigetext, string Einheit, Verwendung[] Verwendung,
        string Fundstelle)
    {
        /// <summary>Ob die Verwendung die angegebene Stufe enthält.</summary>
        public bool Hat(Verwendung stufe) => Verwendung != null && System.Array.IndexOf(Verwendung, stufe) >= 0;

        /// <summary>Die Spalte geht in die Simulation oder die Wirtschaftlichkeit ein.</summary>
        public bool Gerechnet => Hat(WindowsFormsApplication1.Verwendung.Simulation) || Hat(WindowsFormsApplication1.Verwendung.Wirtschaftlichkeit);
    }
}
