/*
 * Stand-in for two hosts that these machines lack: Windows' COM runtime and the PMXMLX11 component.
 * Built as libole32.so, Mono loads it for ole32.dll when its folder is in LD_LIBRARY_PATH. Its
 * CoCreateInstance makes the XMLCheck, XMLExport and XMLImport objects, laid out as the declarations
 * in src/ say. The check only asks whether the file can be opened for reading, and a wizard only
 * prints a line. RaiseJump and RaiseRequiredHelp act as a person in the component's check list.
 */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR; /* UTF-16, with its length in bytes in the 4 bytes before it */
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { uint16_t vt, reserved[3]; union { int32_t lVal; void *record[2]; }; } VARIANT;
typedef struct Com { void **vtbl; } Com; /* any COM interface pointer */

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define VT_I4 3
#define VARIANT_TRUE (-1)

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID___XMLCheck = {0x29B9AAE4, 0x234A, 0x4FC4, {0xB4, 0x3B, 0xD0, 0x0D, 0xD6, 0x0E, 0xA6, 0x42}};
static const GUID IID_XMLCheck___v0 = {0xA4AAC06C, 0x5491, 0x4EEA, {0xBE, 0xB7, 0x52, 0x08, 0x6B, 0x18, 0x2A, 0xD3}};

enum Kind { CHECK, EXPORT, IMPORT };
static const GUID CLSIDS[] = {
    {0x9E2F7827, 0xFBF9, 0x4E8D, {0x90, 0x3C, 0xBB, 0x6F, 0xB0, 0x3E, 0xF7, 0x51}}, /* XMLCheckClass */
    {0xFE66144D, 0x369A, 0x4430, {0x8E, 0xBB, 0xC4, 0xF1, 0x53, 0xF2, 0xA2, 0xBB}}, /* XMLExportClass */
    {0x1C175BE3, 0x0F1A, 0x45CE, {0xA1, 0x68, 0xE4, 0xE7, 0x4F, 0xB2, 0x13, 0x85}}, /* XMLImportClass */
};
static const GUID DEFAULT_IIDS[] = {
    {0xFC599B9F, 0x44EC, 0x41FE, {0x86, 0x9B, 0x57, 0xBE, 0x57, 0x6F, 0x7B, 0xA4}}, /* _XMLCheck */
    {0x8CDB2D92, 0x6F10, 0x4CB2, {0xBC, 0xDB, 0xCC, 0xA7, 0xAA, 0x10, 0x2C, 0xC9}}, /* _XMLExport */
    {0xD16B8016, 0xBA00, 0x4E2D, {0xBD, 0x5C, 0x3F, 0xE1, 0xF6, 0xC0, 0x3D, 0xE5}}, /* _XMLImport */
};

/* Vtable slots of __XMLCheck's methods in a sink: 0-6 are IUnknown's and IDispatch's. */
enum EventSlot { FINISH = 7, JUMP, START_DATA_CHECK, LIST_HIDE, LIST_SHOW, REQUIRED_HELP };

typedef struct Obj Obj;
/* One interface pointer of an object: its vtable and the object it belongs to. */
typedef struct { void **vtbl; Obj *obj; } Iface;
typedef struct Sink { uint32_t cookie; Com *events; struct Sink *next; } Sink;

struct Obj {
    Iface main; /* IUnknown, IDispatch and the default interface: _XMLCheck, _XMLExport or _XMLImport */
    Iface v0;   /* XMLCheck___v0 */
    Iface cpc;  /* IConnectionPointContainer */
    Iface cp;   /* the connection point for __XMLCheck: an identity of its own, the object's lifetime */
    enum Kind kind;
    int32_t refs;
    int16_t dataChecked, listVisible;
    int32_t errorLogsCount;
    uint32_t lastCookie;
    Sink *sinks;
};

