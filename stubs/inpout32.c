/*
 * Stand-in for the inpout32.dll parallel-port driver, the port and the robotic arm behind it.
 * It is no driver: it moves nothing. Each Out32 call is recorded as one line, the address and
 * the value ("888 0x26"), appended to the file that the environment variable PORT_LOG names,
 * or on standard error when PORT_LOG is not set.
 * Build: gcc -shared -fPIC -o stubs/libinpout32.so stubs/inpout32.c
 */
#include <stdio.h>
#include <stdlib.h>

void Out32(short address, short value)
{
	const char *path = getenv("PORT_LOG");
	FILE *out = path ? fopen(path, "a") : NULL;

	fprintf(out ? out : stderr, "%d 0x%x\n", address, (unsigned char)value);
	if (out)
		fclose(out);
}
