/*
 * Pairs a Raum and its Dreiecke with a component id. The pair round-trips through a text key
 * "Raum|n,n,…", which AusMerkschluessel parses back into a record.
 */
using System.Collections.Generic;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;
#pragma warning restore IDE0040

public sealed record Flaechenzuordnung(string Raum, IReadOnlyList<int> Dreiecke, int IdBauteil)
{
    public string Schluessel => Raum + "|" + string.Join(",", Dreiecke);

    public static Flaechenzuordnung? AusMerkschluessel(string schluessel, int idBauteil)
    {
        // Splits at the last bar, so Raum may contain bars; for example "A|B|3,5" gives Raum "A|B"
        // with 3 and 5. A missing bar or a leading bar gives null.
        int trenner = schluessel.LastIndexOf('|');
        if (trenner <= 0)
        {
            return null;
        }

        List<int> dreiecke = [];
        foreach (string teil in schluessel[(trenner + 1)..].Split(',', System.StringSplitOptions.RemoveEmptyEntries))
        {
            // Non-integer parts are skipped instead of rejecting the key; for example "R|3,x"
            // keeps only 3.
            if (int.TryParse(teil, NumberStyles.Integer, CultureInfo.InvariantCulture, out int dreieck))
	            {
	                dreiecke.Add(dreieck);
	            }
        }

        // Returns null when no integer survives parsing.
        return dreiecke.Count == 0 ? null : new Flaechenzuordnung(schluessel[..trenner], dreiecke, idBauteil);
    }
}
