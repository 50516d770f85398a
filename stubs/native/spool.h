/* Shared by the stand-ins for Printer.dll and ZPL_SDK.dll: appends bytes to $NORVITRA_SPOOL/<name>.spool
   (default directory /tmp). Returns the byte count written, or -1. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int spool_write(const char *name, const unsigned char *data, long bytes)
{
    const char *dir = getenv("NORVITRA_SPOOL");
    char path[4096], safe[1024];
    size_t i;
    FILE *f;
    if (name == NULL || data == NULL || bytes < 0) return -1;
    for (i = 0; name[i] && i < sizeof safe - 1; i++) safe[i] = name[i] == '/' ? '_' : name[i];
    safe[i] = 0;
    snprintf(path, sizeof path, "%s/%s.spool", dir && *dir ? dir : "/tmp", safe);
    f = fopen(path, "ab");
    if (f == NULL) return -1;
    if (bytes > 0 && fwrite(data, 1, (size_t)bytes, f) != (size_t)bytes) { fclose(f); return -1; }
    fclose(f);
    return (int)bytes;
}
