#!/usr/bin/env bash
# Starts the project's MariaDB (the stand-in for SQL Server) and (re)builds its two databases.
#
#   bash database/start.sh        then   export SEVEN_REGISTRY=<the path it prints>
#
# Runs as root (the server runs as root and root signs in through the socket).
#
# - Installs Debian's mariadb-server when mariadbd is missing (waits for an apt/dpkg already running).
# - Data directory database/.data/ (created once; SEVEN_DB_DATA may name another); mariadbd listens on 127.0.0.1:${SEVEN_DB_PORT:-3306},
#   socket, pid, error log and config in database/.data/. A server already answering there is reused.
# - Every run drops and re-creates the databases seven_man (management) and seven_hotel (hotel), and the
#   user seven@127.0.0.1 (password Seven2026) with all rights on both.
# - Loads the scripts of this folder, each in name order:
#     man_*.sql          -> seven_man    (all of them first)
#     every other *.sql  -> seven_hotel  (hotel_*.sql ...), except seed.sql
#     seed.sql           -> last, run with seven_man as current database (it USEs both as it needs).
#   Scripts run through the mariadb client, so DELIMITER may be used for procedures.
# - Writes the registry stand-in's file database/.data/registry.json (see stubs/Registry/Registry.cs):
#   the key that Seguridad.CargarConfiguracionManagement opens, with login, password, database, servidor,
#   each PassED-encoded (every char XOR 127), and prints SEVEN_REGISTRY=<path>. servidor (and the Datos
#   row of seed.sql) is 127.0.0.1, or "127.0.0.1,<port>" when SEVEN_DB_PORT is not 3306.
set -euo pipefail

DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DATA="${SEVEN_DB_DATA:-$DIR/.data}"
PORT="${SEVEN_DB_PORT:-3306}"
SOCK="$DATA/mysqld.sock"
CNF="$DATA/my.cnf"
MAN_DB=seven_man
HOTEL_DB=seven_hotel
DB_USER=seven
DB_PASS=Seven2026
PATH="$PATH:/usr/sbin:/usr/local/sbin"

mkdir -p "$DATA"
exec 9>"$DATA/start.lock"
flock 9                                   # one run at a time

as_root() { if [ "$(id -u)" = 0 ]; then "$@"; else sudo "$@"; fi; }

# 1. Server binary ------------------------------------------------------------------------------------
if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null; then
    while pgrep -x apt-get >/dev/null || pgrep -x apt >/dev/null || pgrep -x dpkg >/dev/null; do
        echo "waiting for a running apt/dpkg..." >&2; sleep 5
    done
    if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null; then
        as_root apt-get update
        as_root env DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
    fi
fi
MYSQLD="$(command -v mariadbd || command -v mysqld)"
INSTALL_DB="$(command -v mariadb-install-db || command -v mysql_install_db)"
CLIENT="$(command -v mariadb || command -v mysql)"
ADMIN="$(command -v mariadb-admin || command -v mysqladmin)"

root_sql() { "$CLIENT" --no-defaults --socket="$SOCK" -uroot --default-character-set=utf8mb4 "$@"; }
alive() { "$ADMIN" --no-defaults --socket="$SOCK" -uroot --connect-timeout=2 ping >/dev/null 2>&1; }

# 2. Server -------------------------------------------------------------------------------------------
cat >"$CNF" <<EOF
[mariadbd]
datadir=$DATA/db
socket=$SOCK
pid-file=$DATA/mysqld.pid
log-error=$DATA/mysqld.err
bind-address=127.0.0.1
port=$PORT
user=root
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
skip-name-resolve
skip-log-bin
performance_schema=OFF
innodb_flush_log_at_trx_commit=2
innodb_buffer_pool_size=128M
EOF

if alive && [ "$(root_sql -N -e 'SELECT @@port')" != "$PORT" ]; then
    echo "restarting mariadbd on port $PORT" >&2
    "$ADMIN" --no-defaults --socket="$SOCK" -uroot shutdown
    while alive || [ -S "$SOCK" ]; do sleep 0.2; done
fi
if ! alive; then
    if [ ! -d "$DATA/db/mysql" ]; then
        rm -rf "$DATA/db"
        "$INSTALL_DB" --defaults-file="$CNF" --auth-root-authentication-method=socket \
            --skip-test-db >"$DATA/install.log" 2>&1 || { cat "$DATA/install.log" >&2; exit 1; }
    fi
    setsid "$MYSQLD" --defaults-file="$CNF" </dev/null >>"$DATA/mysqld.out" 2>&1 9>&- &   # 9>&-: not the lock
    for _ in $(seq 1 120); do alive && break; sleep 0.5; done
    alive || { echo "mariadbd did not start, see $DATA/mysqld.err" >&2; tail -20 "$DATA/mysqld.err" >&2; exit 1; }
fi

# 3. Databases, user, scripts -------------------------------------------------------------------------
root_sql <<EOF
DROP DATABASE IF EXISTS $MAN_DB;
DROP DATABASE IF EXISTS $HOTEL_DB;
CREATE DATABASE $MAN_DB;
CREATE DATABASE $HOTEL_DB;
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
ALTER USER '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON $MAN_DB.* TO '$DB_USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $HOTEL_DB.* TO '$DB_USER'@'127.0.0.1';
FLUSH PRIVILEGES;
EOF

load() {  # load <database> <file>
    root_sql "$1" <"$2" || { echo "error loading $(basename "$2") into $1" >&2; exit 1; }
}
shopt -s nullglob
for f in "$DIR"/man_*.sql; do load "$MAN_DB" "$f"; done
for f in "$DIR"/*.sql; do
    case "$(basename "$f")" in man_*.sql|seed.sql) ;; *) load "$HOTEL_DB" "$f" ;; esac
done
[ -f "$DIR/seed.sql" ] && load "$MAN_DB" "$DIR/seed.sql"
SERVIDOR=127.0.0.1                        # the SqlClient stand-in reads "host,port" from Data Source
[ "$PORT" != 3306 ] && SERVIDOR="127.0.0.1,$PORT"
root_sql -e "UPDATE $MAN_DB.Datos SET servidor = '$SERVIDOR' WHERE servidor LIKE '127.0.0.1%'"

# 4. Registry stand-in's file -------------------------------------------------------------------------
passed() {  # PassED as JSON string content: each char XOR 127, written as \uXXXX
    local s="$1" i c out=""
    for ((i = 0; i < ${#s}; i++)); do
        printf -v c '%d' "'${s:i:1}"
        printf -v c '\\u%04x' $((c ^ 127))
        out+="$c"
    done
    printf '%s' "$out"
}
cat >"$DATA/registry.json.tmp" <<EOF
{
  "LocalMachine\\\\Software\\\\NorviRa\\\\SevenSuite\\\\SqlServer": {
    "login": "$(passed "$DB_USER")",
    "password": "$(passed "$DB_PASS")",
    "database": "$(passed "$MAN_DB")",
    "servidor": "$(passed "$SERVIDOR")"
  }
}
EOF
mv "$DATA/registry.json.tmp" "$DATA/registry.json"

echo "SEVEN_REGISTRY=$DATA/registry.json"
