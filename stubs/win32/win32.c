/*
 * Stand-in for the few Windows API calls the front end makes (kernel32 profile/INI functions,
 * user32 FindWindow/SetForegroundWindow), for Mono on Linux. Mono maps the project's own
 * [DllImport("kernel32")] / [DllImport("user32.dll")] here through <dllmap> entries in each
 * assembly's .config; the calls in the code stay as written.
 *
 * INI semantics follow the Windows profile API as the callers use it: section and key names
 * compare without case, values are trimmed and lose one pair of surrounding quotes, a missing
 * key gives the default, the copy is cut to the buffer size, writing creates the file (and the
 * section), a NULL value deletes the key and a NULL key deletes the section. Backslashes in the
 * file path are taken as directory separators. There are no Win32 windows here, so FindWindow
 * finds none and SetForegroundWindow fails.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    char **lines;
    int count;
} ini_t;

static char *fix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static void ini_load(ini_t *ini, const char *path)
{
    ini->lines = NULL;
    ini->count = 0;
    char *fixed = fix_path(path);
    FILE *f = fopen(fixed, "rb");
    free(fixed);
    if (!f)
        return;
    char buf[4096];
    int cap = 0;
    while (fgets(buf, sizeof buf, f)) {
        size_t n = strlen(buf);
        while (n > 0 && (buf[n - 1] == '\n' || buf[n - 1] == '\r'))
            buf[--n] = 0;
        if (ini->count == 0 && (unsigned char)buf[0] == 0xEF && (unsigned char)buf[1] == 0xBB && (unsigned char)buf[2] == 0xBF)
            memmove(buf, buf + 3, n - 2);
        if (ini->count == cap) {
            cap = cap ? cap * 2 : 32;
            ini->lines = realloc(ini->lines, cap * sizeof(char *));
        }
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static void ini_free(ini_t *ini)
{
    for (int i = 0; i < ini->count; i++)
        free(ini->lines[i]);
    free(ini->lines);
}

static int ini_save(ini_t *ini, const char *path)
{
    char *fixed = fix_path(path);
    FILE *f = fopen(fixed, "wb");
    free(fixed);
    if (!f)
        return 0;
    for (int i = 0; i < ini->count; i++)
        if (ini->lines[i])
            fprintf(f, "%s\r\n", ini->lines[i]);
    fclose(f);
    return 1;
}

/* Copies s[from, to) trimmed into out. */
static void trim_copy(const char *s, size_t len, char *out)
{
    while (len > 0 && isspace((unsigned char)*s)) {
        s++;
        len--;
    }
    while (len > 0 && isspace((unsigned char)s[len - 1]))
        len--;
    memcpy(out, s, len);
    out[len] = 0;
}

/* If the line is "[name]", writes the name and returns 1. */
static int section_of(const char *line, char *name)
{
    const char *p = line;
    while (isspace((unsigned char)*p))
        p++;
    if (*p != '[')
        return 0;
    const char *end = strchr(p, ']');
    if (!end)
        return 0;
    trim_copy(p + 1, end - p - 1, name);
    return 1;
}

/* If the line is "key=value", writes the key (and value) and returns 1. */
static int key_of(const char *line, char *key, char *value)
{
    const char *eq = strchr(line, '=');
    const char *p = line;
    while (isspace((unsigned char)*p))
        p++;
    if (!eq || *p == ';' || *p == '[')
        return 0;
    trim_copy(line, eq - line, key);
    if (value) {
        trim_copy(eq + 1, strlen(eq + 1), value);
        size_t n = strlen(value);
        if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
            memmove(value, value + 1, n - 2);
            value[n - 2] = 0;
        }
    }
    return 1;
}

/* Copies src into the caller's buffer of size bytes, cut at a whole UTF-8 character. */
static unsigned copy_out(char *dst, unsigned size, const char *src)
{
    if (!dst || size == 0)
        return 0;
    size_t n = strlen(src);
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(dst, src, n);
    dst[n] = 0;
    return (unsigned)n;
}

