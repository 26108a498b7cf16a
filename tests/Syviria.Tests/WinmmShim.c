/* Test host shim, not product code: Linux has no winmm. A silent wave-out device: it opens, takes every
   buffer written to it and plays nothing, so NAudio's WaveOutEvent runs its playback loop off Windows. */
int waveOutOpen(void **handle, unsigned int device, const void *format, void *callback, void *instance, unsigned int flags) { *handle = (void *)1; return 0; }
int waveOutPrepareHeader(void *handle, void *header, unsigned int size) { return 0; }
int waveOutUnprepareHeader(void *handle, void *header, unsigned int size) { return 0; }
int waveOutWrite(void *handle, void *header, unsigned int size) { return 0; }
int waveOutReset(void *handle) { return 0; }
int waveOutClose(void *handle) { return 0; }
