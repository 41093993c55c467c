#!/usr/bin/env bash
# Stand-in database server: MariaDB takes the place of SQL Server and Oracle here.
# Installs Debian's mariadb-server when missing, starts it when not running, recreates
# database sde with user sde / password sde on localhost, and loads sql/sde.sql.
set -e
cd "$(dirname "$0")/.."
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    service mariadb start >/dev/null
    for i in $(seq 30); do
        mariadb-admin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb <<'SQL'
DROP DATABASE IF EXISTS sde;
CREATE DATABASE sde;
CREATE USER IF NOT EXISTS 'sde'@'localhost' IDENTIFIED BY 'sde';
CREATE USER IF NOT EXISTS 'sde'@'127.0.0.1' IDENTIFIED BY 'sde';
GRANT ALL ON sde.* TO 'sde'@'localhost';
GRANT ALL ON sde.* TO 'sde'@'127.0.0.1';
SQL
mariadb sde < sql/sde.sql
