/* Stands in for user32.dll (the Windows window manager) under Mono, for Win32.cs. It keeps each window's style
   words, so SetWindowPos(HWND_TOPMOST / HWND_NOTOPMOST) reads back through GetWindowLong(h, GWL_EXSTYLE). */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct win { void *h; int32_t style, exstyle; struct win *next; } win;
static win *wins;
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

/* GWL_STYLE (-16) or GWL_EXSTYLE (-20) of window h, made on first use; NULL for other indexes. Call locked. */
static int32_t *word(void *h, int i)
{
	win *w;
	if (i != -16 && i != -20)
		return NULL;
	for (w = wins; w && w->h != h; w = w->next);
	if (!w && (w = calloc(1, sizeof *w))) { w->h = h; w->next = wins; wins = w; }
	return !w ? NULL : i == -20 ? &w->exstyle : &w->style;
}

int32_t GetWindowLong(void *h, int i)
{
	int32_t *p, r;
	pthread_mutex_lock(&mu);
	r = (p = word(h, i)) ? *p : 0;
	pthread_mutex_unlock(&mu);
	return r;
}

int32_t SetWindowLong(void *h, int i, int32_t v)
{
	int32_t *p, r = 0;
	pthread_mutex_lock(&mu);
	if ((p = word(h, i))) { r = *p; *p = v; }
	pthread_mutex_unlock(&mu);
	return r;
}

/* Only the z-order matters here: HWND_TOPMOST (-1) sets WS_EX_TOPMOST (8), HWND_NOTOPMOST (-2) clears it. */
int SetWindowPos(void *h, void *after, int x, int y, int cx, int cy, unsigned f)
{
	intptr_t a = (intptr_t)after;
	int32_t *p;
	if (a == -1 || a == -2) {
		pthread_mutex_lock(&mu);
		if ((p = word(h, -20)))
			*p = a == -1 ? *p | 8 : *p & ~(int32_t)8;
		pthread_mutex_unlock(&mu);
	}
	return 1;
}

int SendMessage(void *h, int msg, intptr_t w, intptr_t l) { return 0; }
int ReleaseCapture(void) { return 1; }
int FlashWindow(void *h, int invert) { return 0; }
void *GetForegroundWindow(void) { return NULL; }
