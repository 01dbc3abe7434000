#!/usr/bin/env bash
# Stops what scripts/start.sh started, by the process ids it kept.
cd "$(dirname "$0")/.."
for f in .run/*.pid; do
    [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
    rm -f "$f"
done
exit 0
