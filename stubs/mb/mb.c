/*
 * Stand-in for the native browser engine mb.dll, which cannot be had. Built as libmb.so beside
 * the program (Mono loads it for DllImport("mb.dll")); it exports only the calls that
 * DSkin.DirectUI.DuiMiniBlink and MiniblinkPInvoke make.
 *
 * Each web view keeps its URL, HTML, title (from <title>), cookies and back/forward list, reads
 * files for LoadFile and answers the getters from that state. A load calls the registered
 * callbacks in the engine's order: navigation, URL changed, title changed, document ready,
 * loading finished, paint updated. It renders nothing (the view paints blank) and runs no
 * script: a script answers undefined. Script values are kept in a small table of numbers,
 * strings, booleans, null and undefined.
 *
 * Strings: "W" calls take and give UTF-16 (what Mono marshals as LPWStr); the others UTF-8. A
 * wkeString handle points at a UTF-8 string.
 */
#include <stdbool.h>
#include <stdint.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef void *view_t;
typedef void *callback_t;

typedef struct { char *str; } wke_string;

typedef struct { char *url; char *html; } entry;

typedef struct { void *url; void *frame_state; void *main_frame_state; } document_ready_info;

typedef struct {
    entry *history;
    int count, index;
    char *title, *user_agent, *cookie_path, *storage_path, *cookies;
    uint16_t *title_w;
    float zoom, volume;
    int width, height;
    bool transparent, cookie_enabled, loading, failed;
    callback_t navigation, url_changed, title_changed, document_ready, loading_finish, paint_updated;
    callback_t console, alert, download, load_url_begin, prompt, create_view, response;
} view;

typedef struct { char *data; int length; } job;

static char *copy(const char *s) { return s ? strdup(s) : NULL; }

static void replace(char **field, const char *value)
{
    free(*field);
    *field = copy(value);
}

static char *utf16_to_utf8(const uint16_t *s)
{
    size_t n = 0, i = 0, o = 0;
    if (!s) return NULL;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1);
    while (i < n) {
        uint32_t c = s[i++];
        if (c >= 0xD800 && c < 0xDC00 && i < n && s[i] >= 0xDC00 && s[i] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i++] - 0xDC00);
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

static uint16_t *utf8_to_utf16(const char *s)
{
    const unsigned char *p = (const unsigned char *)(s ? s : "");
    uint16_t *out = malloc((strlen((const char *)p) + 1) * sizeof(uint16_t));
    size_t o = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; out[o++] = 0xD800 + (c >> 10); out[o++] = 0xDC00 + (c & 0x3FF); }
        else out[o++] = (uint16_t)c;
    }
    out[o] = 0;
    return out;
}

/* A wkeString handle for a callback; it lives until the callback returns. */
static wke_string *handle_of(wke_string *h, const char *s)
{
    h->str = (char *)(s ? s : "");
    return h;
}

/* The text of the first <title> element, or "" without one. */
static char *title_of(const char *html)
{
    const char *p = html;
    while (p && (p = strchr(p, '<'))) {
        if (strncasecmp(p, "<title", 6) == 0 && (p[6] == '>' || p[6] == ' ')) {
            const char *start = strchr(p, '>');
            if (!start) break;
            start++;
            const char *end = start;
            while (*end && strncasecmp(end, "</title", 7) != 0) end++;
            char *title = malloc(end - start + 1);
            memcpy(title, start, end - start);
            title[end - start] = 0;
            return title;
        }
        p++;
    }
    return copy("");
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *data = malloc(n + 1);
    data[fread(data, 1, n, f)] = 0;
    fclose(f);
    return data;
}

/* Shows the entry at the view's index and calls the view's callbacks for it. */
static void show(view *v, bool failed)
{
    entry *e = &v->history[v->index];
    wke_string url, title, reason;
    v->loading = true;
    if (v->url_changed)
        ((void (*)(view *, void *, wke_string *))v->url_changed)(v, NULL, handle_of(&url, e->url));
    free(v->title);
    v->title = title_of(e->html);
    free(v->title_w);
    v->title_w = utf8_to_utf16(v->title);
    if (v->title_changed)
        ((void (*)(view *, void *, wke_string *))v->title_changed)(v, NULL, handle_of(&title, v->title));
    if (v->document_ready && !failed) {
        document_ready_info info = { handle_of(&url, e->url), v, v };
        ((void (*)(view *, void *, document_ready_info *))v->document_ready)(v, NULL, &info);
    }
    v->loading = false;
    v->failed = failed;
    if (v->loading_finish)
        ((void (*)(view *, void *, wke_string *, int, wke_string *))v->loading_finish)(
            v, NULL, handle_of(&url, e->url), failed ? 1 : 0, handle_of(&reason, failed ? "file not found" : ""));
    if (v->paint_updated)
        ((void (*)(view *, void *, void *, int, int, int, int))v->paint_updated)(v, NULL, NULL, 0, 0, v->width, v->height);
}

