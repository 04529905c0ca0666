/*
 * stubs/winmm/winmm.c: stand-in of Windows' winmm.dll for ArrangePad under Mono on Linux.
 *
 * The build (stubs/winmm/winmm.targets) compiles it with gcc into libwinmm.so beside ArrangePad.dll,
 * where Mono finds it for DllImport("winmm.dll"); libWinmm.so, for DllImport("Winmm.dll"), is an
 * empty library that needs libwinmm.so, so both names reach this one device.
 * It is one MIDI output device with no sound, doing the work of a Windows device:
 *  - midiOutGetNumDevs / midiOutGetDevCaps: one device (id 0, or MIDI_MAPPER) with its caps.
 *  - midiOutOpen / midiStreamOpen, midiOutClose / midiStreamClose, midiOutReset, midiOutGetID:
 *    one client at a time (a second open gets MMSYSERR_ALLOCATED); MOM_OPEN / MOM_CLOSE callbacks.
 *  - every short message, and every event of a stream buffer when it is played, is appended with
 *    its time (ms since this library was loaded) to the file named by ARRANGEPAD_MIDI_LOG
 *    (nothing is written when it is unset).
 *  - stream buffers (midiOutPrepareHeader, midiStreamOut, midiOutUnprepareHeader) are played by a
 *    thread in time from the MIDIPROP_TIMEDIV / MIDIPROP_TEMPO properties and MEVT_TEMPO events;
 *    a played buffer gets MHDR_DONE and the MOM_DONE callback, MEVT_F_CALLBACK gives
 *    MOM_POSITIONCB, as Windows does. midiStreamPause / midiStreamRestart / midiStreamStop;
 *    stop, reset and close hand back the buffers not played yet (MHDR_DONE, MOM_DONE).
 *  - timeGetDevCaps, timeBeginPeriod, timeEndPeriod, timeSetEvent, timeKillEvent: each timer event
 *    has a thread that calls back at its period (or once).
 * Parameters are as wide as ArrangePad's DllImports pass them. Callbacks come from native threads.
 */
#include <pthread.h>
#include <stdarg.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_ALLOCATED 4
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define MIDIERR_UNPREPARED 64
#define MIDIERR_STILLPLAYING 65
#define TIMERR_NOERROR 0
#define TIMERR_NOCANDO 97
#define TIMERR_STRUCT 129

#define MIDI_MAPPER 0xFFFFFFFFu
#define CALLBACK_TYPEMASK 0x00070000u
#define CALLBACK_FUNCTION 0x00030000u
#define MOM_OPEN 0x3C7
#define MOM_CLOSE 0x3C8
#define MOM_DONE 0x3C9
#define MOM_POSITIONCB 0x3CA

#define MHDR_DONE 1
#define MHDR_PREPARED 2
#define MHDR_INQUEUE 4
#define MHDR_ISSTRM 8

#define MEVT_F_LONG 0x80000000u
#define MEVT_F_CALLBACK 0x40000000u
#define MEVT_SHORTMSG 0x00
#define MEVT_TEMPO 0x01
#define MEVT_NOP 0x02
#define MIDIPROP_SET 0x80000000u
#define MIDIPROP_GET 0x40000000u
#define MIDIPROP_TIMEDIV 1u
#define MIDIPROP_TEMPO 2u

#define TIME_PERIODIC 0x0001u
#define TIME_CALLBACK_EVENT 0x0030u

typedef void (*MIDICALLBACK)(void *h, uint32_t msg, uintptr_t inst, uintptr_t p1, uintptr_t p2);
typedef void (*TIMECALLBACK)(uint32_t id, uint32_t msg, uintptr_t user, uintptr_t p1, uintptr_t p2);

typedef struct midihdr {            /* MIDIHDR: fields up to dwOffset (the caller may leave out dwReserved) */
    char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    struct midihdr *lpNext;         /* reserved for the driver: the play queue */
    uintptr_t reserved;
    uint32_t dwOffset;
} MIDIHDR;

typedef struct {
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    char szPname[32];
    uint16_t wTechnology, wVoices, wNotes, wChannelMask;
    uint32_t dwSupport;
} MIDIOUTCAPS;

