/* Stand-in for Printer.dll, the printer maker's native library (NorviTra.Hepler.WindowsAPI.WriteDataToPrinter).
   There is no label printer here: the bytes go to a spool file named after the printer,
   $NORVITRA_SPOOL/<printer>.spool (default directory /tmp), appended, and the call answers success.
   Build: gcc -shared -fPIC -o data/libPrinter.so stubs/native/Printer.c */
#include "spool.h"

int WriteDataToPrinter(const char *printerName, const unsigned char *buffer, long bytes)
{
    return spool_write(printerName, buffer, bytes);
}