/* Loads a page: asks the navigation callback, drops the forward list and shows the new entry. */
static void load(view *v, const char *url, const char *html, bool failed)
{
    wke_string h;
    if (v->navigation && !((bool (*)(view *, void *, int, wke_string *))v->navigation)(v, NULL, 5, handle_of(&h, url)))
        return;
    for (int i = v->index + 1; i < v->count; i++) { free(v->history[i].url); free(v->history[i].html); }
    v->count = v->index + 1;
    v->history = realloc(v->history, (v->count + 1) * sizeof(entry));
    v->history[v->count].url = copy(url);
    v->history[v->count].html = copy(html ? html : "");
    v->index = v->count++;
    show(v, failed);
}

static void load_file(view *v, const char *path)
{
    const char *file = strncmp(path, "file:///", 8) == 0 ? path + 7 : path;
    char *html = read_file(file);
    char *url = malloc(strlen(file) + 8);
    sprintf(url, "file://%s", file);
    load(v, url, html, html == NULL);
    free(url);
    free(html);
}

/* A URL that is not a file is asked of the load-begin callback, which may answer with data. */
static void load_url(view *v, const char *url)
{
    job j = { NULL, 0 };
    if (strncmp(url, "file://", 7) == 0 || url[0] == '/') {
        load_file(v, url);
        return;
    }
    if (v->load_url_begin)
        ((bool (*)(view *, void *, const char *, job *))v->load_url_begin)(v, NULL, url, &j);
    load(v, url, j.data, false);
    free(j.data);
}

void wkeInitializeEx(void *settings) { (void)settings; }

view *wkeCreateWebView(void)
{
    view *v = calloc(1, sizeof(view));
    v->index = -1;
    v->title = copy("");
    v->title_w = utf8_to_utf16("");
    v->user_agent = copy("Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/62.0.3202.75 Safari/537.36");
    v->cookies = copy("");
    v->zoom = 1;
    v->volume = 1;
    v->cookie_enabled = true;
    return v;
}

#define ON(name, field) void name(view *v, callback_t cb, void *param) { (void)param; v->field = cb; }
ON(wkeOnNavigation, navigation)
ON(wkeOnURLChanged, url_changed)
ON(wkeOnTitleChanged, title_changed)
ON(wkeOnDocumentReady, document_ready)
ON(wkeOnLoadingFinish, loading_finish)
ON(wkeOnPaintUpdated, paint_updated)
ON(wkeOnConsole, console)
ON(wkeOnAlertBox, alert)
ON(wkeOnDownload, download)
ON(wkeOnLoadUrlBegin, load_url_begin)
ON(wkeOnPromptBox, prompt)
ON(wkeOnCreateView, create_view)
ON(wkeNetOnResponse, response)

const char *wkeGetString(wke_string *s) { return s && s->str ? s->str : ""; }

void wkeSetStringW(wke_string *s, const uint16_t *str, size_t len)
{
    (void)len;
    s->str = utf16_to_utf8(str);
}

void wkeNetSetData(job *j, const void *buf, int len)
{
    free(j->data);
    j->data = malloc(len + 1);
    memcpy(j->data, buf, len);
    j->data[len] = 0;
    j->length = len;
}

void wkeResize(view *v, int w, int h) { v->width = w; v->height = h; }
int wkeGetContentWidth(view *v) { return v->width; }
int wkeGetContentHeight(view *v) { return v->height; }

/* Paints the view blank: white, or clear when the view is transparent. */
void wkePaint2(view *v, uint32_t *bits, int bufWid, int bufHei, int xDst, int yDst, int w, int h, int xSrc, int ySrc, bool copyAlpha)
{
    (void)xSrc; (void)ySrc; (void)copyAlpha;
    for (int y = yDst; y < yDst + h && y < bufHei; y++)
        for (int x = xDst; x < xDst + w && x < bufWid; x++)
            bits[y * bufWid + x] = v->transparent ? 0 : 0xFFFFFFFF;
}

