#!/usr/bin/env bash
# Starts the Quote Generator (005_ZenvonoQG) as a user has it after installing it: prepares what the
# installer would (registry values, data folder with its subfolders, an empty database made from
# Database/QG.sql, the shipped data files, and the plain stand-in of the partner application (from
# stubs/DesignTools) whose presence this edition checks), then runs QG.exe under Mono, under Xvfb when
# there is no display.
#
#   ./start.sh [program arguments, e.g. /P1=... /P6=MAXIMIZE]
#
# Settings (environment):
#   QG_DATA    data folder                          (default $HOME/.local/share/Zenvono/QG)
#   QG_DTOOLS  partner application install folder   (default $HOME/.local/share/Zenvono/DesignTools)
#   QG_EXE     the program                          (default <this folder>/bin/Debug/net48/QG.exe)
# Existing values, files and the database are kept; only what is missing is created.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DATA="${QG_DATA:-$HOME/.local/share/Zenvono/QG}"
DATA="${DATA%/}/"
DTOOLS="${QG_DTOOLS:-$HOME/.local/share/Zenvono/DesignTools}"
DTOOLS="${DTOOLS%/}"
EXE="${QG_EXE:-$HERE/bin/Debug/net48/QG.exe}"

# The code joins paths with backslashes; Mono maps them. Numbers go into SQL text in the current
# culture, so run in US English (Mono's own culture data, read from LANG): "." is its decimal
# separator and "$" its currency sign.
export MONO_IOMAP=all
unset LC_ALL
export LANG=en_US.UTF-8

if [ ! -f "$EXE" ]; then
	echo "start.sh: $EXE not found; build it first (dotnet build $HERE/ZenvonoQG.csproj)" >&2
	exit 1
fi

# --- registry (Mono keeps HKEY_CURRENT_USER in ~/.mono/registry/CurrentUser) -------------------------
REG="$HOME/.mono/registry/CurrentUser/software/zenvono"

xml_escape() {
	local s="$1"
	s="${s//&/&amp;}"; s="${s//</&lt;}"; s="${s//>/&gt;}"; s="${s//\"/&quot;}"
	printf '%s' "$s"
}

# set_value <key folder> <name> <string value>: adds the value unless the key already holds one.
set_value() {
	local dir="$1" name="$2" value
	value="$(xml_escape "$3")"
	mkdir -p "$dir"
	if [ ! -f "$dir/values.xml" ] || ! grep -q '^</values>' "$dir/values.xml"; then
		# (Mono writes a key without values as <values/>)
		printf '<values>\n</values>\n' > "$dir/values.xml"
	fi
	if ! grep -q "<value name=\"$name\"" "$dir/values.xml"; then
		local entry="<value name=\"$name\"\ntype=\"string\">$value</value>"
		awk -v e="$entry" '/^<\/values>/ { gsub(/\\n/, "\n", e); print e } { print }' "$dir/values.xml" > "$dir/values.xml.tmp"
		mv "$dir/values.xml.tmp" "$dir/values.xml"
	fi
}

# Software\Zenvono\QG: DataPath (the code appends file names to it, so it ends with a separator).
set_value "$REG/qg" DataPath "$DATA"
# SQL_dbPath: the same folder for 007 (web downloads and its database access), which appends "\\".
set_value "$REG/qg" SQL_dbPath "${DATA%/}"
# Software\Zenvono\Design Tools: the partner application's install folder.
set_value "$REG/design tools" DToolsDir "$DTOOLS"

# --- data folder --------------------------------------------------------------------------------
for sub in Data Exports Images Imports "Zenvono DesignTools" MVP QGquotes ISP Schemas WebDownloads WebDownloads/MSP; do
	mkdir -p "$DATA$sub"
done

# the data files an installer ships (kept when they exist: the program rewrites them)
for f in "$HERE"/Data/*; do
	[ -e "${DATA}Data/$(basename "$f")" ] || cp "$f" "${DATA}Data/"
done
for f in "$HERE"/Schemas/*; do
	[ -e "${DATA}Schemas/$(basename "$f")" ] || cp "$f" "${DATA}Schemas/"
done

# the database: QG.sdf is a SQLite file (stubs/SqlServerCe), made from the shipped schema
if [ ! -f "${DATA}QG.sdf" ]; then
	if ! command -v sqlite3 > /dev/null; then
		echo "start.sh: sqlite3 is needed to create ${DATA}QG.sdf (apt-get install sqlite3)" >&2
		exit 1
	fi
	sqlite3 "${DATA}QG.sdf.tmp" < "$HERE/Database/QG.sql"
	mv "${DATA}QG.sdf.tmp" "${DATA}QG.sdf"
fi

# --- partner application stand-in (D-Tools): a plain install folder, from stubs/DesignTools -------
# What the program reads from it: Material\Sku.sku (its product list: "DT-" products, which Tools >
# Data > Create QG Products from DTools turns into the program's products) and Material\Wood.typ
# (wood types); it writes mappedskus.txt there (left to the program, which starts it with its VERSION
# line); Data\ receives exported product files.
STUB="$HERE/../stubs/DesignTools"
mkdir -p "$DTOOLS/Material" "$DTOOLS/Data"
for f in "$STUB"/Material/*; do
	[ -e "$DTOOLS/Material/$(basename "$f")" ] || cp "$f" "$DTOOLS/Material/"
done
# its design files go to <DataPath>Zenvono DesignTools (one small one, named in upper case: /P values are)
[ -e "${DATA}Zenvono DesignTools/LEEDECK.XML" ] || cp "$STUB/LEEDECK.XML" "${DATA}Zenvono DesignTools/"

# --- run ------------------------------------------------------------------------------------------
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$EXE" "$@"
else
	exec xvfb-run -a mono "$EXE" "$@"
fi
