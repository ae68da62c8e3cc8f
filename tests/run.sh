#!/bin/bash
# Starts the launcher as a user does and checks what the stand-in engine reports.
# A crash would wait on its message box: timeout ends it.
pass=0 fail=0
check() {
	if [ "$2" == "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); printf 'FAIL %s\ngot:\n%s\nwant:\n%s\n' "$1" "$2" "$3"; fi
}

out=$(timeout 60 xvfb-run -a mono bin/csv_opener.exe "a b.csv" c.csv 2>/dev/null; echo "exit $?")
check start "$out" "csv_opener: a b.csv c.csv
utopiat.Host.dll Produire.Core.dll Produire.WinControl.dll Produire.Data.Base.dll Produire.Office.dll
exit 0"

out=$(timeout 60 xvfb-run -a mono bin/csv_opener_noscript.exe a.csv 2>/dev/null; echo "exit $?")
check "no bundled script" "$out" "exit 0"

echo "$pass passed, $fail failed"
[ $fail -eq 0 ]