/* An open device handle. Handles are never freed, so a call on a closed one gets MMSYSERR_INVALHANDLE. */
typedef struct handle {
    struct handle *all;             /* every handle ever made */
    pthread_mutex_t m;
    pthread_cond_t cv;
    int open, stream, closing;
    uint32_t id;
    MIDICALLBACK cb;
    uintptr_t inst;
    /* stream */
    pthread_t player;
    MIDIHDR *head, *tail;           /* buffers queued, the head one playing */
    uint32_t off;                   /* offset of the next event in head */
    int paused;
    uint32_t timediv, tempo;
    uint64_t tick;                  /* stream position (ticks) of the last event played */
    double t_tick;                  /* its time (us) */
    double t_paused;
} handle;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static handle *g_all, *g_dev;       /* g_dev: the client holding the device */
static pthread_mutex_t g_log = PTHREAD_MUTEX_INITIALIZER;
static struct timespec g_t0;

static double now_us(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (t.tv_sec - g_t0.tv_sec) * 1e6 + (t.tv_nsec - g_t0.tv_nsec) / 1e3;
}

__attribute__((constructor)) static void init(void) { clock_gettime(CLOCK_MONOTONIC, &g_t0); }

static void logf_(const char *fmt, ...)
{
    const char *path = getenv("ARRANGEPAD_MIDI_LOG");
    if (path == NULL || *path == 0) return;
    pthread_mutex_lock(&g_log);
    FILE *f = fopen(path, "a");
    if (f != NULL) {
        va_list ap;
        va_start(ap, fmt);
        fprintf(f, "%10.3f ", now_us() / 1000);
        vfprintf(f, fmt, ap);
        fputc('\n', f);
        va_end(ap);
        fclose(f);
    }
    pthread_mutex_unlock(&g_log);
}

/* a short message as its bytes and what it means */
static void msg_text(char *s, size_t n, uint32_t msg)
{
    unsigned st = msg & 0xFF, d1 = (msg >> 8) & 0x7F, d2 = (msg >> 16) & 0x7F, ch = (st & 0x0F) + 1;
    switch (st & 0xF0) {
    case 0x80: snprintf(s, n, "%02X %02X %02X  note off  ch %u key %u vel %u", st, d1, d2, ch, d1, d2); break;
    case 0x90: snprintf(s, n, "%02X %02X %02X  note %s ch %u key %u vel %u", st, d1, d2, d2 ? "on " : "off", ch, d1, d2); break;
    case 0xA0: snprintf(s, n, "%02X %02X %02X  key pressure ch %u key %u value %u", st, d1, d2, ch, d1, d2); break;
    case 0xB0: snprintf(s, n, "%02X %02X %02X  control ch %u cc %u value %u", st, d1, d2, ch, d1, d2); break;
    case 0xC0: snprintf(s, n, "%02X %02X     program ch %u %u", st, d1, ch, d1); break;
    case 0xD0: snprintf(s, n, "%02X %02X     channel pressure ch %u value %u", st, d1, ch, d1); break;
    case 0xE0: snprintf(s, n, "%02X %02X %02X  pitch bend ch %u value %d", st, d1, d2, ch, (int)(d2 << 7 | d1) - 8192); break;
    default: snprintf(s, n, "%02X %02X %02X", st, (msg >> 8) & 0xFF, (msg >> 16) & 0xFF); break;
    }
}

/* the handle locked, or NULL if h is not an open handle */
static handle *lock_handle(void *h)
{
    handle *p;
    pthread_mutex_lock(&g_lock);
    for (p = g_all; p != NULL && p != h; p = p->all) {}
    pthread_mutex_unlock(&g_lock);
    if (p == NULL) return NULL;
    pthread_mutex_lock(&p->m);
    if (!p->open) {
        pthread_mutex_unlock(&p->m);
        return NULL;
    }
    return p;
}

static void callback(handle *p, uint32_t msg, uintptr_t p1)
{
    if (p->cb != NULL) p->cb(p, msg, p->inst, p1, 0);
}

uint32_t midiOutGetNumDevs(void) { return 1; }

uint32_t midiOutGetDevCaps(uint32_t uDeviceID, MIDIOUTCAPS *caps, uint32_t cb)
{
    if (uDeviceID != 0 && uDeviceID != MIDI_MAPPER) return MMSYSERR_BADDEVICEID;
    if (caps == NULL) return MMSYSERR_INVALPARAM;
    MIDIOUTCAPS c = { 0xFFFF, 1, 0x0100, "ArrangePad MIDI stand-in", 7 /* MOD_SWSYNTH */, 32, 32, 0xFFFF, 8 /* MIDICAPS_STREAM */ };
    memcpy(caps, &c, cb < sizeof c ? cb : sizeof c);
    return MMSYSERR_NOERROR;
}

