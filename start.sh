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
exe="$PWD/build/HTMLGenerator.exe"
# The program finds its data folder by cutting Windows paths, which gives the current folder
# here: its settings, registration and sign-in files go to this per-user folder.
data="${XDG_DATA_HOME:-$HOME/.local/share}/HTMLGenerator"
mkdir -p "$data"
cd "$data"
if [ -n "$DISPLAY" ]; then
	exec mono "$exe" "$@"
else
	exec xvfb-run -a mono "$exe" "$@"
fi
