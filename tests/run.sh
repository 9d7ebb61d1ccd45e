#!/usr/bin/env bash
# Builds everything and runs all tests (extra arguments go to the xunit runner, e.g. -method "*Azure*") under Mono (under xvfb-run when there is no display).
set -uo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/stubs/build.sh" || exit 1
bin="$root/tests/MellaBex.Tests/bin/Debug/net48"
export MONO_IOMAP=all MONO_PATH="$root/stubs/bin/ServiceProcess" LD_LIBRARY_PATH="$root/stubs/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
run=(mono "$bin/xunit.console.exe" "$bin/MellaBex.Tests.dll" -noappdomain -parallel none "$@")
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a -s "-screen 0 1024x768x24" "${run[@]}")
cd "$bin"
"${run[@]}" 2>&1 | tee /tmp/mellabex-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+" /tmp/mellabex-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
[ -n "$total" ] || { echo "0 passed, 0 failed"; exit 1; }
grep -a -o "[^ ]* \[FAIL\]" /tmp/mellabex-tests.log
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ] && [ "$total" -gt 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
