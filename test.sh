#!/bin/bash
# Starts the site on a fresh data folder and tries each job of the Minimum Stock page over HTTP.
cd "$(dirname "$0")"
export POS_DATA=$(mktemp -d)
LOGS=src/pos2012_static/pos2012/LogFiles
rm -rf $LOGS
./run.sh > "$POS_DATA/run.log" 2>&1 &
URL=http://127.0.0.1:8080/Inventory/MinimumStock.aspx
JAR=$POS_DATA/cookies
PASS=0
FAIL=0
check()
{
    if [[ "$2" == $3 ]]; then PASS=$((PASS + 1)); else FAIL=$((FAIL + 1)); echo "FAIL: $1"; fi
}
get()
{
    curl -s -b $JAR -c $JAR -w ' %{http_code}' "$URL$1" | tr -d '\r\n\t'
}
for i in $(seq 300); do curl -sf -o /dev/null $URL && break; sleep 1; done
mariadb -uroot -S "$POS_DATA/sock" pos2012 -e "INSERT INTO productlevel VALUES (3, 'Store C'), (2, 'Store B'); INSERT INTO staffroleinventoryview VALUES (2, 3), (2, 2);"

PAGE=$(get "?StaffID=5&StaffRoleID=2&LangID=1")
check "a: role 2 in English" "$PAGE" '*{"staffId":5,"staffRole":2,"dbShopId":1,"langId":1}*Minimum Stock*>Store B</option><option value="3">Store C</option></select>*Shortage* 200'
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$PAGE"; }
CSV=$(curl -s -i -b $JAR --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" -d __EVENTTARGET=btnExport "$URL?StaffID=5&StaffRoleID=2&LangID=1" | tr -d '\r')
check "e: export" "$CSV" '*Content-Type: text/csv*filename="minimum stock.csv"*'$'\n\n''"Code","Material","Unit","Minimum","In Stock","Shortage"'
check "b: Thai" "$(get "?StaffID=5&StaffRoleID=2&LangID=2")" '*สินค้าคงคลังขั้นต่ำ*ขาด* 200'
check "c: default inventory" "$(get "?StaffID=5&StaffRoleID=9&LangID=1")" '*id="ddlInv"><option value="1">Main Shop</option></select>*'
check "d: login redirect" "$(curl -s -o /dev/null -w '%{http_code} %{redirect_url}' $URL)" '302 http://127.0.0.1:8080/Login.aspx'
check "f: bad staff id" "$(get "?StaffID=abc&StaffRoleID=2&LangID=1") $(cat $LOGS/MinimumStock.log)" '*<div id="require_var"></div>*Store C</option>* 200 *PageLoad: System.FormatException*'
check "g: connection closed" "$(mariadb -uroot -S "$POS_DATA/sock" -Ne "SHOW STATUS LIKE 'Threads_connected'")" $'*\t2'

kill $(cat "$POS_DATA/pids")
wait
echo "$PASS passed, $FAIL failed"
[ $FAIL -eq 0 ]
