/* Stand-in for the Leaf proxy core (leaf.dll), loaded by .NET on Linux as libleaf.dll.so.
 * leaf_run_with_config_string prints the config it is given and blocks, as the core does while it
 * runs, until leaf_shutdown is called for the same runtime id. A config without a [Proxy] section
 * is refused at once with the core's config error. */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define ERR_OK 0
#define ERR_CONFIG 2

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static unsigned char running[65536], stopping[65536];

int leaf_run_with_config_string(uint16_t rt_id, const char *config)
{
    printf("[leaf stand-in] runtime %u config:\n%s\n", rt_id, config);
    if (strstr(config, "[Proxy]") == NULL) {
        printf("[leaf stand-in] runtime %u: no [Proxy] section, refused\n", rt_id);
        fflush(stdout);
        return ERR_CONFIG;
    }
    fflush(stdout);

    pthread_mutex_lock(&lock);
    running[rt_id] = 1;
    while (!stopping[rt_id])
        pthread_cond_wait(&changed, &lock);
    running[rt_id] = stopping[rt_id] = 0;
    pthread_mutex_unlock(&lock);

    printf("[leaf stand-in] runtime %u shut down\n", rt_id);
    fflush(stdout);
    return ERR_OK;
}

int leaf_shutdown(uint16_t rt_id)
{
    pthread_mutex_lock(&lock);
    int was_running = running[rt_id];
    if (was_running) {
        stopping[rt_id] = 1;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    return was_running;
}
