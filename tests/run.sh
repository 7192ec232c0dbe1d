#!/usr/bin/env bash
# Builds the program and its tests, starts the local mail server stand-in, and runs every test under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/EMLConverterWizard.Tests -nologo -v q
bash stubs/mailserver.sh
export MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled PATH="$PWD/stubs:$PATH" LANG=C.UTF-8
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
set +e
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/EMLConverterWizard.Tests/bin/Debug/net48/EMLConverterWizard.Tests.dll -noshadow -parallel none | tee /tmp/xunit.log
status=${PIPESTATUS[0]}
grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" /tmp/xunit.log | tail -1 |
    awk -F'[:,] ' '{ print $2 - $4 - $6 - $8 " passed, " $6 + $4 " failed, " $8 " skipped" }'
exit $status
