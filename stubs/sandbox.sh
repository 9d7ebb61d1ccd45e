#!/usr/bin/env bash
# Lays out a sandbox installation of the wizard and starts it under Mono (the README's start command).
#   bash stubs/sandbox.sh [folder] [-demo] [--layout-only]
# The folder (default: sandbox/ in the checkout) gets: app/ (the program and its settings, pointing
# here), PRTG/EXEXML (HomeDir: the PRTG-layout sensor packs, the PRTG automation tool and the
# licence-locate tool), QuavaNia (QuavaNia_HomeDir: the backend ini, service exes and the
# standalone-layout sensor pack), services/ (the service-manager stand-in's state) and bin/ (opener).
# Every tool is the sensor-pack stand-in; licence files are left empty (no key). The PRTG server
# stand-in is started on 127.0.0.1 at the port of the automation ini (user prtgadmin, password prtgadmin).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dir="$root/sandbox"; demo=""; start=1
for a in "$@"; do
  case "$a" in -demo) demo="-demo" ;; --layout-only) start=0 ;; *) dir="$a" ;; esac
done
mkdir -p "$dir"; dir=$(cd "$dir" && pwd)
[ -f "$root/stubs/bin/libuser32.dll.so" ] || bash "$root/stubs/build.sh"
tool="$root/stubs/SensorPack/bin/Debug/net48/SensorPack.exe"
prtg="$dir/PRTG/EXEXML"; q="$dir/QuavaNia"; app="$dir/app"
mkdir -p "$app" "$prtg/quavania" "$prtg/PrtgAutomation" "$q/common/QueueScheduler" "$q/SensorPacks/quavania" "$dir/services" "$dir/bin"
# The folders the settings' Dirs name, which the config checks look for (PRTG layout, standalone layout).
mkdir -p "$prtg/quavania/"{Logs,Data,Docs} "$q/"{Logs,Data}
cp -r "$root/MellaBex.Form/bin/Debug/net48/." "$app/"
sed -e "s|^HomeDir=.*|HomeDir=$prtg|" -e "s|^QuavaNia_HomeDir=.*|QuavaNia_HomeDir=$q|" \
  "$root/MellaBex.Form/SensorAutoDisco_UI.ini" > "$app/SensorAutoDisco_UI.ini"

# pack <base folder> <home> <ini content> <exe>...: a product home with the stand-in under each exe name.
pack() {
  local base=$1 home=$2 ini=$3; shift 3
  mkdir -p "$base/$home/Data"
  for exe in "$@"; do cp "$tool" "$base/$home/$exe"; done
  [ -f "$base/$home/${1%.exe}.ini" ] || printf '%b' "$ini" > "$base/$home/${1%.exe}.ini"
  touch "$base/$home/quavania_$(tr 'A-Z' 'a-z' <<<"$home")_license.dat"
}
pack "$prtg/quavania" Azure '[AUTH]\n[SERVICE]\nTHREAD_NUMBER=5\n' QuavaniaAzure.exe QuavaniaAzureSensor.exe
pack "$prtg/quavania" 3Par '[DISCOVERY]\nDEVICE_NAME=\nTARGET_PRTG_GROUP_NAME=3PAR\n' Quavania3Par.exe Quavania3ParService.exe
pack "$prtg/quavania" NewRelic '' QuavaniaNewRelic.exe
pack "$prtg/quavania" Juniper '' QuavaniaJuniper.exe
pack "$prtg/quavania" Brocade '' QuavaniaBrocade.exe
pack "$prtg/quavania" Linux '[DEBUG]\nDEBUG_LOG_DIR=Logs\n' QuavaniaLinux.exe QuavaniaKubernetes.exe
pack "$prtg/quavania" ExchangeActiveSync '' QuavaniaEAS.exe
pack "$prtg/quavania" CiscoACI '[DEBUG]\nDEBUG_LOG_DIR=Logs\n' QuavaniaCiscoACI.exe
pack "$q/SensorPacks/quavania" AzureOffice365Status '' QuavaniaO365Status.exe
cp "$tool" "$q/common/QuavaniaJuniperService.exe"; cp "$tool" "$q/common/QuavaniaCiscoACIService.exe"
cp "$tool" "$prtg/quavania/QuavaniaLicenseLocate.exe"
[ -f "$q/common/QuavaniaBackend.ini" ] || printf '[OPERATIONAL]\nSENSOR_MODE=influx_prtg\n[INFLUX]\nURL=http://127.0.0.1:8086\nTOKEN=token\nORGANIZATION=org\nBUCKET=sensors\n' > "$q/common/QuavaniaBackend.ini"
cp "$tool" "$prtg/PrtgAutomation/QuavaniaPrtgAutomation.exe"
[ -f "$prtg/PrtgAutomation/QuavaniaPrtgAutomation.ini" ] || printf '[Connections]\nPRTG_USER=prtgadmin\nPRTG_SERVER=127.0.0.1\nPRTG_PORT=8085\nHTTPS_CONNECTION=0\n[Log]\nFILE=%s/AddToPrtg.log\n' "$app" > "$prtg/PrtgAutomation/QuavaniaPrtgAutomation.ini"
# Fixed Windows paths the code uses resolve under the folder the program runs from.
mkdir -p "$app/C:/Program Files (x86)/PRTG Network Monitor/Custom Sensors/EXEXML/QuavaNia/NewRelic" "$app/C:/Windows/System32"
# TaskKill stand-in: /IM <name> ends this sandbox's processes running <name>, by process id.
cat > "$app/C:/Windows/System32/TaskKill.exe" <<KILL
#!/usr/bin/env bash
# Stand-in for TaskKill.exe: ends the sandbox's own processes whose image is the /IM name.
while [ \$# -gt 0 ]; do [ "\$1" = /IM ] && name=\$2; shift; done
for pid in \$(pgrep -u "\$(id -u)" -f -- "\$name" || true); do
  [ \$pid != \$\$ ] && grep -qa -- "$dir" /proc/\$pid/cmdline 2>/dev/null && kill -9 \$pid && echo "SUCCESS: ended process \$pid (\$name)"
done
exit 0
KILL
# Opener stand-in for Process.Start(<report>.html): records the file it was asked to open.
printf '#!/usr/bin/env bash\n# Stand-in for xdg-open: records the file it was asked to open.\necho "$1" >> "%s/opened.txt"\n' "$dir" > "$dir/bin/xdg-open"
chmod +x "$app/C:/Windows/System32/TaskKill.exe" "$dir/bin/xdg-open"
# Mono first looks the literal name up in the current folder, then runs it with '/' for '\'.
cp "$app/C:/Windows/System32/TaskKill.exe" "$app/C:\\Windows\\System32\\\\TaskKill.exe"

export MELLABEX_SERVICES="$dir/services" MELLABEX_BACKEND_DIR="$q/common" MONO_IOMAP=all MONO_PATH="$root/stubs/bin/ServiceProcess"
export LD_LIBRARY_PATH="$root/stubs/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" PATH="$dir/bin:$PATH"
[ "$start" = 1 ] || exit 0
port=$(sed -n 's/^PRTG_PORT=//p' "$prtg/PrtgAutomation/QuavaniaPrtgAutomation.ini")
mono "$root/stubs/PrtgServer/bin/Debug/net48/PrtgServer.exe" "$port" prtgadmin:prtgadmin > "$dir/prtg-server.log" 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
cd "$app"
run=(mono MellaBex.Form.exe $demo)
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a -s "-screen 0 1024x768x24" "${run[@]}")
"${run[@]}"
