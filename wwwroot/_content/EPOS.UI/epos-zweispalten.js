// Die Zweispaltenauswahl: der Trenner zwischen Projekt (oben) und Katalog (unten) setzt die Höhe
// des oberen Bereichs (Rückruf TrennerGezogen), die Tasten der Listen gehen an ListenTaste
// (Enter, Entf, Strg+A als „Alle“), Escape im offenen Satz an SatzSchliessen.

const angemeldet = new WeakMap();

function oben(wurzel) { return wurzel.querySelector('.epos-zweispalten-spalte--oben'); }

export function masse(wurzel) {
    const o = oben(wurzel);
    const t = wurzel.querySelector('.epos-zweispalten-trenner');
    const rahmen = wurzel.clientHeight - (t ? t.getBoundingClientRect().height : 0);
    return { hoehe: o ? Math.round(o.getBoundingClientRect().height) : 0, min: 0, max: Math.max(0, Math.round(rahmen)) };
}

export function anmelden(wurzel, netz) {
    if (!wurzel || angemeldet.has(wurzel)) return;
    const loesen = [];
    const trenner = wurzel.querySelector('.epos-zweispalten-trenner');
    if (trenner) {
        const hoehe = (e) => { const o = oben(wurzel); return o ? Math.round(Math.max(0, e.clientY - o.getBoundingClientRect().top)) : 0; };
        const unten = (e) => {
            if (e.button !== 0) return;
            e.preventDefault();
            trenner.setPointerCapture(e.pointerId);
            const weiter = (m) => { const o = oben(wurzel); if (o) o.style.height = hoehe(m) + 'px'; };
            const los = (m) => {
                trenner.removeEventListener('pointermove', weiter);
                trenner.removeEventListener('pointerup', los);
                netz.invokeMethodAsync('TrennerGezogen', hoehe(m));
            };
            trenner.addEventListener('pointermove', weiter);
            trenner.addEventListener('pointerup', los);
        };
        trenner.addEventListener('pointerdown', unten);
        loesen.push(() => trenner.removeEventListener('pointerdown', unten));
    }
    const taste = (e) => {
        const ziel = e.target;
        if (e.key === 'Escape' && ziel.closest && ziel.closest('.epos-zweispalten-satz')) {
            e.preventDefault();
            netz.invokeMethodAsync('SatzSchliessen');
            return;
        }
        const bereich = ziel.closest && ziel.closest('.epos-zweispalten-bereich');
        if (!bereich || /^(INPUT|TEXTAREA|SELECT|BUTTON)$/.test(ziel.tagName)) return;
        const name = bereich.classList.contains('epos-zweispalten-bereich--katalog') ? 'Katalog' : 'Projekt';
        let t = null;
        if (e.key === 'Enter') t = 'Enter';
        else if (e.key === 'Delete') t = 'Entf';
        else if ((e.ctrlKey || e.metaKey) && (e.key === 'a' || e.key === 'A')) t = 'Alle';
        if (!t) return;
        e.preventDefault();
        netz.invokeMethodAsync('ListenTaste', name, t);
    };
    wurzel.addEventListener('keydown', taste);
    loesen.push(() => wurzel.removeEventListener('keydown', taste));
    angemeldet.set(wurzel, () => loesen.forEach(f => f()));
}

export function abmelden(wurzel) {
    const l = wurzel && angemeldet.get(wurzel);
    if (l) { l(); angemeldet.delete(wurzel); }
}
