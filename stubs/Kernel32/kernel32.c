/* Stand-in for the Windows kernel32.dll loader functions LoadLibrary (LoadLibraryA), GetProcAddress
   and FreeLibrary, which part 160 calls to load native libraries from their files: the 9400 firmware
   download the Sync Service Library, the motor commissioning its calculation libraries. Built as
   libkernel32.so, where Mono's DllImport("kernel32") finds it, it hands on to dlopen, dlsym and
   dlclose. Besides, the profile-string calls GetPrivateProfileString and WritePrivateProfileString with
   which the application loader (022) reads and writes the system bus configuration, an INI file of
   "[section]" lines and "key=value" lines (names compared without case, as Windows does). */
#include <dlfcn.h>
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *LoadLibraryA(const char *fileName)
{
    return LoadLibrary(fileName);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module == NULL ? NULL : dlsym(module, procName);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}

/* The file's text, or NULL where it cannot be read. */
static char *read_text(const char *file)
{
    FILE *f = fopen(file, "rb");
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    long length = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = calloc(length + 1, 1);
    if (text != NULL && fread(text, 1, length, f) != (size_t)length)
        text[0] = 0;
    fclose(f);
    return text;
}

/* The line's start past spaces, and its length without trailing spaces and line end. */
static const char *trim(const char *line, const char *end, size_t *length)
{
    while (line < end && isspace((unsigned char)*line))
        line++;
    while (end > line && isspace((unsigned char)end[-1]))
        end--;
    *length = end - line;
    return line;
}

/* Whether the trimmed line is "[section]", or "key=..." (then *value is what follows the "="). */
static int is_section(const char *line, size_t length, const char *section)
{
    return length >= 2 && line[0] == '[' && line[length - 1] == ']' && strlen(section) == length - 2 &&
           strncasecmp(line + 1, section, length - 2) == 0;
}

static int is_key(const char *line, size_t length, const char *key, const char **value)
{
    const char *equals = memchr(line, '=', length);
    size_t name;
    if (equals == NULL || line[0] == '[')
        return 0;
    trim(line, equals, &name);
    *value = equals + 1;
    return name == strlen(key) && strncasecmp(line, key, name) == 0;
}

/* Finds the key in the section: the start of its line and of the line after it; else, with *line_end NULL,
   *line the end of the section (the start of the next one) or NULL where the section is missing. */
static void find(const char *text, const char *section, const char *key, const char **line, const char **line_end)
{
    int in_section = 0;
    const char *value;
    *line = NULL;
    *line_end = NULL;
    for (const char *start = text; *start != 0;)
    {
        const char *end = strchr(start, '\n');
        const char *next = end == NULL ? start + strlen(start) : end + 1;
        size_t length;
        const char *trimmed = trim(start, end == NULL ? next : end, &length);
        if (length > 0 && trimmed[0] == '[')
        {
            if (in_section)
                return;
            in_section = is_section(trimmed, length, section);
            if (in_section)
                *line = next;
        }
        else if (in_section && is_key(trimmed, length, key, &value))
        {
            *line = start;
            *line_end = next;
            return;
        }
        start = next;
        if (in_section)
            *line = next;
    }
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                                     char *returned, unsigned int size, const char *file)
{
    char *text = read_text(file);
    const char *line = NULL, *line_end = NULL, *value = defaultValue == NULL ? "" : defaultValue;
    size_t length = strlen(value);
    if (text != NULL)
        find(text, section, key, &line, &line_end);
    if (line_end != NULL)
    {
        size_t line_length;
        const char *trimmed = trim(line, line_end, &line_length);
        is_key(trimmed, line_length, key, &value);
        value = trim(value, trimmed + line_length, &length);
    }
    if (size == 0)
        length = 0;
    else if (length > size - 1)
        length = size - 1;
    if (size > 0)
    {
        memcpy(returned, value, length);
        returned[length] = 0;
    }
    free(text);
    return (unsigned int)length;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *text = read_text(file);
    const char *all = text == NULL ? "" : text, *line, *line_end;
    find(all, section, key, &line, &line_end);
    FILE *f = fopen(file, "wb");
    if (f == NULL)
    {
        free(text);
        return 0;
    }
    if (line == NULL)
        fprintf(f, "%s%s[%s]\n%s=%s\n", all, all[0] != 0 && all[strlen(all) - 1] != '\n' ? "\n" : "", section, key, value);
    else
        fprintf(f, "%.*s%s%s=%s\n%s", (int)(line - all), all, line > all && line[-1] != '\n' ? "\n" : "", key, value,
                line_end != NULL ? line_end : line);
    fclose(f);
    free(text);
    return 1;
}
