#!/bin/bash
# Builds the program, runs it as a user would on the X display it is given, and reads its log.
cd "$(dirname "$0")/.." || exit 2
dotnet build src -nologo -v q || exit 1
exe=src/bin/Debug/net48/TimeClockOBMENOWebExtensions.exe
log=src/bin/Debug/net48/TimeClockOBMENOWebExtensions.log
passed=0 failed=0
expect() # what is tested, a line the log must hold
{
    if grep -q "$2" "$log"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; cat "$log"; fi
}

rm -f "$log"; mono "$exe" --bogus 2>/dev/null
expect "an unknown option ends the program" "Invalid CommandLine Parameters"

rm -f "$log"; mono "$exe" --checkexe nosuchprocess.exe
expect "a process that isn't running ends the program" "CheckExe Process Not Running"

rm -f "$log"
sleep 60 & sleeper=$!
matchbox-window-manager 2>/dev/null & manager=$!
timeout 60 mono "$exe" --checkexe sleep.exe & program=$!
timeout 30 bash -c 'until wmctrl -c TimeClockOBMENOWebExtensions 2>/dev/null; do sleep 1; done'
wait $program
kill $sleeper $manager
expect "a running process opens the window" "CheckExe Process Running setting bReadyToUpload to true"
expect "closing the window logs the exit" "Closed TimeClockOBMENOWebExtensions"

echo "$passed passed, $failed failed"
((failed == 0))
