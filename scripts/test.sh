#!/usr/bin/env bash
# Builds, starts what the tests need, runs the tests and stops what it started.
cd "$(dirname "$0")/.."
scripts/start.sh || { scripts/stop.sh; exit 1; }
dotnet test tests/SUAP.Tests
rc=$?
scripts/stop.sh
exit $rc
