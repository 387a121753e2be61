#!/usr/bin/env bash
# Builds the solution and runs every test project in it (xunit under Mono, forms under Xvfb).
# Closes with one line: "N passed, N failed, N skipped". Exits non-zero when the build or a test fails.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BrabeDor.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
PKGS=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
RUNNER="$PKGS/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
rc=0; passed=0; failed=0; skipped=0
for proj in $(dotnet sln BrabeDor.sln list | grep '^tests/.*\.csproj$'); do
  name=$(basename "$proj" .csproj)
  dll="$(dirname "$proj")/bin/Debug/net48/$name.dll"
  xml=$(mktemp --suffix=.xml); rm -f "$xml"
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" "$dll" -xml "$xml" -parallel none -noshadow || rc=1
  if [ -s "$xml" ]; then
    read -r p f s < <(grep -o '<assembly [^>]*>' "$xml" | awk '
      { for (i = 1; i <= NF; i++) if (match($i, /^(passed|failed|skipped|errors)="[0-9]+"/)) {
          split($i, kv, "\""); k = substr($i, 1, index($i, "=") - 1); t[k] += kv[2] } }
      END { printf "%d %d %d\n", t["passed"], t["failed"] + t["errors"], t["skipped"] }')
    passed=$((passed + p)); failed=$((failed + f)); skipped=$((skipped + s))
  else
    echo "$name: the runner wrote no results"; failed=$((failed + 1)); rc=1
  fi
  rm -f "$xml"
done
echo "$passed passed, $failed failed, $skipped skipped"
exit $rc