static int Is(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static HRESULT NotImpl(void) { return E_NOTIMPL; }

static uint32_t AddRef(Iface *self) { return __atomic_add_fetch(&self->obj->refs, 1, __ATOMIC_SEQ_CST); }

static void FreeSink(Sink *s)
{
    ((uint32_t (*)(Com *))s->events->vtbl[2])(s->events);
    free(s);
}

static uint32_t Release(Iface *self)
{
    Obj *o = self->obj;
    uint32_t refs = __atomic_sub_fetch(&o->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0) {
        while (o->sinks) {
            Sink *s = o->sinks;
            o->sinks = s->next;
            FreeSink(s);
        }
        free(o);
    }
    return refs;
}

static HRESULT QueryInterface(Iface *self, const GUID *iid, void **out)
{
    Obj *o = self->obj;
    Iface *found = NULL;
    if (self == &o->cp)
        found = Is(iid, &IID_IUnknown) || Is(iid, &IID_IConnectionPoint) ? self : NULL;
    else if (Is(iid, &IID_IUnknown) || Is(iid, &IID_IDispatch) || Is(iid, &DEFAULT_IIDS[o->kind]))
        found = &o->main;
    else if (o->kind == CHECK && Is(iid, &IID_XMLCheck___v0))
        found = &o->v0;
    else if (o->kind == CHECK && Is(iid, &IID_IConnectionPointContainer))
        found = &o->cpc;
    *out = found;
    if (!found)
        return E_NOINTERFACE;
    AddRef(found);
    return S_OK;
}

/* Events: each goes to every connected sink, in the order they were advised. */
static void Raise(Obj *o, enum EventSlot slot)
{
    for (Sink *s = o->sinks; s; s = s->next)
        ((HRESULT (*)(Com *))s->events->vtbl[slot])(s->events);
}

HRESULT RaiseJump(Iface *check, BSTR a, BSTR b, BSTR c, BSTR d, BSTR e)
{
    for (Sink *s = check->obj->sinks; s; s = s->next)
        ((HRESULT (*)(Com *, BSTR, BSTR, BSTR, BSTR, BSTR))s->events->vtbl[JUMP])(s->events, a, b, c, d, e);
    return S_OK;
}

HRESULT RaiseRequiredHelp(Iface *check, int32_t a)
{
    for (Sink *s = check->obj->sinks; s; s = s->next)
        ((HRESULT (*)(Com *, int32_t))s->events->vtbl[REQUIRED_HELP])(s->events, a);
    return S_OK;
}

/* _XMLCheck and XMLCheck___v0 */
static HRESULT ShowCheckSetting(Iface *self, int32_t editType, int32_t standardType, Com *owner,
                                BSTR palam1, BSTR palam2, int32_t flags1, int32_t flags2, VARIANT *result)
{
    /* A settings dialog closed with OK: the standard stays the one it was given. */
    memset(result, 0, sizeof *result);
    result->vt = VT_I4;
    result->lVal = standardType;
    return S_OK;
}

static HRESULT ResetDataCheck(Iface *self)
{
    self->obj->dataChecked = 0;
    self->obj->errorLogsCount = 0;
    return S_OK;
}

static HRESULT ShowCheckList(Iface *self, Com *modelessOwner, BSTR palam1, BSTR palam2, int32_t flags1, int32_t flags2)
{
    self->obj->listVisible = VARIANT_TRUE;
    Raise(self->obj, LIST_SHOW);
    return S_OK;
}

static HRESULT HideCheckList(Iface *self)
{
    self->obj->listVisible = 0;
    Raise(self->obj, LIST_HIDE);
    return S_OK;
}

static HRESULT Start(Iface *self, BSTR fileName, Com *owner, BSTR palam1, BSTR palam2, int32_t flags1, int32_t flags2)
{
    Obj *o = self->obj;
    char path[4096], *in = (char *)fileName, *out = path;
    size_t inLeft = fileName ? ((uint32_t *)fileName)[-1] : 0, outLeft = sizeof path - 1;
    iconv_t utf8 = iconv_open("UTF-8", "UTF-16LE");
    FILE *file;

    Raise(o, START_DATA_CHECK);
    iconv(utf8, &in, &inLeft, &out, &outLeft);
    iconv_close(utf8);
    *out = 0;
    file = fopen(path, "rb");
    o->errorLogsCount = file ? 0 : 1;
    o->dataChecked = file ? VARIANT_TRUE : 0;
    if (file)
        fclose(file);
    Raise(o, FINISH);
    return S_OK;
}

static HRESULT GetDataChecked(Iface *self, int16_t *result) { *result = self->obj->dataChecked; return S_OK; }
static HRESULT GetErrorLogsCount(Iface *self, int32_t *result) { *result = self->obj->errorLogsCount; return S_OK; }
static HRESULT GetListVisible(Iface *self, int16_t *result) { *result = self->obj->listVisible; return S_OK; }
/* ErrorLogs and PicInfos: a stand-in has no objects behind them. */
static HRESULT GetNoObject(Iface *self, Com **result) { *result = NULL; return S_OK; }

/* IConnectionPointContainer and IConnectionPoint */
static HRESULT FindConnectionPoint(Iface *self, const GUID *iid, Iface **out)
{
    *out = NULL;
    if (!Is(iid, &IID___XMLCheck))
        return CONNECT_E_NOCONNECTION;
    *out = &self->obj->cp;
    AddRef(*out);
    return S_OK;
}

static HRESULT Advise(Iface *self, Com *unknown, uint32_t *cookie)
{
    Obj *o = self->obj;
    Sink *s = calloc(1, sizeof *s), **last = &o->sinks;
    if (((HRESULT (*)(Com *, const GUID *, Com **))unknown->vtbl[0])(unknown, &IID___XMLCheck, &s->events) != S_OK) {
        free(s);
        return CONNECT_E_CANNOTCONNECT;
    }
    while (*last)
        last = &(*last)->next;
    *last = s;
    *cookie = s->cookie = ++o->lastCookie;
    return S_OK;
}

static HRESULT Unadvise(Iface *self, uint32_t cookie)
{
    for (Sink **at = &self->obj->sinks; *at; at = &(*at)->next) {
        Sink *s = *at;
        if (s->cookie == cookie) {
            *at = s->next;
            FreeSink(s);
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}

/* _XMLExport and _XMLImport: a wizard window, here one line on standard output. */
static HRESULT StartWizard(Iface *self, Com *ownerForm)
{
    printf("%s wizard started, %s\n", self->obj->kind == EXPORT ? "Export" : "Import",
           ownerForm ? "with an owner" : "without an owner");
    fflush(stdout);
    return S_OK;
}

#define IUNKNOWN (void *)QueryInterface, (void *)AddRef, (void *)Release
#define IDISPATCH IUNKNOWN, (void *)NotImpl, (void *)NotImpl, (void *)NotImpl, (void *)NotImpl
static void *checkVtbl[] = {IDISPATCH, (void *)ShowCheckSetting, (void *)ResetDataCheck, (void *)ShowCheckList,
                            (void *)HideCheckList, (void *)Start};
static void *v0Vtbl[] = {IDISPATCH, (void *)ShowCheckSetting, (void *)GetDataChecked, (void *)ResetDataCheck,
                         (void *)ShowCheckList, (void *)HideCheckList, (void *)GetNoObject, (void *)GetErrorLogsCount,
                         (void *)Start, (void *)GetListVisible, (void *)GetNoObject};
static void *cpcVtbl[] = {IUNKNOWN, (void *)NotImpl, (void *)FindConnectionPoint};
static void *cpVtbl[] = {IUNKNOWN, (void *)NotImpl, (void *)NotImpl, (void *)Advise, (void *)Unadvise, (void *)NotImpl};
static void *wizardVtbl[] = {IDISPATCH, (void *)StartWizard};

HRESULT CoCreateInstance(const GUID *clsid, Com *outer, uint32_t context, const GUID *iid, void **out)
{
    Obj *o;
    HRESULT hr;
    int kind = CHECK;
    while (kind <= IMPORT && !Is(clsid, &CLSIDS[kind]))
        kind++;
    *out = NULL;
    if (kind > IMPORT)
        return REGDB_E_CLASSNOTREG;
    o = calloc(1, sizeof *o);
    o->kind = kind;
    o->refs = 1;
    o->main = (Iface){kind == CHECK ? checkVtbl : wizardVtbl, o};
    o->v0 = (Iface){v0Vtbl, o};
    o->cpc = (Iface){cpcVtbl, o};
    o->cp = (Iface){cpVtbl, o};
    hr = QueryInterface(&o->main, iid, out);
    Release(&o->main);
    return hr;
}
