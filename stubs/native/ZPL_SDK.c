/* Stand-in for ZPL_SDK.dll, the printer maker's ZPL SDK (NorviTra.Hepler.ZPL_SDK). There is no label printer here:
   PrinterCreator hands out a handle, PortOpen names the printer (its port setting), and DirectIO appends the bytes
   it is given to $NORVITRA_SPOOL/<printer>.spool (default directory /tmp). Every call answers 0, success.
   Build: gcc -shared -fPIC -o data/libZPL_SDK.so stubs/native/ZPL_SDK.c */
#include "spool.h"

#define MAX_PRINTERS 64
static char ports[MAX_PRINTERS][256];
static int count;

int PrinterCreator(int *printer, const char *model)
{
    if (printer == NULL || count >= MAX_PRINTERS - 1) return -1;
    *printer = ++count;
    snprintf(ports[count], sizeof ports[count], "%s", model ? model : "ZPL");
    return 0;
}

int PortOpen(int printer, const char *portSetting)
{
    if (printer < 1 || printer > count || portSetting == NULL) return -1;
    snprintf(ports[printer], sizeof ports[printer], "%s", portSetting);
    return 0;
}

int DirectIO(int printer, const unsigned char *writeData, int writeNum, unsigned char *readData, int readNum, int *readedNum)
{
    if (readedNum) *readedNum = 0;
    if (printer < 1 || printer > count) return -1;
    return spool_write(ports[printer], writeData, writeNum) < 0 ? -1 : 0;
}

int ZPL_EndFormat(int printer) { return printer < 1 || printer > count ? -1 : 0; }
int PortClose(int printer) { return printer < 1 || printer > count ? -1 : 0; }
int PrinterDestroy(int printer) { return printer < 1 || printer > count ? -1 : 0; }
