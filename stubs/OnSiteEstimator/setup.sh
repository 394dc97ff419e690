#!/bin/sh
# Stand-in for the On-Site Estimator's install (the sibling program is not part of this repository):
# leaves what its installer would, for 002's estimator export and MS Dynamics upload, 005's MVP
# upload and reports, and 007:
#  - a data folder ($OSE_DATA, default ~/.local/share/Zenvono/OSE) with TakeoffsWEB/ (007 writes
#    downloaded takeoffs there) and the database LuxDB35.sdf made from OSE.sql when there is none
#    (a SQLite file, opened through stubs/SqlServerCe; needs Debian sqlite3);
#  - the registry values HKCU\Software\Zenvono\OSE dbPath (that folder) and dbName (LuxDB35)
#    (Mono keeps the registry under ~/.mono/registry).
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${OSE_DATA:-$HOME/.local/share/Zenvono/OSE}
DATA=${DATA%/}

mkdir -p "$DATA/TakeoffsWEB"
if [ ! -f "$DATA/LuxDB35.sdf" ]; then
	sqlite3 "$DATA/LuxDB35.sdf.tmp" < "$HERE/OSE.sql"
	mv "$DATA/LuxDB35.sdf.tmp" "$DATA/LuxDB35.sdf"
fi

csharp -e "var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(\"Software\\\\Zenvono\\\\OSE\"); k.SetValue(\"dbPath\", \"$DATA\"); k.SetValue(\"dbName\", \"LuxDB35\"); k.Close();" >/dev/null
echo "On-Site Estimator database: $DATA/LuxDB35.sdf"