/* Nothing on a blank page takes the mouse, keys or focus. */
bool wkeFireMouseEvent(view *v, unsigned message, int x, int y, unsigned flags) { (void)v; (void)message; (void)x; (void)y; (void)flags; return false; }
bool wkeFireMouseWheelEvent(view *v, int x, int y, int delta, unsigned flags) { (void)v; (void)x; (void)y; (void)delta; (void)flags; return false; }
bool wkeFireKeyDownEvent(view *v, unsigned key, unsigned flags, bool system) { (void)v; (void)key; (void)flags; (void)system; return false; }
bool wkeFireKeyUpEvent(view *v, unsigned key, unsigned flags, bool system) { (void)v; (void)key; (void)flags; (void)system; return false; }
bool wkeFireKeyPressEvent(view *v, unsigned code, unsigned flags, bool system) { (void)v; (void)code; (void)flags; (void)system; return false; }
void wkeSetFocus(view *v) { (void)v; }
void wkeKillFocus(view *v) { (void)v; }

void wkeSetCookieJarPath(view *v, const uint16_t *path) { free(v->cookie_path); v->cookie_path = utf16_to_utf8(path); }
void wkeSetLocalStorageFullPath(view *v, const uint16_t *path) { free(v->storage_path); v->storage_path = utf16_to_utf8(path); }
const char *wkeGetUserAgent(view *v) { return v->user_agent; }
void wkeSetUserAgent(view *v, const char *ua) { replace(&v->user_agent, ua); }
float wkeGetZoomFactor(view *v) { return v->zoom; }
void wkeSetZoomFactor(view *v, float zoom) { v->zoom = zoom; }
float wkeGetMediaVolume(view *v) { return v->volume; }
void wkeSetMediaVolume(view *v, float volume) { v->volume = volume; }
void wkeSetViewProxy(view *v, void *proxy) { (void)v; (void)proxy; }
void wkeSetTransparent(view *v, bool transparent) { v->transparent = transparent; }
bool wkeIsTransparent(view *v) { return v->transparent; }
void wkeSetNavigationToNewWindowEnable(view *v, bool enable) { (void)v; (void)enable; }
void wkeSetHeadlessEnabled(view *v, int enable) { (void)v; (void)enable; }
const uint16_t *wkeTitleW(view *v) { return v->title_w; }
bool wkeIsLoadingCompleted(view *v) { return !v->loading; }
bool wkeIsLoadingFailed(view *v) { return !v->loading && v->failed; }
bool wkeIsLoadingSucceeded(view *v) { return !v->loading && !v->failed; }

void wkeLoadHTMLW(view *v, const uint16_t *html)
{
    char *s = utf16_to_utf8(html);
    load(v, "about:blank", s, false);
    free(s);
}

void wkeLoadFileW(view *v, const uint16_t *file)
{
    char *s = utf16_to_utf8(file);
    load_file(v, s);
    free(s);
}

void wkeLoadW(view *v, const uint16_t *url)
{
    char *s = utf16_to_utf8(url);
    load_url(v, s);
    free(s);
}

/* There is no network: a post loads its URL like a get. */
void wkePostURL(view *v, const char *url, const char *data, int len) { (void)data; (void)len; load_url(v, url); }

bool wkeCanGoBack(view *v) { return v->index > 0; }
bool wkeCanGoForward(view *v) { return v->index + 1 < v->count; }

bool wkeGoBack(view *v)
{
    if (!wkeCanGoBack(v)) return false;
    v->index--;
    show(v, false);
    return true;
}

bool wkeGoForward(view *v)
{
    if (!wkeCanGoForward(v)) return false;
    v->index++;
    show(v, false);
    return true;
}

void wkeReload(view *v) { if (v->index >= 0) show(v, false); }

/* Loads here end before the call returns, so there is nothing left to stop. */
void wkeStopLoading(view *v) { (void)v; }

/* A blank page has no selection or editable content. */
void wkeEditorSelectAll(view *v) { (void)v; }
void wkeEditorCopy(view *v) { (void)v; }
void wkeEditorCut(view *v) { (void)v; }
void wkeEditorPaste(view *v) { (void)v; }
void wkeEditorDelete(view *v) { (void)v; }
void wkeEditorUndo(view *v) { (void)v; }
void wkeEditorRedo(view *v) { (void)v; }
void wkeEditorUnSelect(view *v) { (void)v; }

/* Developer tools need the engine's renderer; there is none. */
void wkeShowDevtools(view *v, const char *path, callback_t cb, void *param) { (void)v; (void)path; (void)cb; (void)param; }

