#!/bin/bash
# Builds HTMLGenerator and its tests, then runs the tests under Mono on a virtual screen.
# Installs what is missing first (see build.sh). Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")"
./build.sh
dotnet build tests/HTMLGenerator.Tests/HTMLGenerator.Tests.csproj -c Release -o build/tests -nologo -v q
sh stubs/win32/build.sh build/tests
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" build/tests/HTMLGenerator.Tests.dll -noappdomain -xml build/tests/results.xml | tee build/tests/output.txt
rc=${PIPESTATUS[0]}
set -e
total=$(grep -o 'total="[0-9]*"' build/tests/results.xml | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' build/tests/results.xml | head -1 | tr -dc 0-9)
skipped=$(grep -o 'skipped="[0-9]*"' build/tests/results.xml | head -1 | tr -dc 0-9)
errors=$(grep -o 'errors="[0-9]*"' build/tests/results.xml | head -1 | tr -dc 0-9)
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
