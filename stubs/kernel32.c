/*
 * Stand-in for Windows' kernel32 INI reader, for running FileDispatcher under Mono off Windows.
 * It holds the one function that ReadINI calls, GetPrivateProfileStringW (CharSet.Unicode, so
 * every string is UTF-16); the INI file itself is read as UTF-8 text.
 */
#include <ctype.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

/* Converts between UTF-16 and UTF-8, as much as fits; returns the bytes written. */
static size_t convert(const char *to, const char *from, const char *in, size_t inLen, char *out, size_t outLen)
{
    iconv_t cd = iconv_open(to, from);
    char *inPtr = (char *)in, *outPtr = out;
    size_t outLeft = outLen;
    iconv(cd, &inPtr, &inLen, &outPtr, &outLeft);
    iconv_close(cd);
    return outLen - outLeft;
}

static void toUtf8(const WCHAR *text, char *out, size_t outLen)
{
    size_t length = 0;
    while (text[length] != 0)
    {
        length++;
    }
    out[convert("UTF-8", "UTF-16LE", (const char *)text, length * 2, out, outLen - 1)] = 0;
}

static char *trim(char *text)
{
    char *end = text + strlen(text);
    while (isspace((unsigned char)*text))
    {
        text++;
    }
    while (end > text && isspace((unsigned char)end[-1]))
    {
        *--end = 0;
    }
    return text;
}

/*
 * Finds [section] then key=value in filePath, both names matched without regard to case, and
 * copies the value, or def when the file, section or key is missing, into retVal: at most
 * size-1 characters, ended with 0. Returns the number of characters copied.
 */
int GetPrivateProfileStringW(const WCHAR *section, const WCHAR *key, const WCHAR *def, WCHAR *retVal, int size, const WCHAR *filePath)
{
    char sectionName[1024], keyName[1024], path[4096], line[4096];
    char *value = NULL;
    int copied = 0;
    FILE *file;

    if (size <= 0)
    {
        return 0;
    }
    toUtf8(section, sectionName, sizeof sectionName);
    toUtf8(key, keyName, sizeof keyName);
    toUtf8(filePath, path, sizeof path);
    for (char *p = path; *p; p++)
    {
        if (*p == '\\')
        {
            *p = '/';
        }
    }

    file = fopen(path, "r");
    if (file != NULL)
    {
        int inSection = 0;
        while (value == NULL && fgets(line, sizeof line, file) != NULL)
        {
            char *text = trim(line);
            char *mark;
            if (*text == '[' && (mark = strchr(text, ']')) != NULL)
            {
                *mark = 0;
                inSection = strcasecmp(trim(text + 1), sectionName) == 0;
            }
            else if (inSection && (mark = strchr(text, '=')) != NULL)
            {
                *mark = 0;
                if (strcasecmp(trim(text), keyName) == 0)
                {
                    value = trim(mark + 1);
                }
            }
        }
        fclose(file);
    }

    if (value != NULL)
    {
        copied = (int)(convert("UTF-16LE", "UTF-8", value, strlen(value), (char *)retVal, (size_t)(size - 1) * 2) / 2);
    }
    else if (def != NULL)
    {
        while (copied < size - 1 && def[copied] != 0)
        {
            retVal[copied] = def[copied];
            copied++;
        }
    }
    retVal[copied] = 0;
    return copied;
}
