#!/bin/bash
# Builds the libraries, then starts MariaDB, the site under fastcgi-mono-server4 and nginx on 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
DATA=$(realpath -m "${POS_DATA:-data}")
dotnet build src/pos2012_static/Library -nologo -v q
if [ ! -d "$DATA/mysql" ]; then
    mkdir -p "$DATA"
    mariadb-install-db --user=root --datadir="$DATA" > /dev/null
    NEW=1
fi
mariadbd --user=root --datadir="$DATA" --socket="$DATA/sock" --port=3306 --bind-address=127.0.0.1 &
until mariadb -uroot -S "$DATA/sock" -e '' 2> /dev/null; do sleep 1; done
if [ -n "$NEW" ]; then
    mariadb -uroot -S "$DATA/sock" -e "CREATE DATABASE pos2012; CREATE USER 'pos2012'@'localhost' IDENTIFIED BY 'pos2012'; GRANT ALL ON pos2012.* TO 'pos2012'@'localhost';"
    mariadb -uroot -S "$DATA/sock" pos2012 < src/pos2012_static/db/pos2012.sql
fi
fastcgi-mono-server4 /applications=/:$PWD/src/pos2012_static/pos2012 /socket=tcp:127.0.0.1:9000 &
cat > "$DATA/nginx.conf" <<CONF
daemon off;
user root;
pid $DATA/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -p "$DATA" -c "$DATA/nginx.conf" &
jobs -p > "$DATA/pids"
wait
