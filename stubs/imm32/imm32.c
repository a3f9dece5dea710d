/* A stand-in for Windows' imm32.dll (the input-method library), for running and testing under
   Mono on Linux. Built as libimm32.so beside the program, it answers the three calls MgTextBox
   makes. ImmSetResultReading, which Windows does not have, plays the input method: it sets the
   reading of the last composition. */
#include <stdint.h>
#include <string.h>

#define GCS_RESULTREADSTR 0x200

static uint16_t reading[256];
static size_t reading_len; /* in UTF-16 units */

void ImmSetResultReading(const uint16_t *utf16)
{
	for (reading_len = 0; utf16 && utf16[reading_len] && reading_len < 255; reading_len++)
		reading[reading_len] = utf16[reading_len];
}

int ImmGetContext(void *hWnd)
{
	return 1;
}

int ImmGetCompositionStringW(int hIMC, uint32_t dwIndex, uint16_t *lpBuf, uint32_t dwBufLen)
{
	uint32_t size = reading_len * 2;
	if (dwIndex != GCS_RESULTREADSTR)
		return 0;
	if (dwBufLen == 0)
		return size;
	if (dwBufLen < size)
		size = dwBufLen & ~1u;
	memcpy(lpBuf, reading, size);
	if (dwBufLen >= size + 2)
		lpBuf[size / 2] = 0;
	return size;
}

int ImmReleaseContext(void *hWnd, int hIMC)
{
	return 1;
}
