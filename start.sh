#!/bin/bash
# Starts HTMLGenerator under Mono, building it first when needed. Opens its window on $DISPLAY
# when it is set, else on a virtual screen under xvfb-run.
set -e
cd "$(dirname "$0")"
[ -e build/HTMLGenerator.exe ] && [ -e build/libuser32.so ] || ./build.sh
# The Explorer stand-in, for the result window's "open folder".
export PATH="$PWD/stubs/bin:$PATH"
# The program's paths use backslashes.
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
	exec mono build/HTMLGenerator.exe "$@"
else
	exec xvfb-run -a mono build/HTMLGenerator.exe "$@"
fi
