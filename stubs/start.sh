#!/bin/bash
# Starts the program on this machine with its stand-ins: builds, starts the phone server stand-in,
# points the program's server settings at it and runs the program under Mono (inside Xvfb without a display).
set -e
cd "$(dirname "$0")/.."
dotnet build Version2_0.slnx -nologo -v q -clp:NoSummary
BIN=002_Version20/bin/Debug/net48
sed -i -e 's|value="billing.voiceprovider.example"|value="127.0.0.1"|' \
  -e 's|value="http://www.phone-server.example/scripts/dphone.php"|value="http://127.0.0.1:1780/scripts/dphone.php"|' "$BIN/Version2_0.exe.config"
(cd stubs/PhoneServer/bin/Debug/net48 && sleep infinity | mono PhoneServer.exe) &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; pkill -f PhoneServer.exe' EXIT
export MONO_IOMAP=all BROWSER="$PWD/stubs/browser.sh"
cd "$BIN"
if [ -n "$DISPLAY" ]; then mono Version2_0.exe "$@"; else xvfb-run -a -s "-screen 0 1024x768x24" mono Version2_0.exe "$@"; fi
