using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Der Stand der Kältesenken einer Anlage: die aktuellen und die gelesenen Zeilen sowie die Gaben des Editors.
/// </summary>
public sealed class KaeltesenkenStand
{
    public int IdAnlage { get; set; }

    /// <summary>Die aktuellen Zeilen.</summary>
    public List<KaeltesenkeZeile> Zeilen { get; set; } = new();

    /// <summary>Die gelesenen Zeilen – der Stand zum Vergleichen.</summary>
    public List<KaeltesenkeZeile> Gelesen { get; set; } = new();

    /// <summary>
    /// The Gaben play no part in Geaendert or Gleich, so changing only them never marks the state
    /// as changed.
    /// </summary>
    public KaeltesenkenGaben Gaben { get; set; } = new();
    /// <summary>Geändert genau, wenn die Zeilen vom Gelesenen abweichen.</summary>
    public bool Geaendert => !GleicheZeilen(Zeilen, Gelesen);

    /// <summary>Eine Kopie mit kopierten Zeilen (<see cref="KaeltesenkeZeile.Kopie"/>); die Gaben werden übernommen.</summary>
    public KaeltesenkenStand Kopie() => new()
    {
        IdAnlage = IdAnlage,
        Zeilen = Zeilen.Select(z => z.Kopie()).ToList(),
        Gelesen = Gelesen.Select(z => z.Kopie()).ToList(),
        Gaben = Gaben
    };

    /// <summary>Gleiche Zeilenlisten – fürs <see cref="Geaendert"/>: gleiche Länge, paarweise gleiche Felder (<see cref="KaeltesenkeZeile.Gleich"/>).</summary>
    public static bool GleicheZeilen(IReadOnlyList<KaeltesenkeZeile> a, IReadOnlyList<KaeltesenkeZeile> b)
    {
        // A null list counts as empty, so null and an empty list compare equal.
        a ??= Array.Empty<KaeltesenkeZeile>();
        b ??= Array.Empty<KaeltesenkeZeile>();
        // Rows are compared by position, so the same rows in a different order count as a change.
        if (a.Count != b.Count) return false;
        for (int i = 0; i < a.Count; i++)
            if (!a[i].Gleich(b[i])) return false;
        return true;
    }

    /// <summary>Gleiche Stände – verglichen über die Zeilen.</summary>
    public static bool Gleich(KaeltesenkenStand a, KaeltesenkenStand b)
    {
        // Two null states are equal and null never equals a state. IdAnlage is not compared, so
        // states of different plants with equal rows count as equal.
        if (a is null) return b is null;
        return b is not null && GleicheZeilen(a.Zeilen, b.Zeilen);
    }
}

/// <summary>Die Texte des Kältesenkeneditors.</summary>
public sealed class KaeltesenkenTexte
{
    public string Gruppe { get; set; } = Resource.KSL_UI_GRUPPE;
    public string Wahl { get; set; } = Resource.KSL_UI_WAHL;
    public string Vorgabe { get; set; } = Resource.KSL_UI_VORGABE;
    public string Raum { get; set; } = Resource.KSL_SENKE_RAUM;
    public string Prozess { get; set; } = Resource.KSL_SENKE_PROZESS;
    public string Speicher { get; set; } = Resource.KSL_SENKE_SPEICHER;
    public string LabelLadeprio { get; set; } = Resource.KSL_UI_LADEPRIO;
    public string PlatzhalterLadeprio { get; set; } = Resource.KSL_UI_LADEPRIO_VORGABE;
    public string LabelLadegrenze { get; set; } = Resource.KSL_UI_LADEGRENZE;
    public string PlatzhalterLadegrenze { get; set; } = Resource.KSL_UI_LADEGRENZE_VORGABE;
    public string HinweisLader { get; set; } = Resource.KSL_UI_HINWEIS_LADER;
    public string SorptionBindung { get; set; } = Resource.KSL_UI_SORPTION_BINDUNG;
    public string SorptionMehrdeutig { get; set; } = Resource.KSL_UI_SORPTION_MEHRDEUTIG;
    public string SorptionKreiszeilen { get; set; } = Resource.KSL_UI_SORPTION_KREISZEILEN;
    public string SorptionAusgeschlossen { get; set; } = Resource.KSL_UI_SORPTION_AUSGESCHLOSSEN;
    public string SorptionEintragAusgeschlossen { get; set; } = Resource.KSL_UI_SORPTION_EINTRAG_AUSGESCHLOSSEN;
    public string HinweisLaderSorption { get; set; } = Resource.KSL_UI_HINWEIS_LADER_SORPTION;
}
