using WindowsFormsApplication1;

namespace WindowsFormsApplication1;

/// Eine Gruppe von Raumnamen mit gemeinsamem Schluessel (Stamm) samt der gefundenen Zielzone
///     (Id, Name und Art des Treffers).
public sealed record Namensgruppe(string Stamm, IReadOnlyList<string> Kennungen, int? IdZiel, string Zielname, Namenstreffer Treffer);

/// Namensstamm, Schluessel und Gruppierung von Raumnamen.
public static class Namensschema
{
    /// Standardtrennzeichen eines Namens
    public const string TRENNZEICHEN = "_-./ ";

    /// Der Namensstamm eines Namens  -  alles vor dem ersten Trennzeichen; ohne Trennzeichen der Name
    ///     ohne angehaengte Ziffern.
    public static string Stamm(string name, string trennzeichen = TRENNZEICHEN)
    {
        if (string.IsNullOrWhiteSpace(name))
            return "";
        var zk = (string.IsNullOrEmpty(trennzeichen) ? TRENNZEICHEN : trennzeichen).ToCharArray();
        // Example: "_A12" becomes "A12"; with no separator left, the trailing digits are stripped
        // and the stem is "A".
        var n = name.Trim().TrimStart(zk);                  // fuehrende Trennzeichen vor dem Stamm zaehlen nicht mit
        if (n.Length == 0)
            return name.Trim();
        var erstes = n.IndexOfAny(zk);
        if (erstes > 0)
            return n[..erstes].Trim();
        // ohne Trennzeichen im Namen: am Ende haengende Ziffern und Trennzeichen abgestreift;
        //     bleibt danach nichts uebrig, gilt der Name unveraendert
        var roh = n.TrimEnd("0123456789".ToCharArray()).TrimEnd(zk).Trim();
        // A name made only of digits, such as "123", would strip to nothing, so the unchanged name
        // is returned instead.
        return roh.Length > 0 ? roh : n;
    }

    /// Der Schluessel eines Namens je Namensregel: bei Bezeichnung der ganze Name, sonst der Namensstamm.
    public static string Schluessel(string? name, Namensregel regel, string trennzeichen = TRENNZEICHEN)
        => regel == Namensregel.Bezeichnung ? (name ?? "").Trim() : Stamm(name ?? "", trennzeichen);

    /// Die Namensgruppen je Schluessel der Raumnamen, absteigend nach Anzahl der Kennungen.
    ///     <param name="raeume">je Raum (Zone des Raums, Name, Profilnummer des Raums oder null)</param>
    ///     <param name="zonen">je Zone (Id, Benutzerzonennummer)</param>
    ///     <param name="regel">Die Namensregel</param>
    ///     <param name="trennzeichen">Die Trennzeichen des Stammes</param>
    public static IReadOnlyList<Namensgruppe> Gruppen(
        IEnumerable<(string zone, string name, int? profil)> raeume,
        IEnumerable<(int id, string nummer)> zonen, Namensregel regel,
        string trennzeichen = TRENNZEICHEN)
    {
        // The zones are materialised once here because each group walks them again.
        var zonenliste = (zonen ?? Enumerable.Empty<(int, string)>()).ToList();
        var gruppen = new List<Namensgruppe>();
        foreach (var g in (raeume ?? Enumerable.Empty<(string, string, int?)>())
                    .Select(r => (r.zone, r.name, r.profil, schluessel: Schluessel(r.name, regel, trennzeichen)))
                    .Where(r => r.schluessel.Length > 0)
                    .GroupBy(r => r.schluessel, StringComparer.CurrentCultureIgnoreCase))
        {
            // The group keeps the spelling of its first room; case variants of a key fall into the
            // same group because the grouping ignores case.
            var stamm = g.First().schluessel;
            // je Stamm genau ein Ziel
            var ziel = Ziel(stamm, zonenliste, trennzeichen);
            // Without a target every room stays; with one, only rooms whose profile number differs
            // from the target id remain, and a null profile always stays.
            var kennungen = g
                .Where(r => ziel.id is null || r.profil != ziel.id)                         // bereits im Zielprofil liegende Raeume entfallen
                .Select(r => r.name).ToList();
            // A group whose rooms all already lie in the target is dropped entirely, so an empty
            // key list never reaches the result.
            if (kennungen.Count > 0)
                gruppen.Add(new Namensgruppe(stamm, kennungen, ziel.id, ziel.profilname, ziel.treffer));
        }
        // Larger groups come first; ties are ordered by stem ignoring case, so equal counts give a
        // stable order.
        return gruppen.OrderByDescending(x => x.Kennungen.Count).ThenBy(x => x.Stamm, StringComparer.CurrentCultureIgnoreCase).ToList();
    }

    /// Das Ziel eines Stammes: erst eine Zone mit gleicher Nummer, dann eine Zone mit gleichem Namensstamm,
    ///     sonst keines.   <param name="zonen">je Zone: Id, Benutzerzonennummer</param>
    public static (int? id, string profilname, Namenstreffer treffer) Ziel(
        string stamm, IEnumerable<(int id, string nummer)> zonen,
        string trennzeichen = TRENNZEICHEN)
    {
        var zonenliste = (zonen ?? Enumerable.Empty<(int, string)>()).ToList();
        var schluessel = (stamm ?? "").Trim();
        foreach (var z in zonenliste)
            if (string.Equals((z.nummer ?? "").Trim(), schluessel, StringComparison.CurrentCultureIgnoreCase))
                return (z.id, z.nummer, Namenstreffer.Gleich);
        // The stem pass only runs after no exact number match exists anywhere, so an exact match
        // always wins even if listed later.
        foreach (var z in zonenliste)
            if (schluessel.Length > 0 && string.Equals(Stamm(z.nummer ?? "", trennzeichen), schluessel, StringComparison.CurrentCultureIgnoreCase))
                return (z.id, z.nummer, Namenstreffer.Stamm);
        return (null, "", Namenstreffer.Keiner);
    }
}
