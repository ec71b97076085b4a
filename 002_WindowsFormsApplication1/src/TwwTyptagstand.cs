/*
 * Holds plain data types with no logic of their own beyond one derived flag: an immutable
 * positional record of a stored state, a mutable check result, and a mutable import report. Both
 * mutable classes pair an optional ZapfSatz Abbruch with a list of ZapfSatz Hinweise.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Being a record, two instances compare equal when all members are equal, though the list
    /// members compare by reference.
    /// </summary>
    internal sealed record TwwTyptagstand(
        bool Vorhanden,
        int Zeilen,
        System.Collections.Generic.IReadOnlyList<int> Klimazonen,
        System.Collections.Generic.IReadOnlyList<string> Gebaeudearten,
        System.Collections.Generic.IReadOnlyList<string> Typtage,
        bool MitTagesgaengen,
        string Quelle,
        string Ausgabe,
        string DatumImport,
        System.Collections.Generic.IReadOnlyList<int> AufloesungenMin);

    internal sealed class TwwTyptagpruefung
    {
        /// <summary>
        /// Ok is true exactly while Abbruch is null, so any entries in Hinweise leave it unchanged.
        /// </summary>
        internal bool Ok => Abbruch == null;
        internal ZapfSatz? Abbruch { get; set; }
        internal System.Collections.Generic.List<ZapfSatz> Hinweise { get; } = new();
        internal int Zeilen { get; set; }
        internal string Quelle { get; set; } = "";
        internal string Ausgabe { get; set; } = "";
        /// <summary>
        /// The list properties start as empty arrays, so they are not null unless a caller assigns
        /// null.
        /// </summary>
        internal System.Collections.Generic.IReadOnlyList<int> Klimazonen { get; set; } = System.Array.Empty<int>();
        internal System.Collections.Generic.IReadOnlyList<string> Gebaeudearten { get; set; } = System.Array.Empty<string>();
        internal System.Collections.Generic.IReadOnlyList<string> Typtage { get; set; } = System.Array.Empty<string>();
        internal System.Collections.Generic.IReadOnlyList<int> AufloesungenMin { get; set; } = System.Array.Empty<int>();
    }

    internal sealed class TwwTyptagimportBericht
    {
        internal int Zeilen { get; set; }
        internal int Ersetzt { get; set; }
        internal TwwTyptagstand? Stand { get; set; }
        internal ZapfSatz? Abbruch { get; set; }
        internal System.Collections.Generic.List<ZapfSatz> Hinweise { get; } = new();
    }
}
