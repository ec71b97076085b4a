/*
 * Renders the controls for an occupancy calendar as a hand-built Blazor render tree. With no view
 * loaded, only a read-only hint appears; otherwise a year calendar, an optional transfer button,
 * the cards and the main area follow. Bereichsform chooses between a compact, collapsible layout
 * and an expanded one. Child components report brush, size, painted strokes and touched days back
 * through callbacks into this component's fields or handlers, and the next render passes the new
 * state down again. Key presses anywhere inside the outer container go to Taste.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bedienung des Belegungskalenders: Jahreskalender, Karten und Einzeltage.
/// </summary>
public partial class KalenderbedienungAbschnitt : ComponentBase
{
    /// <summary>
    /// In the Bereichsform layout this is bound two-way to the cards group's Offen/OffenChanged
    /// pair, so its open state survives re-renders.
    /// </summary>
    private bool _kartenOffen;
    private int? _auskunft;
    /// <summary>
    /// When null, the render shows only the read-only hint. Otherwise it is passed to
    /// Kartenkurzfassung, Karten and Hauptbereich.
    /// </summary>
    private KalenderAnsicht? _ansicht;
    private string? _schluessel;
    private int? _vorlageAlle;
    private int? _profilWochenende;

    private const int BUNDESEINHEITLICH = 99;

    /// <summary>
    /// Size passed down to the year calendar as an int. The same value is sent through Uebertragen
    /// when the transfer button is clicked.
    /// </summary>
    private KonditionierungGroesse _jkGroesse;
    private bool _jkGroesseGesetzt;
    /// <summary>
    /// Written back by the PinselChanged lambda, so a brush picked inside the calendar is handed
    /// back in on every later render.
    /// </summary>
    private JahreskalenderPinsel? _jkPinsel;
    private int? _profilRang;
    private long? _profilWoche;
    private double? _pinselwert;
    private bool _pinselAus;
    private (int, int)? _anker;
    private bool _mausAnker;
    private int? _ziel;
    private Zeileneditor? _editor;
    private KalenderZeilenschluessel? _gewaehlt;
    private bool _einzeltageOffen;

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-kalb");
        b.AddAttribute(2, "data-groesse", (int)Groesse);
        // Handled on the outer div, so key events bubbling up from the calendar, the groups and
        // the main area all reach Taste.
        b.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, Taste));
        if (_ansicht is null)
        {
            b.OpenElement(4, "p");
            b.AddAttribute(5, "class", "epos-leisezeile epos-kalb-leer");
            b.AddContent(6, Texte.HinweisKalbNurLesbar);
            b.CloseElement();
        }
        else
        {
            var a = _ansicht;
            b.OpenElement(7, "section");
            b.AddAttribute(8, "class", "epos-kalb-jahreskalender");
            b.AddAttribute(9, "aria-label", Texte.Jahreskalendertexte().Titel);
            // The compact variant sets Kompakt and passes GruppeGroesse, reports touched day
            // indices to JkBeruehrt and shows Rueckmeldezeile below the grid. It has no
            // GroesseChanged, so the size cannot be changed from the calendar here.
            if (Bereichsform)
            {
                // Each branch uses its own sequence numbers (10–22 versus 23–33). When
                // Bereichsform flips, Blazor's diff sees different frames instead of patching one
                // calendar's parameters into the other.
                b.OpenComponent<Jahreskalender>(10);
                b.AddComponentParameter(11, "Tage", _jkTage);
                b.AddComponentParameter(12, "WochentagErsterJanuar", a.WochentagErsterJanuar);
                b.AddComponentParameter(13, "Spuren", JkSpuren);
                b.AddComponentParameter(14, "Groesse", (int)_jkGroesse);
                b.AddComponentParameter(15, "Kompakt", true);
                b.AddComponentParameter(16, "GruppeGroesse", GruppeGroesse);
                b.AddComponentParameter(17, "Pinsel", _jkPinsel);
                b.AddComponentParameter(18, "PinselChanged",
                    EventCallback.Factory.Create<JahreskalenderPinsel>(this, p => _jkPinsel = p));
                b.AddComponentParameter(19, "Gemalt",
                    EventCallback.Factory.Create<JahreskalenderStrich>(this, JkGemalt));
                b.AddComponentParameter(20, "Beruehrt",
                    EventCallback.Factory.Create<int>(this, JkBeruehrt));
                b.AddComponentParameter(21, "UnterRaster", Rueckmeldezeile);
                b.AddComponentParameter(22, "Texte", Texte.Jahreskalendertexte());
                b.CloseComponent();
            }
            else
            {
                b.OpenComponent<Jahreskalender>(23);
                b.AddComponentParameter(24, "Tage", _jkTage);
                b.AddComponentParameter(25, "WochentagErsterJanuar", a.WochentagErsterJanuar);
                b.AddComponentParameter(26, "Spuren", JkSpuren);
                // The expanded variant offers the Groessen choice and sends the picked size to
                // JkGroesseWaehlen.
                b.AddComponentParameter(27, "Groessen", JkGroessen);
                b.AddComponentParameter(28, "Groesse", (int)_jkGroesse);
                b.AddComponentParameter(29, "GroesseChanged",
                    EventCallback.Factory.Create<int>(this, JkGroesseWaehlen));
                b.AddComponentParameter(30, "Pinsel", _jkPinsel);
                b.AddComponentParameter(31, "PinselChanged",
                    EventCallback.Factory.Create<JahreskalenderPinsel>(this, p => _jkPinsel = p));
                b.AddComponentParameter(32, "Gemalt",
                    EventCallback.Factory.Create<JahreskalenderStrich>(this, JkGemalt));
                b.AddComponentParameter(33, "Texte", Texte.Jahreskalendertexte());
                b.CloseComponent();
            }
            // The button is rendered only when a parent has bound Uebertragen. A click sends the
            // calendar size as it is at that moment.
            if (Uebertragen.HasDelegate)
            {
                b.OpenElement(34, "div");
                b.AddAttribute(35, "class", "epos-zeilenknoepfe epos-kalb-uebertragen");
                b.OpenElement(36, "button");
                b.AddAttribute(37, "type", "button");
                b.AddAttribute(38, "class", "epos-knopf epos-kalb-uebertragen-knopf");
                b.AddAttribute(39, "title", UebertragenHinweis);
                b.AddAttribute(40, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebertragen.InvokeAsync(_jkGroesse)));
                b.AddContent(41, UebertragenText);
                b.CloseElement();
                b.CloseElement();
            }
            if (Bereichsform)
            {
                // In the compact layout the cards sit in a collapsible group, with the short form
                // from Kartenkurzfassung passed as Zusatz.
                b.OpenComponent<Klappgruppe>(42);
                b.AddComponentParameter(43, "Titel", Texte.LabelJkKlappeKarten);
                b.AddComponentParameter(44, "Zusatz", Kartenkurzfassung(a));
                b.AddComponentParameter(45, "Klasse", "epos-kalb-kartenklappe");
                b.AddComponentParameter(46, "Offen", _kartenOffen);
                b.AddComponentParameter(47, "OffenChanged",
                    EventCallback.Factory.Create<bool>(this, o => _kartenOffen = o));
                b.AddComponentParameter(48, "ChildContent", (RenderFragment)(b2 =>
                {
                    b2.AddContent(49, Karten(a));
                }));
                b.CloseComponent();
            }
            else
            {
                b.AddContent(50, Karten(a));
            }
            // Closes the calendar section. The cards lie inside it and the main area follows
            // outside it.
            b.CloseElement();
            // Einzelheiten is rendered only in this branch; the expanded layout shows Hauptbereich
            // alone. The group's open state comes from EinzelnOffen and is reported to
            // EinzelnOffenChanged rather than kept in a field, unlike the cards group.
            if (Bereichsform)
            {
                b.OpenComponent<Klappgruppe>(51);
                b.AddComponentParameter(52, "Titel", Texte.LabelJkKlappeEinzeln);
                b.AddComponentParameter(53, "Klasse", "epos-kalb-einzelnklappe");
                b.AddComponentParameter(54, "Offen", EinzelnOffen);
                b.AddComponentParameter(55, "OffenChanged",
                    EventCallback.Factory.Create<bool>(this, EinzelnOffenChanged));
                b.AddComponentParameter(56, "ChildContent", (RenderFragment)(b2 =>
                {
                    b2.AddContent(57, Hauptbereich(a));
                    // Inserts literal whitespace between the main area and Einzelheiten.
                    b2.AddMarkupContent(58, "\r\n                ");
                    b2.AddContent(59, Einzelheiten);
                }));
                b.CloseComponent();
            }
            else
            {
                b.AddContent(60, Hauptbereich(a));
            }
        }
        b.CloseElement();
    }
}
