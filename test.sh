#!/bin/bash
# Builds every part and runs all tests under Mono and Xvfb; ends in the runner's summary and fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/ElementBrowser.Tests -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# The browser's stored settings and bookmarks go to a home of this run's own.
export HOME="$(mktemp -d)"
unset XDG_DATA_HOME
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" \
  tests/ElementBrowser.Tests/bin/Debug/net48/ElementBrowser.Tests.dll -noshadow -parallel none
