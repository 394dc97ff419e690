#!/bin/bash
# Starts GBSClient as an installed Windows machine would have it: seeds the registry value
# Windows always has (HKCU Control Panel\Desktop\WindowMetrics IconFont, read for the font size),
# starts the stand-in analysis server (stubs/GBSServer) on 127.0.0.1:8741, the address in
# GBSClient.exe.config, with its data in $GBS_DATA (default ~/.gbsserver, first filled from
# stubs/GBSServer/data), then the window under Mono, on $DISPLAY or else under Xvfb.
# Arguments are passed to GBSClient (a gbXML path, or /TmpFile <zip in the temp folder>).
set -e
export MONO_IOMAP=all
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
PORT=8741
DATA="${GBS_DATA:-$HOME/.gbsserver}"
CLIENT="$ROOT/006_GBSClient/bin/Debug/net48/GBSClient.exe"
SERVER="$ROOT/stubs/GBSServer/bin/Debug/net48/GBSServer.exe"

dotnet build "$ROOT/006_GBSClient/GBSClient.csproj" -v q -nologo
dotnet build "$ROOT/stubs/GBSServer/GBSServer.csproj" -v q -nologo

# IconFont is a LOGFONT; its first byte (245, height -11) gives 8.25 pt.
REG="$HOME/.mono/registry/CurrentUser/control panel/desktop/windowmetrics"
if [ ! -f "$REG/values.xml" ]; then
	mkdir -p "$REG"
	printf '<values>\n<value name="IconFont"\ntype="bytearray">%s</value>\n</values>\n' \
		'9f///wAAAAAAAAAAAAAAAJABAAAAAAABAAAAAFMAZQBnAG8AZQAgAFUASQAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=' \
		> "$REG/values.xml"
fi

if [ ! -d "$DATA" ]; then
	mkdir -p "$DATA"
	cp "$ROOT/stubs/GBSServer/data/"*.xml "$DATA/"
fi

mono "$SERVER" "$PORT" "$DATA" &
SERVER_PID=$!
trap 'kill $SERVER_PID 2>/dev/null' EXIT
for i in $(seq 1 50); do
	(exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
	sleep 0.2
done

cd "$(dirname "$CLIENT")"
if [ -n "$DISPLAY" ]; then
	mono "$CLIENT" "$@"
else
	xvfb-run -a mono "$CLIENT" "$@"
fi
