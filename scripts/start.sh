#!/bin/bash
# scripts/start.sh NAME [args]: setup (keeping an existing database), then start program NAME under Mono.
# NAME: backoffice, bar, casa, fastfood, hotel, crm, pontaj, restapi, pdf, devices (the tills' serial device stand-ins)
set -e
cd "$(dirname "$0")/.."
NAME="$1"; shift || true
RECREATE_DB=${RECREATE_DB:-0} source scripts/setup.sh
cd bin
# the shop till's receipt cloud (stubs/ReceiptCloud), unless one answers already
[ "$NAME" = casa ] && ! (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null && (csharp -r:Stubs.dll -e 'ReceiptCloud.ReceiptCloudServer.Run("/srv/receiptcloud");' >/dev/null 2>&1 &)
case "$NAME" in
  backoffice) exec mono ObneTra.exe "$@" ;;
  bar) exec mono bar.exe "$@" ;;
  casa) exec mono DormeTro.exe "$@" ;;
  fastfood) exec mono AlmeRen.exe "$@" ;;
  hotel) exec mono Hotel.exe "$@" ;;
  crm) exec mono MellaLix.exe "$@" ;;
  pontaj) exec mono PriviNex.exe "$@" ;;
  restapi) L="$(pwd)/RestWCFWinService.lock"; [ -f "$L" ] && ! kill -0 "$(cat "$L")" 2>/dev/null && rm -f "$L"  # a crashed run leaves its lock
    exec mono-service -d:"$(pwd)" -l:"$L" --no-daemon RestWCFWinService.exe "$@" ;;
  pdf) exec mono RalvoRo.exe "$@" ;;
  devices) exec mono Devices.exe "$@" ;;
  *) echo "usage: scripts/start.sh backoffice|bar|casa|fastfood|hotel|crm|pontaj|restapi|pdf|devices [args]"; exit 2 ;;
esac
