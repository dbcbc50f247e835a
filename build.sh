#!/bin/bash
# Installs what HTMLGenerator needs on this machine when it is missing (Mono, libgdiplus, Xvfb,
# a Japanese font, gcc), then builds HTMLGenerator.exe and the Windows stand-ins into build/.
# Used by ./start.sh and ./test.sh.
set -e
cd "$(dirname "$0")"

need=""
command -v mono >/dev/null 2>&1 || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || need="$need libgdiplus"
command -v xvfb-run >/dev/null 2>&1 || need="$need xvfb xauth"
[ -e /usr/share/fonts/opentype/ipafont-gothic ] || need="$need fonts-ipafont-gothic"
command -v gcc >/dev/null 2>&1 || need="$need gcc libc6-dev"
if [ -n "$need" ]; then
	echo "installing:$need"
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $need >/dev/null
fi

dotnet build src/HTMLGenerator/HTMLGenerator.csproj -c Release -o build -nologo -v q
sh stubs/win32/build.sh build