static void *play(void *arg);

static uint32_t open_(void **lph, uint32_t id, void *cb, uintptr_t inst, uint32_t flags, int stream)
{
    if (lph == NULL) return MMSYSERR_INVALPARAM;
    *lph = NULL;
    if (id != 0 && id != MIDI_MAPPER) return MMSYSERR_BADDEVICEID;
    handle *p = calloc(1, sizeof *p);
    if (p == NULL) return MMSYSERR_NOMEM;
    pthread_condattr_t ca;
    pthread_condattr_init(&ca);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    pthread_cond_init(&p->cv, &ca);
    pthread_mutex_init(&p->m, NULL);
    p->id = id;
    p->cb = (flags & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION ? (MIDICALLBACK)cb : NULL;
    p->inst = inst;
    p->stream = stream;
    p->paused = 1;                  /* a stream opens paused */
    p->timediv = 96;
    p->tempo = 500000;
    pthread_mutex_lock(&g_lock);
    if (g_dev != NULL) {
        pthread_mutex_unlock(&g_lock);
        free(p);
        return MMSYSERR_ALLOCATED;
    }
    if (stream && pthread_create(&p->player, NULL, play, p) != 0) {
        pthread_mutex_unlock(&g_lock);
        free(p);
        return MMSYSERR_NOMEM;
    }
    p->open = 1;
    p->all = g_all;
    g_all = g_dev = p;
    pthread_mutex_unlock(&g_lock);
    logf_("open    device %d%s", (int)id, stream ? " (stream)" : "");
    *lph = p;
    callback(p, MOM_OPEN, 0);
    return MMSYSERR_NOERROR;
}

uint32_t midiOutOpen(void **lph, uint32_t uDeviceID, void *cb, uint32_t inst, uint32_t flags)
{
    return open_(lph, uDeviceID, cb, inst, flags, 0);
}

uint32_t midiStreamOpen(void **lph, uint32_t *puDeviceID, uint32_t cMidi, void *cb, uint32_t inst, uint32_t flags)
{
    if (puDeviceID == NULL || cMidi != 1) return MMSYSERR_INVALPARAM;
    return open_(lph, *puDeviceID, cb, inst, flags, 1);
}

uint32_t midiOutGetID(void *h, uint32_t *puDeviceID)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    if (puDeviceID != NULL) *puDeviceID = p->id;
    pthread_mutex_unlock(&p->m);
    return puDeviceID != NULL ? MMSYSERR_NOERROR : MMSYSERR_INVALPARAM;
}

uint32_t midiOutShortMsg(void *h, uint32_t msg)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    char s[96];
    msg_text(s, sizeof s, msg);
    logf_("short   %s", s);
    pthread_mutex_unlock(&p->m);
    return MMSYSERR_NOERROR;
}

/* Stops the stream and hands back (MHDR_DONE, MOM_DONE) the buffers not played yet. Called locked; unlocks. */
static void stop_locked(handle *p)
{
    MIDIHDR *hdr = p->head;
    p->head = p->tail = NULL;
    p->off = 0;
    p->paused = 1;
    p->tick = 0;
    p->t_paused = p->t_tick = now_us();
    for (MIDIHDR *q = hdr; q != NULL; q = q->lpNext) q->dwFlags = (q->dwFlags & ~MHDR_INQUEUE) | MHDR_DONE;
    pthread_cond_broadcast(&p->cv);
    pthread_mutex_unlock(&p->m);
    while (hdr != NULL) {
        MIDIHDR *next = hdr->lpNext;
        callback(p, MOM_DONE, (uintptr_t)hdr);
        hdr = next;
    }
}

uint32_t midiOutReset(void *h)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    logf_("reset   all notes off");
    stop_locked(p);
    return MMSYSERR_NOERROR;
}

uint32_t midiStreamStop(void *h)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    if (!p->stream) {
        pthread_mutex_unlock(&p->m);
        return MMSYSERR_INVALHANDLE;
    }
    logf_("stop");
    stop_locked(p);
    return MMSYSERR_NOERROR;
}

