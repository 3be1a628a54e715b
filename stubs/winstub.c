/*
 * Stand-in for the Windows printer API (gdi32.dll CreateDC/DeleteDC/GetDeviceCaps and
 * winspool.drv DeviceCapabilities) under Mono on Linux. JalvoRia.VBReport.dll.config maps both
 * DLLs here. A printer's resolution, papers and printable area are read from its CUPS PPD file
 * ($CUPS_SERVERROOT/ppd/NAME.ppd, default /etc/cups); "DISPLAY" is a 96 dpi screen. A device
 * context is a libgdiplus graphics on a 1x1 bitmap at the device's dpi, which is what Mono's
 * Graphics.FromHdc takes.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

extern int GdiplusStartup(uintptr_t *token, const void *input, void *output);
extern int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
extern int GdipBitmapSetResolution(void *bitmap, float x, float y);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipDeleteGraphics(void *graphics);
extern int GdipDisposeImage(void *image);

#define PixelFormat32bppARGB 0x26200A
#define MAX_PAPERS 128
#define MAX_DCS 32

typedef struct { char key[64]; char name[64]; int width, height; int ia[4]; } paper_t;
typedef struct { void *graphics, *bitmap; int dpi, physw, physh, offx, offy, horzres, vertres; } dc_t;

static dc_t dcs[MAX_DCS];

/* Windows paper codes (DMPAPER_*) of the PPD keywords that have one; others get 256 + index. */
static const struct { const char *key; short code; } codes[] = {
    {"Letter", 1}, {"Tabloid", 3}, {"Ledger", 4}, {"Legal", 5}, {"Executive", 7}, {"A3", 8},
    {"A4", 9}, {"A5", 11}, {"JISB4", 12}, {"JISB5", 13}, {"A2", 66}, {"A6", 70}, {NULL, 0}};

static short paper_code(const char *key, int index)
{
    for (int i = 0; codes[i].key; i++)
        if (strcmp(codes[i].key, key) == 0)
            return codes[i].code;
    return (short)(256 + index);
}

static paper_t *find(paper_t *p, int n, const char *key)
{
    for (int i = 0; i < n; i++)
        if (strcmp(p[i].key, key) == 0)
            return &p[i];
    return NULL;
}

/* Reads the papers, default paper and resolution of a printer's PPD; returns the paper count. */
static int read_ppd(const char *device, paper_t *papers, char *def, int *dpi)
{
    char path[512], line[1024], key[64], name[64];
    const char *root = getenv("CUPS_SERVERROOT");
    snprintf(path, sizeof path, "%s/ppd/%s.ppd", root ? root : "/etc/cups", device);
    FILE *f = fopen(path, "r");
    if (!f)
        return -1;
    int n = 0;
    *dpi = 300;
    strcpy(def, "A4");
    while (fgets(line, sizeof line, f)) {
        float v[4];
        char *q = strchr(line, '"');
        if (sscanf(line, "*DefaultPageSize: %63s", def) == 1 || sscanf(line, "*DefaultResolution: %ddpi", dpi) == 1)
            continue;
        int dim = strncmp(line, "*PaperDimension ", 16) == 0;
        if (!q || !(dim || strncmp(line, "*ImageableArea ", 15) == 0))
            continue;
        char *s = strchr(line, ' ') + 1, *slash = strchr(s, '/'), *colon = strchr(s, ':');
        if (!colon)
            continue;
        if (!slash || slash > colon)
            slash = colon;
        snprintf(key, sizeof key, "%.*s", (int)(slash - s), s);
        snprintf(name, sizeof name, "%.*s", slash < colon ? (int)(colon - slash - 1) : (int)(colon - s), slash < colon ? slash + 1 : s);
        paper_t *p = find(papers, n, key);
        if (!p && n < MAX_PAPERS) {
            p = &papers[n++];
            memset(p, 0, sizeof *p);
            strcpy(p->key, key);
            strcpy(p->name, name);
        }
        if (!p)
            continue;
        if (dim && sscanf(q + 1, "%f %f", &v[0], &v[1]) == 2) {
            p->width = (int)v[0];
            p->height = (int)v[1];
        } else if (!dim && sscanf(q + 1, "%f %f %f %f", &v[0], &v[1], &v[2], &v[3]) == 4) {
            for (int i = 0; i < 4; i++)
                p->ia[i] = (int)v[i];
        }
    }
    fclose(f);
    return n;
}

