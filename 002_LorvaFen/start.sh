#!/bin/sh
# Starts MilaFen (002_LorvaFen) the way its installer would have left it:
#  - a data folder ($MILAFEN_DATA, default ~/MilaFen) with Data/ holding the shipped unit-of-measure
#    files (UOM.xsd, UOM.xml) and the default options file (MilaFenOptions.xml), each copied only
#    when missing, and UpdateFiles/ (the Design Tools export's fallback folder);
#  - the registry value HKCU\Software\Zenvono\MilaFen DataPath pointing at it (Mono keeps the
#    registry under ~/.mono/registry);
# then runs the program under Mono with MONO_IOMAP=all, under xvfb-run when DISPLAY is unset.
# Arguments are handed on (e.g. /P1=C10 for the customer filter).
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${MILAFEN_DATA:-$HOME/MilaFen}
EXE="$HERE/bin/Release/net48/LorvaFen.exe"

dotnet build "$HERE/LorvaFen.csproj" -c Release -nologo -v q

mkdir -p "$DATA/Data" "$DATA/UpdateFiles"
for f in UOM.xsd UOM.xml MilaFenOptions.xml; do
	[ -f "$DATA/Data/$f" ] || cp "$HERE/Data/$f" "$DATA/Data/$f"
done

csharp -e "Microsoft.Win32.Registry.CurrentUser.CreateSubKey(\"Software\\\\Zenvono\\\\MilaFen\").SetValue(\"DataPath\", \"$DATA\");" >/dev/null

export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
	exec xvfb-run -a mono "$EXE" "$@"
else
	exec mono "$EXE" "$@"
fi