static uint32_t close_(void *h, int stream)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    if (p->stream != stream) {
        pthread_mutex_unlock(&p->m);
        return MMSYSERR_INVALHANDLE;
    }
    stop_locked(p);
    pthread_mutex_lock(&p->m);
    p->open = 0;
    p->closing = 1;
    pthread_cond_broadcast(&p->cv);
    pthread_mutex_unlock(&p->m);
    if (stream) pthread_detach(p->player);    /* not waited for: its callback may be waiting for this thread */
    pthread_mutex_lock(&g_lock);
    if (g_dev == p) g_dev = NULL;
    pthread_mutex_unlock(&g_lock);
    logf_("close");
    callback(p, MOM_CLOSE, 0);
    return MMSYSERR_NOERROR;
}

uint32_t midiOutClose(void *h) { return close_(h, 0); }
uint32_t midiStreamClose(void *h) { return close_(h, 1); }

uint32_t midiOutPrepareHeader(void *h, MIDIHDR *hdr, uint32_t cb)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    uint32_t rc = MMSYSERR_NOERROR;
    if (hdr == NULL || cb < offsetof(MIDIHDR, dwOffset) || hdr->lpData == NULL) rc = MMSYSERR_INVALPARAM;
    else if (!(hdr->dwFlags & MHDR_PREPARED)) hdr->dwFlags = (hdr->dwFlags | MHDR_PREPARED) & ~(MHDR_DONE | MHDR_INQUEUE);
    pthread_mutex_unlock(&p->m);
    return rc;
}

uint32_t midiOutUnprepareHeader(void *h, MIDIHDR *hdr, uint32_t cb)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    uint32_t rc = MMSYSERR_NOERROR;
    if (hdr == NULL || cb < offsetof(MIDIHDR, dwOffset)) rc = MMSYSERR_INVALPARAM;
    else if (hdr->dwFlags & MHDR_INQUEUE) rc = MIDIERR_STILLPLAYING;
    else hdr->dwFlags &= ~MHDR_PREPARED;
    pthread_mutex_unlock(&p->m);
    return rc;
}

uint32_t midiStreamOut(void *h, MIDIHDR *hdr, uint32_t cb)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    uint32_t rc = MMSYSERR_NOERROR;
    if (!p->stream) rc = MMSYSERR_INVALHANDLE;
    else if (hdr == NULL || cb < offsetof(MIDIHDR, dwOffset) || hdr->dwBytesRecorded > hdr->dwBufferLength) rc = MMSYSERR_INVALPARAM;
    else if (!(hdr->dwFlags & MHDR_PREPARED)) rc = MIDIERR_UNPREPARED;
    else if (hdr->dwFlags & MHDR_INQUEUE) rc = MIDIERR_STILLPLAYING;
    else {
        hdr->dwFlags = (hdr->dwFlags & ~MHDR_DONE) | MHDR_INQUEUE | MHDR_ISSTRM;
        hdr->lpNext = NULL;
        if (p->tail != NULL) p->tail->lpNext = hdr;
        else p->head = hdr;
        p->tail = hdr;
        pthread_cond_broadcast(&p->cv);
    }
    pthread_mutex_unlock(&p->m);
    return rc;
}

uint32_t midiStreamProperty(void *h, uint32_t *prop, uint32_t flags)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    uint32_t rc = MMSYSERR_NOERROR, which = flags & ~(MIDIPROP_SET | MIDIPROP_GET);
    uint32_t *val = which == MIDIPROP_TIMEDIV ? &p->timediv : which == MIDIPROP_TEMPO ? &p->tempo : NULL;
    if (!p->stream) rc = MMSYSERR_INVALHANDLE;
    else if (val == NULL || prop == NULL || prop[0] != 8 || !(flags & MIDIPROP_SET) == !(flags & MIDIPROP_GET)) rc = MMSYSERR_INVALPARAM;
    else if (flags & MIDIPROP_GET) prop[1] = *val;
    else if (which == MIDIPROP_TIMEDIV && (prop[1] & 0x7FFF) == 0) rc = MMSYSERR_INVALPARAM;
    else {
        *val = prop[1];
        logf_("stream  %s %u", which == MIDIPROP_TEMPO ? "tempo" : "time division", prop[1]);
        pthread_cond_broadcast(&p->cv);
    }
    pthread_mutex_unlock(&p->m);
    return rc;
}

