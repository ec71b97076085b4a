using System;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Aussage der Zapfprofil-Rechnung (Meldung, Vermerk oder Ablehnungsgrund): ihr Schlüssel und
/// ihre Werte. Der Text steht in den Ressourcen unter „ZPG_SATZ_“ und dem Schlüssel; ein Wert, der
/// selbst eine Aussage ist, wird als deren Klartext eingesetzt.
/// </summary>
public sealed class ZapfSatz
{
    /// <summary>Der Vorsatz der Ressourcenschlüssel.</summary>
    internal const string VORSATZ = "ZPG_SATZ_";

    private ZapfSatz(string schluessel, object[] werte)
    {
        Schluessel = schluessel ?? "";
        Werte = werte ?? Array.Empty<object>();
    }

    /// <summary>Der Schlüssel der Aussage, ohne Vorsatz.</summary>
    public string Schluessel { get; }

    /// <summary>Die Werte, die in den Text eingesetzt werden.</summary>
    public object[] Werte { get; }

    public static ZapfSatz Neu(string schluessel, params object[] werte) => new(schluessel, werte);

    /// <summary>
    /// Der Text in der aktuellen Kultur mit eingesetzten Werten. Fehlt der Text in den Ressourcen,
    /// steht der Schlüssel da, gefolgt von den Werten.
    /// </summary>
    public string Klartext
    {
        get
        {
            var kultur = CultureInfo.CurrentCulture;
            object[] werte = Werte.Select(w => w is ZapfSatz satz ? satz.Klartext : w).ToArray();
            string? vorlage = null;
            try { vorlage = MyResource.Resource.ResourceManager.GetString(VORSATZ + Schluessel, MyResource.Resource.Culture); }
            catch (System.Resources.MissingManifestResourceException) { }
            if (string.IsNullOrEmpty(vorlage))
                return werte.Length == 0 ? Schluessel
                    : Schluessel + ": " + string.Join(", ", werte.Select(w => Convert.ToString(w, kultur)));
            try { return string.Format(kultur, vorlage, werte); }
            catch (FormatException) { return vorlage; }
        }
    }

    public override string ToString() => Klartext;
}
