/* Stand-in for the Outline tun2socks library (outline-go-tun2socks-windows.dll), loaded by .NET on
 * Linux as liboutline-go-tun2socks-windows.dll.so. StartWithSocks5 answers with a description of
 * the local SOCKS5 transport made from its arguments, in memory the caller hands back through
 * FreeCString, or NULL where the cipher or the secret is empty. No traffic is carried. */
#include <stdio.h>
#include <stdlib.h>

char *StartWithSocks5(int port, const char *address, const char *cipher, const char *secret,
                      const char *prefix, const char *log_level)
{
    if (cipher == NULL || *cipher == '\0' || secret == NULL || *secret == '\0') {
        printf("[outline stand-in] no transport to %s: cipher or secret missing\n", address);
        fflush(stdout);
        return NULL;
    }

    const char *format = "socks5://127.0.0.1:%d -> ss://%s@%s prefix=%s log=%s";
    int length = snprintf(NULL, 0, format, port, cipher, address, prefix, log_level);
    char *description = malloc(length + 1);
    snprintf(description, length + 1, format, port, cipher, address, prefix, log_level);
    printf("[outline stand-in] transport %s\n", description);
    fflush(stdout);
    return description;
}

void StopWithSocks5(void)
{
    printf("[outline stand-in] transport stopped\n");
    fflush(stdout);
}

void FreeCString(char *s)
{
    free(s);
}
