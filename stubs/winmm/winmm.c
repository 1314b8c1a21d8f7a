/* Stand-in for the Windows sound device API (winmm.dll) that NAudio's WaveOut calls, built into
 * libwinmm.so where there is no Windows. It offers one output device, takes each buffer at once
 * and, when the environment variable WINMM_STANDIN_OUT names a file, appends the buffer's bytes
 * to it. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10

typedef struct {
    char *data;
    uint32_t bufferLength, bytesRecorded;
    intptr_t user;
    uint32_t flags, loops;
    void *next;
    intptr_t reserved;
} WAVEHDR;

typedef struct {
    uint16_t manufacturerId, productId;
    uint32_t driverVersion;
    char productName[32];
    uint32_t formats;
    uint16_t channels, reserved;
    uint32_t support;
} WAVEOUTCAPS;

uint32_t waveOutGetNumDevs(void) { return 1; }

uint32_t waveOutGetDevCaps(intptr_t device, WAVEOUTCAPS *caps, uint32_t size)
{
    memset(caps, 0, size);
    strcpy(caps->productName, "Sound device stand-in");
    caps->channels = 2;
    return 0;
}

uint32_t waveOutOpen(intptr_t *handle, intptr_t device, const void *format, intptr_t callback, intptr_t instance, uint32_t flags)
{
    *handle = 1;
    return 0;
}

uint32_t waveOutPrepareHeader(intptr_t handle, WAVEHDR *header, uint32_t size)
{
    header->flags |= WHDR_PREPARED;
    return 0;
}

uint32_t waveOutUnprepareHeader(intptr_t handle, WAVEHDR *header, uint32_t size)
{
    header->flags &= ~WHDR_PREPARED;
    return 0;
}

uint32_t waveOutWrite(intptr_t handle, WAVEHDR *header, uint32_t size)
{
    const char *name = getenv("WINMM_STANDIN_OUT");
    FILE *out = name ? fopen(name, "ab") : NULL;
    if (out) {
        fwrite(header->data, 1, header->bufferLength, out);
        fclose(out);
    }
    header->flags = (header->flags & ~WHDR_INQUEUE) | WHDR_DONE;
    return 0;
}

uint32_t waveOutReset(intptr_t handle) { return 0; }

uint32_t waveOutClose(intptr_t handle) { return 0; }
