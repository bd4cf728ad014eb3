/* Stand-in for Windows' kernel32.dll, loaded by .NET on Linux as libkernel32.dll.so: LocalFree
 * releases what the crypt32 stand-in allocated. */
#include <stdlib.h>

void *LocalFree(void *memory)
{
    free(memory);
    return NULL;
}