uint32_t midiStreamRestart(void *h)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    if (!p->stream) {
        pthread_mutex_unlock(&p->m);
        return MMSYSERR_INVALHANDLE;
    }
    if (p->paused) {
        p->t_tick += now_us() - p->t_paused;
        p->paused = 0;
        logf_("restart");
        pthread_cond_broadcast(&p->cv);
    }
    pthread_mutex_unlock(&p->m);
    return MMSYSERR_NOERROR;
}

uint32_t midiStreamPause(void *h)
{
    handle *p = lock_handle(h);
    if (p == NULL) return MMSYSERR_INVALHANDLE;
    if (!p->stream) {
        pthread_mutex_unlock(&p->m);
        return MMSYSERR_INVALHANDLE;
    }
    if (!p->paused) {
        p->paused = 1;
        p->t_paused = now_us();
        logf_("pause");
        pthread_cond_broadcast(&p->cv);
    }
    pthread_mutex_unlock(&p->m);
    return MMSYSERR_NOERROR;
}

static double us_per_tick(handle *p)
{
    if (p->timediv & 0x8000) {      /* SMPTE: -frames per second, ticks per frame */
        int fps = -(int8_t)(p->timediv >> 8);
        return 1e6 / ((fps == 29 ? 29.97 : fps) * (p->timediv & 0xFF));
    }
    return (double)p->tempo / p->timediv;
}

static void wait_until(handle *p, double t_us)
{
    struct timespec ts;
    double s = g_t0.tv_sec + (g_t0.tv_nsec + t_us * 1e3) / 1e9;
    ts.tv_sec = (time_t)s;
    ts.tv_nsec = (long)((s - ts.tv_sec) * 1e9);
    pthread_cond_timedwait(&p->cv, &p->m, &ts);
}

/* the stream's player thread: plays the queued buffers event by event in time */
static void *play(void *arg)
{
    handle *p = arg;
    pthread_mutex_lock(&p->m);
    while (!p->closing) {
        MIDIHDR *hdr = p->head;
        if (p->paused || hdr == NULL) {
            pthread_cond_wait(&p->cv, &p->m);
            continue;
        }
        if (p->off + 12 > hdr->dwBytesRecorded) {       /* buffer played out */
            p->head = hdr->lpNext;
            if (p->head == NULL) p->tail = NULL;
            p->off = 0;
            hdr->dwFlags = (hdr->dwFlags & ~MHDR_INQUEUE) | MHDR_DONE;
            logf_("stream  buffer done");
            pthread_mutex_unlock(&p->m);
            callback(p, MOM_DONE, (uintptr_t)hdr);
            pthread_mutex_lock(&p->m);
            continue;
        }
        const uint32_t *ev = (const uint32_t *)(hdr->lpData + p->off);     /* dwDeltaTime, dwStreamID, dwEvent */
        double due = p->t_tick + ev[0] * us_per_tick(p);
        if (now_us() < due) {
            wait_until(p, due);
            continue;
        }
        uint32_t e = ev[2], off = p->off;
        p->t_tick = due;
        p->tick += ev[0];
        p->off += 12;
        if (e & MEVT_F_LONG) {
            uint32_t len = e & 0xFFFFFF;
            char s[64 * 3 + 1] = "";
            for (uint32_t i = 0; i < len && i < 64 && p->off + i < hdr->dwBytesRecorded; i++)
                sprintf(s + 3 * i, "%02X ", (unsigned char)hdr->lpData[p->off + i]);
            logf_("stream  tick %llu  long %02X, %u bytes: %s", (unsigned long long)p->tick, (e >> 24) & 0x3F, len, s);
            p->off += (len + 3) & ~3u;
        } else if (((e >> 24) & 0x3F) == MEVT_TEMPO) {
            p->tempo = e & 0xFFFFFF;
            logf_("stream  tick %llu  tempo %u", (unsigned long long)p->tick, p->tempo);
        } else if (((e >> 24) & 0x3F) == MEVT_SHORTMSG) {
            char s[96];
            msg_text(s, sizeof s, e & 0xFFFFFF);
            logf_("stream  tick %llu  %s", (unsigned long long)p->tick, s);
        } else {
            logf_("stream  tick %llu  nop", (unsigned long long)p->tick);
        }
        if (e & MEVT_F_CALLBACK) {
            hdr->dwOffset = off;
            pthread_mutex_unlock(&p->m);
            callback(p, MOM_POSITIONCB, (uintptr_t)hdr);
            pthread_mutex_lock(&p->m);
        }
    }
    pthread_mutex_unlock(&p->m);
    return NULL;
}

