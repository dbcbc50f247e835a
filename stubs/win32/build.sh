#!/bin/sh
# Builds the stand-ins for shell32.dll and user32.dll (see win32.c) into the folder
# given as the first argument: libshell32.so and libuser32.so.  Needs gcc and the
# libgdiplus package (its libgdiplus.so is enough; no -dev package is needed).
set -e
if [ -z "$1" ]; then
	echo "usage: $0 OUTPUT_DIR" >&2
	exit 2
fi
src="$(dirname "$0")/win32.c"
mkdir -p "$1"
CFLAGS="-shared -fPIC -O2 -Wall -Wextra -fvisibility=hidden"
gcc $CFLAGS -DSTUB_SHELL32 -o "$1/libshell32.so" "$src" -lgdiplus
gcc $CFLAGS -DSTUB_USER32 -o "$1/libuser32.so" "$src" -lgdiplus
