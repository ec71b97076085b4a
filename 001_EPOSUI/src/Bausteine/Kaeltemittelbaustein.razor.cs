using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Das Kältemittel eines Geräts aus dem Kältemittelkatalog: Klartext und GWP des gewählten
    /// Eintrags, darunter eine Knopfreihe mit den Kürzeln des Katalogs und „keins“ zur Schnellwahl.
    /// </summary>
    public class Kaeltemittelbaustein : ComponentBase
    {
        /// <summary>Die Komponente der Knopfreihe (Parameter wie <see cref="Tastenfolge"/>)</summary>
        [Parameter] public Type Tastenbaustein { get; set; } = typeof(Tastenfolge);

        /// <summary>Der Kältemittelkatalog</summary>
        [Parameter] public IReadOnlyList<KaeltemittelListeneintrag> Liste { get; set; } =
            Array.Empty<KaeltemittelListeneintrag>();

        /// <summary>Das Kürzel des Geräts (Freitext)</summary>
        [Parameter] public string Code { get; set; } = "";

        /// <summary>Übernimmt ein Kürzel aus dem Katalog</summary>
        [Parameter] public Action<string>? Gewaehlt { get; set; }

        /// <summary>Leert das Kältemittel</summary>
        [Parameter] public Action? Leeren { get; set; }

        /// <summary>Liest den GWP des Geräts</summary>
        [Parameter] public Func<double?>? GeraeteGwp { get; set; }

        /// <summary>Mit der Knopfreihe zur Schnellwahl</summary>
        [Parameter] public bool MitSchnellwahl { get; set; } = true;

        /// <summary>Ohne Bedienbarkeit nur lesen</summary>
        [Parameter] public bool Bedienbar { get; set; } = true;

        /// <summary>Tooltip der Knopfreihe</summary>
        [Parameter] public string Info { get; set; } = "";

        /// <summary>Öffnet den Baustein mit den Gaben des Aufrufers.</summary>
        public static void KaeltemittelBaustein(RenderTreeBuilder builder, Type tastenbaustein,
            IReadOnlyList<KaeltemittelListeneintrag> liste, string code, Action<string> gewaehlt,
            Action leeren, Func<double?> geraeteGwp, bool mitSchnellwahl, bool bedienbar, string info)
        {
            builder.OpenComponent<Kaeltemittelbaustein>(0);
            builder.AddComponentParameter(1, nameof(Tastenbaustein), tastenbaustein);
            builder.AddComponentParameter(2, nameof(Liste), liste);
            builder.AddComponentParameter(3, nameof(Code), code ?? "");
            builder.AddComponentParameter(4, nameof(Gewaehlt), gewaehlt);
            builder.AddComponentParameter(5, nameof(Leeren), leeren);
            builder.AddComponentParameter(6, nameof(GeraeteGwp), geraeteGwp);
            builder.AddComponentParameter(7, nameof(MitSchnellwahl), mitSchnellwahl);
            builder.AddComponentParameter(8, nameof(Bedienbar), bedienbar);
            builder.AddComponentParameter(9, nameof(Info), info);
            builder.CloseComponent();
        }

        /// <summary>
        /// The code as last chosen here; the parent does not re-render on a click, so the
        /// component keeps the new code until the next parameter set brings the stored one.
        /// </summary>
        private string _code = "";

        protected override void OnParametersSet() => _code = Code;

        private void BeiTaste(int platz)
        {
            // The places after the catalogue entries stand for "keins".
            if (platz < Liste.Count)
            {
                _code = Liste[platz].Code;
                Gewaehlt?.Invoke(_code);
            }
            else
            {
                _code = "";
                Leeren?.Invoke();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            KaeltemittelListeneintrag? e = KaeltemittelLesung.Eintrag(Liste, _code);
            // The catalogue GWP wins over the device GWP, as in KaeltemittelLesung.Zeilen.
            double? gwp = e?.Gwp ?? GeraeteGwp?.Invoke();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-kaeltemittel");
            if (e is not null || gwp is not null)
            {
                builder.OpenElement(2, "span");
                builder.AddAttribute(3, "class", "epos-herleitung");
                builder.AddContent(4, string.Join(" · ", new[]
                {
                    e?.Text ?? "",
                    gwp is double g
                        ? WindowsFormsApplication1.MyResource.Resource.KM_LBL_GWP + " "
                          + g.ToString("#,0.###", CultureInfo.CurrentCulture)
                        : "",
                }.Where(t => t.Length > 0)));
                builder.CloseElement();
            }

            if (MitSchnellwahl && Liste.Count > 0)
            {
                int? platz = KaeltemittelLesung.Platz(Liste, _code);
                var tasten = Liste.Select((k, i) => (k.Code, platz == i)).ToList();
                tasten.Add((WindowsFormsApplication1.MyResource.Resource.KM_KMT_KEINS, platz is null));
                builder.OpenComponent(5, Tastenbaustein);
                builder.AddComponentParameter(6, "Tasten", (IReadOnlyList<(string Text, bool Gedrueckt)>)tasten);
                builder.AddComponentParameter(7, "Gewaehlt", EventCallback.Factory.Create<int>(this, BeiTaste));
                builder.AddComponentParameter(8, "Bedienbar", Bedienbar);
                builder.AddComponentParameter(9, "Titel", Info);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
    }
}