void *CreateDC(const char *driver, const char *device, const char *output, void *devmode)
{
    static int started;
    static uintptr_t token;
    struct { uint32_t version; void *callback; int suppressThread, suppressCodecs; } input = {1, NULL, 0, 0};
    paper_t papers[MAX_PAPERS];
    char def[64];
    dc_t dc = {0};
    if (!started && GdiplusStartup(&token, &input, NULL) == 0)
        started = 1;
    dc.dpi = 96;
    if (device && *device && (!driver || strcmp(driver, "DISPLAY") != 0)) {
        int n = read_ppd(device, papers, def, &dc.dpi);
        paper_t *p = n > 0 ? find(papers, n, def) : NULL;
        if (!p)
            return NULL;
        dc.physw = p->width * dc.dpi / 72;
        dc.physh = p->height * dc.dpi / 72;
        dc.offx = p->ia[0] * dc.dpi / 72;
        dc.offy = (p->height - p->ia[3]) * dc.dpi / 72;
        dc.horzres = (p->ia[2] - p->ia[0]) * dc.dpi / 72;
        dc.vertres = (p->ia[3] - p->ia[1]) * dc.dpi / 72;
    }
    for (int i = 0; i < MAX_DCS; i++) {
        if (dcs[i].graphics)
            continue;
        if (GdipCreateBitmapFromScan0(1, 1, 0, PixelFormat32bppARGB, NULL, &dc.bitmap) != 0)
            return NULL;
        GdipBitmapSetResolution(dc.bitmap, (float)dc.dpi, (float)dc.dpi);
        if (GdipGetImageGraphicsContext(dc.bitmap, &dc.graphics) != 0) {
            GdipDisposeImage(dc.bitmap);
            return NULL;
        }
        dcs[i] = dc;
        return dc.graphics;
    }
    return NULL;
}

int DeleteDC(void *hdc)
{
    for (int i = 0; i < MAX_DCS; i++) {
        if (hdc && dcs[i].graphics == hdc) {
            GdipDeleteGraphics(dcs[i].graphics);
            GdipDisposeImage(dcs[i].bitmap);
            memset(&dcs[i], 0, sizeof dcs[i]);
            return 1;
        }
    }
    return 0;
}

int GetDeviceCaps(void *hdc, int index)
{
    for (int i = 0; i < MAX_DCS; i++) {
        dc_t *d = &dcs[i];
        if (!hdc || d->graphics != hdc)
            continue;
        switch (index) {
        case 8: return d->horzres;    /* HORZRES */
        case 10: return d->vertres;   /* VERTRES */
        case 88: case 90: return d->dpi;  /* LOGPIXELSX, LOGPIXELSY */
        case 110: return d->physw;    /* PHYSICALWIDTH */
        case 111: return d->physh;    /* PHYSICALHEIGHT */
        case 112: return d->offx;     /* PHYSICALOFFSETX */
        case 113: return d->offy;     /* PHYSICALOFFSETY */
        }
    }
    return 0;
}

int DeviceCapabilities(const char *device, const char *port, int capability, void *output, void *devmode)
{
    paper_t papers[MAX_PAPERS];
    char def[64];
    int dpi, n = device ? read_ppd(device, papers, def, &dpi) : -1;
    if (n < 0)
        return -1;
    for (int i = 0; output && i < n; i++) {
        switch (capability) {
        case 2:   /* DC_PAPERS: WORD codes */
            ((short *)output)[i] = paper_code(papers[i].key, i);
            break;
        case 3:   /* DC_PAPERSIZE: POINT in 0.1 mm */
            ((int32_t *)output)[2 * i] = (papers[i].width * 254 + 36) / 72;
            ((int32_t *)output)[2 * i + 1] = (papers[i].height * 254 + 36) / 72;
            break;
        case 16:  /* DC_PAPERNAMES: 64 chars each */
            strncpy((char *)output + 64 * i, papers[i].name, 64);
            break;
        default:
            return -1;
        }
    }
    return n;
}
