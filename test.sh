#!/usr/bin/env bash
# Builds, starts the terminal stand-in on loopback and runs the program as a user does.
cd "$(dirname "$0")" && dotnet build src && dotnet build stubs/device || exit 1
root=$PWD; cd "$(mktemp -d)"
app() { mono "$root/src/bin/Debug/net48/ConsoleApplication1.exe" "$@"; }
pass=0; fail=0
ok() { if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }

mono "$root/stubs/device/bin/Debug/net48/device.exe" "$root/stubs/device/sample.txt" & device=$!
trap 'kill $device' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/4370) 2>/dev/null && break; sleep 0.2; done

app 127.0.0.1
[ "$(cat userinfo.dat)" = $'\xef\xbb\xbf''<row enroll_number="1" name="Alice" password="1234" privilege="14" enabled="True"><row finger_index="0" flag="1" tmp_length="4" tmp_data="AQIDBA==" /><row finger_index="6" flag="3" tmp_length="6" tmp_data="BQYHCAkK" /></row>
<row enroll_number="2" name="Bob" password="42" privilege="0" enabled="False" />
<row enroll_number="3" name="Carol" password="" privilege="0" enabled="True" />' ]
ok "exports the sample's users" $?

rm -f userinfo.dat
out=$(app 127.0.0.1:4399)
[[ $out =~ ^"Unable to connect the device, ErrorCode="-?[1-9] && ! -e userinfo.dat ]]
ok "reports a refused connection: $out" $?

[ "$(app)" = "No IP" ]
ok "asks for an IP" $?

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
