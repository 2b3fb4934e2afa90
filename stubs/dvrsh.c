/*
 * Stand-in for the capture card's driver library (dvrsh.dll), so that CHTest runs without the card.
 * It is no driver: it plays one board with 4 video and 2 audio inputs, whose video streams are
 * threads that make test frames; the renderer, the colour dialog and the sound output only print
 * what they were asked to do, on stderr, each line starting with "dvrsh:".
 * Built as libdvrsh.so, which Mono loads for [DllImport("dvrsh.dll")].
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define VIDEO_INPUTS 4
#define AUDIO_INPUTS 2

typedef void (*RAWSTREAM_DIRECT_CALLBACK)(int channelNumber, void *DataBuf, int FrameType, int width, int height, void *context);
typedef void (*VIDEOSTATUS_CALLBACK)(int channelNumber, int bStatus, void *context);
typedef void (*RAWAUDIO_DIRECT_CALLBACK)(int channelNumber, void *DataBuf, int FrameType, int size, void *context);

typedef struct
{
    int left;
    int top;
    int right;
    int bottom;
} RECT;

typedef struct
{
    int width;
    int height;
    int fps;
} VideoRes;

typedef struct
{
    pthread_t thread;
    pthread_mutex_t lock;          /* guards frame */
    volatile int stop;
    int streaming;
    int width, height, fps;
    unsigned char *frame;          /* RGB, width * height * 3 */
    volatile int br, co, sa, hu;
    RAWSTREAM_DIRECT_CALLBACK rawCallback;
    void *rawContext;
    VIDEOSTATUS_CALLBACK statusCallback;
    void *statusContext;
    RAWAUDIO_DIRECT_CALLBACK audioCallback;
    void *audioContext;
    int audioOpen;
} Channel;

/* Every video input offers this table; SetMax_VideoSize hides the entries above its ceiling. */
static const VideoRes s_ResTable[] = { { 3840, 2160, 30 }, { 1920, 1080, 30 }, { 1280, 720, 60 }, { 720, 576, 25 } };
static const int s_ResTableSize = sizeof(s_ResTable) / sizeof(s_ResTable[0]);
static int s_MaxWidth = 1 << 30;
static int s_MaxHeight = 1 << 30;
static int s_Open;

static Channel s_Channels[VIDEO_INPUTS] =
{
    { .lock = PTHREAD_MUTEX_INITIALIZER, .br = 128, .co = 128, .sa = 128, .hu = 0 },
    { .lock = PTHREAD_MUTEX_INITIALIZER, .br = 128, .co = 128, .sa = 128, .hu = 0 },
    { .lock = PTHREAD_MUTEX_INITIALIZER, .br = 128, .co = 128, .sa = 128, .hu = 0 },
    { .lock = PTHREAD_MUTEX_INITIALIZER, .br = 128, .co = 128, .sa = 128, .hu = 0 },
};

static Channel *channel_at(int nChannel)
{
    return nChannel >= 0 && nChannel < VIDEO_INPUTS ? &s_Channels[nChannel] : NULL;
}

/* The resIndex-th entry of the table that lies within the ceiling, or NULL. */
static const VideoRes *res_at(int videoIndex, int resIndex)
{
    int i;

    if (videoIndex < 0 || videoIndex >= VIDEO_INPUTS)
        return NULL;
    for (i = 0; i < s_ResTableSize; i++)
    {
        if (s_ResTable[i].width > s_MaxWidth || s_ResTable[i].height > s_MaxHeight)
            continue;
        if (resIndex-- == 0)
            return &s_ResTable[i];
    }
    return NULL;
}

/* Fills the channel's frame with a pattern that moves with each frame, shifted by its brightness. */
static void make_frame(Channel *c, int frameNumber)
{
    unsigned char lut[256];
    unsigned char *p = c->frame;
    int x, y, v;

    for (v = 0; v < 256; v++)
    {
        int l = v + c->br - 128;
        lut[v] = l < 0 ? 0 : l > 255 ? 255 : l;
    }
    for (y = 0; y < c->height; y++)
        for (x = 0; x < c->width; x++)
        {
            *p++ = lut[(x + frameNumber * 4) & 255];
            *p++ = lut[(y + frameNumber * 2) & 255];
            *p++ = lut[((x + y) >> 2) & 255];
        }
}

