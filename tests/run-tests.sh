#!/usr/bin/env bash
# Builds the solution, then runs each test class in a test process of its own: the windows of
# one class leave static state (the project's events, Mono's window thread) that another class
# must not inherit. Needs a display (DISPLAY). Prints "N passed, N failed" at the end.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build NEMReviewClient.sln -nologo -v q || exit 1
passed=0; failed=0; status=0
for class in $(grep -hoE 'public class [A-Za-z]+Tests\b' tests/NEMReviewClient.Tests/*.cs | awk '{print $3}' | sort -u); do
    log=$(mktemp)
    timeout 600 dotnet test tests/NEMReviewClient.Tests --no-build --filter "FullyQualifiedName~NEMReviewClient.Tests.$class." > "$log" 2>&1 || status=1
    grep -E '^\s+Failed |Error Message|Passed!|Failed!|Aborted' "$log" | head -40
    p=$(grep -oE 'Passed: +[0-9]+' "$log" | grep -oE '[0-9]+' | head -1); f=$(grep -oE 'Failed: +[0-9]+' "$log" | grep -oE '[0-9]+' | head -1)
    if [ -z "$p" ]; then echo "$class: no result"; status=1; f=$(( ${f:-0} + 1 )); fi
    passed=$(( passed + ${p:-0} )); failed=$(( failed + ${f:-0} ))
    rm -f "$log"
done
echo "$passed passed, $failed failed"
exit $status
