#!/usr/bin/env bash
# Builds the site and starts it on http://127.0.0.1:8090/ with all it needs; scripts/stop.sh stops it.
set -e
cd "$(dirname "$0")/.."
root=$PWD
mkdir -p .run
dotnet build src/SUAP.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 src/App_Data/SUAP.sqlite src/App_Data/SUAP.sql > .run/sqlserver.log 2>&1 &
echo $! > .run/sqlserver.pid
[ -f src/App_Data/aspnetdb.sqlite ] || sqlite3 src/App_Data/aspnetdb.sqlite < src/App_Data/aspnetdb.sql
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox .run/mail > .run/smtp.log 2>&1 &
echo $! > .run/smtp.pid
[ -d .run/mysql ] || mariadb-install-db --no-defaults --datadir="$root/.run/mysql" --auth-root-authentication-method=normal > .run/mariadb-install.log
mariadbd --no-defaults --user=root --datadir="$root/.run/mysql" --socket="$root/.run/mysql.sock" --bind-address=127.0.0.1 --port=3307 > .run/mariadb.log 2>&1 &
echo $! > .run/mariadb.pid
for i in $(seq 1 30); do mariadb-admin --socket=.run/mysql.sock -u root ping > /dev/null 2>&1 && break; sleep 1; done
mariadb --socket=.run/mysql.sock -u root -e "CREATE DATABASE IF NOT EXISTS suap; CREATE USER IF NOT EXISTS 'suap'@'127.0.0.1' IDENTIFIED BY 'suap'; GRANT ALL ON suap.* TO 'suap'@'127.0.0.1';"
mariadb --socket=.run/mysql.sock -u root suap < src/App_Data/MySQL.sql
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9090 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$root" -c conf/nginx.conf > .run/nginx.log 2>&1 &
echo $! > .run/nginx-main.pid
for i in $(seq 1 60); do
    curl -sf -o /dev/null http://127.0.0.1:8090/Login.aspx && break
    sleep 1
done
echo "SUAP: http://127.0.0.1:8090/"
