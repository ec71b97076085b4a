// Die Trennlinien: waagrecht über dem unteren Teil eines Teilbereichs (anmelden/masse/abmelden,
// Rückruf Gezogen(hoehe)) und senkrecht als Spaltentrenner (spalteAnmelden/spaltenmasse/
// spalteAbmelden, Rückruf Gezogen(breite, max)).

const angemeldet = new WeakMap();

// Zieht mit der Maus am Griff; jede Bewegung geht an bewegt, das Loslassen an fertig.
function ziehbar(griff, bewegt, fertig) {
    const unten = (e) => {
        if (e.button !== 0) return;
        e.preventDefault();
        griff.setPointerCapture(e.pointerId);
        const weiter = (m) => bewegt(m);
        const los = (m) => {
            griff.removeEventListener('pointermove', weiter);
            griff.removeEventListener('pointerup', los);
            griff.removeEventListener('pointercancel', los);
            fertig(m);
        };
        griff.addEventListener('pointermove', weiter);
        griff.addEventListener('pointerup', los);
        griff.addEventListener('pointercancel', los);
    };
    griff.addEventListener('pointerdown', unten);
    return () => griff.removeEventListener('pointerdown', unten);
}

function klemmen(wert, min, max) {
    return Math.round(Math.max(min, Math.min(Math.max(min, max), wert)));
}

// Die Trennlinie vor dem unteren Teil (ein früheres Geschwister mit der Klasse epos-trennlinie).
function linieVor(unten) {
    let el = unten.previousElementSibling;
    while (el && !el.classList.contains('epos-trennlinie')) el = el.previousElementSibling;
    return el;
}

export function masse(unten) {
    const min = parseInt(unten.getAttribute('data-min') || '0', 10) || 0;
    const rahmen = unten.parentElement ? unten.parentElement.clientHeight : 0;
    return { hoehe: Math.round(unten.getBoundingClientRect().height), min: min, max: Math.max(min, rahmen - min) };
}

export function anmelden(unten, netz) {
    if (!unten || angemeldet.has(unten)) return;
    const linie = linieVor(unten);
    if (!linie) return;
    const hoehe = (e) => {
        const m = masse(unten);
        return klemmen(unten.getBoundingClientRect().bottom - e.clientY, m.min, m.max);
    };
    const loesen = ziehbar(linie,
        (e) => { unten.style.height = hoehe(e) + 'px'; },
        (e) => { netz.invokeMethodAsync('Gezogen', hoehe(e)); });
    angemeldet.set(unten, loesen);
}

export function abmelden(unten) {
    const loesen = unten && angemeldet.get(unten);
    if (loesen) { loesen(); angemeldet.delete(unten); }
}

// Die rechte Spalte neben dem Griff: ihre Breite und die Grenzen aus den Datenattributen.
export function spaltenmasse(griff) {
    const gitter = griff.parentElement;
    if (!gitter) return null;
    const minLinks = parseInt(griff.getAttribute('data-min-links') || '0', 10) || 0;
    const minRechts = parseInt(griff.getAttribute('data-min-rechts') || '0', 10) || 0;
    const g = gitter.getBoundingClientRect();
    const h = griff.getBoundingClientRect();
    return { breite: Math.round(g.right - h.right), min: minRechts, max: Math.max(minRechts, Math.round(g.width - minLinks - h.width)) };
}

export function spalteAnmelden(griff, netz) {
    if (!griff || angemeldet.has(griff)) return;
    const variable = griff.getAttribute('data-variable') || '--epos-spaltentrenner-breite';
    const breite = (e) => {
        const m = spaltenmasse(griff);
        const g = griff.parentElement.getBoundingClientRect();
        return { breite: klemmen(g.right - e.clientX - griff.getBoundingClientRect().width / 2, m.min, m.max), max: m.max };
    };
    const loesen = ziehbar(griff,
        (e) => { griff.parentElement.style.setProperty(variable, breite(e).breite + 'px'); },
        (e) => { const b = breite(e); netz.invokeMethodAsync('Gezogen', b.breite, b.max); });
    angemeldet.set(griff, loesen);
}

export function spalteAbmelden(griff) {
    abmelden(griff);
}
