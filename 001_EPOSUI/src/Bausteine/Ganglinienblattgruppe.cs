using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Fachkarte für ein Ganglinien-Diagramm.
    /// <para>
    /// Der Knopf im Kopf öffnet dasselbe Modell vergrössert in einer Überlagerung. Beide Ansichten
    /// speichern über den Export der Seite; der Stückname wird dabei an den Titel gehängt.
    /// </para>
    /// </summary>
    public class Ganglinienblattgruppe : ComponentBase
    {
        [CascadingParameter]
        public Ganglinienexport Export { get; set; }

        // Einmal anlegen: solange Quelle und Blatt gleich bleiben, bleibt auch der Bezug aus
        // dem Export derselbe — sonst läse der Renderbaum bei jedem Aufruf einen neuen Wert.
        private Ganglinienexport _satzexport;
        /// <summary>
        /// Source export and name the cached wrapper was built from; a new wrapper is made only
        /// when either one changes.
        /// </summary>
        private Ganglinienexport _satzexportQuelle;
        private string _satzexportName;

        // Export der Seite, der beim Speichern den Stücknamen an den Titel hängt.
        private Ganglinienexport Satzexport
        {
            get
            {
                if (Export == null)
                {
                    return null;
                }

                // Compared by reference, so a new export object from the page rebuilds the wrapper
                // even when it would compare equal.
                if (!object.ReferenceEquals(Export, _satzexportQuelle) || Name != _satzexportName)
                {
                    // Copied into locals so the lambda keeps the values of this build and not
                    // later parameter changes.
                    var quelle = Export;
                    var name = Name;
                    // With an empty or null name the title is passed on unchanged; otherwise one
                    // space separates title and name, e.g. "Ganglinie" and "A1" give "Ganglinie
                    // A1".
                    _satzexport = new Ganglinienexport((m, t) => quelle.Speichern(m, string.IsNullOrEmpty(name) ? t : t + " " + name));
                    _satzexportQuelle = quelle;
                    _satzexportName = name;
                }

                return _satzexport;
            }
        }

        /// <summary>
        /// Das aufgebaute Ganglinienmodell, das die Karte zeichnet.
        /// </summary>
        [Parameter] public Zeichenmodell Modell { get; set; }

        private bool _offen;

        public Ganglinienblattgruppe()
        {
            Titel = MyResource.Resource.ADM_SB_GANGLINIE;
            GrossText = MyResource.Resource.ADM_SB_GROSS;
            PlatzhalterText = MyResource.Resource.ADM_SB_KEINE_GANGLINIE;
        }

        [Parameter] public string Titel { get; set; }

        [Parameter] public string GrossText { get; set; }

        /// <summary>Stückname; wird an den Titel der vergrösserten Ansicht und des Exports gehängt.</summary>
        [Parameter] public string Name { get; set; } = "";

        /// <summary>Schlüssel, der in die Kennung des Diagramms eingeht.</summary>
        [Parameter] public string Schluessel { get; set; } = "0";

        [Parameter] public string Kennung { get; set; } = "ganglinie";
        [Parameter] public string PlatzhalterText { get; set; }

        /// <summary>Einheit der Werteachse.</summary>
        [Parameter] public string Einheit { get; set; } = "kW";

        /// <summary>
        /// The overlay counts as open only while a model exists, so removing the model hides it
        /// even if the button set the flag earlier.
        /// </summary>
        public bool Offen => _offen && Modell != null;

        /// <summary>
        /// Name must not be null here, since Length is read directly; the default is the empty
        /// string.
        /// </summary>
        private string GrossTitel => Name.Length == 0 ? Titel : Titel + " – " + Name;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Stammblattgruppe>(0);
            builder.AddComponentParameter(1, "Titel", Titel);
            builder.AddComponentParameter(2, "Kopf", (RenderFragment)ZeichneKopf);
            // Sequence numbers 9 to 18 are used by the chart section that starts at 9, so the next
            // fixed number is 19.
            builder.AddComponentParameter(8, "KindInhalt", (RenderFragment)(inhalt =>
                ZeichneDiagramm(inhalt, 9, Kennung + "-" + Schluessel, Titel)));
            builder.CloseComponent();
            // This markup sits between the two components at the top level of the card.
            builder.AddMarkupContent(19, "\r\n\r\n");

            // Vergrösserte Ansicht desselben Modells.
            builder.OpenComponent<Ueberlagerung>(20);
            // Passes the derived value, so the overlay also closes when the model goes away.
            builder.AddComponentParameter(21, "Offen", Offen);
            builder.AddComponentParameter(22, "Titel", GrossTitel);
            builder.AddComponentParameter(23, "Zusatzklasse", "epos-ueberlagerung--breit");
            // Only clears the flag; the overlay's own close fires this callback.
            builder.AddComponentParameter(24, "Geschlossen", EventCallback.Factory.Create(this, () => { _offen = false; }));
            builder.AddComponentParameter(25, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // The enlarged chart is built only while open, so a closed overlay holds no second
                // chart.
                if (Offen)
                {
                    // Gets its own identifier with "-gross-", so both charts can stand on the page
                    // at once without clashing.
                    ZeichneDiagramm(inhalt, 26, Kennung + "-gross-" + Schluessel, GrossTitel);
                }
            }));
            builder.CloseComponent();
        }

        private void ZeichneKopf(RenderTreeBuilder kopf)
        {
            // Without a model there is nothing to enlarge, so the head shows no button.
            if (Modell == null)
            {
                return;
            }

            kopf.OpenElement(3, "button");
            kopf.AddAttribute(4, "type", "button");
            kopf.AddAttribute(5, "class", "epos-textknopf epos-ganglinie-gross");
            kopf.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _offen = true; }));
            kopf.AddContent(7, GrossText);
            kopf.CloseElement();
        }

        // Diagramm unter dem Export dieses Blatts; »start« ist die erste Folgenummer des Abschnitts.
        private void ZeichneDiagramm(RenderTreeBuilder inhalt, int start, string kennung, string bezeichnung)
        {
            // Hands the chart the page export wrapped with the item name, so saving from either
            // view adds the name.
            inhalt.OpenComponent<CascadingValue<Ganglinienexport>>(start);
            inhalt.AddComponentParameter(start + 1, "Value", Satzexport);
            inhalt.AddComponentParameter(start + 2, "ChildContent", (RenderFragment)(diagramm =>
            {
                // Sequence numbers run from start+3 to start+9; callers must leave ten numbers
                // free above start.
                diagramm.OpenComponent<DiagrammSvg>(start + 3);
                diagramm.AddComponentParameter(start + 4, "Modell", Modell);
                diagramm.AddComponentParameter(start + 5, "Kennung", kennung);
                diagramm.AddComponentParameter(start + 6, "Bezeichnung", bezeichnung);
                diagramm.AddComponentParameter(start + 7, "PlatzhalterText", PlatzhalterText);
                diagramm.AddComponentParameter(start + 8, "Einheit", Einheit);
                diagramm.AddComponentParameter(start + 9, "Palette", Farbpalette.Aktuell);
                diagramm.CloseComponent();
            }));
            inhalt.CloseComponent();
        }
    }
}