/* ---- multimedia timer ---- */

typedef struct timer {
    struct timer *next;
    uint32_t id, delay, periodic, killed;
    TIMECALLBACK proc;
    uintptr_t user;
    pthread_cond_t cv;
} timer;

static pthread_mutex_t g_tlock = PTHREAD_MUTEX_INITIALIZER;
static timer *g_timers;
static uint32_t g_next_id = 1;

typedef struct { uint32_t wPeriodMin, wPeriodMax; } TIMECAPS;

uint32_t timeGetDevCaps(TIMECAPS *ptc, uint32_t cb)
{
    if (ptc == NULL || cb < sizeof *ptc) return TIMERR_STRUCT;
    ptc->wPeriodMin = 1;
    ptc->wPeriodMax = 1000000;
    return TIMERR_NOERROR;
}

uint32_t timeBeginPeriod(uint32_t uPeriod) { return uPeriod < 1 || uPeriod > 1000000 ? TIMERR_NOCANDO : TIMERR_NOERROR; }
uint32_t timeEndPeriod(uint32_t uPeriod) { return uPeriod < 1 || uPeriod > 1000000 ? TIMERR_NOCANDO : TIMERR_NOERROR; }

static void *tick(void *arg)
{
    timer *t = arg;
    struct timespec due;
    clock_gettime(CLOCK_MONOTONIC, &due);
    pthread_mutex_lock(&g_tlock);
    for (;;) {
        due.tv_nsec += (long)t->delay * 1000000;
        due.tv_sec += due.tv_nsec / 1000000000;
        due.tv_nsec %= 1000000000;
        while (!t->killed && pthread_cond_timedwait(&t->cv, &g_tlock, &due) == 0) {}
        if (t->killed) break;
        pthread_mutex_unlock(&g_tlock);
        t->proc(t->id, 0, t->user, 0, 0);
        pthread_mutex_lock(&g_tlock);
        if (!t->periodic) break;
    }
    for (timer **pp = &g_timers; *pp != NULL; pp = &(*pp)->next)
        if (*pp == t) {
            *pp = t->next;
            break;
        }
    pthread_mutex_unlock(&g_tlock);
    pthread_cond_destroy(&t->cv);
    free(t);
    return NULL;
}

uint32_t timeSetEvent(uint32_t uDelay, uint32_t uResolution, void *proc, uint32_t dwUser, uint32_t fuEvent)
{
    (void)uResolution;
    if (uDelay < 1 || uDelay > 1000000 || proc == NULL || (fuEvent & TIME_CALLBACK_EVENT)) return 0;
    timer *t = calloc(1, sizeof *t);
    if (t == NULL) return 0;
    pthread_condattr_t ca;
    pthread_condattr_init(&ca);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    pthread_cond_init(&t->cv, &ca);
    t->delay = uDelay;
    t->periodic = fuEvent & TIME_PERIODIC;
    t->proc = (TIMECALLBACK)proc;
    t->user = dwUser;
    pthread_mutex_lock(&g_tlock);
    t->id = g_next_id++;
    if (g_next_id == 0) g_next_id = 1;
    pthread_t th;
    pthread_attr_t a;
    pthread_attr_init(&a);
    pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
    if (pthread_create(&th, &a, tick, t) != 0) {
        pthread_mutex_unlock(&g_tlock);
        free(t);
        return 0;
    }
    t->next = g_timers;
    g_timers = t;
    uint32_t id = t->id;
    pthread_mutex_unlock(&g_tlock);
    return id;
}

/* Kills a timer event; its thread ends after the callback it may be running (it can be called from it). */
uint32_t timeKillEvent(uint32_t uTimerID)
{
    uint32_t rc = MMSYSERR_INVALPARAM;
    pthread_mutex_lock(&g_tlock);
    for (timer *t = g_timers; t != NULL; t = t->next)
        if (t->id == uTimerID && !t->killed) {
            t->killed = 1;
            pthread_cond_signal(&t->cv);
            rc = TIMERR_NOERROR;
        }
    pthread_mutex_unlock(&g_tlock);
    return rc;
}
