#!/usr/bin/env bash
# Starts the app as a user would: builds if needed, starts the service and web-service stand-ins,
# then the Silverlight host stand-in in the foreground (its commands: show, click NAME,
# type NAME TEXT, select NAME INDEX, quit). WIFIPROT_NO_SERVICE=1 starts the host alone.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
out=stubs/Silverlight/Host/bin/Debug/net48
for p in stubs/Silverlight/Host stubs/wifiProtSvc stubs/WebServices; do
  dotnet build -v q -nologo "$p" >/dev/null
done
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
if [ -z "${WIFIPROT_NO_SERVICE:-}" ]; then
  mono stubs/wifiProtSvc/bin/Debug/net48/wifiProtSvc.exe --install "$PWD/$out" >&2 &
  pids+=($!)
  mono stubs/WebServices/bin/Debug/net48/WebServices.exe "$HOME/.wifiProtSvc/error-reports.log" >&2 &
  pids+=($!)
  sleep 1
fi
mono "$out/Host.exe"