static void *stream_main(void *arg)
{
    Channel *c = arg;
    int nChannel = (int)(c - s_Channels);
    int frameNumber, reported = 0;
    struct timespec next;
    long period = 1000000000L / c->fps;

    clock_gettime(CLOCK_MONOTONIC, &next);
    for (frameNumber = 0; !c->stop; frameNumber++)
    {
        VIDEOSTATUS_CALLBACK status = c->statusCallback;
        RAWSTREAM_DIRECT_CALLBACK raw = c->rawCallback;

        if (!reported && status != NULL)
        {
            status(nChannel, 1, c->statusContext);
            reported = 1;
        }
        pthread_mutex_lock(&c->lock);
        make_frame(c, frameNumber);
        pthread_mutex_unlock(&c->lock);
        if (raw != NULL)
            raw(nChannel, c->frame, 0, c->width, c->height, c->rawContext);

        next.tv_nsec += period;
        if (next.tv_nsec >= 1000000000L)
        {
            next.tv_sec++;
            next.tv_nsec -= 1000000000L;
        }
        clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &next, NULL);
    }
    return NULL;
}

int GetCurrSystemDevice(void)
{
    return 0;
}

int GetVideoTotalChannels(void)
{
    return VIDEO_INPUTS;
}

int GetAudioTotalChannels(void)
{
    return AUDIO_INPUTS;
}

int GetVideoMaxResIndex(int videoIndex)
{
    int count = 0;

    while (res_at(videoIndex, count) != NULL)
        count++;
    return count;
}

int GetVideoMaxResWidthByIndex(int videoIndex, int resIndex)
{
    const VideoRes *r = res_at(videoIndex, resIndex);
    return r != NULL ? r->width : 0;
}

int GetVideoMaxResHeightByIndex(int videoIndex, int resIndex)
{
    const VideoRes *r = res_at(videoIndex, resIndex);
    return r != NULL ? r->height : 0;
}

int GetVideoMaxResFpsByIndex(int videoIndex, int resIndex)
{
    const VideoRes *r = res_at(videoIndex, resIndex);
    return r != NULL ? r->fps : 0;
}

/* name is the start of the caller's 256-byte buffer. */
int GetVideoNameByIndex(int videoIndex, char *name)
{
    if (videoIndex < 0 || videoIndex >= VIDEO_INPUTS)
        return -1;
    snprintf(name, 256, "Video %d", videoIndex + 1);
    return 0;
}

int GetAudioNameByIndex(int audioIndex, char *name)
{
    if (audioIndex < 0 || audioIndex >= AUDIO_INPUTS)
        return -1;
    snprintf(name, 256, "Audio %d", audioIndex + 1);
    return 0;
}

int SetMax_VideoSize(int width, int height)
{
    s_MaxWidth = width;
    s_MaxHeight = height;
    return 0;
}

int InitHwDSPs(void)
{
    s_Open = 1;
    return 0;
}

int StopVideoCapture(int hVideoDSP)
{
    Channel *c = channel_at(hVideoDSP);

    if (c == NULL || !c->streaming)
        return -1;
    c->stop = 1;
    pthread_join(c->thread, NULL);
    c->streaming = 0;
    free(c->frame);
    c->frame = NULL;
    return 0;
}

int StopAudioCapture(int hAudioDSP)
{
    Channel *c = channel_at(hAudioDSP);

    if (c == NULL || !c->audioOpen)
        return -1;
    c->audioOpen = 0;
    return 0;
}

int DeInitHwDSPs(void)
{
    int i;

    /* The callbacks registered with the card go with it: the next opening registers its own. */
    for (i = 0; i < VIDEO_INPUTS; i++)
    {
        StopVideoCapture(i);
        StopAudioCapture(i);
        s_Channels[i].rawCallback = NULL;
        s_Channels[i].statusCallback = NULL;
        s_Channels[i].audioCallback = NULL;
    }
    s_Open = 0;
    return 0;
}

int VideoChannelOpen(int nChannel, int videoIndex, int width, int height, int fps)
{
    Channel *c = channel_at(nChannel);
    const VideoRes *r;
    int i;

    if (!s_Open || c == NULL)
        return -1;
    for (i = 0; (r = res_at(videoIndex, i)) != NULL; i++)
        if (r->width == width && r->height == height && r->fps == fps)
            break;
    if (r == NULL)
        return -1;

    StopVideoCapture(nChannel);
    c->frame = calloc((size_t)width * height, 3);
    if (c->frame == NULL)
        return -1;
    c->width = width;
    c->height = height;
    c->fps = fps;
    c->stop = 0;
    if (pthread_create(&c->thread, NULL, stream_main, c) != 0)
    {
        free(c->frame);
        c->frame = NULL;
        return -1;
    }
    c->streaming = 1;
    return nChannel;
}

