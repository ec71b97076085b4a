/*
 * Checks which projects a transfer takes along. A chosen variant pulls in its master, and a chosen
 * master takes all variants not deselected. A variant without its master goes alone. Package
 * upgrades are previewed by schema version.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ProjekttransferTests
{
    /// <summary>
    /// Header with id, name and master id; the name is repeated in the last position and the rest
    /// is empty.
    /// </summary>
    private static ProjektKopfZeile P(int id, string name, int stamm = 0)
        => new(id, name, "", "", null, "", "", stamm, "", name);

    // 1 Berg (Stamm) mit 2 Berg-A, 3 Berg-B; 4 Anger (Stamm) mit 5 Anger-A; 6 Waise (Stamm 99 fehlt)
    private static readonly IReadOnlyList<ProjektKopfZeile> Bestand =
        [P(1, "Berg"), P(2, "Berg-A", 1), P(3, "Berg-B", 1), P(4, "Anger"), P(5, "Anger-A", 4), P(6, "Waise", 99)];

    [Fact]
    public void Variante_zieht_ihren_Stamm_nach_und_Stamm_nimmt_alle_nicht_abgewaehlten_Varianten_mit()
    {
        var wahl = new HashSet<int> { 2, 4 };
        // Variant 2 pulls in master 1, while master 4 is already chosen and adds nothing.
        Assert.Equal([1], Projektgruppierung.Nachgezogen(Bestand, wahl));

        var gruppen = Projektgruppierung.Gruppieren(Bestand, wahl, new HashSet<int> { 3, 5 });
        // Groups are ordered by master name, so Anger comes before Berg.
        Assert.Equal(["Anger", "Berg"], gruppen.Select(g => g.Stamm));
        Assert.Empty(gruppen[0].VariantenIds);              // 5 abgewählt
        Assert.Equal([2], gruppen[1].VariantenIds);          // 3 abgewählt, 2 direkt gewählt

        // Eine direkt gewählte Variante bleibt, auch wenn sie in der Gruppe abgewählt ist.
        Assert.Equal([2], Projektgruppierung.Gruppieren(Bestand, new HashSet<int> { 2 }, new HashSet<int> { 2, 3 })[0].VariantenIds);
        // Choosing only master 1 brings both its variants.
        Assert.Equal([2, 3], Projektgruppierung.Gruppieren(Bestand, new HashSet<int> { 1 }, new HashSet<int>())[0].VariantenIds);
    }

    [Fact]
    public void Variante_ohne_Stamm_im_Bestand_geht_allein()
    {
        var wahl = new HashSet<int> { 6 };
        Assert.Empty(Projektgruppierung.Nachgezogen(Bestand, wahl));
        var gruppe = Assert.Single(Projektgruppierung.Gruppieren(Bestand, wahl, new HashSet<int>()));
        Assert.Equal((6, "Waise"), (gruppe.StammId, gruppe.Stamm));
        Assert.Empty(gruppe.Varianten);
        // With nothing chosen there are no groups.
        Assert.Empty(Projektgruppierung.Gruppieren(Bestand, new HashSet<int>(), new HashSet<int>()));
    }

    [Fact]
    public void Anhebung_nach_Schemastand_des_Pakets()
    {
        // The same version needs nothing and is not newer; version 0 is not upgraded either.
        var gleich = Paketanhebung.Vorschauen(Paketanhebung.SCHEMAVERSION);
        Assert.False(gleich.Noetig || gleich.Neuer);
        Assert.False(Paketanhebung.Vorschauen(0).Noetig);

        // A newer package is flagged but not upgraded.
        var neuer = Paketanhebung.Vorschauen(Paketanhebung.SCHEMAVERSION + 1);
        Assert.True(neuer.Neuer);
        Assert.False(neuer.Noetig);

        // Version 50 is below the limit, so every transformation step applies.
        var alt = Paketanhebung.Vorschauen(50);
        Assert.True(alt.Noetig && alt.UnterGrenze);
        Assert.Equal((50, Paketanhebung.SCHEMAVERSION), (alt.Von, alt.Bis));
        Assert.True(alt.Schritte > 0);
        // Die Umformungen nennen die Ressourcen TRANSFER_ANHEBUNG_S<n>: S67 … S148 liegen alle über 50.
        Assert.Contains(67, Paketanhebung.Umformungsschritte);
        Assert.Equal(Paketanhebung.Umformungsschritte.Count, alt.Umformungen);

        // At 148 the package still needs steps but no transformations, and fewer steps than from
        // 50.
        var spaet = Paketanhebung.Vorschauen(148);
        Assert.True(spaet.Noetig);
        Assert.False(spaet.UnterGrenze);
        Assert.Equal(0, spaet.Umformungen);
        Assert.True(spaet.Schritte < alt.Schritte);
    }
}
