/* Stands in for winmm.dll (Windows multimedia) under Mono: one in-memory mixer for Mixer.cs and PlaySound for
   WAVSounds.cs, which prints what it would play. The structs are laid out as C# marshals Mixer.cs's on 64-bit. */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct { int cbStruct, dwDestination, dwSource, dwLineID, fdwLine, dwUser; unsigned dwComponentType;
	int cChannels, cConnections, cControls; char szShortName[16], szName[64]; int dwType, dwDeviceID;
	uint16_t wMid, wPid; int vDriverVersion; char szPname[32]; } MIXERLINE;
typedef struct { int cbStruct, dwControlID, dwControlType, fdwControl, cMultipleItems; char szShortName[16], szName[64];
	int lMinimum, lMaximum, reserved[10]; } MIXERCONTROL;
typedef struct { int cbStruct, dwLineID, dwControl, cControls, cbmxctrl; MIXERCONTROL *pamxctrl; } MIXERLINECONTROLS;
typedef struct { int cbStruct, dwControlID, cChannels, item, cbDetails; char *paDetails; } MIXERCONTROLDETAILS;
typedef struct { int dwParam1, dwParam2; char szName[64]; } LISTTEXT;

enum { INVALHANDLE = 5, INVALFLAG = 10, INVALPARAM = 11, INVALLINE = 1024, INVALCONTROL = 1025, HMX = 0x4D58 };

/* Destinations Speakers (4) and Wave In (7); sources wave out (0x1008), line in (0x1002), microphone (0x1003). */
static const struct { int id, src; unsigned type; const char *name; } lines[] = {
	{ 0x00000, -1, 4, "Speakers" }, { 0x10000, 0, 0x1008, "Wave" }, { 0x20000, 1, 0x1003, "Microphone" },
	{ 0x00001, -1, 7, "Wave In" }, { 0x10001, 0, 0x1002, "Line In" }, { 0x20001, 1, 0x1003, "Microphone" } };
/* The MUX lists the Wave In sources (lines 4 and 5); line in is selected at first. */
static struct { int id, line, type, max, items; const char *name; int v[2]; } ctls[] = {
	{ 1, 0x10000, 0x50030001, 65535, 0, "Wave Volume", { 49152 } },
	{ 2, 0x20000, 0x20010002, 1, 0, "Microphone Mute", { 0 } },
	{ 3, 0x00001, 0x70010001, 1, 2, "Recording Source", { 1, 0 } },
	{ 4, 0x20001, 0x50030001, 65535, 0, "Recording Volume", { 32768 } } };
#define N(a) (int)(sizeof a / sizeof *a)

int mixerGetNumDevs(void) { return 1; }
int mixerOpen(int *ph, int id, int cb, int inst, int f) { if (id) return 2; *ph = HMX; return 0; }
int mixerClose(int h) { return h == HMX ? 0 : INVALHANDLE; }

/* The handle or device 0 (Mixer.cs passes its handle without MIXER_OBJECTF_HMIXER in places). */
static int bad(int h) { return h != HMX && h != 0; }

/* MIXER_GETLINEINFOF_LINEID (2) or COMPONENTTYPE (3), the two Mixer.cs uses. */
int mixerGetLineInfo(int h, MIXERLINE *ml, unsigned f)
{
	int i, j;
	if (bad(h)) return INVALHANDLE;
	if (!ml || ml->cbStruct < (int)sizeof *ml) return INVALPARAM;
	if ((f & 15) != 2 && (f & 15) != 3) return INVALFLAG;
	for (i = 0; i < N(lines); i++)
		if ((f & 15) == 2 ? lines[i].id == ml->dwLineID : lines[i].type == ml->dwComponentType) {
			memset(&ml->dwDestination, 0, sizeof *ml - sizeof(int));
			ml->dwDestination = lines[i].id & 1; ml->dwSource = lines[i].src < 0 ? 0 : lines[i].src;
			ml->dwLineID = lines[i].id; ml->fdwLine = lines[i].src < 0 ? 1 : (int)0x80000001;
			ml->dwComponentType = lines[i].type; ml->cChannels = 1; ml->cConnections = lines[i].src < 0 ? 2 : 0;
			for (j = 0; j < N(ctls); j++) ml->cControls += ctls[j].line == lines[i].id;
			strncpy(ml->szShortName, lines[i].name, 15); strncpy(ml->szName, lines[i].name, 63);
			strcpy(ml->szPname, "Stand-in Mixer");
			return 0;
		}
	return INVALLINE;
}

