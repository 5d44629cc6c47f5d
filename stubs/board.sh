#!/usr/bin/env bash
# Stand-in for a Dallavel board plugged in over USB: a pseudo-terminal pair (socat). Its program
# side is linked into the WMI stand-in's ports folder as Arduino_Leonardo, so Dallavel Manager
# finds "Arduino Leonardo" there; the other side is the board: read it for what the program sends,
# write to it for what the board says. Programs that open the port need LD_PRELOAD=<build
# folder>/ttymodem.so (built with VelneTo from stubs/ttymodem.c).
# Usage: board.sh [ports folder] [board side]   (defaults: /tmp/dallavel-ports and /tmp/dallavel-board)
ports=${1:-/tmp/dallavel-ports}
board=${2:-/tmp/dallavel-board}
mkdir -p "$ports"
exec socat pty,link="$ports/Arduino_Leonardo",raw,echo=0 pty,link="$board",raw,echo=0
