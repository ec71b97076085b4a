using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Die Einzonen-Vorgabe zur Baualtersklasse und zum Energiestandard des Stammsatzes;
    /// <c>null</c> ohne Klasse oder wenn die Klasse keine Vorgabe trägt.
    /// </summary>
    public Einzonenvorgabe? Einzonenvorgabe =>
        Stand.Baualtersklasse is int klasse ? Einzonenvorgaben.Fuer(klasse, Stand.Energiestandard) : null;

    /// <summary>
    /// Die Vorschau des Einzonen-Durchgriffs: je Feld, das die Vorgabe belegt, der Wert des
    /// Stammsatzes und der Wert der Vorgabe; ohne Vorgabe leer.
    /// </summary>
    public IReadOnlyList<Einzonenposten> Einzonenvorschau() => Einzonenvorgaben.Vorschau(
        new Einzonenwerte(Stand.UWertAussenwand, Stand.UWertFenster, Stand.UWertDachflaeche,
            Stand.UWertGrundflaeche, Stand.UWertSonstiges, Stand.WbvkFensterWand, Stand.WbvkAussenwandKeller,
            Stand.WbvkWandDach, Stand.Fensterdurchlassgrad, Stand.Bauart),
        Einzonenvorgabe);
}
