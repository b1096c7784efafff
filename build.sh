#!/usr/bin/env bash
# Builds the grid, its stand-ins and the tests, then runs the tests under Mono with xunit's console runner.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/UltraWebGrid.Tests.csproj -c Release -nologo -v:q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe"
set +e
mono "$runner" tests/bin/Release/net48/UltraWebGrid.Tests.dll -noappdomain -nologo | tee /tmp/xunit-out.$$
status=${PIPESTATUS[0]}
set -e
# The runner's totals as a plain closing line: 'N passed, M failed'.
totals=$(grep -E 'Total: [0-9]+' /tmp/xunit-out.$$ | tail -n 1)
rm -f /tmp/xunit-out.$$
count() { grep -oE "$1: [0-9]+" <<<"$totals" | grep -oE '[0-9]+' || echo 0; }
total=$(count Total); failed=$(count Failed); errors=$(count Errors); skipped=$(count Skipped)
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit "$status"
