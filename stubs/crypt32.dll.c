/* Stand-in for Windows' crypt32.dll (DPAPI), loaded by .NET on Linux as libcrypt32.dll.so.
 * CryptProtectData puts a header naming this machine before the data, transformed under a key of
 * this machine (from its machine id); CryptUnprotectData reverses it, and fails with errno EINVAL
 * for data without this machine's header. The output is malloc'd; kernel32's LocalFree frees it. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { uint32_t cbData; uint8_t *pbData; } DATA_BLOB;

#define HEADER_SIZE 12

static uint64_t machine_key(void)
{
    char id[256] = {0};
    FILE *file = fopen("/etc/machine-id", "r");
    if (file == NULL) file = fopen("/var/lib/dbus/machine-id", "r");
    if (file != NULL) {
        if (fgets(id, sizeof id, file) == NULL) id[0] = '\0';
        fclose(file);
    }
    if (id[0] == '\0') gethostname(id, sizeof id - 1);

    uint64_t hash = 14695981039346656037ULL; /* FNV-1a */
    for (const char *c = id; *c && *c != '\n'; c++)
        hash = (hash ^ (uint8_t)*c) * 1099511628211ULL;
    return hash;
}

static uint64_t next(uint64_t *state) /* xorshift64* */
{
    *state ^= *state >> 12;
    *state ^= *state << 25;
    *state ^= *state >> 27;
    return *state * 2685821657736338717ULL;
}

/* "DPS1" and a fingerprint of the key, so data from another machine is refused. */
static void make_header(uint64_t key, uint8_t *header)
{
    uint64_t state = key ^ 0x5A5A5A5A5A5A5A5AULL, fingerprint = next(&state);
    memcpy(header, "DPS1", 4);
    for (int i = 0; i < 8; i++) header[4 + i] = (uint8_t)(fingerprint >> (8 * i));
}

static void transform(uint64_t key, const uint8_t *in, uint8_t *out, uint32_t size)
{
    uint64_t state = key | 1;
    for (uint32_t i = 0; i < size; i++) out[i] = in[i] ^ (uint8_t)next(&state);
}

int CryptProtectData(DATA_BLOB *in, const void *description, DATA_BLOB *entropy, void *reserved,
                     void *prompt, uint32_t flags, DATA_BLOB *out)
{
    uint64_t key = machine_key();
    out->cbData = HEADER_SIZE + in->cbData;
    out->pbData = malloc(out->cbData);
    make_header(key, out->pbData);
    transform(key, in->pbData, out->pbData + HEADER_SIZE, in->cbData);
    return 1;
}

int CryptUnprotectData(DATA_BLOB *in, void *description, DATA_BLOB *entropy, void *reserved,
                       void *prompt, uint32_t flags, DATA_BLOB *out)
{
    uint64_t key = machine_key();
    uint8_t header[HEADER_SIZE];
    make_header(key, header);
    if (in->cbData < HEADER_SIZE || memcmp(in->pbData, header, HEADER_SIZE) != 0) {
        errno = EINVAL;
        return 0;
    }
    out->cbData = in->cbData - HEADER_SIZE;
    out->pbData = malloc(out->cbData + 1);
    transform(key, in->pbData + HEADER_SIZE, out->pbData, out->cbData);
    return 1;
}
