namespace EPOS.UI.Dialoge.Import;

/// <summary>Welcher Katalog eingelesen wird.</summary>
public enum KatalogImportArt
{
    Heizkessel,
    Puffer,
    Solar,
    Waermepumpe,
    /// <summary>Wärmepumpen mit Kühlbetrieb.</summary>
    WaermepumpenKaelte,
    Stromspeicher,
    Kaeltemaschine,
}
