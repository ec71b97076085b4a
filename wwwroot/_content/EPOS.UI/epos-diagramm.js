// Das Diagramm (DiagrammSvg): Zoom mit dem Mausrad, Verschieben durch Ziehen, Bereichswahl mit dem
// Gummiband, der Zeiger unter der Maus und das Maß der Fläche. Die Datenfläche ist das Element
// mit data-voll („x0 0 breite höhe“, in Stützstellen); der Ausschnitt ist ihr viewBox.
// Rückrufe: ZoomGemeldet(stufe), FensterGemeldet(von, bis), ZeigerGemeldet(stelle|null),
// MassGemeldet(breite, höhe).

const zustaende = new WeakMap();

function daten(flaeche) { return flaeche.querySelector('[data-voll]'); }

function voll(svg) {
    const z = (svg.getAttribute('data-voll') || '').split(/\s+/).map(Number);
    return z.length === 4 && z.every(isFinite) ? { x: z[0], w: z[2] > 0 ? z[2] : 1, h: z[3] } : null;
}

function zeichnen(flaeche, z) {
    const svg = daten(flaeche);
    const v = svg && voll(svg);
    if (!v) return;
    const x = z.fenster ? z.fenster.x : v.x, w = z.fenster ? z.fenster.w : v.w;
    svg.setAttribute('viewBox', x + ' 0 ' + w + ' ' + v.h);
}

// Setzt den Ausschnitt, geklemmt auf die Daten und die kleinste Fensterbreite, und meldet ihn.
function fenster(flaeche, z, x, w, melden) {
    const svg = daten(flaeche);
    const v = svg && voll(svg);
    if (!v) return;
    const min = Math.max(1, parseFloat(flaeche.getAttribute('data-fenster-min')) || 1);
    w = Math.max(Math.min(min, v.w), Math.min(v.w, w));
    x = Math.max(v.x, Math.min(v.x + v.w - w, x));
    z.fenster = w >= v.w ? null : { x: x, w: w };
    zeichnen(flaeche, z);
    if (!melden || !z.netz) return;
    z.netz.invokeMethodAsync('ZoomGemeldet', v.w / w);
    z.netz.invokeMethodAsync('FensterGemeldet', Math.round(x), Math.round(x + w));
}

// Die Stelle in Stützstellen unter der Bildschirm-x-Koordinate.
function stelle(flaeche, z, clientX) {
    const svg = daten(flaeche);
    const v = svg && voll(svg);
    if (!v) return null;
    const r = svg.getBoundingClientRect();
    if (r.width <= 0) return null;
    const f = (clientX - r.left) / r.width;
    if (f < 0 || f > 1) return null;
    const x = z.fenster ? z.fenster.x : v.x, w = z.fenster ? z.fenster.w : v.w;
    return x + f * w;
}

function zustand(flaeche) {
    let z = zustaende.get(flaeche);
    if (!z) { z = { fenster: null, bereich: false, loesen: [], netz: null }; zustaende.set(flaeche, z); }
    return z;
}

