#!/bin/bash
# Builds everything and runs every test under Xvfb, one at a time, with a home and a registry of
# their own, within a time limit so that a modal box can't hold the run for ever.
set -e
cd "$(dirname "$0")"
dotnet build DualBoot.slnx
home=$(mktemp -d)
trap 'rm -rf "$home"' EXIT
HOME=$home MONO_REGISTRY_PATH=$home/registry MONO_IOMAP=all timeout 600 \
  xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -parallel none -noshadow
