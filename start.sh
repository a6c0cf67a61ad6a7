#!/usr/bin/env bash
# Builds and starts the program, with the vendor server stand-in (stubs/VendorServer) on
# localhost:8088, where the program's App.config points. Without a desktop it runs under Xvfb.
#   bash start.sh [NEWEST_VERSION]   the version the stand-in offers as the newest one (none by default)
set -u
cd "$(dirname "$0")"
dotnet build UltimateRawPhotoConverter.slnx -nologo -v q || exit 1
export MONO_IOMAP=all
mono stubs/VendorServer/bin/Debug/net48/VendorServer.exe 8088 ${1:+UltimateRawPhotoConverter=$1} &
server=$!
trap 'kill $server' EXIT
program=(mono 003_UltimateRawPhotoConverter/bin/Debug/net48/UltimateRawPhotoConverter.exe)
if [ -n "${DISPLAY:-}" ]; then "${program[@]}"; else xvfb-run -a "${program[@]}"; fi