export function binden(flaeche, netz) {
    if (!flaeche) return;
    const z = zustand(flaeche);
    z.loesen.forEach(f => f());
    z.loesen = [];
    z.netz = netz;
    z.fenster = null;

    const rad = (e) => {
        const s = stelle(flaeche, z, e.clientX);
        if (s == null) return;
        e.preventDefault();
        const v = voll(daten(flaeche));
        const x = z.fenster ? z.fenster.x : v.x, w = z.fenster ? z.fenster.w : v.w;
        const nw = w * (e.deltaY > 0 ? 1.25 : 0.8);
        fenster(flaeche, z, s - (s - x) * nw / w, nw, true);
    };

    let zeigerPlan = 0;
    const bewegt = (e) => {
        if (zeigerPlan) return;
        zeigerPlan = requestAnimationFrame(() => {
            zeigerPlan = 0;
            netz.invokeMethodAsync('ZeigerGemeldet', stelle(flaeche, z, e.clientX));
        });
    };
    const verlassen = () => netz.invokeMethodAsync('ZeigerGemeldet', null);

    // Ziehen: im Bereichsmodus ein Gummiband, das beim Loslassen den Ausschnitt setzt; sonst
    // verschiebt es einen gezoomten Ausschnitt.
    const unten = (e) => {
        if (e.button !== 0 || stelle(flaeche, z, e.clientX) == null) return;
        const start = e.clientX, s0 = stelle(flaeche, z, e.clientX), f0 = z.fenster;
        if (!z.bereich && !f0) return;
        flaeche.setPointerCapture(e.pointerId);
        const gummi = flaeche.querySelector('.epos-diagramm-gummi');
        const fr = flaeche.getBoundingClientRect();
        const weiter = (m) => {
            if (z.bereich) {
                if (!gummi) return;
                gummi.hidden = false;
                gummi.style.position = 'absolute';
                gummi.style.top = '0';
                gummi.style.bottom = '0';
                gummi.style.left = (Math.min(start, m.clientX) - fr.left) + 'px';
                gummi.style.width = Math.abs(m.clientX - start) + 'px';
            } else {
                const svg = daten(flaeche);
                const dx = (m.clientX - start) / svg.getBoundingClientRect().width * f0.w;
                fenster(flaeche, z, f0.x - dx, f0.w, false);
            }
        };
        const los = (m) => {
            flaeche.removeEventListener('pointermove', weiter);
            flaeche.removeEventListener('pointerup', los);
            if (gummi) gummi.hidden = true;
            if (z.bereich) {
                const s1 = stelle(flaeche, z, Math.max(fr.left, Math.min(fr.right, m.clientX)));
                if (s0 != null && s1 != null && Math.abs(m.clientX - start) > 3)
                    fenster(flaeche, z, Math.min(s0, s1), Math.abs(s1 - s0), true);
            } else if (z.fenster) {
                fenster(flaeche, z, z.fenster.x, z.fenster.w, true);
            }
        };
        flaeche.addEventListener('pointermove', weiter);
        flaeche.addEventListener('pointerup', los);
    };

    flaeche.addEventListener('wheel', rad, { passive: false });
    flaeche.addEventListener('pointermove', bewegt);
    flaeche.addEventListener('pointerleave', verlassen);
    flaeche.addEventListener('pointerdown', unten);
    z.loesen.push(() => {
        flaeche.removeEventListener('wheel', rad);
        flaeche.removeEventListener('pointermove', bewegt);
        flaeche.removeEventListener('pointerleave', verlassen);
        flaeche.removeEventListener('pointerdown', unten);
    });
}

// Meldet das Maß der Fläche bei jeder Änderung.
export function massBeobachten(flaeche, netz) {
    if (!flaeche) return;
    const z = zustand(flaeche);
    if (z.mass) z.mass.disconnect();
    let gemeldet = '';
    z.mass = new ResizeObserver(() => {
        const r = flaeche.getBoundingClientRect();
        const m = Math.round(r.width) + 'x' + Math.round(r.height);
        if (m === gemeldet) return;
        gemeldet = m;
        netz.invokeMethodAsync('MassGemeldet', Math.round(r.width), Math.round(r.height));
    });
    z.mass.observe(flaeche);
}

// Nach einem neuen Zeichnen desselben Bildes gilt der Ausschnitt weiter.
export function nachziehen(flaeche) {
    const z = flaeche && zustaende.get(flaeche);
    if (z) zeichnen(flaeche, z);
}

// Die Zeigertafel zeichnet hier die Komponente selbst: false.
export function zeigertafel(flaeche, reihen, zustand) {
    return false;
}

export function zuruecksetzen(flaeche) {
    if (!flaeche) return;
    const z = zustand(flaeche);
    z.fenster = null;
    zeichnen(flaeche, z);
}

export function fensterSetzen(flaeche, von, laenge) {
    if (!flaeche) return;
    fenster(flaeche, zustand(flaeche), von, laenge, true);
}

export function bereichsmodus(flaeche, an) {
    if (flaeche) zustand(flaeche).bereich = !!an;
}

export function loesen(flaeche) {
    const z = flaeche && zustaende.get(flaeche);
    if (!z) return;
    z.loesen.forEach(f => f());
    if (z.mass) z.mass.disconnect();
    zustaende.delete(flaeche);
}
