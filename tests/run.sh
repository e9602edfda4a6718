#!/usr/bin/env bash
# Builds SK0403 and its tests, runs the tests under Xvfb with Mono and prints "N passed, N failed".
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/SK0403.Tests/SK0403.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
result=tests/SK0403.Tests/bin/result.xml
rm -f "$result"
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/SK0403.Tests/bin/Debug/net48/SK0403.Tests.dll -noshadow -xml "$result" || true
count() { grep -o " $1=\"[0-9]*\"" "$result" | head -1 | grep -o '[0-9]\+'; }
passed=$(count passed)
failed=$(( $(count failed) + $(count errors) ))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
