#!/bin/sh
# Starts MariaDB on 127.0.0.1:3306 when it is not up (as root, without systemd), creates the
# databases raldaVo and DEMO and the user neo/neo, and loads Database.sql into both.
# With --reset (as test.sh runs it) both databases are dropped and loaded again; without it a
# database that exists keeps its data.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
SCRIPT="$HERE/Database.sql"

answers() { mysqladmin --protocol=tcp -h 127.0.0.1 -P 3306 -u root ping >/dev/null 2>&1 || mysqladmin -u root ping >/dev/null 2>&1; }

if ! answers; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    if [ ! -d /var/lib/mysql/mysql ]; then
        mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
    fi
    mysqld_safe --user=mysql --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &
    i=0
    until answers; do
        i=$((i + 1))
        if [ $i -gt 60 ]; then echo "MariaDB did not start" >&2; exit 1; fi
        sleep 1
    done
fi

mariadb -u root <<SQL
CREATE USER IF NOT EXISTS 'neo'@'127.0.0.1' IDENTIFIED BY 'neo';
CREATE USER IF NOT EXISTS 'neo'@'localhost' IDENTIFIED BY 'neo';
SQL

for DB in raldaVo DEMO; do
    if [ "${1:-}" != "--reset" ] && mariadb -u root -e "USE \`$DB\`" 2>/dev/null; then continue; fi
    mariadb -u root <<SQL
DROP DATABASE IF EXISTS \`$DB\`;
CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'neo'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'neo'@'localhost';
SQL
    # Database.sql separates its batches with lines GO (as DBUpdate splits it); each batch is
    # sent as one statement, so procedure bodies keep their semicolons.
    awk -v db="$DB" 'BEGIN { printf "USE `%s`;\nDELIMITER $$\n", db }
         /^[ \t]*GO[ \t]*\r?$/ { print "$$"; next } { print }' "$SCRIPT" | mariadb -u root
    if [ "$DB" = "DEMO" ]; then
        mariadb -u root DEMO -e "INSERT INTO Gen_User (Login, Password, IsAdmin, Inactive) SELECT 'DEMO', 'DEMO', 1, 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Gen_User WHERE Login = 'DEMO');"
    fi
done
mariadb -u root DEMO -e "UPDATE Gen_SystemOptions SET SysOptionValue = 'Y' WHERE pk_SysOptionName = 'CALNEREN_ISDEMO';"
mariadb -u root DEMO -e "UPDATE Gen_SystemOptions SET SysOptionValue = 'CALNEREN' WHERE pk_SysOptionName = 'COMPANY_NAME';"
mariadb -u root -e "FLUSH PRIVILEGES;"
echo "MariaDB ready on 127.0.0.1:3306 (databases raldaVo, DEMO; user neo/neo)"