/* Appends name plus a NUL to a double-NUL-terminated list. */
static void list_add(char *dst, unsigned size, unsigned *used, const char *name)
{
    size_t n = strlen(name);
    if (size < 2 || *used + n + 2 > size)
        return;
    memcpy(dst + *used, name, n + 1);
    *used += n + 1;
    dst[*used] = 0;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def,
                                 char *ret, unsigned size, const char *path)
{
    ini_t ini;
    char cur[4096], k[4096], v[4096];
    int in_section = 0;
    unsigned used = 0;

    ini_load(&ini, path);
    if (ret && size > 1)
        ret[0] = ret[1] = 0;
    for (int i = 0; i < ini.count; i++) {
        if (section_of(ini.lines[i], cur)) {
            in_section = section && strcasecmp(cur, section) == 0;
            if (!section)
                list_add(ret, size, &used, cur);
            continue;
        }
        if (!in_section || !key_of(ini.lines[i], k, v))
            continue;
        if (!key) {
            list_add(ret, size, &used, k);
        } else if (strcasecmp(k, key) == 0) {
            unsigned n = copy_out(ret, size, v);
            ini_free(&ini);
            return n;
        }
    }
    ini_free(&ini);
    if (!section || !key)
        return used;
    char *d = malloc(def ? strlen(def) + 1 : 1);
    trim_copy(def ? def : "", def ? strlen(def) : 0, d);
    unsigned n = copy_out(ret, size, d);
    free(d);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    ini_t ini;
    char cur[4096], k[4096];
    int in_section = 0, sec_line = -1, last_line = -1, done = 0;

    if (!section)
        return 0;
    ini_load(&ini, path);
    for (int i = 0; i < ini.count && !done; i++) {
        if (section_of(ini.lines[i], cur)) {
            if (in_section && key && value)
                break;
            in_section = strcasecmp(cur, section) == 0;
            if (in_section) {
                sec_line = last_line = i;
                if (!key) {
                    free(ini.lines[i]);
                    ini.lines[i] = NULL;
                }
            }
            continue;
        }
        if (!in_section)
            continue;
        if (!key) {
            free(ini.lines[i]);
            ini.lines[i] = NULL;
            continue;
        }
        if (ini.lines[i][0])
            last_line = i;
        if (key_of(ini.lines[i], k, NULL) && strcasecmp(k, key) == 0) {
            free(ini.lines[i]);
            if (value) {
                size_t n = strlen(key) + strlen(value) + 2;
                ini.lines[i] = malloc(n);
                snprintf(ini.lines[i], n, "%s=%s", key, value);
            } else {
                ini.lines[i] = NULL;
            }
            done = 1;
        }
    }
    if (!done && key && value) {
        int at = sec_line < 0 ? ini.count : last_line + 1;
        int add = sec_line < 0 ? 2 : 1;
        ini.lines = realloc(ini.lines, (ini.count + add) * sizeof(char *));
        memmove(ini.lines + at + add, ini.lines + at, (ini.count - at) * sizeof(char *));
        if (sec_line < 0) {
            size_t n = strlen(section) + 3;
            ini.lines[at] = malloc(n);
            snprintf(ini.lines[at], n, "[%s]", section);
            at++;
        }
        size_t n = strlen(key) + strlen(value) + 2;
        ini.lines[at] = malloc(n);
        snprintf(ini.lines[at], n, "%s=%s", key, value);
        ini.count += add;
    }
    int ok = ini_save(&ini, path);
    ini_free(&ini);
    return ok;
}

void *FindWindow(const char *class_name, const char *window_name)
{
    (void)class_name;
    (void)window_name;
    return NULL;
}

int SetForegroundWindow(void *hwnd)
{
    (void)hwnd;
    return 0;
}
