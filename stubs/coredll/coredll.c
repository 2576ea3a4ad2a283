/*
 * Stand-in for coredll.dll, the handheld's system library, which these machines lack.
 * It is a plain stand-in for the device's resource loader, not a PE reader: the "library" it
 * loads is a text file with one string a line, "<id> <text>" (the id in decimal or 0x hex).
 * Only the three calls that NativeResourceManager makes are here.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned short WCHAR;

/* One loaded string: its length word (characters plus the terminating null), then the text. */
typedef struct Entry {
    unsigned int id;
    WCHAR *text; /* text[-1] is the length word */
    struct Entry *next;
} Entry;

typedef struct Library {
    Entry *entries;
} Library;

/* Decodes UTF-8 into a new buffer of UTF-16 that starts with the length word. */
static WCHAR *to_utf16(const unsigned char *s)
{
    size_t n = strlen((const char *)s);
    WCHAR *buf = malloc((n + 2) * sizeof(WCHAR));
    WCHAR *out = buf + 1;
    while (*s) {
        unsigned int c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            *out++ = (WCHAR)(0xD800 | (c >> 10));
            c = 0xDC00 | (c & 0x3FF);
        }
        *out++ = (WCHAR)c;
    }
    *out++ = 0;
    buf[0] = (WCHAR)(out - buf - 1);
    return buf;
}

void *LoadLibraryExW(const char *name, void *hFile, unsigned int flags)
{
    char line[4096];
    FILE *f = fopen(name, "r");
    Library *lib;
    if (!f) return NULL;
    lib = calloc(1, sizeof(Library));
    while (fgets(line, sizeof line, f)) {
        char *text;
        Entry *e;
        unsigned long id = strtoul(line, &text, 0);
        if (text == line || (*text != ' ' && *text != '\t')) continue;
        text[strcspn(text, "\r\n")] = 0;
        e = malloc(sizeof(Entry));
        e->id = (unsigned int)id;
        e->text = to_utf16((const unsigned char *)text + 1) + 1;
        e->next = lib->entries;
        lib->entries = e;
    }
    fclose(f);
    return lib;
}

void *LoadStringW(void *hInstance, unsigned int uID, WCHAR *lpBuffer, void *cchBufferMax)
{
    Entry *e;
    for (e = ((Library *)hInstance)->entries; e; e = e->next)
        if (e->id == uID) return e->text;
    return NULL;
}

int FreeLibrary(void *hLibModule)
{
    Library *lib = hLibModule;
    while (lib->entries) {
        Entry *e = lib->entries;
        lib->entries = e->next;
        free(e->text - 1);
        free(e);
    }
    free(lib);
    return 1;
}
