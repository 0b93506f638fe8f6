#!/usr/bin/env bash
# start.sh - starts the stand-in for the MSO-19 USB instrument (a device, not rebuilt): N units, each on a
# socat pseudo-terminal pair, each registered in mono's registry like a USB-serial port.
#
#   stubs/instrument/start.sh [N] [--run-program [program args...]]
#
# Unit k (0..N-1, default N = 1) gets serial 12345+k, the port /tmp/mso19-k (the program's end; the unit sits on
# /tmp/mso19-k-unit) and the command log /tmp/mso19-k.log (one line per received command).
# With --run-program it starts the front end (src/bin/Debug/net48/MSO1800.exe, build it first) under mono with
# the pty shim preloaded, and stops the units when it exits (exit code = the program's). Without it, it stays in
# the foreground until killed (SIGTERM/SIGINT); then the units stop and remove their registry entries.
# It prints "LD_PRELOAD=<path of ptyshim.so>": a program that opens the ports with mono's SerialPort needs it.
# Needs: dotnet SDK, mono, gcc, socat (apt-get install -y socat).
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
UNITS=1
if [[ $# -gt 0 && "$1" =~ ^[0-9]+$ ]]; then UNITS=$1; shift; fi
RUN_PROGRAM=0
if [[ $# -gt 0 && "$1" == "--run-program" ]]; then RUN_PROGRAM=1; shift; fi
if [[ $# -gt 0 && $RUN_PROGRAM == 0 ]]; then echo "usage: $0 [N] [--run-program [args...]]" >&2; exit 2; fi

for tool in socat gcc mono dotnet; do
    command -v $tool >/dev/null || { echo "start.sh: '$tool' is missing (apt-get install -y socat gcc mono-devel)" >&2; exit 1; }
done

# One start.sh at a time: the units' ports, serials and registry keys are fixed.
exec 9>/tmp/mso19-standin.lock
flock -n 9 || { echo "start.sh: another start.sh is running (lock /tmp/mso19-standin.lock)" >&2; exit 1; }
RUNDIR="$(mktemp -d /tmp/mso19-standin.XXXXXX)"
PIDS_UNIT=(); PIDS_SOCAT=(); SLEEPER=""; APP=""
cleanup() {
    trap - EXIT INT TERM
    if [[ -n "$APP" ]]; then kill -TERM "$APP" 2>/dev/null || true; wait "$APP" 2>/dev/null || true; fi
    if [[ -n "$SLEEPER" ]]; then kill "$SLEEPER" 2>/dev/null || true; fi
    for p in "${PIDS_UNIT[@]}"; do kill -TERM "$p" 2>/dev/null || true; done
    exec 7>&- || true                      # stdin of the units: closing it also stops them
    for p in "${PIDS_UNIT[@]}"; do
        for _ in $(seq 50); do kill -0 "$p" 2>/dev/null || break; sleep 0.1; done
    done
    for p in "${PIDS_SOCAT[@]}"; do kill -TERM "$p" 2>/dev/null || true; done
    for p in "${PIDS_SOCAT[@]}"; do wait "$p" 2>/dev/null || true; done
    rm -rf "$RUNDIR"
}
trap cleanup EXIT
trap 'exit 143' TERM
trap 'exit 130' INT

# Build the stand-in and the shim (into bin/, not tracked).
if ! dotnet build "$HERE/Instrument.csproj" -nologo -v q -clp:ErrorsOnly >"$RUNDIR/build.log" 2>&1 9>&-; then
    cat "$RUNDIR/build.log" >&2; exit 1
fi
EXE="$HERE/bin/Debug/net48/Instrument.exe"
SHIM="$HERE/bin/ptyshim.so"
mkdir -p "$HERE/bin"
gcc -shared -fPIC -o "$SHIM" "$HERE/ptyshim.c" -ldl 9>&-

# The units' stdin is a fifo this script holds open: if the script dies, they see EOF and stop.
mkfifo "$RUNDIR/hold"
exec 7<>"$RUNDIR/hold"

for ((k = 0; k < UNITS; k++)); do
    port="/tmp/mso19-$k"; unit="$port-unit"; serial=$((12345 + k)); logf="/tmp/mso19-$k.log"
    rm -f "$port" "$unit"; : >"$logf"
    socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$unit" 7>&- 9>&- 2>"$RUNDIR/socat-$k.err" &
    PIDS_SOCAT+=($!)
    for _ in $(seq 100); do [[ -e "$port" && -e "$unit" ]] && break; sleep 0.05; done
    [[ -e "$unit" ]] || { echo "start.sh: socat did not make $unit" >&2; cat "$RUNDIR/socat-$k.err" >&2; exit 1; }
    mono "$EXE" "$unit" "$serial" "$port" "$logf" <"$RUNDIR/hold" >"$RUNDIR/unit-$k.out" 2>&1 7>&- 9>&- &
    PIDS_UNIT+=($!)
done
for ((k = 0; k < UNITS; k++)); do      # ready = its registry entry is written
    for _ in $(seq 300); do
        grep -q '^READY' "$RUNDIR/unit-$k.out" && break
        kill -0 "${PIDS_UNIT[$k]}" 2>/dev/null || break
        sleep 0.1
    done
    grep -q '^READY' "$RUNDIR/unit-$k.out" || { echo "start.sh: unit $k did not start:" >&2; cat "$RUNDIR/unit-$k.out" >&2; exit 1; }
    echo "unit $k: serial $((12345 + k)), port /tmp/mso19-$k, log /tmp/mso19-$k.log"
done
echo "LD_PRELOAD=$SHIM"

if [[ $RUN_PROGRAM == 1 ]]; then
    PROGRAM="$ROOT/src/bin/Debug/net48/MSO1800.exe"
    [[ -f "$PROGRAM" ]] || { echo "start.sh: $PROGRAM not built (dotnet build src/MSO1800.csproj)" >&2; exit 1; }
    LD_PRELOAD="$SHIM" MONO_IOMAP=all mono "$PROGRAM" "$@" 7>&- 9>&- &
    APP=$!
    rc=0; wait $APP || rc=$?
    APP=""
    exit $rc
fi
echo "stand-in running; stop with Ctrl-C or kill $$"
while true; do sleep 3600 7>&- 9>&- & SLEEPER=$!; wait $SLEEPER || true; done
