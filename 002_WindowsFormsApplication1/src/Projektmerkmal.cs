using System;

namespace WindowsFormsApplication1;

/// <summary>Ein messbares Kennmerkmal eines Projektbereichs.</summary>
public sealed class Projektmerkmal
{
    internal Projektmerkmal(string name, ProjektmerkmalTyp typ, string einheit,
                            Func<Func<string, double>, double> rechenweg = null)
    {
        Name       = name;
        Typ        = typ;
        Einheit    = einheit ?? "";
        // The default rule reads the raw value stored under the characteristic's own name.
        Rechenweg  = rechenweg ?? (roh => roh(name));
    }

    /// <summary>Technischer Bezeichner.</summary>
    public string Name { get; }

    public ProjektmerkmalTyp Typ { get; }

    /// <summary>Maßeinheit, leer wenn keine angegeben ist.</summary>
    public string Einheit { get; }

    /// <summary>Wie der Wert aus den erfassten Rohgrößen berechnet wird. Ohne Angabe wird <c>roh(name)</c> geliefert.</summary>
    public Func<Func<string, double>, double> Rechenweg { get; }

    /// <summary>Bezeichnung aus dem Ressourcesatz. Fällt auf den Ressourcenschlüssel zurück.</summary>
    public string Bedeutung => Text(Ressourcenschluessel);

    /// <summary>Der Ressourcenschlüssel, unter dem die Bedeutung steht.</summary>
    public string Ressourcenschluessel => "KI_MERKMAL_" + Name.ToUpperInvariant();

    private static string Text(string schluessel)
    {
        string aus = null;
        try { aus = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel, WindowsFormsApplication1.MyResource.Resource.Culture); }
        catch (Exception) { }
        if (!string.IsNullOrEmpty(aus)) return aus;
        return schluessel;
    }

    /// <summary>Der Ausgabewert: <c>bool</c> für Schaltmerkmale, <c>int</c> für Anzahl/Kennung, sonst <c>double</c> auf zwei Stellen gerundet.</summary>
    public object Ausgabewert(double wert) => Typ switch
    {
        ProjektmerkmalTyp.JaNein                          => wert > 0.5,
        ProjektmerkmalTyp.Anzahl or ProjektmerkmalTyp.Kennung => (int)Math.Round(wert, MidpointRounding.AwayFromZero),
        _                                                 => Math.Round(wert, 2, MidpointRounding.AwayFromZero),
    };
}
