/*
 * Uses reflection over every public static string property of the resource class. Each one must
 * return its own name, and there must be more than 25000 of them. A direct lookup under German
 * culture must also return the key.
 */
using System.Globalization;
using System.Reflection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Ressourcentexte kommen aus der eingebetteten Ressourcendatei.</summary>
public class RessourcenTests
{
    [Fact]
    public void Jede_Eigenschaft_liefert_ihren_Schluessel_auch_unter_deutscher_Kultur()
    {
        var eigenschaften = typeof(Resource).GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Where(p => p.PropertyType == typeof(string)).ToList();
        Assert.True(eigenschaften.Count > 25000);
        // Collecting all mismatches lets one failure name every offending property.
        var fehlend = eigenschaften.Where(p => (string?)p.GetValue(null) != p.Name).Select(p => p.Name).ToList();
        Assert.Empty(fehlend);
        Assert.Equal("KI_AKTION_SPEICHERN_KEIN_WEG",
            Resource.ResourceManager.GetString("KI_AKTION_SPEICHERN_KEIN_WEG", new CultureInfo("de-DE")));
    }
}
