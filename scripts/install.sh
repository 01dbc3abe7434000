#!/usr/bin/env bash
# Installs the Debian packages that the site, its stand-ins and its tests need.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq curl mono-complete nginx-light mono-fastcgi-server4 sqlite3 python3-aiosmtpd mariadb-server unixodbc odbc-mariadb >/dev/null
