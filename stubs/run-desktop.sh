#!/usr/bin/env bash
# Starts the stand-ins on 127.0.0.1 (phone-system web server :8088, desk phone :8089, CRM web services
# :8090, SIP presence server :5060 with sipp) and then Desktop.exe against them, under Xvfb when there is no display.
# Log in as alice / alice123 (stubs/PhoneSystem/data/login.txt). Everything stops when Desktop exits.
#   bash stubs/run-desktop.sh [Desktop.exe arguments]
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
[ -f "$root/bin/Desktop.exe" ] || dotnet build "$root/Security.sln" -v q -nologo
export MONO_IOMAP=all
logs="$root/bin/StandInLogs"
mkdir -p "$logs"

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

mono "$root/stubs/PhoneSystem/bin/PhoneSystem.exe" 8088 8089 "$root/stubs/PhoneSystem/data" > "$logs/PhoneSystem.log" 2>&1 &
pids+=($!)
mono "$root/stubs/Crm/bin/Crm.exe" 8090 "$root/stubs/Crm/data" > "$logs/Crm.log" 2>&1 &
pids+=($!)
(cd "$logs" && exec sipp -sf "$root/stubs/sip/notify.xml" -inf "$root/stubs/sip/states.csv" -infindex states.csv 0 \
    -i 127.0.0.1 -p 5060 -t u1 -nostdin -trace_err > sipp.log 2>&1) &
pids+=($!)

if [ -z "${DISPLAY:-}" ]; then
    Xvfb :77 -screen 0 1280x1024x24 > "$logs/Xvfb.log" 2>&1 &
    pids+=($!)
    export DISPLAY=:77
    sleep 1
fi
echo "stand-ins: phone system http://127.0.0.1:8088 (log $logs/PhoneSystem.log), desk phone :8089, SIP 127.0.0.1:5060; DISPLAY=$DISPLAY"
echo "log in as alice / alice123"
cd "$root/bin"
mono Desktop.exe "$@"
