#!/usr/bin/env bash
# Builds the program and starts it under Mono, with the stand-ins of stubs/: the remote servers
# (stubs/standin_server.py, reached through http_proxy) and the updater AutoUpdate.exe.
# Under Xvfb when no display is set. The program runs in src/bin/Debug (SysConf.db is made there).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/EleInvoicePrint.csproj -nologo -v q
BIN=src/bin/Debug
mcs -nologo -out:$BIN/AutoUpdate.exe stubs/AutoUpdate.cs
PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/standin_server.py "$PORT" 2>/dev/null &
STANDIN=$!
trap 'kill $STANDIN' EXIT
export http_proxy=http://127.0.0.1:$PORT MONO_IOMAP=all
cd $BIN
if [ -n "${DISPLAY:-}" ]; then mono EleInvoicePrint.exe; else xvfb-run -a -s "-screen 0 1600x1000x24" mono EleInvoicePrint.exe; fi
