/*
 * The reading the user gives the TEMPerHUM sensor stand-ins (HidFTDll.c, RDingUSB.c): an
 * environment variable names a small text file whose numbers, separated by blanks, are the
 * temperature in degrees Celsius and the relative humidity in percent, and for HidFTDll.c
 * optionally the two offsets stored in the sensor. The file is read at each call that asks for it,
 * so a changed file gives a changed reading. Numbers use a decimal point whatever the locale.
 */
#define _GNU_SOURCE
#include <locale.h>
#include <stdio.h>
#include <stdlib.h>

/* Reads up to count numbers into values and returns how many it read; -1 when the variable is
   unset, the file cannot be read or it holds fewer than the two of a reading. */
static int ReadUserReading(const char *variable, double *values, int count)
{
	static locale_t numbers;
	const char *path = getenv(variable);
	char text[256], *next, *end;
	size_t length;
	FILE *file;
	int read = 0;

	if (path == NULL || *path == '\0' || (file = fopen(path, "r")) == NULL) return -1;
	length = fread(text, 1, sizeof text - 1, file);
	fclose(file);
	text[length] = '\0';
	if (numbers == (locale_t)0) numbers = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
	for (next = text; read < count; next = end) {
		values[read] = strtod_l(next, &end, numbers);
		if (end == next) break;
		read++;
	}
	return read >= 2 ? read : -1;
}