int RegisterRAWDirectCallback(int nChannel, RAWSTREAM_DIRECT_CALLBACK callback, void *context)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL)
        return -1;
    c->rawContext = context;
    c->rawCallback = callback;
    return 0;
}

int RegisterVideoStatusCallback(int nChannel, VIDEOSTATUS_CALLBACK callback, void *context)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL)
        return -1;
    c->statusContext = context;
    c->statusCallback = callback;
    return 0;
}

int RegisterAudioDirectCallback(int nChannel, RAWAUDIO_DIRECT_CALLBACK callback, void *context)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL)
        return -1;
    c->audioContext = context;
    c->audioCallback = callback;
    return 0;
}

/* Stands for the card's renderer. */
int StartVideoPreview(int hVideoDSP, void *hWnd, RECT *rect)
{
    Channel *c = channel_at(hVideoDSP);

    if (c == NULL || !c->streaming)
        return -1;
    fprintf(stderr, "dvrsh: preview channel %d into window %p at (%d,%d)-(%d,%d)\n",
            hVideoDSP, hWnd, rect->left, rect->top, rect->right, rect->bottom);
    return 0;
}

/* Writes the channel's current frame as a 24-bit BMP. */
int SaveCaptureImage(int nChannel, const char *path)
{
    Channel *c = channel_at(nChannel);
    unsigned char header[54] = { 'B', 'M' };
    unsigned char *row;
    int rowSize, x, y, ok;
    unsigned int imageSize;
    FILE *f;

    if (c == NULL || !c->streaming)
        return -1;
    f = fopen(path, "wb");
    if (f == NULL)
        return -1;

    rowSize = (c->width * 3 + 3) & ~3;
    imageSize = (unsigned int)rowSize * c->height;
#define PUT32(at, v) (header[at] = (v) & 255, header[at + 1] = ((v) >> 8) & 255, header[at + 2] = ((v) >> 16) & 255, header[at + 3] = ((v) >> 24) & 255)
    PUT32(2, 54 + imageSize);
    PUT32(10, 54);
    PUT32(14, 40);
    PUT32(18, c->width);
    PUT32(22, c->height);
    header[26] = 1;
    header[28] = 24;
    PUT32(34, imageSize);
#undef PUT32
    ok = fwrite(header, sizeof(header), 1, f) == 1;

    row = calloc(rowSize, 1);
    pthread_mutex_lock(&c->lock);
    for (y = c->height - 1; ok && y >= 0; y--)      /* BMP rows go bottom-up, in BGR */
    {
        const unsigned char *src = c->frame + (size_t)y * c->width * 3;
        for (x = 0; x < c->width; x++)
        {
            row[x * 3] = src[x * 3 + 2];
            row[x * 3 + 1] = src[x * 3 + 1];
            row[x * 3 + 2] = src[x * 3];
        }
        ok = fwrite(row, rowSize, 1, f) == 1;
    }
    pthread_mutex_unlock(&c->lock);
    free(row);
    if (fclose(f) != 0)
        ok = 0;
    return ok ? 0 : -1;
}

int SetVideoPara(int nChannel, int BR, int CO, int SA, int HU)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL)
        return -1;
    c->br = BR;
    c->co = CO;
    c->sa = SA;
    c->hu = HU;
    fprintf(stderr, "dvrsh: channel %d colour set to BR %d CO %d SA %d HU %d\n", nChannel, BR, CO, SA, HU);
    return 0;
}

/* Stands for the driver's own colour dialog. */
int OpenVideoColorSetting(int nChannel)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL)
        return -1;
    fprintf(stderr, "dvrsh: colour setting of channel %d: BR %d CO %d SA %d HU %d\n", nChannel, c->br, c->co, c->sa, c->hu);
    return 0;
}

int AudioChannelOpen(int nChannel, int audioIndex, int bufSize)
{
    Channel *c = channel_at(nChannel);

    (void)bufSize;
    if (!s_Open || c == NULL || audioIndex < 0 || audioIndex >= AUDIO_INPUTS)
        return -1;
    c->audioOpen = 1;
    return nChannel;
}

/* AudioOutOpen and AudioOutPlay stand for the sound output. */
int AudioOutOpen(int nChannel, void *hWnd)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL || !c->audioOpen)
        return -1;
    fprintf(stderr, "dvrsh: audio output of channel %d opened for window %p\n", nChannel, hWnd);
    return 0;
}

int AudioOutPlay(int nChannel)
{
    Channel *c = channel_at(nChannel);

    if (c == NULL || !c->audioOpen)
        return -1;
    fprintf(stderr, "dvrsh: audio output of channel %d playing\n", nChannel);
    return 0;
}
