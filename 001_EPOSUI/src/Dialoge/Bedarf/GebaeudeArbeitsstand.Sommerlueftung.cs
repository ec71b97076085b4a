using System.Globalization;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Die Herleitungszeile der Sommerlüftung: der Luftwechsel in 1/h und der Abstand in K, die gelten,
    /// wo das Feld leer bleibt (<see cref="GebaeudeSommerlueftungSchema"/>).
    /// </summary>
    public static string Sommerlueftungszeile(GebaeudeHuelleTexte texte) =>
        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBK_HINWEIS_SOMMERLUEFTUNG,
            Zahl(GebaeudeSommerlueftungSchema.LUFTWECHSEL_VORGABE_H, 1),
            Zahl(GebaeudeSommerlueftungSchema.ABSTAND_VORGABE_K, 1));
}
