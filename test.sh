#!/usr/bin/env bash
# Installs what is missing, builds every part and runs all tests under Mono (with Xvfb for the
# WinForms tests).
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null \
   || ! ls /usr/lib/libgdiplus.so* /usr/lib/*/libgdiplus.so* >/dev/null 2>&1; then
    SUDO=""; [ "$(id -u)" -ne 0 ] && SUDO="sudo"
    $SUDO apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq mono-complete xvfb xauth libgdiplus
fi

dotnet build Talvavan.sln -c Release -nologo -v quiet

packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
export MONO_IOMAP=all
# The tests get a registry of their own (HKCU under HOME, HKLM under MONO_REGISTRY_PATH), so the
# one that the programs read stays as it was.
scratch=$(mktemp -d)
trap 'rm -rf "$scratch"' EXIT
HOME=$scratch MONO_REGISTRY_PATH=$scratch/registry xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/Tests.dll -parallel none -noappdomain