/* Cookies are kept as "name=value" pairs joined by "; ", one per name. */
void wkeSetCookie(view *v, const char *url, const char *cookie)
{
    (void)url;
    if (!v->cookie_enabled || !cookie) return;
    const char *eq = strchr(cookie, '=');
    const char *end = strchr(cookie, ';');
    size_t name = eq ? (size_t)(eq - cookie) : strlen(cookie);
    size_t length = end ? (size_t)(end - cookie) : strlen(cookie);
    char *kept = malloc(strlen(v->cookies) + length + 3);
    kept[0] = 0;
    for (char *pair = strtok(v->cookies, ";"); pair; pair = strtok(NULL, ";")) {
        while (*pair == ' ') pair++;
        if (strncmp(pair, cookie, name) == 0 && pair[name] == '=') continue;
        if (kept[0]) strcat(kept, "; ");
        strcat(kept, pair);
    }
    if (kept[0]) strcat(kept, "; ");
    strncat(kept, cookie, length);
    free(v->cookies);
    v->cookies = kept;
}

void wkeClearCookie(view *v) { replace(&v->cookies, ""); }
void wkeSetCookieEnabled(view *v, bool enable) { v->cookie_enabled = enable; }
bool wkeIsCookieEnabled(view *v) { return v->cookie_enabled; }

/* Script values: 0 number, 1 string, 2 boolean, 5 undefined (the engine's jsType), 7 null. */
typedef struct { int type; double number; char *string; } value;
#define VALUES 4096
static value values[VALUES];
static int64_t next_value;

static int64_t make(int type, double number, const char *string)
{
    value *v = &values[next_value % VALUES];
    free(v->string);
    v->type = type;
    v->number = number;
    v->string = copy(string);
    return ++next_value;
}

static value *get(int64_t handle)
{
    static value undefined = { 5, 0, NULL };
    return handle > 0 && handle <= next_value && next_value - handle < VALUES ? &values[(handle - 1) % VALUES] : &undefined;
}

int64_t jsInt(int n) { return make(0, n, NULL); }
int64_t jsFloat(float f) { return make(0, f, NULL); }
int64_t jsDouble(double d) { return make(0, d, NULL); }
int64_t jsTrue(void) { return make(2, 1, NULL); }
int64_t jsFalse(void) { return make(2, 0, NULL); }
int64_t jsNull(void) { return make(7, 0, NULL); }
int64_t jsUndefined(void) { return make(5, 0, NULL); }
int64_t jsString(void *es, const char *str) { (void)es; return make(1, 0, str ? str : ""); }

int jsTypeOf(int64_t v) { int type = get(v)->type; return type == 7 ? 3 : type; }

bool jsToBoolean(void *es, int64_t v)
{
    value *x = get(v);
    (void)es;
    return x->type == 1 ? x->string[0] != 0 : (x->type == 0 || x->type == 2) && x->number != 0 && x->number == x->number;
}

double jsToDouble(void *es, int64_t v)
{
    value *x = get(v);
    (void)es;
    return x->type == 1 ? strtod(x->string, NULL) : x->type == 5 ? NAN : x->number;
}

float jsToFloat(void *es, int64_t v) { return (float)jsToDouble(es, v); }
int jsToInt(void *es, int64_t v) { double d = jsToDouble(es, v); return d == d ? (int)d : 0; }

const char *jsToString(void *es, int64_t v)
{
    static char text[64];
    value *x = get(v);
    (void)es;
    switch (x->type) {
    case 1: return x->string;
    case 2: return x->number ? "true" : "false";
    case 5: return "undefined";
    case 7: return "null";
    }
    snprintf(text, sizeof text, "%.15g", x->number);
    return text;
}

/* There are no objects, so every property reads undefined and a write is lost. */
int64_t jsGet(void *es, int64_t object, const char *prop) { (void)es; (void)object; (void)prop; return jsUndefined(); }
void jsSet(void *es, int64_t object, const char *prop, int64_t v) { (void)es; (void)object; (void)prop; (void)v; }

/* No native function is ever called from a script here, so there are no arguments. */
int jsArgCount(void *es) { (void)es; return 0; }
int64_t jsArg(void *es, int index) { (void)es; (void)index; return jsUndefined(); }

/* The stand-in runs no script. */
int64_t wkeRunJSW(view *v, const uint16_t *script) { (void)v; (void)script; return jsUndefined(); }
void *wkeGlobalExec(view *v) { return v; }