/* MIXER_GETLINECONTROLSF_ONEBYTYPE (2), the one Mixer.cs uses. */
int mixerGetLineControls(int h, MIXERLINECONTROLS *c, unsigned f)
{
	int j;
	MIXERCONTROL *m;
	if (bad(h)) return INVALHANDLE;
	if (!c || c->cbStruct < (int)sizeof *c || c->cbmxctrl < (int)sizeof *m || !(m = c->pamxctrl)) return INVALPARAM;
	if ((f & 15) != 2) return INVALFLAG;
	for (j = 0; j < N(ctls); j++)
		if (ctls[j].line == c->dwLineID && ctls[j].type == c->dwControl) {
			memset(m, 0, sizeof *m);
			m->cbStruct = sizeof *m; m->dwControlID = ctls[j].id; m->dwControlType = ctls[j].type;
			m->fdwControl = ctls[j].items ? 3 : 0; m->cMultipleItems = ctls[j].items; m->lMaximum = ctls[j].max;
			strncpy(m->szShortName, ctls[j].name, 15); strncpy(m->szName, ctls[j].name, 63);
			return 0;
		}
	return INVALCONTROL;
}

/* The control of a details request after the checks; -1 with *err set otherwise. */
static int detctl(int h, MIXERCONTROLDETAILS *d, int *err)
{
	int j;
	*err = INVALHANDLE;
	if (bad(h)) return -1;
	*err = INVALPARAM;
	if (!d || d->cbStruct < (int)sizeof *d || !d->paDetails || d->cbDetails < 4) return -1;
	for (j = 0; j < N(ctls); j++)
		if (ctls[j].id == d->dwControlID)
			return d->item == ctls[j].items ? j : -1;
	*err = INVALCONTROL;
	return -1;
}

/* MIXER_GETCONTROLDETAILSF_VALUE (0) or LISTTEXT (1); a list control has one value per item. */
int mixerGetControlDetails(int h, MIXERCONTROLDETAILS *d, unsigned f)
{
	int i, e, j = detctl(h, d, &e);
	if (j < 0) return e;
	if ((f & 15) > 1) return INVALFLAG;
	if (f & 1) {
		if (!ctls[j].items || d->cbDetails < (int)sizeof(LISTTEXT)) return INVALPARAM;
		for (i = 0; i < ctls[j].items; i++) {
			LISTTEXT *t = (LISTTEXT *)(d->paDetails + i * d->cbDetails);
			memset(t, 0, sizeof *t);
			t->dwParam1 = lines[4 + i].id;
			strncpy(t->szName, lines[4 + i].name, 63);
		}
	} else
		for (i = 0; i < (ctls[j].items ? ctls[j].items : 1); i++)
			*(int *)(d->paDetails + i * d->cbDetails) = ctls[j].v[i];
	return 0;
}

int mixerSetControlDetails(int h, MIXERCONTROLDETAILS *d, unsigned f)
{
	int i, e, j = detctl(h, d, &e);
	if (j < 0) return e;
	if (f & 15) return INVALFLAG;
	for (i = 0; i < (ctls[j].items ? ctls[j].items : 1); i++)
		ctls[j].v[i] = *(int *)(d->paDetails + i * d->cbDetails);
	return 0;
}

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static char *loop;	/* the sound looping now, or NULL */
static unsigned gen;	/* bumped by every stop, so an old loop thread ends */

static void say(const char *s) { printf("PlaySound: %s\n", s); fflush(stdout); }

/* Plays the loop again every second until the sound changes. */
static void *looper(void *arg)
{
	unsigned g = (unsigned)(uintptr_t)arg;
	struct timespec t;
	pthread_mutex_lock(&mu);
	while (g == gen) {
		clock_gettime(CLOCK_REALTIME, &t);
		t.tv_sec++;
		if (pthread_cond_timedwait(&cv, &mu, &t) && g == gen)
			say(loop);
	}
	pthread_mutex_unlock(&mu);
	return NULL;
}

/* SND_LOOP = 8, SND_NOSTOP = 0x10; a NULL sound stops the one playing. Sounds without SND_LOOP end at once. */
int PlaySound(const char *s, void *mod, int f)
{
	pthread_t t;
	int ok = 1;
	pthread_mutex_lock(&mu);
	if (s && (f & 0x10) && loop)
		ok = 0;
	else {
		free(loop);
		loop = NULL;
		gen++;
		pthread_cond_broadcast(&cv);
		if (s) {
			say(s);
			if ((f & 8) && (loop = strdup(s)) && !pthread_create(&t, NULL, looper, (void *)(uintptr_t)gen))
				pthread_detach(t);
		}
	}
	pthread_mutex_unlock(&mu);
	return ok;
}

/* For tests: a copy of the sound looping now (freed by the caller; Mono frees a string return), or NULL. */
char *stub_playing(void)
{
	char *r;
	pthread_mutex_lock(&mu);
	r = loop ? strdup(loop) : NULL;
	pthread_mutex_unlock(&mu);
	return r;
}
