#!/bin/bash
# Starts the program on this machine with its stand-ins: builds, starts the phone server stand-in,
# points the program's server settings at it and runs the program under Mono (inside Xvfb without a display).
set -e
cd "$(dirname "$0")/.."
dotnet build Version2_0.slnx -nologo -v q -clp:NoSummary
BIN=002_Version20/bin/Debug/net48
sed -i -e 's|value="billing.voiceprovider.example"|value="127.0.0.1"|' \
  -e 's|value="https://www.phone-server.example/scripts/dphone.php"|value="http://127.0.0.1:1780/scripts/dphone.php"|' "$BIN/Version2_0.exe.config"
# The server runs until its standard input ends: a sleep of the script's own holds it open.
exec 3< <(exec sleep infinity)
HOLD=$!
(cd stubs/PhoneServer/bin/Debug/net48 && exec mono PhoneServer.exe) <&3 &
SERVER=$!
exec 3<&-
trap 'kill $SERVER $HOLD 2>/dev/null' EXIT
export MONO_IOMAP=all BROWSER="$PWD/stubs/browser.sh"
cd "$BIN"
if [ -n "$DISPLAY" ]; then mono Version2_0.exe "$@"; else xvfb-run -a -s "-screen 0 1024x768x24" mono Version2_0.exe "$@"; fi
