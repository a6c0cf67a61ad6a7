#!/usr/bin/env bash
# Builds everything and runs all tests under Mono on a virtual display; ends with "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build UltimateRawPhotoConverter.slnx || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all XDG_CONFIG_HOME="$(mktemp -d)"
xvfb-run -a mono "$runner" tests/UltimateRawPhotoConverter.Tests/bin/Debug/net48/UltimateRawPhotoConverter.Tests.dll "$@" | tee "$XDG_CONFIG_HOME/out.txt"
rc=${PIPESTATUS[0]}
awk '/Total:/ { for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Failed:") f = $(i+1); if ($i == "Errors:") e = $(i+1) } }
     END { t += 0; f += 0; e += 0; printf "%d passed, %d failed\n", t - f - e, f + e }' FS='[ ,]+' "$XDG_CONFIG_HOME/out.txt"
exit $rc
